/*
 * Checks the sequencer's text rules. Raw CAN object names are parsed into channel, id and byte
 * index, with an error code and a syntax type. Number ranges are validated, a Wait step whose
 * object is not a number is flagged, and a syntax type is allowed only while the CAN ini option it
 * names is set. The parser tests call the static Utils methods directly, while the last two build
 * a full sequencer in the Harness from VisualSequencerTests.cs.
 */
using JaldaNex.VisualSequencer;
using JaldaNex.VisualSequencer.Model;
using JaldaNex.VisualSequencer.Syntax;
using Xunit;

public class RuleTests
{
    [Theory]
    [InlineData("CAN1.0x100", (int)CanRawParserError.NoError, (int)SyntaxType.CANRawMessage)]
    [InlineData("CAN1.0x1FFFFFFFx.DLC", (int)CanRawParserError.NoError, (int)SyntaxType.CANRawMessageDlc)]
    [InlineData("CAN1.0x800", (int)CanRawParserError.InvalidCanId, (int)SyntaxType.Unknown)]
    [InlineData("CAN0.0x100", (int)CanRawParserError.InvalidChannel, (int)SyntaxType.Unknown)]
    [InlineData("CAN1.0x100.Byte64", (int)CanRawParserError.InvalidByteIndex, (int)SyntaxType.Unknown)]
    public void RawCanObjects_ParseOrNameTheirError(string text, int error, int type)
    {
        // Unknown accepts any kind. The parser writes the kind it found back through the ref, and
        // leaves Unknown when it reports an error.
        SyntaxType parsed = SyntaxType.Unknown;
        uint channel, id, index;
        // Without a trailing x, 0x800 is refused while 0x100 passes; with x, 0x1FFFFFFF passes.
        // Channel 0 and byte index 64 are refused.
        Assert.Equal((CanRawParserError)error, Utils.GetCANRawMessageChannelAndIdTyped(text, ref parsed, out channel, out id, out index));
        Assert.Equal((SyntaxType)type, parsed);
    }

    [Fact]
    public void RawCanObject_OfAnotherKindThanAsked_IsRejected()
    {
        SyntaxType asked = SyntaxType.CANRawMessageByte;
        uint channel, id, index;
        // Asking for a byte object while passing a DLC object gives InvalidSyntaxType instead of a
        // parse.
        Assert.Equal(CanRawParserError.InvalidSyntaxType, Utils.GetCANRawMessageChannelAndIdTyped("CAN1.0x100.DLC", ref asked, out channel, out id, out index));
    }

    [Fact]
    public void Ranges_NeedTheLowerBoundFirst()
    {
        long low, high;
        // The bounds are separated by a semicolon and may be hex, so 0x10 gives a high bound of
        // 16. The pair 10;5 fails because its lower bound is larger.
        Assert.True(Utils.GetRangeValues("-5;0x10", long.MinValue, long.MaxValue, out low, out high));
        Assert.Equal(16, high);
        Assert.False(Utils.GetRangeValues("10;5", long.MinValue, long.MaxValue, out low, out high));
    }

    [Fact]
    public void WaitWithoutANumber_IsAnErrorOfTheObjectCell()
    {
        using (Harness h = new Harness())
        {
            h.App.IsCANoePex = false;
            Step step = h.AddStep("Wait", "soon", "ms", null);
            // Strong validation is what marks the step invalid and records the error on its object
            // cell.
            h.Component.Model.SetModified(ValidationType.Strong, false);

            Assert.False(step.IsValid);
            Assert.True(h.Component.Model.GuiValidator.General.HasErrors(step, Step.Handle_Object));
        }
    }

    [Fact]
    public void SyntaxTypeRequiringACanIniOption_IsAllowedOnlyWhileTheOptionIsSet()
    {
        using (Harness h = new Harness())
        {
            System.Xml.XmlDocument document = new System.Xml.XmlDocument();
            document.LoadXml("<syntaxtype type=\"Hexdump\"><optionrequirement><caninioption>RawFdFrames</caninioption></optionrequirement></syntaxtype>");
            SyntaxOptionData options = new SyntaxOptionData(h.Component);

            Assert.False(new SyntaxTypeItem(h.Component, document.DocumentElement, options).IsAllowed);
            ((HostStart.Lin.HostOptions)h.App.Options).SetSettingFileEntry(JaldaNex.IGlobalOptions.SettingFile.Application, "VisualSequencer", "RawFdFrames", "1");
            // After RawFdFrames is set to 1 under VisualSequencer in the application settings, a
            // freshly built item reads the option again and is allowed.
            Assert.True(new SyntaxTypeItem(h.Component, document.DocumentElement, options).IsAllowed);
        }
    }
}
