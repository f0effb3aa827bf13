/*
 * Assigns a fixed integer ID to every CAPL token kind. Two pairs of sentinels mark ranges:
 * keywords lie strictly between KeywordStart (11) and KeywordEnd (154), and operators and
 * punctuators lie strictly between OperatorOrPunctuatorStart (155) and OperatorOrPunctuatorEnd
 * (202). After these come runs of tokens for characters, strings, comments, preprocessor lines and
 * other named blocks. The numbering has gaps, so a table indexed by token ID needs 290 slots even
 * though there are fewer members.
 */
namespace ZenraRo.Debugger.CAPL
{
    #region CaplTokenID class

    /// <summary>
    /// Static class that stores the CAPL token ID constants.
    /// </summary>
    public static class CaplTokenID
    {
        /// <summary>
        /// Invalid is 0, the default value of int, so a token ID field that was never assigned
        /// reads as Invalid rather than as a real token.
        /// </summary>
        public const int Invalid = 0;
        /// <summary>
        /// Default (1) lies outside the keyword range and is unrelated to the keyword DefaultCase
        /// (45).
        /// </summary>
        public const int Default = 1;
        public const int DocumentEnd = 2;
        public const int LanguageTransitionStart = 3;
        public const int LanguageTransitionEnd = 4;
        /// <summary>
        /// Whitespace and LineTerminator are the general-code IDs; characters, strings, comments
        /// and preprocessor lines each have their own whitespace or word IDs further down, so the
        /// token ID alone shows the context.
        /// </summary>
        public const int Whitespace = 5;
        public const int LineTerminator = 6;
        public const int Identifier = 7;
        /// <summary>
        /// Numeric literals get three IDs, so real, decimal integer and hex integer numbers can be
        /// told apart without looking at the text again.
        /// </summary>
        public const int RealNumber = 8;
        public const int IntegerNumber = 9;
        public const int HexIntegerNumber = 10;
        /// <summary>
        /// KeywordStart is a bound, not a token: the test 11 &lt; id &amp;&amp; id &lt; 154 holds
        /// for If (40) but not for Identifier (7). Because these are const fields, their values are
        /// compiled into every assembly that uses them, so inserting a keyword and moving
        /// KeywordEnd and all later IDs only takes effect elsewhere after those assemblies are
        /// rebuilt.
        /// </summary>
        public const int KeywordStart = 11;
        public const int Byte = 12;
        public const int Word = 13;
        public const int DWord = 14;
        public const int Int = 15;
        public const int Long = 16;
        public const int Int64 = 17;
        public const int QWord = 18;
        public const int Float = 19;
        public const int Double = 20;
        public const int Char = 21;
        public const int Struct = 22;
        public const int Enum = 23;
        public const int Void = 24;
        public const int Timer = 25;
        public const int MsTimer = 26;
        public const int HrTimer = 27;
        public const int This = 28;
        public const int Message = 29;
        public const int MultiplexedMessage = 30;
        public const int LinMessage = 31;
        public const int FrFrame = 32;
        public const int FrPDU = 33;
        public const int FrConfiguration = 34;
        public const int MostMessage = 35;
        public const int MostAmsMessage = 36;
        public const int MostRawMessage = 37;
        public const int DiagRequest = 38;
        public const int DiagResponse = 39;
        public const int If = 40;
        public const int Else = 41;
        public const int Switch = 42;
        public const int Case = 43;
        public const int Break = 44;
        /// <summary>
        /// The keyword default has the ID DefaultCase (45), which is inside the keyword range,
        /// whereas Default (1) is not.
        /// </summary>
        public const int DefaultCase = 45;
        public const int Continue = 46;
        public const int Do = 47;
        public const int While = 48;
        public const int Const = 49;
        public const int For = 50;
        public const int Type = 51;
        public const int Signal = 52;
        public const int SignalChange = 53;
        public const int SignalUpdate = 54;
        public const int Sysvar = 55;
        public const int SysvarInt = 56;
        public const int SysvarFloat = 57;
        public const int SysvarString = 58;
        public const int SysvarIntArray = 59;
        public const int SysvarFloatArray = 60;
        public const int SysvarChange = 61;
        public const int SysvarUpdate = 62;
        public const int EnvVar = 63;
        public const int EnvVarInt = 64;
        public const int EnvVarFloat = 65;
        public const int EnvVarString = 66;
        public const int EnvVarData = 67;
        public const int On = 68;
        public const int Key = 69;
        public const int Return = 70;
        public const int Includes = 71;
        public const int Variables = 72;
        public const int BusOff = 73;
        public const int ErrorFrame = 74;
        public const int ErrorActive = 75;
        public const int ErrorPassive = 76;
        public const int WarningLimit = 77;
        public const int PreStart = 78;
        public const int Start = 79;
        public const int PreStop = 80;
        public const int StopMeasurement = 81;
        public const int TestCase = 82;
        public const int TestFunction = 83;
        public const int DiagRequestSent = 84;
        public const int LinSchedulerModeChange = 85;
        public const int LinBaudrateEvent = 86;
        public const int LinDlcInfo = 87;
        public const int LinSleepModeEvent = 88;
        public const int LinWakeupFrame = 89;
        public const int LinSlaveTimeout = 90;
        public const int LinTransmError = 91;
        public const int LinCsError = 92;
        public const int LinReceiveError = 93;
        public const int LinSyncError = 94;
        public const int MostLightLockError = 95;
        public const int BeanMessage = 96;
        public const int BeanError = 97;
        public const int FrSlot = 98;
        public const int FrStartCycle = 99;
        public const int FrNullFrame = 100;
        public const int FrFrameError = 101;
        public const int FrSymbol = 102;
        public const int FrPocState = 103;
        public const int FrError = 104;
        public const int J1587Param = 105;
        public const int J1587Message = 106;
        public const int J1587ErrorMessage = 107;
        public const int Phys = 108;
        public const int Raw = 109;
        public const int J1939Msg = 110;
        public const int GmLanMessage = 111;
        public const int BapMessage = 112;
        public const int BapError = 113;
        /// <summary>
        /// Hex (114) is a keyword ID and differs from HexIntegerNumber (10), which is a literal
        /// outside the keyword range.
        /// </summary>
        public const int Hex = 114;
        public const int LinHeader = 115;
        public const int CaplOpt = 116;
        public const int DbNetwork = 117;
        public const int DbNode = 118;
        public const int DbFrFrame = 119;
        public const int DbMsg = 120;
        public const int DbSig = 121;
        public const int ThisNode = 122;
        public const int RX = 123;
        public const int TX = 124;
        public const int TXRequest = 125;
        public const int RXRemote = 126;
        public const int TXRemote = 127;
        public const int TXRequestRemote = 128;
        public const int RXData = 129;
        public const int TXData = 130;
        public const int TXRequestData = 131;
        public const int DataFrame = 132;
        public const int ReplyReq = 133;
        public const int ImmReply = 134;
        public const int DefReply = 135;
        public const int TXRQ = 136;
        public const int MultiplexedPg = 137;
        public const int Now = 138;
        public const int LPT1 = 139;
        public const int LPT2 = 140;
        public const int LPT3 = 141;
        public const int Pi = 142;
        /// <summary>
        /// GetEnv through AlignmentOf (143 to 153) still fall below KeywordEnd, so a range test
        /// counts them as keywords.
        /// </summary>
        public const int GetEnv = 143;
        public const int PutEnv = 144;
        public const int GetEnvSize = 145;
        public const int Abs = 146;
        public const int Strlen = 147;
        public const int ElCount = 148;
        public const int SetTimer = 149;
        public const int Align = 150;
        public const int SizeOf = 151;
        public const int OffsetOf = 152;
        public const int AlignmentOf = 153;
        /// <summary>
        /// KeywordEnd (154) is one below OperatorOrPunctuatorStart (155), so no ID lies between the
        /// keyword range and the operator range.
        /// </summary>
        public const int KeywordEnd = 154;
        /// <summary>
        /// Lower bound of the operator range: 155 &lt; id &amp;&amp; id &lt; 202 covers
        /// OpenCurlyBrace (156) through QuestionMark (201).
        /// </summary>
        public const int OperatorOrPunctuatorStart = 155;
        public const int OpenCurlyBrace = 156;
        public const int CloseCurlyBrace = 157;
        public const int OpenParenthesis = 158;
        public const int CloseParenthesis = 159;
        public const int OpenSquareBrace = 160;
        public const int CloseSquareBrace = 161;
        public const int Dot = 162;
        public const int Comma = 163;
        public const int Colon = 164;
        public const int Semicolon = 165;
        public const int Dollar = 166;
        public const int At = 167;
        public const int Equality = 168;
        public const int Inequality = 169;
        /// <summary>
        /// Assignment (170) is a separate ID from Equality (168), and each compound assignment (174
        /// to 178, 186 to 188, 193 to 194) has its own ID.
        /// </summary>
        public const int Assignment = 170;
        public const int Not = 171;
        public const int Increment = 172;
        public const int Decrement = 173;
        public const int AddAssignment = 174;
        public const int SubtractionAssignment = 175;
        public const int MultiplicationAssignment = 176;
        public const int DivisionAssignment = 177;
        public const int ModuloAssignment = 178;
        public const int Addition = 179;
        public const int Subtraction = 180;
        public const int Multiplication = 181;
        public const int Division = 182;
        public const int Modulo = 183;
        public const int And = 184;
        public const int Or = 185;
        public const int BitwiseAndAssignment = 186;
        public const int BitwiseOrAssignment = 187;
        public const int BitwiseXorAssignment = 188;
        public const int BitwiseAnd = 189;
        public const int BitwiseOr = 190;
        public const int BitwiseNot = 191;
        public const int BitwiseXor = 192;
        public const int ShiftLeftAssignment = 193;
        public const int ShiftRightAssignment = 194;
        public const int ShiftLeft = 195;
        public const int ShiftRight = 196;
        public const int LessOrEqual = 197;
        public const int Less = 198;
        public const int MoreOrEqual = 199;
        public const int More = 200;
        public const int QuestionMark = 201;
        /// <summary>
        /// OperatorOrPunctuatorEnd (202) is an exclusive bound; Macro (203), just above it, counts
        /// neither as an operator nor as a keyword.
        /// </summary>
        public const int OperatorOrPunctuatorEnd = 202;
        public const int Macro = 203;
        /// <summary>
        /// The Character run takes IDs 204 to 209, and the String run that follows takes 210 to
        /// 215.
        /// </summary>
        public const int CharacterDefault = 204;
        public const int CharacterStart = 205;
        public const int CharacterEnd = 206;
        public const int CharacterEscapedCharacter = 207;
        public const int CharacterWhitespace = 208;
        public const int CharacterWord = 209;
        public const int StringDefault = 210;
        public const int StringStart = 211;
        public const int StringEnd = 212;
        public const int StringEscapedCharacter = 213;
        public const int StringWhitespace = 214;
        public const int StringWord = 215;
        /// <summary>
        /// The numbering jumps from StringWord (215) to SingleLineComment (222), and no member has
        /// an ID from 216 to 221, so code that walks IDs must not assume they are consecutive.
        /// </summary>
        public const int SingleLineComment = 222;
        /// <summary>
        /// The MultiLineComment run takes IDs 223 to 228, and the next member starts at 235, so 229
        /// to 234 belong to no member.
        /// </summary>
        public const int MultiLineCommentDefault = 223;
        public const int MultiLineCommentStart = 224;
        public const int MultiLineCommentEnd = 225;
        public const int MultiLineCommentWhitespace = 226;
        public const int MultiLineCommentLineTerminator = 227;
        public const int MultiLineCommentWord = 228;
        public const int PreProcessorDefault = 235;
        public const int PreProcessorEnd = 236;
        /// <summary>
        /// PreProcessorIf (237) is a token ID, while CaplLexicalStateID.PreProcessorIfState is 8;
        /// the two sets of constants are separate number spaces and equal ints in them do not mean
        /// the same thing.
        /// </summary>
        public const int PreProcessorIf = 237;
        public const int PreProcessorElIf = 238;
        public const int PreProcessorElse = 239;
        public const int PreProcessorEndIf = 240;
        public const int PreProcessorWhitespace = 241;
        public const int PreProcessorWord = 242;
        public const int IncludePreProcessorStart = 243;
        public const int Pragma = 244;
        public const int PragmaMessage = 245;
        public const int PragmaWarning = 246;
        public const int PragmaLibrary = 247;
        /// <summary>
        /// The PreDefined IDs run from 248 to 260, but PreDefinedSnippet (263) and
        /// PreDefinedToolBuildVersion (264) sit past Qualifier and ChannelId, so a check for the
        /// range 248 to 260 does not match those two.
        /// </summary>
        public const int PreDefinedMeasurementSetup = 248;
        public const int PreDefinedSimulation = 249;
        public const int PreDefinedAnalysis = 250;
        public const int PreDefinedTestNode = 251;
        public const int PreDefinedCANoe = 252;
        public const int PreDefinedCANalyzer = 253;
        public const int PreDefinedCANoeLt = 254;
        public const int PreDefinedCaplOnBoard = 255;
        public const int PreDefinedVrtb = 256;
        public const int PreDefinedToolMajorVersion = 257;
        public const int PreDefinedToolMinorVersion = 258;
        public const int PreDefinedToolServicePack = 259;
        public const int PreDefinedDebug = 260;
        public const int Qualifier = 261; // @-Qualifier like sim, etc
        public const int ChannelId = 262;
        public const int PreDefinedSnippet = 263;
        public const int PreDefinedToolBuildVersion = 264;
        /// <summary>
        /// No member has the ID 265, and the BrowserComment run takes 266 to 269.
        /// </summary>
        public const int BrowserCommentStart = 266;
        public const int BrowserCommentEnd = 267;
        public const int BrowserCommentWord = 268;
        public const int BrowserCommentExt = 269;
        /// <summary>
        /// LinLongDominantSignal (270) and LinSpikeEvent (271) lie above KeywordEnd, whereas the
        /// other Lin event IDs (85 to 94) lie inside the keyword range, so the test 11 &lt; id
        /// &amp;&amp; id &lt; 154 does not count these two.
        /// </summary>
        public const int LinLongDominantSignal = 270;
        public const int LinSpikeEvent = 271;
        /// <summary>
        /// The GeneratedCode run takes IDs 272 to 274.
        /// </summary>
        public const int GeneratedCodeStart = 272;
        public const int GeneratedCodeEnd = 273;
        public const int GeneratedCodeWord = 274;
        /// <summary>
        /// SysvarMember (275), SysvarData (277) and SysvarVts (278) are outside the keyword range,
        /// unlike Sysvar and the other sysvar types at 55 to 62.
        /// </summary>
        public const int SysvarMember = 275;
        /// <summary>
        /// Raw64 (276) lies outside the keyword range, whereas Raw (109) lies inside it.
        /// </summary>
        public const int Raw64 = 276;
        public const int SysvarData = 277;
        public const int SysvarVts = 278;
        public const int ScopeEvent = 279;
        public const int CANSettings = 280;
        public const int SysPar = 281;
        public const int VarProp = 282;
        public const int TestSequence = 283;
        public const int Export = 284;
        public const int LinVersionInfo = 285;
        /// <summary>
        /// The EncodingComment run takes IDs 286 to 288.
        /// </summary>
        public const int EncodingCommentStart = 286;
        public const int EncodingCommentEnd = 287;
        public const int EncodingCommentWord = 288;
        /// <summary>
        /// ExtendedCommentWord (289) is the largest ID, so a table indexed by token ID needs 290
        /// entries.
        /// </summary>
        public const int ExtendedCommentWord = 289;
    }

    #endregion
}
