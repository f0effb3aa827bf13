// Stand-in for ActiproSoftware.SyntaxEditor.Commands.SelectAllCommand (third-party ActiproSoftware SyntaxEditor): selects the whole document.
namespace ActiproSoftware.SyntaxEditor.Commands
{
    public class SelectAllCommand : EditCommand
    {
        public override void Execute(EditCommandContext context)
        {
            context.Selection.SelectAll();
        }
    }
}
