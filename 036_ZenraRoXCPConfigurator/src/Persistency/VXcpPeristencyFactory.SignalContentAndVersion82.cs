using System;
using System.Collections.Generic;
using System.Xml;
using ZenraRo.XCPConfigurator.Application;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Public;

namespace ZenraRo.XCPConfigurator.Persistency
{
    internal partial class VXcpPeristencyFactory
    {
        private partial class VXcpMeasurementGroupWriter
        {
            /// <summary>
            /// Writes one signal of a measurement group in the form the group reader reads: name, enabled,
            /// autoread, read mode, cycle (polling cycle, or DAQ event id for DAQ and Cyclic) and prescaler.
            /// </summary>
            internal static void WriteXcpDeviceSignalContent(XmlWriter xmlWriter, VSignalInstance signal)
            {
                xmlWriter.WriteStartElement("signal");
                xmlWriter.WriteAttributeString("name", signal.Name);
                xmlWriter.WriteAttributeString("enabled", signal.Enabled ? "true" : "false");
                xmlWriter.WriteAttributeString("autoread", signal.AutoRead ? "true" : "false");
                xmlWriter.WriteAttributeString("read", signal.ReadMode.ToString());
                if (signal.ReadMode == XcpSignalReadMode.DAQ || signal.ReadMode == XcpSignalReadMode.Cyclic)
                {
                    xmlWriter.WriteAttributeString("cycle", signal.DaqEventId.ToString());
                }
                else
                {
                    xmlWriter.WriteAttributeString("cycle", signal.PollingCycle.ToString());
                }
                if (signal.ReadMode == XcpSignalReadMode.Cyclic)
                {
                    xmlWriter.WriteAttributeString("prescaler", signal.Prescaler.ToString());
                }
                xmlWriter.WriteEndElement(); // signal
            }
        }

        /// <summary>
        /// Reads configurations of the 7.1 and 8.2 versions: their elements are the ones the 8.5 reader reads.
        /// </summary>
        private class VXcpConfigurationReader82 : IXcpXmlDocumentReader
        {
            private VXcpConfigurationReader85 mReader;

            public VXcpConfigurationReader82(VDataManager dataManager, bool merge)
            {
                mReader = new VXcpConfigurationReader85(dataManager, merge);
            }

            public void ReadXcpConfiguration(XmlDocument xmlDocument)
            {
                mReader.ReadXcpConfiguration(xmlDocument);
            }
        }

        /// <summary>
        /// Writes configurations for the 7.1 and 8.2 versions: the 8.5 elements with the older version number.
        /// </summary>
        private class VXcpConfigurationWriter82 : IXcpConfigurationWriter
        {
            private VXcpConfigurationWriter85 mWriter;

            public VXcpConfigurationWriter82(List<VDevice> deviceList, int version)
            {
                mWriter = new VXcpConfigurationWriter85(deviceList, version);
            }

            public string WriteXcpConfigurationToString(bool replaceA2l, string a2lPath)
            {
                return mWriter.WriteXcpConfigurationToString(replaceA2l, a2lPath);
            }
        }
    }
}
