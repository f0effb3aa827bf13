/*
 * Builds parts from files in the Libraries folder next to the test assembly and loads them into
 * fresh libraries through the provider singleton. Load turns any result other than Success into an
 * InvalidDataException. Tests that only expect success therefore fail with the reason rather than
 * on a later null or count check.
 */
using System.Collections.Generic;
using System.IO;
using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Persistency;

namespace ZenraRo.FunctionBus.Tests
{
    using ZenraRo.FunctionBus.Editing;

    /// <summary>
    /// Loads the test libraries (Libraries/*.xml) the way the host does.
    /// </summary>
    internal static class Library
    {
        public static ILibraryPersistencyProvider Provider { get { return LibraryPersistencyProvider.Instance; } }

        public static string PathOf(string name)
        {
            return Path.Combine(Path.GetDirectoryName(typeof(Library).Assembly.Location), "Libraries", name);
        }

        public static ILibraryPart Part(string name)
        {
            ILibraryPart part = GeneralApiModelFactory.CreateLibraryPart();
            // The part name is the file name without its extension, for example "Basic" for
            // Basic.xml.
            part.FilePath = PathOf(name);
            part.Name = Path.GetFileNameWithoutExtension(name);
            return part;
        }

        public static IFunctionBusLibrary Load(string name, out List<IValidationIssue> issues)
        {
            IFunctionBusLibrary library = GeneralApiModelFactory.CreateFunctionBusLibrary();
            FunctionBusLibraryResult result = Provider.AddLibraryParts(library, new List<ILibraryPart> { Part(name) }, out issues);
            if (result != FunctionBusLibraryResult.Success)
            {
                // The message has the form "name: result: descriptions", with the issue
                // descriptions separated by "; ".
                throw new InvalidDataException(name + ": " + result + ": " + string.Join("; ", issues.ConvertAll(i => i.Description)));
            }
            return library;
        }

        /// <summary>
        /// For callers that only need the library; the issues of a successful load are discarded.
        /// </summary>
        public static IFunctionBusLibrary Load(string name)
        {
            List<IValidationIssue> issues;
            return Load(name, out issues);
        }
    }
}
