using ZenraRo;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using Enums = ZenraRo.VTSystem.ManualGUI.Sources.CodeGen.Enums;

namespace ZenraRo.VTSystem
{
    /// <summary>
    /// Proxy class for the Manual-GUI-Handling of the VTSystem library. Manual-GUI command will be forwarded to the VTSystem object and the cmd-generator.
    /// </summary>
    public class VTSProxy : IVTSFunctionInterface
    {        
        /// <summary>
        /// Stored as given and never null-checked: every offline call goes through it, so it must
        /// be non-null whenever the proxy is offline, which is the initial state.
        /// </summary>
        private readonly IChannelStateManager mChannelService;

        /// <summary>
        /// Reference to the CodeGen object
        /// </summary>
        protected ICommandReceiver CodeGen;
        /// <summary>
        /// Reference to the VTS object
        /// </summary>
        protected IVTSFunctionInterface Vts;

        /// <summary>
        /// Reference to the CodeGen object
        /// </summary>
        public ICommandReceiver CodeGenEngine
        {
            // Assigning null turns off script recording. Commands still reach the hardware or the
            // simulated channel state.
            set => CodeGen = value;
        }

        /// <summary>
        /// Assigns the reference to VTSystem object
        /// </summary>
        /// <param name="realVtsInterface"></param>
        public void SetControl(IVTSFunctionInterface realVtsInterface) => Vts = realVtsInterface;

        /// <summary>
        /// Activates the offline mode
        /// </summary>
        public void SetOfflineMode() => IsOffline = true;

        /// <summary>
        /// Activates the online mode
        /// </summary>
        public void SetOnlineMode() => IsOffline = false;

        /// <summary>
        /// Flag for the online mode
        /// </summary>
        protected bool IsOffline = true;

        /// <summary>
        /// The channel state manager handles offline commands and is required from construction
        /// because IsOffline starts as true.
        /// </summary>
        public VTSProxy(IChannelStateManager channelService)
        {
            mChannelService = channelService;
        }

        /// <summary>
        /// Function for resetting the minimum/maximum values of the electrode
        /// </summary>
        /// <param name="target">Addressed electrode</param>
        public int ResetMinMax(string target)
        {
            // The command is recorded before it is dispatched, so it is in the generated script
            // even when the device call fails or returns an error code. Moving this after the
            // return statements would leave it out of the script.
            if (this.CodeGen != null)
            {
                CodeGen.ResetMinMax(target);
            }
            // Online commands go to the hardware only. The simulated channel state is not updated,
            // so it may differ from the device after switching back to offline mode.
            if (this.Vts != null && !IsOffline)
            {
                return this.Vts.ResetMinMax(target);
            }
            // Offline commands go to the simulated channel state even if a hardware object has
            // been assigned.
            if (IsOffline)
            {
                    return mChannelService.ResetMinMax(target);
            }
            // Reached only when online with no hardware object assigned. The command is then
            // recorded but applied nowhere, and 0 is returned as the result code.
            return 0;
        }

        /// <summary>
        /// Function for setting the limit  of the load controlling
        /// </summary>
        /// <param name="target">Addressed electrode</param>
        /// <param name="timeout">Limit to use in seconds</param>
        /// <returns>See error and exception specifications in sample description</returns>
        public int SetLoadControlTimeout(string target, double timeout)
        {
            if (CodeGen != null)
            {
                CodeGen.SetLoadControlTimeout(target, timeout);
            }
            if (Vts != null && !IsOffline)
            {
                return Vts.SetLoadControlTimeout(target, timeout);
            }
            if (IsOffline)
            {
                return mChannelService.SetLoadControlTimeout(target, timeout);
            }
            return 0;
        }

        /// <summary>
        /// Function for choice of voltage-switching
        /// </summary>
        /// <param name="target">Addressed electrode</param>
        /// <param name="mode">Load mode</param>
        public int SetLoadMode(string target, int mode)
        {
            if (CodeGen != null)
            {
                // Casting an int to an enum does not check the value, so a mode with no matching
                // LoadMode member still reaches the code generator as a raw number.
                CodeGen.SetLoadMode(target, (Enums.LoadMode)mode);
            }
            if (Vts != null && !IsOffline)
            {
                return Vts.SetLoadMode(target, mode);
            }
            if (IsOffline)
            {
                    return mChannelService.SetLoadMode(target, mode);
            }
            return 0;
        }

