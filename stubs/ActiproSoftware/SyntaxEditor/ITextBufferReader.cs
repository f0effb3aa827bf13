// Stand-in for ActiproSoftware.SyntaxEditor.ITextBufferReader (third-party ActiproSoftware SyntaxEditor): reads a document's text forwards and backwards.
namespace ActiproSoftware.SyntaxEditor
{
    public interface ITextBufferReader
    {
        int Offset { get; set; }
        bool IsAtEnd { get; }
        char Read();
        char ReadReverse();
    }
}
