/*
 * Gives each lexical state of the CAPL lexer a fixed integer ID, numbered from 0 to 14 without
 * gaps, so states can be stored, compared and switched on as plain ints.
 */
namespace ZenraRo.Debugger.CAPL
{
    #region CaplLexicalStateID class

    /// <summary>
    /// Static class that stores the CaplLexicalState ID constants.
    /// </summary>
    public static class CaplLexicalStateID
    {
        /// <summary>
        /// DefaultState is 0, the default value of int, so an int state field that was never
        /// assigned reads as the default state.
        /// </summary>
        public const int DefaultState = 0;
        public const int CharacterState = 1;
        public const int StringState = 2;
        public const int CommentState = 3;
        public const int CaplCommentState = 4;
        public const int MultiLineCommentState = 5;
        public const int IncludeDirectiveState = 6;
        public const int PragmaDirectiveState = 7;
        /// <summary>
        /// The four preprocessor conditional states get separate IDs, so #if, #elif, #else and
        /// #endif can each be told apart from the state value alone.
        /// </summary>
        public const int PreProcessorIfState = 8;
        public const int PreProcessorElIfState = 9;
        public const int PreProcessorElseState = 10;
        public const int PreProcessorEndIfState = 11;
        public const int BrowserCommentState = 12;
        public const int GeneratedCodeState = 13;
        public const int EncodingCommentState = 14;
    }

    #endregion
}