        /// <summary>
        /// Function for choice of ampere measurement range
        /// </summary>
        /// <param name="target">Addressed electrode</param>
        /// <param name="range">Current measurement range</param>
        /// <returns>See error and exception specifications in sample description</returns>
        public int SetMinCurrentMeasurementRange(string target, int range)
        {
            if (CodeGen != null)
            {
                // The range is passed to the hardware and to the offline state as the plain int.
                // Only the recorded command uses the CurrentMeasurementRange enum, and the cast
                // does not validate the value.
                CodeGen.SetMinCurrentMeasurementRange(target, (Enums.CurrentMeasurementRange)range);
            }
            if (Vts != null && !IsOffline)
            {
                return Vts.SetMinCurrentMeasurementRange(target, range);
            }
            if (IsOffline)
            {
                    return mChannelService.SetMinCurrentMeasurementRange(target, range);
            }
            return 0;
        }

        /// <summary>
        /// Function for choosing different measurement modes of the shorter electrodes
        /// </summary>
        /// <param name="target">Addressed electrode</param>
        /// <param name="mode">Measurement mode</param>
        /// <returns>See error and exception specifications in sample description</returns>
        public int SetMeasurementMode(string target, int mode)
        {
            if (CodeGen != null)
            {
                // The unchecked cast to MeasurementMode keeps out-of-range numbers as they are in
                // the recorded command.
                CodeGen.SetMeasurementMode(target, (Enums.MeasurementMode)mode);
            }
            if (Vts != null && !IsOffline)
            {
                return Vts.SetMeasurementMode(target, mode);
            }
            if (IsOffline)
            {
                    return mChannelService.SetMeasurementMode(target, mode);
            }
            return 0;
        }

        /// <summary>
        /// Function for choosing impedance measurement mode
        /// </summary>
        /// <param name="target">Addressed electrode</param>
        /// <param name="mode">Impedance mode</param>
        /// <returns>See error and exception specifications in sample description</returns>
        public int SetImpedanceMode(string target, int mode)
        {
            if (CodeGen != null)
            {
                // The unchecked cast means any int is accepted for the recorded ImpedanceMode.
                CodeGen.SetImpedanceMode(target, (Enums.ImpedanceMode)mode);
            }
            if (Vts != null && !IsOffline)
            {
                return Vts.SetImpedanceMode(target, mode);
            }
            if (IsOffline)
            {
                    return mChannelService.SetImpedanceMode(target, mode);
            }
            return 0;
        }

        /// <summary>
        /// Function for choosing the target (channel) measurement mode in VT2816 module.
        /// </summary>
        /// <param name="target">Target (channel)</param>
        /// <param name="mode">Measurement mode</param>
        /// <returns>See error and exception specifications in sample description</returns>
        public int SetMeasurementModeVT2816(string target, int mode)
        {
            if (CodeGen != null)
            {
                // The command is recorded with the VT2816-specific enum, so the generated script
                // differs from the one SetMeasurementMode writes.
                CodeGen.SetMeasurementModeVT2816(target, (Enums.VT2816MeasurementMode)mode);
            }
            if (Vts != null && !IsOffline)
            {
                // Dispatch uses the generic SetMeasurementMode on both the hardware and the
                // offline state. The VT2816 distinction exists only in the recorded command.
                return Vts.SetMeasurementMode(target, mode);
            }
            if (IsOffline)
            {
                    return mChannelService.SetMeasurementMode(target, mode);
            }
            return 0;
        }

        /// <summary>
        /// Function for choice of measure interval of the PWM
        /// </summary>
        /// <param name="target">Addressed electrode</param>
        /// <param name="duration">Length of intervals in seconds</param>
        /// <returns>See error and exception specifications in sample description</returns>
        public int SetPWMMeasurementDuration(string target, double duration)
        {
            if (CodeGen != null)
            {
                CodeGen.SetPWMMeasurementDuration(target, duration);
            }
            if (Vts != null && !IsOffline)
            {
                return Vts.SetPWMMeasurementDuration(target, duration);
            }
            if (IsOffline)
            {
                    return mChannelService.SetPWMMeasurementDuration(target, duration);
            }
            return 0;
        }

        /// <summary>
        /// Function for choice of PWM threshold
        /// </summary>
        /// <param name="target">Addressed electrode</param>
        /// <param name="threshold">Threshold in volts</param>
        /// <returns>See error and exception specifications in sample description</returns>
        public int SetPWMThreshold(string target, double threshold)
        {
            if (CodeGen != null)
            {
                CodeGen.SetPWMThreshold(target, threshold);
            }
            if (Vts != null && !IsOffline)
            {
                return Vts.SetPWMThreshold(target, threshold);
            }
            if (IsOffline)
            {
                return mChannelService.SetPWMThreshold(target, threshold);
            }
            return 0;
        }

