/*
 * Keys signal generators by integer unique ID through a read-only ID list, a state setter and a
 * remover.
 */
using System.Collections.Generic;

namespace JaldaNex.Panels.Common
{
    public interface ISignalGeneratorStateController
    {
        IList<int> UniqueIds_ReadOnly { get; }

        void SetSigGeneratorState(int uniqueId, SignalGeneratorState state);

        void RemoveSigGenerator(int uniqueId);
    }
}
