/*
 * Writes loaded library parts back out, to a string and to a file, and checks the output. A stored
 * string must reload into the same types, signals and encodings, and a stored file must begin with
 * the UTF-8 byte order mark.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace ZenraRo.FunctionBus.Tests
{
    using ZenraRo.FunctionBus.Editing;

    public class StoreTests
    {
        [Fact]
        public void StoredPart_LoadsBackWithItsTypesSignalsAndEncodings()
        {
            var library = Library.Load("Encoded.xml");
            // Encoded.xml loads as a single part, and that part is what gets stored.
            string xml = Library.Provider.StoreLibraryPartToString(library, library.Parts.GetElement(0));

            IFunctionBusLibrary reloaded = GeneralApiModelFactory.CreateFunctionBusLibrary();
            ILibraryPart part = GeneralApiModelFactory.CreateLibraryPart();
            part.PartContent = xml;
            List<IValidationIssue> issues;
            // The stored XML is loaded on its own through PartContent, so it must carry everything
            // the part defined.
            Assert.Equal(FunctionBusLibraryResult.Success, Library.Provider.AddLibraryParts(reloaded, new List<ILibraryPart> { part }, out issues));

            var drive = reloaded.Namespaces.Single();
            var uint8 = (IIntegerDataType)drive.DataTypes.Single();
            Assert.Equal(8u, uint8.BitCount);
            Assert.False(uint8.IsSigned);
            var speed = (ISignal)drive.CommunicationObjects.Single();
            // The signal refers to the very UInt8 instance loaded in its namespace, not to a copy.
            Assert.Same(uint8, speed.DataType.DataType);
            Assert.Equal("km/h", speed.DataType.NumericProperties.ImplToPhysEncodings.LinearEncodings.Encodings.Single().Unit);
        }

        [Fact]
        public void StoredFile_StartsWithAnUtf8ByteOrderMark()
        {
            var library = Library.Load("Basic.xml");
            ILibraryPart part = library.Parts.GetElement(0);
            // Setting FilePath to a fixed name in the temp folder redirects where
            // StoreLibraryPartToFile writes.
            part.FilePath = Path.Combine(Path.GetTempPath(), "027-stored.xml");

            Assert.Equal(FunctionBusLibraryResult.Success, Library.Provider.StoreLibraryPartToFile(library, part));
            // EF BB BF is the UTF-8 byte order mark.
            Assert.Equal(new byte[] { 0xEF, 0xBB, 0xBF }, File.ReadAllBytes(part.FilePath).Take(3).ToArray());
        }
    }
}
