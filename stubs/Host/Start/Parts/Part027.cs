// Host stand-in for part 027: the host's library manager, which loads the Function Bus library
// parts through the part's persistency provider, completes, validates and stores them, and merges
// edited versions (no window).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Persistency;

namespace HostStart
{
    using ZenraRo.FunctionBus.Editing;

    /// <summary>
    /// `027 file...` loads the files as the parts of one library, completes and validates it
    /// (printing the issues) and stores each part to FILE.stored.xml;
    /// `027 --merge original incoming local merged` merges three versions of a library into the
    /// file merged.
    /// </summary>
    public class Part027 : HostPart
    {
        public override string Number { get { return "027"; } }

        public override string Title { get { return "Function Bus library: load, complete, validate, store, merge"; } }

        public override int Start(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("Usage: 027 <library file>... | 027 --merge <original> <incoming> <local> <merged>");
                return 2;
            }
            ILibraryPersistencyProvider provider = LibraryPersistencyProvider.Instance;
            if (args[0] == "--merge")
            {
                return Merge(provider, args.Skip(1).ToArray());
            }

            IFunctionBusLibrary library;
            List<ILibraryPart> parts;
            FunctionBusLibraryResult result = Load(provider, args, out library, out parts);
            if (result != FunctionBusLibraryResult.Success)
            {
                return 1;
            }
            DataModelComponent.LibraryManager = new HostLibraryManager(library);

            List<IValidationIssue> issues;
            provider.CompleteLibrary(library, out issues);
            Print("Complete", issues);
            result = provider.ValidateLibrary(library, out issues);
            Print("Validate: " + result, issues);

            foreach (ILibraryPart part in parts)
            {
                part.FilePath = part.FilePath + ".stored.xml";
                Console.WriteLine("Store {0}: {1}", part.FilePath, provider.StoreLibraryPartToFile(library, part));
            }
            return result == FunctionBusLibraryResult.Success ? 0 : 1;
        }

        private static FunctionBusLibraryResult Load(ILibraryPersistencyProvider provider, IEnumerable<string> files, out IFunctionBusLibrary library, out List<ILibraryPart> parts)
        {
            library = GeneralApiModelFactory.CreateFunctionBusLibrary();
            parts = CreateLibraryParts(files);
            List<IValidationIssue> issues;
            FunctionBusLibraryResult result = provider.AddLibraryParts(library, parts, out issues);
            Print("Load " + string.Join(", ", files) + ": " + result, issues);
            return result;
        }

        private static int Merge(ILibraryPersistencyProvider provider, string[] files)
        {
            if (files.Length != 4)
            {
                Console.Error.WriteLine("Usage: 027 --merge <original> <incoming> <local> <merged>");
                return 2;
            }
            var libraries = new IFunctionBusLibrary[3];
            for (int i = 0; i < 3; i++)
            {
                List<ILibraryPart> parts;
                if (Load(provider, new[] { files[i] }, out libraries[i], out parts) != FunctionBusLibraryResult.Success)
                {
                    return 1;
                }
            }
            ILibraryPart target = GeneralApiModelFactory.CreateLibraryPart();
            target.FilePath = Path.GetFullPath(files[3]);
            target.Name = Path.GetFileNameWithoutExtension(files[3]);
            IFunctionBusLibrary merged = GeneralApiModelFactory.CreateFunctionBusLibrary();
            var conflicts = new List<ConflictInfo>();
            var issues = new List<IValidationIssue>();
            var handler = new ConsoleConflictHandler();
            MergeResult result = provider.MergeLibraries(libraries[0], libraries[1], libraries[2], handler, target, ref merged, ref conflicts, ref issues);
            Print("Merge: " + result + ", " + conflicts.Count + " conflict(s)", issues);
            Console.WriteLine("Store {0}: {1}", target.FilePath, provider.StoreLibraryPartToFile(merged, target));
            return 0;
        }

        private static void Print(string step, List<IValidationIssue> issues)
        {
            Console.WriteLine("{0} ({1} issue(s))", step, issues == null ? 0 : issues.Count);
            if (issues != null)
            {
                foreach (IValidationIssue issue in issues)
                {
                    Console.WriteLine("  {0} {1}: {2}", issue.Severity, issue.Type, issue.Description);
                }
            }
        }
    }
}