        /// <summary>
        /// Function for loading resistance classification from file, e.g., PWM solution
        /// </summary>
        /// <param name="target">Addressed electrode</param>
        /// <param name="fileName">Name and path of the file</param>
        public int LoadWFResistance(string target, string fileName)
        {
            if (CodeGen != null)
            {
                // Only the file name string is forwarded. Whether the file exists or can be read
                // is decided by the receivers, not by this proxy.
                CodeGen.LoadWFResistance(target, fileName);
            }
            if (Vts != null && !IsOffline)
            {
                return Vts.LoadWFResistance(target, fileName);
            }
            if (IsOffline)
            {
                    return mChannelService.LoadWFResistance(target, fileName);
            }
            return 0;
        }

        /// <summary>
        /// Function for loading voltage file
        /// </summary>
        /// <param name="target">Addressed electrode</param>
        /// <param name="fileName">Name and path of the file</param>
        public int LoadWFVoltage(string target, string fileName)
        {
            if (CodeGen != null)
            {
                CodeGen.LoadWFVoltage(target, fileName);
            }
            if (Vts != null && !IsOffline)
            {
                return Vts.LoadWFVoltage(target, fileName);
            }
            if (IsOffline)
            {
                    return mChannelService.LoadWFVoltage(target, fileName);
            }
            return 0;
        }

        /// <summary>
        /// Function for stimulating electrodes by voltage waveforms
        /// </summary>
        /// <param name="target">Addressed electrode</param>
        /// <param name="type">Curve type</param>
        /// <returns>See error and exception specifications in sample description</returns>
        public int SetCurveType(string target, int type)
        {
            if (CodeGen != null)
            {
                // The unchecked enum cast means curve types with no CurveType member are recorded
                // as raw numbers.
                CodeGen.SetCurveType(target, (Enums.CurveType)type);
            }
            if (Vts != null && !IsOffline)
            {
                return Vts.SetCurveType(target, type);
            }
            if (IsOffline)
            {
                    return mChannelService.SetCurveType(target, type);
            }
            return 0;
        }

        /// <summary>
        /// Function for choice switching elements which are installed in electrode headboSet
        /// </summary>
        /// <param name="target">Addressed electrode</param>
        /// <param name="mask">Switch mask</param>
        /// <returns>See error and exception specifications in sample description</returns>
        public int SetOutputMask(string target, int mask)
        {
            if (CodeGen != null)
            {
                // The mask is forwarded unchanged as an int to all three receivers. No enum
                // conversion is applied here.
                CodeGen.SetOutputMask(target, mask);
            }
            if (Vts != null && !IsOffline)
            {
                return Vts.SetOutputMask(target, mask);
            }
            if (IsOffline)
            {
                    return mChannelService.SetOutputMask(target, mask);
            }
            return 0;
        }

        /// <summary>
        /// Function for set resistor on pwm port. For High value
        /// </summary>
        /// <param name="target">Addressed electrode</param>
        /// <param name="resistance">Resistance in ohms</param>
        /// <returns>See error and exception specifications in sample description</returns>
        public int SetPWMResistanceHigh(string target, double resistance)
        {
            if (CodeGen != null)
            {
                CodeGen.SetPWMResistanceHigh(target, resistance);
            }
            if (Vts != null && !IsOffline)
            {
                return Vts.SetPWMResistanceHigh(target, resistance);
            }
            if (IsOffline)
            {
                return mChannelService.SetPWMResistanceHigh(target, resistance);
            }
            return 0;
        }

        /// <summary>
        /// Function for set resistor on pwm port. For Low value
        /// </summary>
        /// <param name="target">Addressed electrode</param>
        /// <param name="resistance">Resistance in ohms</param>
        /// <returns>See error and exception specifications in sample description</returns>
        public int SetPWMResistanceLow(string target, double resistance)
        {
            if (CodeGen != null)
            {
                CodeGen.SetPWMResistanceLow(target, resistance);
            }
            if (Vts != null && !IsOffline)
            {
                return Vts.SetPWMResistanceLow(target, resistance);
            }
            if (IsOffline)
            {
                    return mChannelService.SetPWMResistanceLow(target, resistance);
            }
            return 0;
        }

