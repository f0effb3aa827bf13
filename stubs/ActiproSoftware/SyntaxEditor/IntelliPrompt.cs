// Stand-in for ActiproSoftware.SyntaxEditor.IntelliPrompt (third-party ActiproSoftware SyntaxEditor): pop-up settings of an editor.
namespace ActiproSoftware.SyntaxEditor
{
    public class IntelliPrompt
    {
        public QuickInfo QuickInfo { get; } = new QuickInfo();

        public SmartTag SmartTag { get; } = new SmartTag();
    }
}
