// Stand-in for ActiproSoftware.SyntaxEditor.Commands.EditCommand (third-party ActiproSoftware SyntaxEditor): an editor command.
namespace ActiproSoftware.SyntaxEditor.Commands
{
    public abstract class EditCommand
    {
        public abstract void Execute(EditCommandContext context);
    }
}
