/*
 * Rebuilds the IOCab part of an I/O configuration from an INI file. First it removes every IOCab
 * entry from cfg. Then, for each section from IOCab1 to IOCab32 that the file has, it appends a
 * new Custom IOCab config and fills it from that section's keys. Every read goes through
 * IniFile.IniReadValue, which keeps only the first token of a value and gives an empty string for
 * a missing key, so each value is matched exactly against short codes like "0" or "1". Empty or
 * unrecognised values leave the new config's own defaults in place.
 */
using System;
using System.Windows.Forms;
using JaldaNex.IO.FileHandling;
using JaldaNex.IO.IOCab;
using JaldaNex.IO.VN1630IO;

namespace JaldaNex.IO.FileHandling
{
    class IniReader
    {
        public void ImportIniIntoConfiguration(string iniFile, IIOConfiguration cfg)
        {
            // Creating IniFile throws FileNotFoundException when the path does not exist, and that
            // happens before the delete loop, so a missing file leaves cfg untouched.
            IniFile iniConfig = new IniFile(iniFile);            
            
            // remove existing IOCab configs
            for (int i = 0; i < cfg.Count; i++)
            {
                IIOCabConfig ioCabConfig = cfg[i] as IIOCabConfig;
                if (ioCabConfig != null)
                {
                    cfg.DeleteIOConfig((uint)i);
                    // Stepping i back makes the next pass test index i again, which is where the
                    // following entry lands if deleting shifts later entries down; entries that
                    // are not IOCab configs are kept.
                    i--;
                }
            }

            // import .ini configs
            for (int cabIndex = 0; cabIndex < 32; cabIndex++)
            {
                // Section names are one-based: cabIndex 0 reads "IOCab1" and cabIndex 31 reads
                // "IOCab32"; a gap such as a missing IOCab2 is skipped, so configs are appended in
                // section order with no placeholders.
                String iniSection = "IOCab" + (cabIndex + 1);
                // DoesSectionExist is true only when the section returns some content, so an empty
                // section header is treated like a missing one.
                if (iniConfig.DoesSectionExist(iniSection))
                {
                    // append IOCab config to the list
                    cfg.AddIOCabConfig();
                    // The new config is taken as the last entry of cfg, which relies on
                    // AddIOCabConfig appending at the end.
                    IIOCabConfig cabConfig = cfg[cfg.Count-1] as IIOCabConfig;
                    cabConfig.ConfigType = ConfigType.Custom;

                    // analog pins
                    for (int pin = 0; pin < 4; pin++)
                    {
                        // Keys carry the zero-based pin index, e.g. pin 2 reads AIO_NAME2,
                        // AIO_MODE2 and AIO_VOLTAGE2.
                        string name_key = "AIO_NAME" + pin;
                        string mode_key = "AIO_MODE" + pin;
                        string range_key = "AIO_VOLTAGE" + pin;
                        string nameVal = iniConfig.IniReadValue(iniSection, name_key);
                        string modeVal = iniConfig.IniReadValue(iniSection, mode_key);
                        string rangeVal = iniConfig.IniReadValue(iniSection, range_key);

                        // set using given values
                        if (nameVal != "")
                            cabConfig.AnalogPins[pin].Name = nameVal;

                        if (modeVal != "")
                        {
                            // Mode codes map 0 to Disabled, 2 to Function1, and both 1 and 3 to
                            // Function2; any other code leaves the mode unchanged.
                            if (modeVal == "0")
                                cabConfig.AnalogPins[pin].Mode = IOMode.Disabled;
                            if (modeVal == "2")
                                cabConfig.AnalogPins[pin].Mode = IOMode.Function1;
                            if (modeVal == "1")
                                cabConfig.AnalogPins[pin].Mode = IOMode.Function2;
                            if (modeVal == "3")
                                cabConfig.AnalogPins[pin].Mode = IOMode.Function2;
                        }

                        // Only "0" changes the range, and it clears high range: pin 0 drives
                        // HighRangeOnPin0 and every other pin drives HighRangeOnPin1. No value
                        // here sets high range back to true.
                        if (rangeVal == "0")
                        {   // set to 5 V
                            if (pin == 0) // 0-1
                                cabConfig.RangeSettings.HighRangeOnPin0 = false;
                            else // 2-3
                                cabConfig.RangeSettings.HighRangeOnPin1 = false;
                        }
                    }                    

                    // digital pins
                    for (int pin = 0; pin < 8; pin++)
                    {
                        string name_key = "DIO_NAME" + pin;
                        string mode_key = "DIO_MODE" + pin;
                        string nameVal = iniConfig.IniReadValue(iniSection, name_key);
                        string modeVal = iniConfig.IniReadValue(iniSection, mode_key);

                        // set using given values
                        if (nameVal != "")
                            cabConfig.DigiIOPins[pin].Name = nameVal;

                        if (modeVal != "")
                        {
                            // Digital codes differ from the analog ones here: 1 and 3 both map to
                            // Function3 rather than Function2.
                            if (modeVal == "0")
                                cabConfig.DigiIOPins[pin].Mode = IOMode.Disabled;
                            if (modeVal == "2")
                                cabConfig.DigiIOPins[pin].Mode = IOMode.Function1;
                            if (modeVal == "1")
                                cabConfig.DigiIOPins[pin].Mode = IOMode.Function3;
                            if (modeVal == "3")
                                cabConfig.DigiIOPins[pin].Mode = IOMode.Function3;
                        }
                    }

                    // pwm
                    if (iniConfig.IniReadValue(iniSection, "PWM") == "1")
                    {
                        // Reached only for an exact "1" after IniReadValue cuts the value at the
                        // first space or semicolon, so "1 ; on" also enables PWM.
                        cabConfig.PWMPin.Mode = IOMode.Function1;
                        string freqVal = iniConfig.IniReadValue(iniSection, "PWM_FREQUENCY");
                        // A missing or non-numeric frequency keeps the default frequency.
                        uint freq;
                        if (uint.TryParse(freqVal, out freq))
                            cabConfig.PWMSettings.Frequency = freq;
                        cabConfig.PWMSettings.DutyCycle = 5000; // duty cycle not supported in .ini -> reset to base
                    }

                    // capture
                    if (iniConfig.IniReadValue(iniSection, "CAPTURE") == "1")
                    {
                        string captureVal = iniConfig.IniReadValue(iniSection, "CAPTURE_PORT");
                        // Any port value other than "0", including a missing key, puts capture on
                        // the PWM pin. When PWM is also enabled, this replaces the Function1 mode
                        // set in the PWM block above. Digital pin 4 is the only digital capture
                        // pin used.
                        if (captureVal == "0")
                            cabConfig.DigiIOPins[4].Mode = IOMode.Function2; // capture on digi
                        else
                            cabConfig.PWMPin.Mode = IOMode.Function2; // capture on pwm

                        string rangeVal = iniConfig.IniReadValue(iniSection, "CAPTURE_RANGE");
                        // Only these four exact range strings are accepted; any other text keeps
                        // the default capture range.
                        if (rangeVal == "10000")
                            cabConfig.CaptureSettings.CaptureRange = VCaptureRange.CaptureRange10000;
                        if (rangeVal == "5000")
                            cabConfig.CaptureSettings.CaptureRange = VCaptureRange.CaptureRange5000;
                        if (rangeVal == "2500")
                            cabConfig.CaptureSettings.CaptureRange = VCaptureRange.CaptureRange2500;
                        if (rangeVal == "1250")
                            cabConfig.CaptureSettings.CaptureRange = VCaptureRange.CaptureRange1250;
                    }

                    // digital trigger
                    if (iniConfig.IniReadValue(iniSection, "D_TRIGGER_0") == "1")
                    {
                        // The four trigger checks run in order and each one overwrites TriggerPin,
                        // so the highest-numbered enabled trigger wins: D_TRIGGER_0=1 with
                        // D_TRIGGER_2=1 gives DigiTriggerPin2.
                        cabConfig.DigitalTriggerSettings.TriggerPin = VDigiTriggerPin.DigiTriggerPin0;
                        cabConfig.DigitalTriggerSettings.Active = true;
                    }
                    if (iniConfig.IniReadValue(iniSection, "D_TRIGGER_1") == "1")
                    {
                        cabConfig.DigitalTriggerSettings.TriggerPin = VDigiTriggerPin.DigiTriggerPin1;
                        cabConfig.DigitalTriggerSettings.Active = true;
                    }
                    if (iniConfig.IniReadValue(iniSection, "D_TRIGGER_2") == "1")
                    {
                        cabConfig.DigitalTriggerSettings.TriggerPin = VDigiTriggerPin.DigiTriggerPin2;
                        cabConfig.DigitalTriggerSettings.Active = true;
                    }
                    if (iniConfig.IniReadValue(iniSection, "D_TRIGGER_3") == "1")
                    {
                        cabConfig.DigitalTriggerSettings.TriggerPin = VDigiTriggerPin.DigiTriggerPin3;
                        cabConfig.DigitalTriggerSettings.Active = true;
                    }

                    // analog trigger
                    if (iniConfig.IniReadValue(iniSection, "A_TRIGGER") == "1")
                    {
                        // Active is set before the level and type are read, so the analog trigger
                        // stays on even when both keys are missing or invalid.
                        cabConfig.AnalogTriggerSettings.Active = true;
                        string triggerLevelVal = iniConfig.IniReadValue(iniSection, "A_TRIGGER_LEVEL");
                        // A missing or negative level keeps the default level, in the same way as
                        // the PWM frequency.
                        uint triggerLevel;
                        if (uint.TryParse(triggerLevelVal, out triggerLevel))
                            cabConfig.AnalogTriggerSettings.TriggerLevel = triggerLevel;
                        string triggerTypeVal = iniConfig.IniReadValue(iniSection, "A_TRIGGER_TYPE");
                        // Type codes map 0 to Transition, 1 to FallingEdge and 2 to RisingEdge;
                        // any other code keeps the default type.
                        if (triggerTypeVal == "0")
                            cabConfig.AnalogTriggerSettings.TriggerType = VTriggerType.Transition;
                        if (triggerTypeVal == "1")
                            cabConfig.AnalogTriggerSettings.TriggerType = VTriggerType.FallingEdge;
                        if (triggerTypeVal == "2")
                            cabConfig.AnalogTriggerSettings.TriggerType = VTriggerType.RisingEdge;
                    }

                    // cyclic sampling
                    if (iniConfig.IniReadValue(iniSection, "CYCLIC_SAMPLING") == "1")
                    {
                        cabConfig.CyclicSettings.Active = true;
                        String samplingTimeVal = iniConfig.IniReadValue(iniSection, "UPDATE_TIME");
                        uint updateTime;
                        // A missing or non-numeric UPDATE_TIME keeps the default update time,
                        // while cyclic sampling is still switched on.
                        if (uint.TryParse(samplingTimeVal, out updateTime))
                            cabConfig.CyclicSettings.UpdateTimeMs = updateTime;
                    }
                }
            }

        }
    }
}
