// Host stand-in for part 036: the host's side of the configurator (file paths relative to the configuration,
// the buses CAN1, FlexRay1 and LIN1, ports, the A2L viewer, the feature mode). The feature mode answers "no
// activation" (0) unless FeatureMode is set.
using System;
using System.Collections.Generic;
using System.IO;
using JaldaNex;
using JaldaNex.IP.NetworkStack;
using ZenraRo.XCPConfigurator.Application;
using ZenraRo.XCPConfigurator.Public;

namespace HostStart.Xcp036
{
    public class XcpCallbackProvider : IXcpCallbackProvider
    {
        private string mBaseDir = Path.GetTempPath();

        public int FeatureMode { get; set; }

        public List<string> OpenedA2LFiles { get; } = new List<string>();

        public List<int> AcquiredPorts { get; } = new List<int>();

        public string GetBasedFileName(string absoluteFileName)
        {
            string dir = mBaseDir.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return absoluteFileName.StartsWith(dir) ? absoluteFileName.Substring(dir.Length) : absoluteFileName;
        }

        public string GetAbsoluteFileName(string basedFileName)
        {
            return string.IsNullOrEmpty(basedFileName) || Path.IsPathRooted(basedFileName) ? basedFileName : Path.Combine(mBaseDir, basedFileName);
        }

        public string GetAbsoluteFileName(string path, string basePath)
        {
            if (string.IsNullOrEmpty(path) || Path.IsPathRooted(path))
            {
                return path;
            }
            return Path.Combine(Path.GetDirectoryName(basePath) ?? mBaseDir, path);
        }

        public string GetBaseDir()
        {
            return mBaseDir;
        }

        public void SetBaseDir(string path)
        {
            mBaseDir = path;
        }

        public string GetFileNameWithExtension(string pathname)
        {
            return Path.GetFileName(pathname);
        }

        public bool IsCANFDChannel(int appChannel)
        {
            return false;
        }

        public IList<string> GetAllBuses()
        {
            return new List<string> { "CAN1", "FlexRay1", "LIN1" };
        }

        public ApplicationChannel GetBusAppChannel(string busName)
        {
            if (busName.StartsWith("CAN")) return new ApplicationChannel(1, JaldaNex.BusType.CAN);
            if (busName.StartsWith("FlexRay")) return new ApplicationChannel(1, JaldaNex.BusType.FlexRay);
            if (busName.StartsWith("LIN")) return new ApplicationChannel(1, JaldaNex.BusType.LIN);
            return null;
        }

        public bool IsBusActive(string busName)
        {
            return true;
        }

        public void RegisterRtNotifications()
        {
        }

        public void UnregisterRtNotifications()
        {
        }

        public void OpenA2LViewer(string databaseName)
        {
            OpenedA2LFiles.Add(databaseName);
            Console.WriteLine("A2L viewer: {0}", databaseName);
        }

        public int GetFeatureMode()
        {
            return FeatureMode;
        }

        public void AcquireRTPort(string serviceName, int port, IPType ipType)
        {
            AcquiredPorts.Add(port);
        }

        public void AcquireRTPorts(string serviceName, List<int> ports, IPType ipType)
        {
            AcquiredPorts.AddRange(ports);
        }

        public void ReleaseRTPort(string serviceName, int port, IPType ipType)
        {
            AcquiredPorts.Remove(port);
        }

        public void ReleaseRTPorts(string serviceName, List<int> ports, IPType ipType)
        {
            ports.ForEach(port => AcquiredPorts.Remove(port));
        }

        public string GetPrimaryFlexRayDatabaseName(int appChannel)
        {
            return string.Empty;
        }

        public void GetFlexRayParameters(int appChannel, out int payloadLengthStatic, out int numberOfStaticSlots, out int gdCycle)
        {
            payloadLengthStatic = 16;
            numberOfStaticSlots = 60;
            gdCycle = 5000;
        }

        public string GetEffectiveFileName(string absoluteFileName)
        {
            return absoluteFileName;
        }

        public string GetCANoeVersion()
        {
            return "10.0";
        }

        public NetworkStackConfiguration[] GetNetworkStackConfigurations()
        {
            return new NetworkStackConfiguration[0];
        }
    }
}
