/*
 * Writes each enabled signal's read mode as one semicolon-separated text line, and applies such a
 * line, given as an array of fields, back onto a signal. Export picks a layout per mode: polling
 * "name;;1;cycle", cyclic "name;;3;cycleMs", DAQ "name;eventId", and OnConnect
 * "name;;5;0;,1,\"MeasurementStart\"". Import tells these layouts apart by which fields are
 * filled, so the two methods must agree on field positions and codes.
 */
using System;
using System.IO;

namespace ZenraRo.XCPConfigurator.Persistency
{
    /// <summary>
    /// Holds only static members, and the private constructor below keeps it from being
    /// instantiated.
    /// </summary>
    class MeasurementGroupImportExportHelper
    {
        private MeasurementGroupImportExportHelper() { }

        internal static void ExportSignalSettings(ZenraRo.XCPConfigurator.Model.VSignalInstanceList signalInstanceList, StreamWriter writer)
        {            
            if (signalInstanceList.Count > 0)
            {
                foreach (ZenraRo.XCPConfigurator.Model.VSignalInstance signal in signalInstanceList)
                {
                    // Disabled signals produce no line, and a read mode outside the four handled
                    // ones produces none either.
                    if (signal.Enabled)
                    {
                        if (signal.ReadMode == ZenraRo.XCPConfigurator.Public.XcpSignalReadMode.Polling)
                        {
                            writer.WriteLine(signal.Name + ";;1;" + signal.PollingCycle);
                        }
                        else if (signal.ReadMode == ZenraRo.XCPConfigurator.Public.XcpSignalReadMode.Cyclic)
                        {
                            // Cyclic mode stores a cycle time in milliseconds rather than an event
                            // id; import turns that time back into an event id and prescaler.
                            writer.WriteLine(signal.Name + ";;3;" + signal.GetDaqEventCycleInMs());
                        }
                        else if (signal.ReadMode == ZenraRo.XCPConfigurator.Public.XcpSignalReadMode.DAQ)
                        {
                            // The DAQ layout is the only one with a non-empty second field, which
                            // is how import recognises it.
                            writer.WriteLine(signal.Name + ";" + signal.DaqEventId);
                        }
                        else if (signal.ReadMode == ZenraRo.XCPConfigurator.Public.XcpSignalReadMode.OnConnect)
                        {
                            // Import checks only that the fifth field contains "MeasurementStart";
                            // the "5" and "0" fields are not read back.
                            writer.WriteLine(signal.Name + ";;5;0;,1,\"MeasurementStart\"");
                        }
                    }
                }
            }
        }

        
	    internal static void ImportSignalSettings(string[] result, ZenraRo.XCPConfigurator.Model.VSignalInstance signalInstance)
        {
            // A null signal is skipped entirely, including the refresh. Otherwise the signal is
            // enabled even when no field parses, and it keeps its previous read mode.
            if (signalInstance != null)
            {
                // activate signal
                signalInstance.Enabled = true;

                // read mode
                if ((result.Length > 1) && (result[1] != String.Empty))
                {
                    // read mode is DAQ
                    string daqEventId = result[1];
                    UInt16 daqEventIdUInt16;
                    // For example "12" selects DAQ with id 12, while "abc" or "70000" (above
                    // 65535) fail to parse and leave the mode unchanged.
                    bool isDaqEventId = UInt16.TryParse(daqEventId, out daqEventIdUInt16);
                    if (isDaqEventId)
                    {
                        signalInstance.ReadMode = ZenraRo.XCPConfigurator.Public.XcpSignalReadMode.DAQ;

                        // check if DAQ event id is in valid DAQ event id range for this device, otherwise the signal will
                        // be activated and the Import/Export tool will continue                                        
                        if (signalInstance.DAQEventIdList.Contains(daqEventIdUInt16))
                        {
                            // When the id is not in the list, the mode is still DAQ but AutoRead
                            // and DaqEventId keep their earlier values.
                            signalInstance.AutoRead = true;
                            signalInstance.DaqEventId = (int)daqEventIdUInt16;
                        }
                    }
                }
                else if ((result.Length > 3) && (result[1] == String.Empty) && (result[2] == "1"))
                {
                    // read mode is polling
                    string pollingCycle = result[3];
                    UInt32 pollingCycleUInt32;
                    // For example fields "", "1", "100" set polling with cycle 100; a negative or
                    // non-numeric cycle changes nothing.
                    bool pollingDaqEventIdResult = UInt32.TryParse(pollingCycle, out pollingCycleUInt32);
                    if (pollingDaqEventIdResult)
                    {
                        signalInstance.AutoRead = true;
                        signalInstance.ReadMode = ZenraRo.XCPConfigurator.Public.XcpSignalReadMode.Polling;
                        signalInstance.PollingCycle = pollingCycleUInt32;
                    }
                }
                else if ((result.Length > 3) && (result[1] == String.Empty) && (result[2] == "3"))
                {
                    // read mode is cyclic
                    string cyclic = result[3];
                    UInt32 cyclicUInt32;
                    bool cyclicResult = UInt32.TryParse(cyclic, out cyclicUInt32);
                    if (cyclicResult)
                    {
                        signalInstance.AutoRead = true;
                        signalInstance.ReadMode = ZenraRo.XCPConfigurator.Public.XcpSignalReadMode.Cyclic;
                        int eventId = 0;
                        uint prescaler = 1;
                        // The callee must assign both out values, so the 0 and 1 set above are
                        // always replaced.
                        signalInstance.GetEventChannel(cyclicUInt32, out eventId, out prescaler);
                        signalInstance.DaqEventId = eventId;
                        signalInstance.Prescaler = prescaler;                        
                    }
                }
                else if ((result.Length > 4) && result[4].Contains("MeasurementStart"))
                {
                    // read mode is OnConnect/Measurement start
                    signalInstance.AutoRead = true;
                    signalInstance.ReadMode = ZenraRo.XCPConfigurator.Public.XcpSignalReadMode.OnConnect;
                }

                // refresh signal
                signalInstance.Refresh();
            }
        }
    }
}