        /// <summary>
        /// Function for set pwm output. The function sets the lower value for pwm
        /// </summary>
        /// <param name="target">Addressed electrode</param>
        /// <param name="voltage">Voltage in volts</param>
        /// <returns>See error and exception specifications in sample description</returns>
        public int SetPWMVoltageLow(string target, double voltage)
        {
            if (CodeGen != null)
            {
                CodeGen.SetPWMVoltageLow(target, voltage);
            }
            if (Vts != null && !IsOffline)
            {
                return Vts.SetPWMVoltageLow(target, voltage);
            }
            if (IsOffline)
            {
                return mChannelService.SetPWMVoltageLow(target, voltage);
            }
            return 0;
        }

        /// <summary>
        /// Function for switching the electrodes on or off or activate pwm mode
        /// </summary>
        /// <param name="target">Addressed electrode</param>
        /// <param name="mode">Stimulation mode</param>
        /// <returns>See error and exception specifications in sample description</returns>
        public int SetStimulationMode(string target, int mode)
        {
            if (CodeGen != null)
            {
                // The unchecked cast to StimulationMode passes undefined values through to the
                // recorded command.
                CodeGen.SetStimulationMode(target, (Enums.StimulationMode)mode);
            }
            if (Vts != null && !IsOffline)
            {
                return Vts.SetStimulationMode(target, mode);
            }
            if (IsOffline)
            {
                    return mChannelService.SetStimulationMode(target, mode);
            }
            return 0;
        }

        /// <summary>
        /// Sets the given parameters at once. Parameters not given will be set to a default value. Argument validation is not performed.
        /// NOTE: This is an internal version of set_WFParams which does not perform the argument check
        /// </summary>
        /// <param name="target">Addressed electrode</param>
        /// <param name="timeIncrement">Time between output values</param>
        /// <param name="pause">Pause between two waveforms</param>
        /// <param name="numOfRepeats">The number of repeats of the waveform. 0 is infinite loop.</param>
        /// <returns>See error and exception specifications in sample description</returns>
        public int SetWFParams(string target, double timeIncrement, double pause, int numOfRepeats)
        {
            if (CodeGen != null)
            {
                // The same four values go to every receiver. A numOfRepeats of 0 is passed on as
                // is and is not treated specially here.
                CodeGen.SetWFParams(target, timeIncrement, pause, numOfRepeats);
            }
            if (Vts != null && !IsOffline)
            {
                return Vts.SetWFParams(target, timeIncrement, pause, numOfRepeats);
            }
            if (IsOffline)
            {
                return mChannelService.SetWFParams(target, timeIncrement, pause, numOfRepeats);
            }
            return 0;
        }

        /// <summary>
        /// Function for choice of time intervals between two voltages (time values from the waveform are ignored)
        /// </summary>
        /// <param name="target">Addressed electrode</param>
        /// <param name="pause">Pause in seconds</param>
        /// <returns>See error and exception specifications in sample description</returns>
        public int SetWFPause(string target, double pause)
        {
            if (CodeGen != null)
            {
                CodeGen.SetWFPause(target, pause);
            }
            if (Vts != null && !IsOffline)
            {
                return Vts.SetWFPause(target, pause);
            }
            if (IsOffline)
            {
                    return mChannelService.SetWFPause(target, pause);
            }
            return 0;
        }

        /// <summary>
        /// Function for choice of time interval between two voltage values
        /// </summary>
        /// <param name="target">Addressed electrode</param>
        /// <param name="timeIncrement">Time intervall in seconds</param>
        /// <returns>See error and exception specifications in sample description</returns>
        public int SetWFTimeIncrement(string target, double timeIncrement)
        {
            if (CodeGen != null)
            {
                CodeGen.SetWFTimeIncrement(target, timeIncrement);
            }
            if (Vts != null && !IsOffline)
            {
                return Vts.SetWFTimeIncrement(target, timeIncrement);
            }
            if (IsOffline)
            {
                    return mChannelService.SetWFTimeIncrement(target, timeIncrement);
            }
            return 0;
        }

        /// <summary>
        /// Function for choosing starting point for stimulation. There are three different possibilities
        /// </summary>
        /// <param name="target">Addressed electrode</param>
        /// <param name="startPoint">Start point of stimulation</param>
        /// <returns>See error and exception specifications in sample description</returns>
        public int SetWFStartPoint(string target, int startPoint)
        {
            if (CodeGen != null)
            {
                // The start point stays an int for recording as well. Unlike the mode setters, it
                // is not converted to an enum.
                CodeGen.SetWFStartPoint(target, startPoint);
            }
            if (Vts != null && !IsOffline)
            {
                return Vts.SetWFStartPoint(target, startPoint);
            }
            if (IsOffline)
            {
                    return mChannelService.SetWFStartPoint(target, startPoint);
            }
            return 0;
        }

