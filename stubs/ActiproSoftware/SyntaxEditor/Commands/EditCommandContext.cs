// Stand-in for ActiproSoftware.SyntaxEditor.Commands.EditCommandContext (third-party ActiproSoftware SyntaxEditor): what an edit command works on.
namespace ActiproSoftware.SyntaxEditor.Commands
{
    public class EditCommandContext
    {
        public EditCommandContext(Selection selection, bool isReadOnly)
        {
            Selection = selection;
            IsReadOnly = isReadOnly;
        }

        public Selection Selection { get; private set; }

        public bool IsReadOnly { get; private set; }
    }
}
