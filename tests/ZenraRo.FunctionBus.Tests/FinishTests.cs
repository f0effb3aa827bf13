/*
 * Covers checks made while library parts load: recursive struct definitions, removal of incomplete
 * objects, and the library-wide lists of types and communication objects.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace ZenraRo.FunctionBus.Tests
{
    using ZenraRo.FunctionBus.Editing;

    public class FinishTests
    {
        [Fact]
        public void RecursiveStructs_AreReported()
        {
            List<IValidationIssue> issues;
            // Library.Load throws unless the result is Success. The recursive struct is therefore
            // reported as a WrongModelState issue without failing the load.
            Library.Load("Recursive.xml", out issues);

            Assert.Contains(issues, i => i.Type == IssueType.WrongModelState && i.Description.Contains("recursive type definition"));
        }

        [Fact]
        public void SignalWithoutDataType_IsRemoved()
        {
            IFunctionBusLibrary library = GeneralApiModelFactory.CreateFunctionBusLibrary();
            List<IValidationIssue> issues;

            // The provider is called directly because Library.Load would throw on any result other
            // than Success. The signal without a data type is dropped, and an issue names the
            // 'DataType' member.
            Library.Provider.AddLibraryParts(library, new List<ILibraryPart> { Library.Part("Incomplete.xml") }, out issues);

            Assert.Equal(0u, library.Namespaces.Single().CommunicationObjects.Size);
            Assert.Contains(issues, i => i.Description.StartsWith("Removed object") && i.Description.Contains("'DataType'"));
        }

        [Fact]
        public void GlobalLists_HoldTheObjectsOfAllNamespaces()
        {
            var library = Library.Load("Basic.xml");

            // The global lists identify objects by their path, with namespace and object names
            // joined by "::".
            Assert.Contains(library.DataTypes, d => d.Path == "Body::Position");
            Assert.Contains(library.CommunicationObjects, c => c.Path == "Body::DoorState");
        }
    }
}
