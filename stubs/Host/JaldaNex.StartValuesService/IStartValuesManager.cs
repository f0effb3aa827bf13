// Stand-in for the host's start-value service that writes start values into signals and variables (namespace JaldaNex.StartValuesService).
using System;
using System.Collections.Generic;

namespace JaldaNex.StartValuesService
{
    public interface IStartValuesManager : IDisposable
    {
        void SetStartValueList(List<IStartValue> startValues);

        void SetStartValuesNow(List<IStartValue> startValues);

        void ResetSelectedSymbolValuesToInitialValuesNow(List<IStartValue> startValues);

        object GetCurrentRawValue(IConfiguredValueObject configuredValueObject);
    }
}
