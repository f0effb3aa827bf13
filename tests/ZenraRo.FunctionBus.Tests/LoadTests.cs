/*
 * Loads library parts given as XML strings or files and checks how references across parts
 * resolve. It also checks how load problems are reported through the result and the issue list.
 * cSignals declares one signal whose type, Types::UInt8, is not defined in the string itself. It
 * loads only when a part defining that type is added in the same call.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace ZenraRo.FunctionBus.Tests
{
    using ZenraRo.FunctionBus.Editing;

    public class LoadTests
    {
        private const string cSignals =
            "<FunctionBusLibrary Version='3'><Namespaces><Namespace Name='Chassis'><CommunicationObjects>" +
            "<Signal Name='Speed' Provider='User'><DataType DataType='Types::UInt8' /></Signal>" +
            "</CommunicationObjects></Namespace></Namespaces></FunctionBusLibrary>";

        [Fact]
        public void PartFromAString_ResolvesATypeOfAPartFromAFile()
        {
            IFunctionBusLibrary library = GeneralApiModelFactory.CreateFunctionBusLibrary();
            ILibraryPart fromString = GeneralApiModelFactory.CreateLibraryPart();
            fromString.PartContent = cSignals;
            List<IValidationIssue> issues;

            // The string part is listed before the file part that defines the type, so the
            // reference resolves even when its target comes later in the list.
            var result = Library.Provider.AddLibraryParts(library, new List<ILibraryPart> { fromString, Library.Part("Types.xml") }, out issues);

            Assert.Equal(FunctionBusLibraryResult.Success, result);
            var speed = (ISignal)library.Namespaces.Single(n => n.Name == "Chassis").CommunicationObjects.Single();
            Assert.Equal("Types::UInt8", speed.DataType.DataType.Path);
            // Both parts end up in the library, and the string part takes its version 3 from the
            // root element.
            Assert.Equal(2u, library.Parts.Size);
            Assert.Equal(3u, fromString.Version);
        }

        [Fact]
        public void UnknownReference_IsALoadError()
        {
            IFunctionBusLibrary library = GeneralApiModelFactory.CreateFunctionBusLibrary();
            ILibraryPart part = GeneralApiModelFactory.CreateLibraryPart();
            part.PartContent = cSignals;
            List<IValidationIssue> issues;

            // Without Types.xml the reference cannot resolve. The result is LoadError, an issue
            // quotes the path, and no part is added to the library.
            var result = Library.Provider.AddLibraryParts(library, new List<ILibraryPart> { part }, out issues);

            Assert.Equal(FunctionBusLibraryResult.LoadError, result);
            Assert.Contains(issues, i => i.Description.Contains("'Types::UInt8'"));
            Assert.Equal(0u, library.Parts.Size);
        }

        [Fact]
        public void MalformedBase64Value_IsALoadErrorWithAnIssue()
        {
            IFunctionBusLibrary library = GeneralApiModelFactory.CreateFunctionBusLibrary();
            ILibraryPart part = GeneralApiModelFactory.CreateLibraryPart();
            // '%' is not a Base64 character, so the Array value cannot be decoded even though the
            // types load.
            part.PartContent = cSignals.Replace("</Signal>", "<InitialValues><InitialValue MemberPath='' Value='%%' ValueType='Array' /></InitialValues></Signal>");
            List<IValidationIssue> issues;

            var result = Library.Provider.AddLibraryParts(library, new List<ILibraryPart> { part, Library.Part("Types.xml") }, out issues);

            Assert.Equal(FunctionBusLibraryResult.LoadError, result);
            Assert.Contains(issues, i => i.Description.Contains("'Value' whose value '%%' cannot be parsed"));
        }

        [Fact]
        public void MissingFile_IsAFailure()
        {
            IFunctionBusLibrary library = GeneralApiModelFactory.CreateFunctionBusLibrary();
            List<IValidationIssue> issues;

            var result = Library.Provider.AddLibraryParts(library, new List<ILibraryPart> { Library.Part("Missing.xml") }, out issues);

            // A missing file yields Failure, distinct from LoadError, with exactly one issue of
            // type FileNotFound.
            Assert.Equal(FunctionBusLibraryResult.Failure, result);
            Assert.Equal(IssueType.FileNotFound, issues.Single().Type);
        }
    }
}
