// Stand-in for ActiproSoftware.SyntaxEditor.EditPosition (third-party ActiproSoftware SyntaxEditor): a 0-based display line and character.
namespace ActiproSoftware.SyntaxEditor
{
    public struct EditPosition
    {
        public EditPosition(int line, int character)
        {
            Line = line;
            Character = character;
        }

        public int Line { get; private set; }

        public int Character { get; private set; }
    }
}
