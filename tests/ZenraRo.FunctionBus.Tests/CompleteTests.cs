/*
 * Checks that completing a library recomputes a signal's physical type from its linear encoding.
 * Encoded.xml yields an integer type; once its only encoding's factor becomes 0.5, CompleteLibrary
 * turns the type into a 64-bit float.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace ZenraRo.FunctionBus.Tests
{
    using ZenraRo.FunctionBus.Editing;

    public class CompleteTests
    {
        [Fact]
        public void FractionalFactor_MakesThePhysicalTypeAFloat()
        {
            var library = Library.Load("Encoded.xml");
            var speed = (ISignal)library.Namespaces.Single().CommunicationObjects.Single();
            Assert.Equal(DataTypeType.Integer, speed.DataType.PhysValueDataType.TypeTag);

            library.Namespaces.Single().LinearEncodings.Single().Encodings.Single().Factor = 0.5;
            List<IValidationIssue> issues;
            // speed was fetched before completion, so the assertions show that the same signal
            // object is updated in place.
            Library.Provider.CompleteLibrary(library, out issues);

            Assert.Equal(DataTypeType.Float, speed.DataType.PhysValueDataType.TypeTag);
            Assert.Equal(64u, ((IFloatDataType)speed.DataType.PhysValueDataType).BitCount);
        }
    }
}
