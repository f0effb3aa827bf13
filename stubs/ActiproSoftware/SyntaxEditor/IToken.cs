// Stand-in for ActiproSoftware.SyntaxEditor.IToken (third-party ActiproSoftware SyntaxEditor): a lexed token of a document.
namespace ActiproSoftware.SyntaxEditor
{
    public interface IToken
    {
        int ID { get; }
        int StartOffset { get; }
        int EndOffset { get; }
        int Length { get; }
        TextRange TextRange { get; }
        bool IsComment { get; }

        /// <summary>The key of the highlighting style the token is drawn with; null for the default style.</summary>
        string HighlightingStyleKey { get; }
    }
}
