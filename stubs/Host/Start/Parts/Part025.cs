// Host stand-in for part 025: the host loads the Function Bus library through 027's persistency
// provider into its library manager, then has the type-library generator check the generation ID and
// generate and compile the type library (no window).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JaldaNex.TypeLibGenerator;
using ZenraRo.FBTypeLibGenerator;
using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Persistency;

namespace HostStart
{
    using ZenraRo.FunctionBus.Editing;

    /// <summary>
    /// `025 file... [output.dll]` loads the files as the parts of one library and builds its type
    /// library into output.dll (default: FunctionBusTypes.dll in the current folder), printing
    /// progress, result and durations; `--force` builds even when the library is up to date.
    /// </summary>
    public class Part025 : HostPart
    {
        public override string Number { get { return "025"; } }

        public override string Title { get { return "Function Bus type library generator: generate and compile the library's types"; } }

        public override int Start(string[] args)
        {
            bool force = args.Contains("--force");
            List<string> files = args.Where(a => a != "--force").ToList();
            string output = files.LastOrDefault(f => f.EndsWith(".dll", StringComparison.OrdinalIgnoreCase)) ?? "FunctionBusTypes.dll";
            files.Remove(output);
            if (files.Count == 0)
            {
                Console.Error.WriteLine("Usage: 025 <library file>... [output.dll] [--force]");
                return 2;
            }

            ILibraryPersistencyProvider provider = LibraryPersistencyProvider.Instance;
            IFunctionBusLibrary library = GeneralApiModelFactory.CreateFunctionBusLibrary();
            List<ILibraryPart> parts = CreateLibraryParts(files);
            List<IValidationIssue> issues;
            FunctionBusLibraryResult result = provider.AddLibraryParts(library, parts, out issues);
            Console.WriteLine("Load {0}: {1}", string.Join(", ", files), result);
            foreach (IValidationIssue issue in issues ?? new List<IValidationIssue>())
            {
                Console.WriteLine("  {0} {1}: {2}", issue.Severity, issue.Type, issue.Description);
            }
            if (result != FunctionBusLibraryResult.Success)
            {
                return 1;
            }
            provider.CompleteLibrary(library, out issues);
            DataModelComponent.LibraryManager = new HostLibraryManager(library);

            var generator = new FBTypeLibGenerator(new ConsoleMessageHandler());
            generator.ForceGeneration = force;
            generator.ProgressChanged += (sender, e) => Console.WriteLine("  {0,3}% {1}", e.Percent, e.Message);
            output = Path.GetFullPath(output);
            bool necessary = generator.IsLibraryGenerationNecessary(output);
            Console.WriteLine("Generation necessary for {0}: {1}", output, necessary);
            if (!necessary)
            {
                return 0;
            }
            try
            {
                GenerationResult generation = generator.GenerateTypeLibraries(output);
                Console.WriteLine("Result: {0} (generate {1} ms, compile {2} ms)", generation, generator.GenerateDuration, generator.CompileDuration);
                return 0;
            }
            catch (GeneratorException e)
            {
                Console.WriteLine("Generation failed: " + e.Message);
                return 1;
            }
        }
    }
}