        /// <summary>
        /// Function for choice of short time delay before stimulation
        /// </summary>
        /// <param name="target">Addressed electrode</param>
        /// <param name="startDelay">Start delay in seconds</param>
        /// <returns>See error and exception specifications in sample description</returns>
        public int SetWFStartDelay(string target, double startDelay)
        {
            if (CodeGen != null)
            {
                CodeGen.SetWFStartDelay(target, startDelay);
            }
            if (Vts != null && !IsOffline)
            {
                return Vts.SetWFStartDelay(target, startDelay);
            }
            if (IsOffline)
            {
                    return mChannelService.SetWFStartDelay(target, startDelay);
            }
            return 0;
        }

        /// <summary>
        /// Function for choice of repetition of voltage stimulation
        /// </summary>
        /// <param name="target">Addressed electrode</param>
        /// <param name="numOfRepeats">The number of repetitions; zero is infinite loop</param>
        /// <returns>See error and exception specifications in sample description</returns>
        public int SetPWMRepeats(string target, int numOfRepeats)
        {
            if (CodeGen != null)
            {
                // A count of zero is forwarded unchanged. Its meaning is left to the receivers.
                CodeGen.SetPWMRepeats(target, numOfRepeats);
            }
            if (Vts != null && !IsOffline)
            {
                return Vts.SetPWMRepeats(target, numOfRepeats);
            }
            if (IsOffline)
            {
                        return mChannelService.SetPWMRepeats(target, numOfRepeats);
            }
            return 0;
        }

        /// <summary>
        /// Function for stimulating electrodes with voltages
        /// </summary>
        /// <param name="target">Addressed electrode</param>
        /// <returns>See error and exception specifications in sample description</returns>
        public int StartStimulation(string target)
        {
            if (CodeGen != null)
            {
                // Starting is recorded like any setter, so the script replays it at the same
                // position relative to the preceding parameter commands.
                CodeGen.StartStimulation(target);
            }
            if (Vts != null && !IsOffline)
            {
                return Vts.StartStimulation(target);
            }
            if (IsOffline)
            {
                    return mChannelService.StartStimulation(target);
            }

            return 0;
        }

        /// <summary>
        /// Function for stop stimulating electrodes
        /// </summary>
        /// <param name="target">Addressed electrode</param>
        /// <returns>See error and exception specifications in sample description</returns>
        public int StopStimulation(string target)
        {
            if (CodeGen != null)
            {
                // Recorded before dispatch, so the stop appears in the script even if stopping on
                // the device reports an error.
                CodeGen.StopStimulation(target);
            }
            if (Vts != null && !IsOffline)
            {
                return Vts.StopStimulation(target);
            }
            if (IsOffline)
            {
                    return mChannelService.StopStimulation(target);
            }
            return 0;
        }


        /// <summary>
        /// Load wave pattern bitstream
        /// </summary>
        /// <param name="target">Addressed electrode</param>
        /// <param name="fileName">Name and path of the file</param>
        /// <returns>See error and exception specifications in sample description</returns>        
        public int LoadWFBitStream(string target, string fileName)
        {
            if (CodeGen != null)
            {
                CodeGen.LoadWFBitStream(target, fileName);
            }
            if (Vts != null && !IsOffline)
            {
                return Vts.LoadWFBitStream(target, fileName);
            }
            if (IsOffline)
            {
                return mChannelService.LoadWFBitStream(target, fileName);
            }
            return 0;
        }

        /// <summary>
        /// Function for set pwm channel output. Set the high voltage for pwm
        /// </summary>
        /// <param name="target">Addressed electrode</param>
        /// <param name="voltage">Voltage in volts</param>
        /// <returns>See error and exception specifications in sample description</returns>
        public int SetPWMVoltageHigh(string target, double voltage)
        {
            if (CodeGen != null)
            {
                CodeGen.SetPWMVoltageHigh(target, voltage);
            }
            if (Vts != null && !IsOffline)
            {
                return Vts.SetPWMVoltageHigh(target, voltage);
            }
            if (IsOffline)
            {
                   return mChannelService.SetPWMVoltageHigh(target, voltage);
            }
            return 0;
        }

