/*
 * Loads a test library file into the function-bus data model and installs it as the static library
 * manager that the generator reads. Load must run before Generator is used, and each call replaces
 * the library seen by every test. AssemblyPath gives each generated assembly its own new temp
 * folder.
 */
using System.Collections.Generic;
using System.IO;
using JaldaNex.TypeLibGenerator;
using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Persistency;

namespace ZenraRo.FBTypeLibGenerator.Tests
{
    using ZenraRo.FunctionBus.Editing;

    /// <summary>
    /// Loads a test library (Libraries/*.xml) into the data model the way the host does.
    /// </summary>
    internal static class Library
    {
        private class Manager : IFunctionBusLibraryManager
        {
            public IFunctionBusLibrary Library { get; set; }
        }

        private class Messages : IMessageHandler
        {
            public void HandleMessage(string message)
            {
            }
        }

        public static IFunctionBusLibrary Load(string name)
        {
            ILibraryPersistencyProvider provider = LibraryPersistencyProvider.Instance;
            IFunctionBusLibrary library = GeneralApiModelFactory.CreateFunctionBusLibrary();
            ILibraryPart part = GeneralApiModelFactory.CreateLibraryPart();
            // Libraries are read from the "Libraries" folder beside the test assembly.
            part.FilePath = Path.Combine(Path.GetDirectoryName(typeof(Library).Assembly.Location), "Libraries", name);
            part.Name = Path.GetFileNameWithoutExtension(name);
            List<IValidationIssue> issues;
            FunctionBusLibraryResult result = provider.AddLibraryParts(library, new List<ILibraryPart> { part }, out issues);
            if (result != FunctionBusLibraryResult.Success)
            {
                // Any result other than Success stops the load, with the file name and the result
                // in the message.
                throw new InvalidDataException(name + ": " + result);
            }
            provider.CompleteLibrary(library, out issues);
            // Every later generator reads this static manager.
            DataModelComponent.LibraryManager = new Manager { Library = library };
            return library;
        }

        public static FBTypeLibGenerator Generator()
        {
            return new FBTypeLibGenerator(new Messages());
        }

        /// <summary>
        /// A fresh assembly path in a folder of its own.
        /// </summary>
        public static string AssemblyPath(string name)
        {
            // A random folder name keeps paths apart, so no earlier output or ".genid" file
            // affects a run.
            string folder = Path.Combine(Path.GetTempPath(), "fbtypelib-" + Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, name);
        }
    }
}
