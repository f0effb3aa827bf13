using System;
using JaldaNex.SignalGenerators;
using ZenraRo.SignalGenerators.Model;

namespace ZenraRo.SignalGenerators.CANoeServices
{
    /// <summary>
    /// A signal extractor, that works on channels defined in the measurement setup
    /// </summary>
    public interface IGlobalSignalExtractor : ISignalExtractor, IDisposable
    {
        /// <summary>
        /// Removes generators, that are no longer existing in list
        /// </summary>
        /// <param name="removed">List of new generators</param>
        void RemoveOldGenerators(SignalGeneratorList removed);
    }
}