        /// <summary>
        /// Function for set voltage-threshold in channel selection mode for the channels 1 to 8
        /// </summary>
        /// <param name="target">Addressed electrode</param>
        /// <param name="threshold">Threshold in volts</param>
        /// <returns>See error and exception specifications in sample description</returns>
        public int SetThreshold1To8(string target, double threshold)
        {
            if (CodeGen != null)
            {
                CodeGen.SetThreshold1To8(target, threshold);
            }
            if (Vts != null && !IsOffline)
            {
                return Vts.SetThreshold1To8(target, threshold);
            }
            if (IsOffline)
            {
                return mChannelService.SetThreshold1To8(target, threshold);
            }
            return 0;
        }

        /// <summary>
        /// Function for set voltage-threshold in channel selection mode for the channels 9 to 16
        /// </summary>
        /// <param name="target">Addressed electrode</param>
        /// <param name="threshold">Threshold in volts</param>
        /// <returns>See error and exception specifications in sample description</returns>
        public int SetThreshold9To16(string target, double threshold)
        {
            if (CodeGen != null)
            {
                CodeGen.SetThreshold9To16(target, threshold);
            }
            if (Vts != null && !IsOffline)
            {
                return Vts.SetThreshold9To16(target, threshold);
            }
            if (IsOffline)
            {
                return mChannelService.SetThreshold9To16(target, threshold);
            }
            return 0;
        }

        /// <summary>
        /// Single-mode variant. The receivers get no factor, and the recorded command uses the
        /// two-argument form.
        /// </summary>
        public int SetMaxCurrentMode(string target,int mode)
        {
            if (CodeGen != null)
            {
                // The unchecked cast to MaxCurrentMode keeps undefined numbers as they are.
                CodeGen.SetMaxCurrentMode(target,(Enums.MaxCurrentMode)mode);
            }
            if (Vts != null && !IsOffline)
            {
                return Vts.SetMaxCurrentMode(target,mode);
            }
            if (IsOffline)
            {
                return mChannelService.SetMaxCurrentMode(target,mode);
            }
            return 0;
        }

        /// <summary>
        /// Overload that sets the mode and the factor in one call. It is recorded as one command,
        /// not as SetMaxCurrentMode followed by SetMaxCurrentFactor.
        /// </summary>
        public int SetMaxCurrentMode(string target, int mode, double factor)
        {
            if (CodeGen != null)
            {
                CodeGen.SetMaxCurrentMode(target, (Enums.MaxCurrentMode)mode, factor);
            }
            if (Vts != null && !IsOffline)
            {
                return Vts.SetMaxCurrentMode(target, mode, factor);
            }
            if (IsOffline)
            {
                return mChannelService.SetMaxCurrentMode(target, mode, factor);
            }
            return 0;
        }


        /// <summary>
        /// Single-mode variant. No factor is passed to any receiver.
        /// </summary>
        public int SetRefVoltageMode(string target,int mode)
        {
            if (CodeGen != null)
            {
                // The unchecked cast to RefVoltageMode passes undefined values into the recorded
                // command.
                CodeGen.SetRefVoltageMode(target,(Enums.RefVoltageMode)mode);
            }
            if (Vts != null && !IsOffline)
            {
                return Vts.SetRefVoltageMode(target,mode);
            }
            if (IsOffline)
            {
                    return mChannelService.SetRefVoltageMode(target,mode);
            }
            return 0;
        }

        /// <summary>
        /// Mode and factor are recorded and dispatched together as one command.
        /// </summary>
        public int SetRefVoltageMode(string target, int mode, double factor)
        {
            if (CodeGen != null)
            {
                CodeGen.SetRefVoltageMode(target, (Enums.RefVoltageMode)mode, factor);
            }
            if (Vts != null && !IsOffline)
            {
                return Vts.SetRefVoltageMode(target, mode, factor);
            }
            if (IsOffline)
            {
                return mChannelService.SetRefVoltageMode(target, mode, factor);
            }
            return 0;
        }

        /// <summary>
        /// Only the factor changes. The reference voltage mode is left to whatever was set before.
        /// </summary>
        public int SetRefVoltageFactor(string target,double factor)
        {
            if (CodeGen != null)
            {
                CodeGen.SetRefVoltageFactor(target,factor);
            }
            if (Vts != null && !IsOffline)
            {
                return Vts.SetRefVoltageFactor(target,factor);
            }
            if (IsOffline)
            {
                    return mChannelService.SetRefVoltageFactor(target,factor);
            }
            return 0;
        }

