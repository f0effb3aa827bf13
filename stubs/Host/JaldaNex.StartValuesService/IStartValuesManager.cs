// Stand-in for the host's start-value service that writes start values into signals and variables (namespace JaldaNex.StartValuesService).
using System;
using System.Collections.Generic;

namespace JaldaNex.StartValuesService
{
    public interface IStartValuesManager : IDisposable
    {
        /// <summary>
        /// Takes the start values the window hands over for the next write.
        /// </summary>
        void SetStartValueList(List<IStartValue> startValues, bool validateAlways, bool isValid);

        /// <summary>
        /// Writes the start values now, after asking the windows for them when requestStartValuesList is true.
        /// </summary>
        void SetStartValuesNow(Command command, bool requestStartValuesList);

        void ResetSelectedSymbolValuesToInitialValuesNow(List<IStartValue> startValues);

        object GetCurrentRawValue(IConfiguredValueObject configuredValueObject);

        /// <summary>
        /// Opens the host's global options dialog.
        /// </summary>
        void OpenGlobalOptionsDialog();
    }
}
