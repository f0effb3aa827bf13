// Host stand-in for part 026: what the host's AUTOSAR import dialog does: it creates the importer,
// reads the files' versions, pre-imports them into the import settings, imports into a new library
// part and stores that part through 027's persistency provider (no window). The stored part does not hold the
// SOME/IP binding the import made (027 stores provider info through a provider that nothing implements for the
// binding), so the start prints it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.AUTOSARImporter.Interface;
using ZenraRo.FunctionBus.Persistency;

namespace HostStart
{
    using ZenraRo.FunctionBus.Editing;

    /// <summary>
    /// `026 file.arxml... [library.xml]` imports the ARXML files into the library part library.xml
    /// (default: Imported.xml in the current folder), printing the file versions, the settings the
    /// pre-import found and the import report; `--swc` also imports the SW-component layer.
    /// </summary>
    public class Part026 : HostPart
    {
        /// <summary>
        /// Imports the ARXML files named on the command line into a new library part and stores
        /// that part to a file, printing each step. The arguments are split into the --swc flag,
        /// the output file (the last argument ending in .xml, else Imported.xml) and the input
        /// files. The importer then reports the file versions and pre-imports the files into
        /// ImportParameters, whose clusters, SWCs, PDU types and ports are printed. It imports into
        /// the part, prints the SOME/IP binding found in the library's provider info, resets,
        /// completes the library and stores the part. Missing input files give exit code 2, and a
        /// failed pre-import or import gives 1.
        /// </summary>
        public override string Number { get { return "026"; } }

        public override string Title { get { return "AUTOSAR importer: ARXML files into a Function Bus library part"; } }

        public override int Start(string[] args)
        {
            bool swc = args.Contains("--swc");
            List<string> files = args.Where(a => a != "--swc").ToList();
            string output = files.LastOrDefault(f => f.EndsWith(".xml", StringComparison.OrdinalIgnoreCase)) ?? "Imported.xml";
            files.Remove(output);
            if (files.Count == 0)
            {
                Console.Error.WriteLine("Usage: 026 <arxml file>... [library.xml] [--swc]");
                return 2;
            }

            IAUTOSARImporter importer = new ImporterModule().CreateAUTOSARImporter();
            foreach (IAUTOSARFileInfo info in importer.GetFileInfos(files.ToArray()))
            {
                Console.WriteLine("File {0}: AUTOSAR {1}", info == null ? "(missing)" : info.Path, info == null ? null : info.Version);
            }
            Console.WriteLine("Files may be grouped: {0}", importer.SupportGrouping(files.ToArray()));

            ImportParameters parameters;
            IImportResult result = importer.PreImport(files, out parameters);
            Print("Pre-import", result);
            if (result.Result != ImportResultType.Success)
            {
                return 1;
            }
            foreach (IClusterInfo cluster in parameters.Clusters)
            {
                Console.WriteLine("  Cluster {0} ({1}): {2}", cluster.ShortName, cluster.Protocol,
                    string.Join(", ", cluster.Channels.Select(c => c.ShortName + (string.IsNullOrEmpty(c.ChannelDetail) ? string.Empty : " [" + c.ChannelDetail + "]"))));
            }
            foreach (ISWCInfo swcInfo in parameters.SWCs)
            {
                Console.WriteLine("  SWC {0} ({1}) on {2}", swcInfo.GetSwcPath(), swcInfo.Type, swcInfo.EcuName);
            }
            Console.WriteLine("  PDU types: {0}", string.Join(", ", parameters.PDUTypes.Where(p => p.EnabledForImport).Select(p => p.ShortName)));
            Console.WriteLine("  AEP ports: {0}; SD port: {1}", string.Join(", ", parameters.AvailableAepPorts), parameters.SdAepPort);
            if (swc)
            {
                parameters.AutosarLayerToImport |= AutosarLayer.SWC;
            }

            IFunctionBusLibrary library = GeneralApiModelFactory.CreateFunctionBusLibrary();
            ILibraryPart part = GeneralApiModelFactory.CreateLibraryPart();
            part.FilePath = Path.GetFullPath(output);
            part.Name = Path.GetFileNameWithoutExtension(output);
            library.Parts.AddElement(part);
            ImportParameters adapted;
            result = importer.Import(parameters, new LibraryParameters { FBLibrary = library, LibraryPart = part }, out adapted);
            Print("Import", result);
            PrintSomeIPBinding(library);
            importer.Reset();

            ILibraryPersistencyProvider provider = LibraryPersistencyProvider.Instance;
            List<IValidationIssue> issues;
            provider.CompleteLibrary(library, out issues);
            foreach (IValidationIssue issue in issues ?? new List<IValidationIssue>())
            {
                Console.WriteLine("  Complete: {0}: {1}", issue.Severity, issue.Description);
            }
            Console.WriteLine("Store {0}: {1}", part.FilePath, provider.StoreLibraryPartToFile(library, part));
            return result.Result == ImportResultType.Success ? 0 : 1;
        }

        /// <summary>
        /// The SOME/IP binding the import put into the library: its endpoints, service ids and service instances.
        /// </summary>
        private static void PrintSomeIPBinding(IFunctionBusLibrary library)
        {
            foreach (ISOMEIPBinding binding in library.ProviderInfo.OfType<ISOMEIPBinding>())
            {
                Console.WriteLine("SOME/IP binding (not held by the stored file):");
                foreach (INEP nep in binding.NEPs)
                {
                    Console.WriteLine("  NEP {0}: {1}", nep.Name, nep is IIPv4NEP ? ((IIPv4NEP)nep).IPv4Address : ((IIPv6NEP)nep).IPv6Address);
                }
                foreach (IAEP aep in binding.AEPs)
                {
                    Console.WriteLine("  AEP {0}: {1} {2} on {3}", aep.Name, aep.Protocol, aep.Port, aep.NEP == null ? null : aep.NEP.Name);
                }
                foreach (IServiceConfig service in binding.ServiceConfigs)
                {
                    Console.WriteLine("  Service {0}: id {1}, version {2}.{3}", service.Service.Name, service.ServiceId, service.MajorVersion, service.MinorVersion);
                }
                foreach (IServerFEPConfig server in binding.ServerFEPConfigs)
                {
                    Console.WriteLine("  Server {0}.{1}: instance {2}, AEP proxy {3}", server.FEP.CommunicationObject.Name, server.FEP.Name, server.InstanceId, server.AEPProxy == null ? null : server.AEPProxy.Name);
                }
                foreach (IClientFEPConfig client in binding.ClientFEPConfigs)
                {
                    Console.WriteLine("  Client {0}.{1}: client id {2}, AEP proxy {3}", client.FEP.CommunicationObject.Name, client.FEP.Name, client.ClientId, client.AEPProxy == null ? null : client.AEPProxy.Name);
                }
            }
        }

        private static void Print(string step, IImportResult result)
        {
            List<IValidationIssue> issues = result.ImportReport == null ? new List<IValidationIssue>() : result.ImportReport.ToList();
            Console.WriteLine("{0}: {1} ({2} issue(s))", step, result.Result, issues.Count);
            foreach (IValidationIssue issue in issues)
            {
                Console.WriteLine("  {0}: {1}", issue.Severity, issue.Description);
            }
        }
    }
}
