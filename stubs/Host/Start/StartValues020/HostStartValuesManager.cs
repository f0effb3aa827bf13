// Host stand-in for part 020: the host's start-value service: asks the start values window (its adapter) for the
// active start values and writes them into the system variables, signals and environment variables; resets symbols
// to their initial values.
using System;
using System.Collections.Generic;
using JaldaNex;
using JaldaNex.StartValuesService;
using ZenraRo.SystemVariables;

namespace HostStart.StartValues020
{
    public class HostStartValuesManager : IStartValuesManager
    {
        private readonly StartValuesApplication mApplication;
        private List<IStartValue> mStartValues = new List<IStartValue>();

        public HostStartValuesManager(StartValuesApplication application)
        {
            mApplication = application;
        }

        /// <summary>
        /// The window the service asks for start values.
        /// </summary>
        public IStartValuesAdapter Adapter { get; set; }

        /// <summary>
        /// The start values handed over last.
        /// </summary>
        public IList<IStartValue> StartValues
        {
            get { return mStartValues; }
        }

        /// <summary>
        /// True when the window's model was valid at the last hand-over.
        /// </summary>
        public bool LastListValid { get; private set; }

        /// <summary>
        /// True when the global options dialog was asked for.
        /// </summary>
        public bool OptionsDialogOpened { get; private set; }

        public void SetStartValueList(List<IStartValue> startValues, bool validateAlways, bool isValid)
        {
            mStartValues = startValues ?? new List<IStartValue>();
            LastListValid = isValid;
        }

        public void SetStartValuesNow(Command command, bool requestStartValuesList)
        {
            if (requestStartValuesList && Adapter != null)
            {
                Adapter.RequestStartValues(command, string.Empty);
            }
            foreach (IStartValue startValue in mStartValues)
            {
                if (startValue.Active)
                {
                    Write(startValue.ConfiguredValueObject, startValue.RawValue);
                }
            }
        }

        /// <summary>
        /// What the host does at measurement start: resets the kinds of symbols the options name, then writes the
        /// window's active start values.
        /// </summary>
        public void MeasurementStart()
        {
            if (mApplication.Options.ResetSysVarsOnMeasurementStart)
            {
                foreach (ISystemVariable variable in mApplication.SystemVariables.Variables)
                {
                    variable.Value = mApplication.GetInitialValue(variable);
                }
            }
            if (mApplication.Options.ResetSignalsOnMeasurementStart)
            {
                mApplication.SignalValues.Clear();
            }
            SetStartValuesNow(Command.OnMeasurementStart, true);
        }

        public void ResetSelectedSymbolValuesToInitialValuesNow(List<IStartValue> startValues)
        {
            foreach (IStartValue startValue in startValues)
            {
                IConfiguredValueObject configured = startValue.ConfiguredValueObject;
                if (configured is HostConfiguredDBSignal)
                {
                    mApplication.SignalValues.Remove(((HostConfiguredDBSignal)configured).QualifiedName);
                }
                else if (configured is HostConfiguredSysVar)
                {
                    HostConfiguredSysVar sysVar = (HostConfiguredSysVar)configured;
                    object initial = mApplication.GetInitialValue(sysVar.SysVar);
                    Write(configured, sysVar.ArrayIndex >= 0 && initial is Array ? ((Array)initial).GetValue(sysVar.ArrayIndex) : initial);
                }
                else if (configured is HostConfiguredEnvVar)
                {
                    object initial;
                    JaldaNex.ValueObjects.IValueObject valueObject = configured.GetValueObject();
                    Write(configured, valueObject != null && valueObject.GetInitialValue(out initial) ? initial : null);
                }
            }
        }

        /// <summary>
        /// The value last written under the name, else the configured object's initial value.
        /// </summary>
        private static object CurrentOrInitialValue(IDictionary<string, object> values, string name, HostConfiguredObject configured)
        {
            object value;
            if (values.TryGetValue(name, out value))
            {
                return value;
            }
            object initial;
            JaldaNex.ValueObjects.IValueObject valueObject = configured.GetValueObject();
            return valueObject != null && valueObject.GetInitialValue(out initial) ? initial : null;
        }

        public object GetCurrentRawValue(IConfiguredValueObject configuredValueObject)
        {
            HostConfiguredDBSignal signal = configuredValueObject as HostConfiguredDBSignal;
            if (signal != null)
            {
                return CurrentOrInitialValue(mApplication.SignalValues, signal.QualifiedName, signal);
            }
            HostConfiguredEnvVar envVar = configuredValueObject as HostConfiguredEnvVar;
            if (envVar != null)
            {
                return CurrentOrInitialValue(mApplication.EnvVarValues, envVar.QualifiedName, envVar);
            }
            HostConfiguredSysVar sysVar = configuredValueObject as HostConfiguredSysVar;
            ISystemVariable variable = sysVar == null ? null : sysVar.SysVar;
            if (variable == null)
            {
                return null;
            }
            return sysVar.ArrayIndex >= 0 ? ((Array)variable.Value).GetValue(sysVar.ArrayIndex) : variable.Value;
        }

        public void OpenGlobalOptionsDialog()
        {
            OptionsDialogOpened = true;
            Console.WriteLine("Global options dialog");
        }

        public void Dispose()
        {
        }

        private void Write(IConfiguredValueObject configured, object rawValue)
        {
            HostConfiguredDBSignal signal = configured as HostConfiguredDBSignal;
            if (signal != null)
            {
                mApplication.SignalValues[signal.QualifiedName] = rawValue;
                return;
            }
            HostConfiguredEnvVar envVar = configured as HostConfiguredEnvVar;
            if (envVar != null)
            {
                mApplication.EnvVarValues[envVar.QualifiedName] = rawValue;
                return;
            }
            HostConfiguredSysVar sysVar = configured as HostConfiguredSysVar;
            ISystemVariable variable = sysVar == null ? null : sysVar.SysVar;
            if (variable == null)
            {
                return;
            }
            if (sysVar.ArrayIndex >= 0)
            {
                Array array = (Array)((Array)variable.Value).Clone();
                array.SetValue(Convert.ChangeType(rawValue, array.GetType().GetElementType()), sysVar.ArrayIndex);
                variable.Value = array;
            }
            else
            {
                variable.Value = rawValue is IConvertible && variable.Value != null && !(variable.Value is Array) ? Convert.ChangeType(rawValue, variable.Value.GetType()) : rawValue;
            }
        }
    }
}
