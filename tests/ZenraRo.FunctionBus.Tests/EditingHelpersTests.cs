/*
 * Covers three editing helpers: the physical type derived from an encoding, the bit lengths of a
 * struct type, and the identifier check.
 */
using Xunit;
using ZenraRo.FunctionBus.Persistency.Helpers;

namespace ZenraRo.FunctionBus.Tests
{
    using ZenraRo.FunctionBus.Editing;

    public class EditingHelpersTests
    {
        [Fact]
        public void OffsetEncoding_OnUnsignedByte_GivesASigned64BitInteger()
        {
            IFunctionBusLibrary library = GeneralApiModelFactory.CreateFunctionBusLibrary();
            var uint8 = library.PredefinedDataTypeFactory.GetIntDataType(false, 8);
            ILinearEncodings encodings = GeneralApiModelFactory.CreateLinearEncodings();
            ILinearEncoding encoding = GeneralApiModelFactory.CreateLinearEncoding();
            encoding.Factor = 1;
            encoding.Offset = -100;
            encodings.AddEncoding(encoding);

            // With factor 1 and offset -100, the raw uint8 range of 0 to 255 maps to -100 to 155,
            // which needs a sign. The helper answers with a signed 64-bit integer rather than the
            // smallest width that fits.
            var phys = (IIntegerDataType)EditingHelpers.CalculatePhysDataType(library, uint8, null, encodings, null);

            Assert.True(phys.IsSigned);
            Assert.Equal(64u, phys.BitCount);
        }

        [Fact]
        public void BitLengths_OfAStruct_SumTheFields()
        {
            var library = Library.Load("Basic.xml");
            ISemanticDataType position = GeneralApiModelFactory.CreateSemanticDataType();
            position.DataType = library.DataTypes.FindFirstElement("Position");

            // Position from Basic.xml totals 24 bits, and its raw and implementation lengths
            // agree.
            Assert.Equal(24u, position.GetRawBitLength());
            Assert.Equal(24u, position.GetImplBitLength());
        }

        [Fact]
        public void Identifiers_StartWithALetterOrUnderscore()
        {
            // A leading underscore is allowed, while a leading digit or an embedded space makes
            // the name invalid.
            Assert.True("_Door1".IsValidIdentifier());
            Assert.False("1Door".IsValidIdentifier());
            Assert.False("Door State".IsValidIdentifier());
        }
    }
}