        /// <summary>
        /// Only the factor changes. The max current mode is not touched by this call.
        /// </summary>
        public int SetMaxCurrentFactor(string target,double factor)
        {
            if (CodeGen != null)
            {
                CodeGen.SetMaxCurrentFactor(target,factor);
            }
            if (Vts != null && !IsOffline)
            {
                return Vts.SetMaxCurrentFactor(target,factor);
            }
            if (IsOffline)
            {
                    return mChannelService.SetMaxCurrentFactor(target,factor);
            }
            return 0;
        }

        public int SetInterconnectionMode(string target,int mode)
        {
            if (CodeGen != null)
            {
                // The unchecked cast to InterconnectionMode keeps out-of-range numbers.
                CodeGen.SetInterconnectionMode(target,(Enums.InterconnectionMode)mode);
            }
            if (Vts != null && !IsOffline)
            {
                return Vts.SetInterconnectionMode(target,mode);
            }
            if (IsOffline)
            {
                    return mChannelService.SetInterconnectionMode(target,mode);
            }
            return 0;
        }

        /// <summary>
        /// Opening is recorded before dispatch, so the script contains it even if the port fails to
        /// open.
        /// </summary>
        public int SerialOpen(string target)
        {
            if (CodeGen != null)
            {
                CodeGen.SerialOpen(target);
            }
            if (Vts != null && !IsOffline)
            {
                return Vts.SerialOpen(target);
            }
            if (IsOffline)
            {
                return mChannelService.SerialOpen(target);
            }
            return 0;
        }

        /// <summary>
        /// Recorded before dispatch, like the other serial commands, so open, configure, send and
        /// close keep the order in which they were issued.
        /// </summary>
        public int SerialClose(string target)
        {
            if (CodeGen != null)
            {
                CodeGen.SerialClose(target);
            }
            if (Vts != null && !IsOffline)
            {
                return Vts.SerialClose(target);
            }
            if (IsOffline)
            {
                return mChannelService.SerialClose(target);
            }
            return 0;
        }

        /// <summary>
        /// Each serial setting arrives as a plain int and is forwarded unchanged to the hardware
        /// and offline state.
        /// </summary>
        public int SerialConfigure(string target,
                                   int baudrate,
                                   int dataBits,
                                   int stopBits,
                                   int parity)
        {
            if (CodeGen != null)
            {
                // Four separate unchecked enum casts: a value with no member in BaudRate,
                // DataBits, StopBits or Parity is still recorded as its raw number.
                CodeGen.SerialConfigure(target,(Enums.BaudRate)baudrate,(Enums.DataBits)dataBits,(Enums.StopBits)stopBits,(Enums.Parity)parity);
            }
            if (Vts != null && !IsOffline)
            {
                return Vts.SerialConfigure(target,baudrate,dataBits,stopBits,parity);
            }
            if (IsOffline)
            {
                    return mChannelService.SerialConfigure(target, baudrate, dataBits, stopBits, parity);
            }
            return 0;
        }

        /// <summary>
        /// The data array is passed by reference to the code generator and then to the device or
        /// offline state. Changing it inside one receiver would affect what the next one sees.
        /// </summary>
        public int SerialSend(string target,
                              int channelIndex,
                              byte[] data)
        {
            if (CodeGen != null)
            {
                // Recording happens first, so the generated script holds the bytes as they were
                // when the command was issued.
                CodeGen.SerialSend(target, channelIndex, data);
            }
            if (Vts != null && !IsOffline)
            {
                return Vts.SerialSend(target, channelIndex, data);
            }
            if (IsOffline)
            {
                return mChannelService.SerialSend(target,channelIndex,data);
            }
            return 0;
        }

        /// <summary>
        /// The unchecked cast to OutputRange passes undefined numbers through.
        /// </summary>
        public int SetOutputRange(string target,int range)
        {
            if (CodeGen != null)
            {
                CodeGen.SetOutputRange(target,(Enums.OutputRange)range);
            }
            if (Vts != null && !IsOffline)
            {
                return Vts.SetOutputRange(target,range);
            }
            if (IsOffline)
            {
                    return mChannelService.SetOutputRange(target,range);
            }
            return 0;
        }

