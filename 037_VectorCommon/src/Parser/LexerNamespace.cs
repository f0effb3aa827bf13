namespace Vector.Common.Parser.Lexer
{
    /// <summary>
    /// The namespace of the parser's lexer; callers import it.
    /// </summary>
    internal static class LexerNamespace
    {
    }
}
