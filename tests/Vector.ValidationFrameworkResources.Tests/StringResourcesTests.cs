/*
 * Checks that two validation messages resolve from the embedded resources; the expected text of
 * each equals its property name.
 */
using Vector.ValidationFrameworkResources;
using Xunit;

public class StringResourcesTests
{
    [Fact]
    public void Strings_LoadFromTheEmbeddedResources()
    {
        Assert.Equal("VP_Int32_FormatError", StringResources.VP_Int32_FormatError);
        Assert.Equal("VP_Double_FormatErrorWithRange_SmallerEqualGreaterEqual",
            StringResources.VP_Double_FormatErrorWithRange_SmallerEqualGreaterEqual);
    }
}