        /// <summary>
        /// The group is cast to the VT2848 threshold group enum only for recording. Dispatch uses
        /// the plain int.
        /// </summary>
        public int SetThreshold(string target,int group,double threshold)
        {
            if (CodeGen != null)
            {
                CodeGen.SetThreshold(target,(Enums.VT2848ThresholdGroups)group,threshold);
            }
            if (Vts != null && !IsOffline)
            {
                return Vts.SetThreshold(target,group,threshold);
            }
            if (IsOffline)
            {
                return mChannelService.SetThreshold(target,group,threshold);
            }
            return 0;
        }

        /// <summary>
        /// The mode is recorded as a VT2848 output mode. The cast does not check that the value is
        /// a defined member.
        /// </summary>
        public int SetOutputMode(string target,int mode)
        {
            if (CodeGen != null)
            {
                CodeGen.SetOutputMode(target,(Enums.VT2848OutputMode)mode);
            }
            if (Vts != null && !IsOffline)
            {
                return Vts.SetOutputMode(target,mode);
            }
            if (IsOffline)
            {
                return mChannelService.SetOutputMode(target,mode);
            }
            return 0;
        }

        /// <summary>
        /// Two unchecked casts: group to VT2848TOutputSourceGroups and source to OutputSource, both
        /// for recording only.
        /// </summary>
        public int SetOutputSource(string target,int group,int source)
        {
            if (CodeGen != null)
            {
                CodeGen.SetOutputSource(target, (Enums.VT2848TOutputSourceGroups)group, (Enums.OutputSource)source);
            }
            if (Vts != null && !IsOffline)
            {
                return Vts.SetOutputSource(target,group,source);
            }
            if (IsOffline)
            {
                return mChannelService.SetOutputSource(target,group,source);
            }
            return 0;
        }

        /// <summary>
        /// The parameters are unsigned. A uint-to-enum cast does not validate, so trigger, source
        /// channel and edge type values with no matching member are recorded as raw numbers.
        /// </summary>
        public int SetTriggerParams(string target,uint trigger,uint sourceChannel,uint edgeType)
        {
            if (this.CodeGen != null)
            {
                // Trigger, source channel and edge type each map to their own enum in the recorded
                // command, while the hardware receives the original uints.
                this.CodeGen.SetTriggerParams(target,(Enums.Triggers)trigger,(Enums.TriggerSourceChannels)sourceChannel,(Enums.TriggerEdgeType)edgeType);
            }
            if (this.Vts != null && !IsOffline)
            {
                return this.Vts.SetTriggerParams(target,trigger,sourceChannel,edgeType);
            }
            if (IsOffline)
            {
                return mChannelService.SetTriggerParams(target, trigger, sourceChannel, edgeType);
            }
            return 0;
        }

        /// <summary>
        /// Extended trigger setup. The timing doubles and the counters are forwarded unchanged.
        /// Only the trigger and extSettings are converted to enums for recording.
        /// </summary>
        public int SetTriggerParamsEx(string target,uint trigger,double minPulseWidth,double restartTime,uint preTriggers,uint restartTriggers,uint thresholdEventCount,uint extSettings)
        {
            if (this.CodeGen != null)
            {
                // extSettings is recorded as a TriggerType enum through an unchecked cast. The
                // receivers get the uint itself.
                this.CodeGen.SetTriggerParamsEx(target,(Enums.Triggers)trigger,minPulseWidth,restartTime,preTriggers,restartTriggers,thresholdEventCount,(Enums.TriggerType)extSettings);
            }
            if (this.Vts != null && !IsOffline)
            {
                return this.Vts.SetTriggerParamsEx(target,trigger,minPulseWidth,restartTime,preTriggers,restartTriggers,thresholdEventCount,extSettings);
            }
            if (IsOffline)
            {
                return mChannelService.SetTriggerParamsEx(target, trigger, minPulseWidth, restartTime, preTriggers, restartTriggers, thresholdEventCount, extSettings);
            }
            return 0;
        }

        /// <summary>
        /// Starting a trigger is recorded before dispatch, so it follows any SetTriggerParams or
        /// SetTriggerParamsEx calls issued earlier in the generated script.
        /// </summary>
        public int StartTrigger(string target,uint trigger)
        {
            if (CodeGen != null)
            {
                // The unchecked cast to Triggers keeps unknown trigger numbers as they are.
                CodeGen.StartTrigger(target,(Enums.Triggers)trigger);
            }
            if (Vts != null && !IsOffline)
            {
                return Vts.StartTrigger(target,trigger);
            }
            if (IsOffline)
            {
                return mChannelService.StartTrigger(target,trigger);
            }
            return 0;
        }
    }
}
