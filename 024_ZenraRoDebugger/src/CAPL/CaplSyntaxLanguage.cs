/*
 * Provides the CAPL syntax language for the editor as a single instance created lazily. A static
 * constructor uses reflection to build a table from the value of each public static CaplGrammar
 * field to the value of the CaplTokenID field it matches. It tries an explicit name table first,
 * then normalized forms of the name. Lex runs CaplLexicalParser over the text, maps each token
 * through GetTokenId and picks a style key with GetStyleKey, which relies on CaplTokenID values
 * lying in ordered ranges.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ActiproSoftware.SyntaxEditor;

namespace ZenraRo.Debugger.CAPL
{
    /// <summary>
    /// The CAPL language of the editor: CaplLexicalParser splits the text, each grammar token is
    /// mapped to its CaplTokenID and drawn with the style of its kind (SyntaxLanguageDefaults keys).
    /// </summary>
    internal class CaplSyntaxLanguage : SyntaxLanguage
    {
        /// <summary>
        /// Created on the first read of Instance and reused for every later read.
        /// </summary>
        private static CaplSyntaxLanguage sInstance;

        /// <summary>
        /// Grammar token value to CaplTokenID.
        /// </summary>
        private static readonly Dictionary<int, int> sTokenIds = new Dictionary<int, int>();

        static CaplSyntaxLanguage()
        {
            // Most grammar tokens carry the name of their token id in another spelling
            // (MSTIMER - MsTimer, sysvar_change - SysvarChange, BROWSER_COMMENTSTART - BrowserCommentStart,
            // MEASUREMENT_SETUP - PreDefinedMeasurementSetup); the rest are listed below.
            var ids = new Dictionary<string, int>();
            // Every public static field of CaplTokenID is read, and the unboxing cast requires
            // each one to hold an int. If two names normalize to the same key, the later field
            // overwrites the earlier.
            foreach (FieldInfo field in typeof(CaplTokenID).GetFields(BindingFlags.Public | BindingFlags.Static))
                ids[Normalize(field.Name)] = (int)field.GetValue(null);
            // Names listed here win over any normalized match, e.g. NEWLINE maps to
            // LineTerminator, and both COMMENT and SPECIAL_COMMENT map to SingleLineComment.
            var explicitIds = new Dictionary<string, int>
            {
                { "KEYID", CaplTokenID.Identifier }, { "WHITESPACE", CaplTokenID.Whitespace }, { "NEWLINE", CaplTokenID.LineTerminator },
                { "DEC_NUMBER", CaplTokenID.IntegerNumber }, { "DEC_NUMBER_FLOAT", CaplTokenID.RealNumber },
                { "BLOCK_OPEN", CaplTokenID.OpenCurlyBrace }, { "BLOCK_CLOSE", CaplTokenID.CloseCurlyBrace },
                { "LEFT_PAREN", CaplTokenID.OpenParenthesis }, { "RIGHT_PAREN", CaplTokenID.CloseParenthesis },
                { "LEFT_BRACKET", CaplTokenID.OpenSquareBrace }, { "RIGHT_BRACKET", CaplTokenID.CloseSquareBrace },
                { "EQUAL", CaplTokenID.Equality }, { "NOT_EQUAL", CaplTokenID.Inequality }, { "ASSIGN", CaplTokenID.Assignment },
                { "PLUS_PLUS", CaplTokenID.Increment }, { "MINUS_MINUS", CaplTokenID.Decrement }, { "PLUS", CaplTokenID.Addition },
                { "MINUS", CaplTokenID.Subtraction }, { "STAR", CaplTokenID.Multiplication }, { "DIVIDE", CaplTokenID.Division },
                { "LESS_THAN", CaplTokenID.Less }, { "GREATER_THAN", CaplTokenID.More }, { "LESS_THAN_OR_EQUAL", CaplTokenID.LessOrEqual },
                { "GREATER_THAN_OR_EQUAL", CaplTokenID.MoreOrEqual }, { "DEFAULT", CaplTokenID.DefaultCase },
                { "COMMENT", CaplTokenID.SingleLineComment }, { "SPECIAL_COMMENT", CaplTokenID.SingleLineComment },
                { "MIL_COMMENT", CaplTokenID.MultiLineCommentDefault }, { "CONST_STRING", CaplTokenID.StringDefault },
                { "CONST_CHARACTER", CaplTokenID.CharacterDefault }, { "BROWSER_COMMENT", CaplTokenID.BrowserCommentWord },
                { "GENERATED_CODE_COMMENT", CaplTokenID.GeneratedCodeWord }, { "GENERATED_CODE_COMMENTSTART", CaplTokenID.GeneratedCodeStart },
                { "GENERATED_CODE_COMMENTEND", CaplTokenID.GeneratedCodeEnd }, { "ENCODING_COMMENT", CaplTokenID.EncodingCommentWord },
                { "CONDDIR_IF", CaplTokenID.PreProcessorIf }, { "CONDDIR_ELIF", CaplTokenID.PreProcessorElIf },
                { "CONDDIR_ELSE", CaplTokenID.PreProcessorElse }, { "CONDDIR_ENDIF", CaplTokenID.PreProcessorEndIf },
                { "INCLUDE_DIRECTIVE", CaplTokenID.IncludePreProcessorStart }, { "CANCHANNEL", CaplTokenID.ChannelId },
            };
            // The lookups run in a fixed order: explicit name, normalized name, normalized name
            // with "predefined" in front, and normalized name with every "comment" removed. The
            // first hit wins, and a field with no hit gets no entry.
            foreach (FieldInfo field in typeof(CaplGrammar).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                int id;
                if (explicitIds.TryGetValue(field.Name, out id)
                    || ids.TryGetValue(Normalize(field.Name), out id)
                    || ids.TryGetValue("predefined" + Normalize(field.Name), out id)
                    || ids.TryGetValue(Normalize(field.Name).Replace("comment", ""), out id))
                    sTokenIds[(int)field.GetValue(null)] = id;
            }
        }

        private CaplSyntaxLanguage()
            : base("CAPL")
        {
        }

        public static CaplSyntaxLanguage Instance
        {
            get
            {
                // InitSyntaxLanguage runs only once, right after the instance is first
                // constructed.
                if (sInstance == null)
                {
                    sInstance = new CaplSyntaxLanguage();
                    SyntaxLanguageDefaults.Instance.InitSyntaxLanguage(sInstance);
                }
                return sInstance;
            }
        }

        /// <summary>
        /// The CaplTokenID of a grammar token value; Default for unnamed single characters.
        /// </summary>
        public static int GetTokenId(int grammarToken)
        {
            int id;
            // Any grammar value missing from sTokenIds, including every one the static constructor
            // could not match, yields CaplTokenID.Default.
            return sTokenIds.TryGetValue(grammarToken, out id) ? id : CaplTokenID.Default;
        }

        public override List<IToken> Lex(string text)
        {
            var tokens = new List<IToken>();
            var reader = new TextBufferReader(text);
            // Each call to Lex uses a fresh parser in the StdText state, so lexing always starts
            // from plain text with no state carried over from an earlier call.
            var parser = new CaplLexicalParser(CaplLexicalParser.LexerState.StdText);
            try
            {
                while (!reader.IsAtEnd)
                {
                    CaplToken caplToken = parser.GetNextToken(reader);
                    // Lexing ends at the first token with no length, even if the reader has not
                    // reached its end.
                    if (caplToken.Length <= 0)
                        break;
                    int id = GetTokenId(caplToken.ID);
                    string style = GetStyleKey(id);
                    // The last argument is true only when the style key is the comments key, and
                    // the style key may be null.
                    tokens.Add(new Token(caplToken.StartOffset, caplToken.Length, id, style, style == SyntaxLanguageDefaults.cCommentsKey));
                }
            }
            catch (Exception)
            {
                // the rest of a text the lexer cannot read stays uncoloured
            }
            // If the parser throws, the tokens read before the failure are still returned.
            return tokens;
        }

        /// <summary>
        /// The checks run top to bottom and the first matching range decides, so their order
        /// matters where ranges overlap; an id outside every range gets null.
        /// </summary>
        private static string GetStyleKey(int id)
        {
            if (id == CaplTokenID.Identifier)
                return SyntaxLanguageDefaults.cIdentifiersKey;
            if (id >= CaplTokenID.RealNumber && id <= CaplTokenID.HexIntegerNumber)
                return SyntaxLanguageDefaults.cNumbersKey;
            // The GeneratedCode ids that fall inside the LIN range are kept out of the keywords
            // here, so they reach the comments test further down.
            if ((id > CaplTokenID.KeywordStart && id < CaplTokenID.KeywordEnd) || (id >= CaplTokenID.LinLongDominantSignal && id <= CaplTokenID.LinVersionInfo && id != CaplTokenID.GeneratedCodeStart && id != CaplTokenID.GeneratedCodeEnd && id != CaplTokenID.GeneratedCodeWord))
                return SyntaxLanguageDefaults.cKeywordsKey;
            if (id >= CaplTokenID.CharacterDefault && id <= CaplTokenID.StringWord)
                return SyntaxLanguageDefaults.cStringsKey;
            if (id >= CaplTokenID.SingleLineComment && id <= CaplTokenID.MultiLineCommentWord)
                return SyntaxLanguageDefaults.cCommentsKey;
            if (id >= CaplTokenID.BrowserCommentStart && id <= CaplTokenID.BrowserCommentExt)
                return SyntaxLanguageDefaults.cCaplBrowserTagsKey;
            // Every id from EncodingCommentStart upward gets the comments style; this test has no
            // upper bound.
            if ((id >= CaplTokenID.GeneratedCodeStart && id <= CaplTokenID.GeneratedCodeWord) || id >= CaplTokenID.EncodingCommentStart)
                return SyntaxLanguageDefaults.cCommentsKey;
            // Qualifier and ChannelId lie inside the preprocessor range but are excluded, so they
            // fall through to null.
            if (id >= CaplTokenID.PreProcessorDefault && id <= CaplTokenID.PreDefinedToolBuildVersion && id != CaplTokenID.Qualifier && id != CaplTokenID.ChannelId)
                return SyntaxLanguageDefaults.cPreprocessorKeywordsKey;
            return null;
        }

        private static string Normalize(string name)
        {
            // Removes underscores and lowercases the name, e.g. "DEC_NUMBER_FLOAT" becomes
            // "decnumberfloat".
            return name.Replace("_", "").ToLowerInvariant();
        }
    }
}
