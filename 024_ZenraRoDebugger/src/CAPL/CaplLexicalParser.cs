/*
 * Splits CAPL source text from an ActiproSoftware SyntaxEditor text buffer into tokens whose ids
 * come from CaplGrammar, one token per GetNextToken call. GetNextToken reads one character into
 * mCh and lets yylexall choose a scanner by mLexerState. It then steps the reader back over the
 * lookahead character so the next token starts right after this one. Strings, character constants,
 * comments and generated-code blocks come out as separate opener, body and closer tokens, and
 * mLexerState carries which part is due across calls. A conditional directive hands lexing to
 * ppc_yylex until the end of its line. The keyword tables are static and are filled by the first
 * constructor call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ActiproSoftware.SyntaxEditor;

namespace ZenraRo.Debugger.CAPL
{
  /// <summary>
  /// Lexical parser for CAPL based on code from the CANalyzer compiler.
  /// </summary>
  /// <remarks>
  /// The token values are not obtained from the grammar header (yacc output), so
  /// it has to be made sure that both the CAPL lexer and the grammar header
  /// have the same token values.
  /// </remarks>
  public class CaplLexicalParser
  {
    #region Subclasses

    /// <summary>
    /// Pairs a CaplGrammar token value with its spelling; the constructor uses these only to seed
    /// the sKeywords and sKeywordsPreprocessor lookup tables.
    /// </summary>
    private struct Keyword
    {
      public readonly int mTokenType;
      public readonly string mName;

      public Keyword( int tokenType, string name )
      {
        mTokenType = tokenType;
        mName = name;
      }
    }

    /// <summary>
    /// Carried between GetNextToken calls in mLexerState. Each Start/End pair splits one construct
    /// over three calls: the opener token, then the body, then the closer. The enum is public so a
    /// caller can pass a state to the constructor and resume lexing inside a string, comment or
    /// directive.
    /// </summary>
    public enum LexerState
    {
      StdText,
      ConstStringStart,
      ConstStringEnd,
      MultiLineCommentStart,
      MultiLineCommentEnd,
      BrowserCommentStart,
      BrowserCommentEnd,
      ConstCharacterStart,
      ConstCharacterEnd,
      Preprocessor,
      GeneratedCodeStart,
      GeneratedCodeEnd,
      EncodingCommentStart,
      EncodingCommentEnd
    }

    /// <summary>
    /// Chooses which CONDDIR token ParseConditionalToken returns; PPT_NoPreproc has no case there,
    /// so it yields 0.
    /// </summary>
    private enum VPreprocType
    {
      PPT_If,
      PPT_Elif,
      PPT_Else,
      PPT_Endif,
      PPT_NoPreproc
    }

    #endregion

    #region LexerRules

    /// <summary>
    /// Added only to sKeywordsPreprocessor, so these names are keywords only on a directive line.
    /// In ordinary code, "DEBUG" misses sKeywords and lexes as KEYID.
    /// </summary>
    private static readonly Keyword[] sInitPreprocessorValues =
    {
      new Keyword( CaplGrammar.MEASUREMENT_SETUP, "MEASUREMENT_SETUP" ),
      new Keyword( CaplGrammar.SIMULATION, "SIMULATION" ),
      new Keyword( CaplGrammar.ANALYSIS, "ANALYSIS" ),
      new Keyword( CaplGrammar.TEST_NODE, "TEST_NODE" ),
      new Keyword( CaplGrammar.CAPL_ON_BOARD, "CAPL_ON_BOARD" ),
      new Keyword( CaplGrammar.VRTB, "VRTB" ),
      new Keyword( CaplGrammar.CANOE, "CANOE" ),
      new Keyword( CaplGrammar.CANOE_LT, "CANOE_LT" ),
      new Keyword( CaplGrammar.CANALYZER, "CANALYZER" ),
      new Keyword( CaplGrammar.SNIPPET, "SNIPPET" ),
      new Keyword( CaplGrammar.TOOL_MAJOR_VERSION, "TOOL_MAJOR_VERSION" ),
      new Keyword( CaplGrammar.TOOL_MINOR_VERSION, "TOOL_MINOR_VERSION" ),
      new Keyword( CaplGrammar.TOOL_BUILD_VERSION, "TOOL_BUILD_VERSION" ),
      new Keyword( CaplGrammar.TOOL_SERVICE_PACK, "TOOL_SERVICE_PACK" ),
      new Keyword( CaplGrammar.DEBUG, "DEBUG" ),
    };


    /// <summary>
    /// Keyword spelling to token id, filled once by the first constructor and shared by all
    /// instances; it stays null until then. The OrdinalIgnoreCase comparer makes "INT", "Int" and
    /// "int" all map to CaplGrammar.INT.
    /// </summary>
    public static SortedList<string, int> sKeywords;

    /// <summary>
    /// Seeds both lookup tables. Several spellings share one token (both "double" and "float" give
    /// DOUBLE), and entries that start with '#' can match because identifier scanning accepts '#'
    /// as a first character.
    /// </summary>
    private static readonly Keyword[] sInitKeywords =
      {
      new Keyword( CaplGrammar.CONST, "const" ),
      new Keyword( CaplGrammar.INT, "int" ),
      new Keyword( CaplGrammar.WORD, "word" ),
      new Keyword( CaplGrammar.CHAR, "char" ),
      new Keyword( CaplGrammar.BYTE, "byte" ),
      new Keyword( CaplGrammar.LONG, "long" ),
      new Keyword( CaplGrammar.DWORD, "dword" ),
      new Keyword( CaplGrammar.INT64, "int64" ),
      new Keyword( CaplGrammar.QWORD, "qword" ),
      new Keyword( CaplGrammar.MESSAGE, "message" ),
      new Keyword( CaplGrammar.PG, "pg" ),
      new Keyword( CaplGrammar.LINMESSAGE, "linmessage" ),
      new Keyword( CaplGrammar.mostMessage, "mostMessage" ),
      new Keyword( CaplGrammar.mostRawMessage, "mostRawMessage" ),
      new Keyword( CaplGrammar.mostAMSMessage, "mostAMSMessage" ),
      new Keyword( CaplGrammar.beanmessage, "beanmessage" ),
      new Keyword( CaplGrammar.gmlanmessage, "gmlanmessage" ),
      new Keyword( CaplGrammar.frSlot, "frSlot" ),
      new Keyword( CaplGrammar.frStartCycle, "frStartCycle" ),
      new Keyword( CaplGrammar.frFrame, "frFrame" ),
      new Keyword( CaplGrammar.frConfiguration, "frConfiguration" ),
      new Keyword( CaplGrammar.frNullFrame, "frNullFrame" ),
      new Keyword( CaplGrammar.frFrameError, "frFrameError" ),
      new Keyword( CaplGrammar.frSymbol, "frSymbol" ),
      new Keyword( CaplGrammar.frPOCState, "frPOCState" ),
      new Keyword( CaplGrammar.frError, "frError" ),
      new Keyword( CaplGrammar.frPDU, "frPDU" ),
      new Keyword( CaplGrammar.bapMessage, "bapMessage" ),
      new Keyword( CaplGrammar.bapError, "bapError" ),
      new Keyword( CaplGrammar.j1587Param, "j1587Param" ),
      new Keyword( CaplGrammar.j1587Message, "j1587Message" ),
      new Keyword( CaplGrammar.j1587ErrorMessage, "j1587ErrorMessage" ),
      new Keyword( CaplGrammar.diagRequest, "diagRequest" ),
      new Keyword( CaplGrammar.diagResponse, "diagResponse" ),
      new Keyword( CaplGrammar.diagRequestSent, "diagRequestSent" ),
      new Keyword( CaplGrammar.testcase, "testcase" ),
      new Keyword( CaplGrammar.DOUBLE, "double" ),
      new Keyword( CaplGrammar.DOUBLE, "float" ),
      new Keyword( CaplGrammar.phys, "phys" ),
      new Keyword( CaplGrammar.rawValue, "hex" ),
      new Keyword( CaplGrammar.BREAK, "break" ),
      new Keyword( CaplGrammar.CONTINUE, "continue" ),
      new Keyword( CaplGrammar.DO, "do" ),
      new Keyword( CaplGrammar.ELSE, "else" ),
      new Keyword( CaplGrammar.FOR, "for" ),
      new Keyword( CaplGrammar.IF, "if" ),
      new Keyword( CaplGrammar.RETURN, "return" ),
      new Keyword( CaplGrammar.WHILE, "while" ),
      new Keyword( CaplGrammar.SWITCH, "switch" ),
      new Keyword( CaplGrammar.DEFAULT, "default" ),
      new Keyword( CaplGrammar.CASE, "case" ),
      new Keyword( CaplGrammar.VARIABLES, "variables" ),
      new Keyword( CaplGrammar.PRESTART, "prestart" ),
      new Keyword( CaplGrammar.stopMeasurement, "stopMeasurement" ),
      new Keyword( CaplGrammar.PRESTOP, "prestop" ),
      new Keyword( CaplGrammar.errorActive, "errorActive" ),
      new Keyword( CaplGrammar.errorPassive, "errorPassive" ),
      new Keyword( CaplGrammar.warningLimit, "warningLimit" ),
      new Keyword( CaplGrammar.busOff, "busOff" ),
      new Keyword( CaplGrammar.linSlaveTimeout, "linSlaveTimeout" ),
      new Keyword( CaplGrammar.linSchedulerModeChange, "linSchedulerModeChange" ),
      new Keyword( CaplGrammar.linTransmError, "linTransmError" ),
      new Keyword( CaplGrammar.linCsError, "linCsError" ),
      new Keyword( CaplGrammar.linReceiveError, "linReceiveError" ),
      new Keyword( CaplGrammar.linSyncError, "linSyncError" ),
      new Keyword( CaplGrammar.linBaudrateEvent, "linBaudrateEvent" ),
      new Keyword( CaplGrammar.linDlcinfo, "linDlcinfo" ),
      new Keyword( CaplGrammar.linSleepModeEvent, "linSleepModeEvent" ),
      new Keyword( CaplGrammar.linWakeupFrame, "linWakeupFrame" ),
      new Keyword( CaplGrammar.linLongDominantSignal, "linLongDominantSignal" ),
      new Keyword( CaplGrammar.linSpikeEvent, "linSpikeEvent" ),
      new Keyword( CaplGrammar.linHeader, "linHeader" ),
      new Keyword( CaplGrammar.mostLightLockError, "mostLightLockError" ),
      new Keyword( CaplGrammar.beanError, "beanError" ),
      new Keyword( CaplGrammar.errorframe, "errorframe" ),
      new Keyword( CaplGrammar.THIS, "this" ),
      new Keyword( CaplGrammar.VOID, "void" ),
      new Keyword( CaplGrammar.envvar, "envvar" ),
      new Keyword( CaplGrammar.envvarInt, "envvarInt" ),
      new Keyword( CaplGrammar.envvarFloat, "envvarFloat" ),
      new Keyword( CaplGrammar.envvarString, "envvarString" ),
      new Keyword( CaplGrammar.envvarData, "envvarData" ),
      new Keyword( CaplGrammar.PRAGMA, "#pragma" ),
      new Keyword( CaplGrammar.caplopt, "caplopt" ),
      new Keyword( CaplGrammar.dbNetwork, "dbNetwork" ),
      new Keyword( CaplGrammar.dbNode, "dbNode" ),
      new Keyword( CaplGrammar.dbFrFrame, "dbFrFrame" ),
      new Keyword( CaplGrammar.dbMsg, "dbMsg" ),
      new Keyword( CaplGrammar.dbSig, "dbSig" ),
      new Keyword( CaplGrammar.thisNode, "thisNode" ),
      new Keyword( CaplGrammar.elcount, "elcount" ),
      new Keyword( CaplGrammar.rx, "rx" ),
      new Keyword( CaplGrammar.tx, "tx" ),
      new Keyword( CaplGrammar.txrequest, "txrequest" ),
      new Keyword( CaplGrammar.rxremote, "rxremote" ),
      new Keyword( CaplGrammar.txremote, "txremote" ),
      new Keyword( CaplGrammar.txrequestremote, "txrequestremote" ),
      new Keyword( CaplGrammar.rxdata, "rxdata" ),
      new Keyword( CaplGrammar.txdata, "txdata" ),
      new Keyword( CaplGrammar.txrequestdata, "txrequestdata" ),
      new Keyword( CaplGrammar.dataframe, "dataframe" ),
      new Keyword( CaplGrammar.replyreq, "replyreq" ),
      new Keyword( CaplGrammar.immreply, "immreply" ),
      new Keyword( CaplGrammar.defreply, "defreply" ),
      new Keyword( CaplGrammar.now, "now" ),
      new Keyword( CaplGrammar.lpt1, "lpt1" ),
      new Keyword( CaplGrammar.lpt2, "lpt2" ),
      new Keyword( CaplGrammar.lpt3, "lpt3" ),
      new Keyword( CaplGrammar.pi, "pi" ),
      new Keyword( CaplGrammar.INCLUDES, "includes" ),
      new Keyword( CaplGrammar.INCLUDE_DIRECTIVE, "#include" ),
      new Keyword( CaplGrammar.CONDDIR_IF, "#if" ),
      new Keyword( CaplGrammar.CONDDIR_ELIF, "#elif" ),
      new Keyword( CaplGrammar.CONDDIR_ELSE, "#else" ),
      new Keyword( CaplGrammar.CONDDIR_ENDIF, "#endif" ),
      new Keyword( CaplGrammar.signal, "signal" ),
      new Keyword( CaplGrammar.signal_change, "signal_change" ),
      new Keyword( CaplGrammar.signal_update, "signal_update" ),
      new Keyword( CaplGrammar.txrq, "txrq" ),
      new Keyword( CaplGrammar.raw, "raw" ),
      new Keyword( CaplGrammar.raw64, "raw64" ),
      new Keyword( CaplGrammar.sysvarInt, "sysvarInt" ),
      new Keyword( CaplGrammar.sysvarFloat, "sysvarFloat" ),
      new Keyword( CaplGrammar.sysvarString, "sysvarString" ),
      new Keyword( CaplGrammar.sysvarIntArray, "sysvarIntArray" ),
      new Keyword( CaplGrammar.sysvarFloatArray, "sysvarFloatArray" ),
      new Keyword( CaplGrammar.sysvarData, "sysvarData" ),
      new Keyword( CaplGrammar.sysvar, "sysvar" ),
      new Keyword( CaplGrammar.sysvarMember, "sysvarMember" ),
      new Keyword( CaplGrammar.sysvarVTS, "sysvarVTS" ),
      new Keyword( CaplGrammar.sysvar_change, "sysvar_change" ),
      new Keyword( CaplGrammar.sysvar_update, "sysvar_update" ),
      new Keyword( CaplGrammar.ENUM, "enum" ),
      new Keyword( CaplGrammar.STRUCT, "struct" ),
      new Keyword( CaplGrammar._ALIGN, "_align" ),
      new Keyword( CaplGrammar.multiplexed_message, "multiplexed_message" ),
      new Keyword( CaplGrammar.multiplexed_pg, "multiplexed_pg" ),
      new Keyword( CaplGrammar.__SIZE_OF, "__size_of" ),
      new Keyword( CaplGrammar.__OFFSET_OF, "__offset_of" ),
      new Keyword( CaplGrammar.__ALIGNMENT_OF, "__alignment_of" ),
      new Keyword( CaplGrammar.ScopeEvent, "ScopeEvent" ),
      new Keyword( CaplGrammar.CANSettings, "CANSettings" ),
      new Keyword( CaplGrammar.syspar, "syspar" ),
      new Keyword( CaplGrammar.varprop, "varprop" ),
      new Keyword( CaplGrammar.export, "export" ),
      new Keyword( CaplGrammar.linVersionInfo, "linVersionInfo" )
      };

    /// <summary>
    /// Every name here is mapped to CaplGrammar.DEC_NUMBER, so "F1" or "PageUp" lexes as a number
    /// token. A name must not equal any keyword ignoring case, because SortedList.Add throws
    /// ArgumentException on a duplicate key.
    /// </summary>
    private static readonly string[] sInitKeyids =
      {
      "F1", "F2", "F3", "F4", "F5", "F6", "F7", "F8", "F9", "F10", "F11", "F12",
      "shiftF1", "shiftF2", "shiftF3", "shiftF4", "shiftF5", "shiftF6", "shiftF7", "shiftF8",
      "shiftF9", "shiftF10", "shiftF11", "shiftF12", "ctrlF1", "ctrlF2", "ctrlF3", "ctrlF4",
      "ctrlF5", "ctrlF6", "ctrlF7", "ctrlF8", "ctrlF9", "ctrlF10", "ctrlF11", "ctrlF12",
      "ctrlPageUp", "ctrlPageDown", "PageUp", "PageDown", "End", "Home", "InsertKey",
      "DeleteKey", "CursorLeft", "CursorRight", "CursorUp", "CursorDown", "ctrlCursorLeft",
      "ctrlCursorRight", "ctrlCursorUp", "ctrlCursorDown"
      };

    /// <summary>
    /// Added to sKeywords but not to sKeywordsPreprocessor, so in ordinary code "timer" returns
    /// TIMER, while on a directive line it lexes as KEYID.
    /// </summary>
    private static readonly Keyword[] sInitKeywordsAllowedAsIdentifiers =
      {
      new Keyword( CaplGrammar.TIMER, "timer" ),
      new Keyword( CaplGrammar.MSTIMER, "mstimer" ),
      new Keyword( CaplGrammar.HRTIMER, "hrtimer" ),
      new Keyword( CaplGrammar.KEY, "key" ),
      new Keyword( CaplGrammar.START, "start" ),
      new Keyword( CaplGrammar.ON, "on" ),
      new Keyword( CaplGrammar.testfunction, "testfunction" ),
      new Keyword( CaplGrammar.testsequence, "testsequence" ),
      };

    /// <summary>
    /// Built with the default string comparer instead of OrdinalIgnoreCase, so a lookup must match
    /// case: on a directive line "DEBUG" gives the DEBUG token and "debug" gives KEYID.
    /// </summary>
    public static SortedList<string, int> sKeywordsPreprocessor;

    // These are set to false as they are only used for compiler related output.
    private readonly bool mParseIncludeFileName;
    private readonly bool mParseLibraryFileName;
    private readonly bool mScanningPragma;
    /// <summary>
    /// Set by ParseConditionalToken and cleared when ppc_yylex meets '\n'. The End states read it
    /// to fall back to Preprocessor rather than StdText, so a comment or string inside a directive
    /// line does not end the directive.
    /// </summary>
    private bool mScanningPreprocessor;

    /// <summary>
    /// Chooses the branch in yylexall on each call; a Start state set by one token decides how the
    /// next call reads.
    /// </summary>
    private CaplLexicalParser.LexerState mLexerState;

    #endregion

    #region Constants

    /// <summary>
    /// Returned by nextCh once the reader is at its end, without consuming anything. GetNextToken
    /// therefore skips its one-character step back when mCh holds this value.
    /// </summary>
    private const char EOF = (char)255;
    /// <summary>
    /// Tried case-insensitively only after the keyword lookup fails, so "CANSettings" still returns
    /// its keyword token.
    /// </summary>
    private const string CAN_CHANNEL_PREFIX = "CAN";
    private const string MSG_CHANNEL_PREFIX = "MSGCHANNEL";

    #endregion

    /// <summary>
    /// Guards the table building in the constructor so it runs for the first instance only; a
    /// second pass would call Add with existing keys and throw.
    /// </summary>
    private static bool sInitListsDone;
    /// <summary>
    /// One-character lookahead: the last character taken from the reader. When yylexall returns, it
    /// is the first character past the token, already consumed, which GetNextToken gives back.
    /// </summary>
    private char mCh;

    /// <summary>
    /// Initializes the lexical parser.
    /// </summary>
    /// <param name="lexerState">The current lexer state.</param>
    /// <returns>A lexical parser for CAPL code.</returns>
    public CaplLexicalParser( CaplLexicalParser.LexerState lexerState )
    {
      // Both tables are static, so later instances reuse the ones built here.
      if( !sInitListsDone )
      {
        sInitListsDone = true;

        // sInitKeywords, sInitKeywordsAllowedAsIdentifiers and sInitKeyids all go into this table,
        // so their names must be unique ignoring case across all three arrays.
        sKeywords = new SortedList<string, int>( StringComparer.OrdinalIgnoreCase );

        foreach( Keyword keyword in sInitKeywords )
          sKeywords.Add( keyword.mName, keyword.mTokenType );
        foreach( Keyword keyword in sInitKeywordsAllowedAsIdentifiers )
          sKeywords.Add( keyword.mName, keyword.mTokenType );

        // add keyid names here to save time otherwise spent
        // doing linear search when lexer encounters a new keyid
        foreach( string keyid in sInitKeyids )
          sKeywords.Add( keyid, CaplGrammar.DEC_NUMBER );

        // Holds the plain keywords plus the tool and configuration names from
        // sInitPreprocessorValues, but not the keywords allowed as identifiers.
        sKeywordsPreprocessor = new SortedList<string, int>();

        foreach( Keyword keyword in sInitKeywords )
          sKeywordsPreprocessor.Add( keyword.mName, keyword.mTokenType );

        foreach( Keyword keyword in sInitPreprocessorValues )
          sKeywordsPreprocessor.Add( keyword.mName, keyword.mTokenType );
      }

      // Lets a new instance continue from a state left by an earlier one, e.g.
      // MultiLineCommentStart for text inside an open block comment.
      mLexerState = lexerState;

      // Cleared here because GetNextToken overwrites mCh before any scanner reads it.
      mCh = '\0';
      mParseIncludeFileName = false;
      mParseLibraryFileName = false;
      mScanningPragma = false;
      mScanningPreprocessor = false;
    }

    #region GetNextToken

    /// <summary>
    /// Every scanner expects the token's first character already in mCh, so it is read here before
    /// dispatch. The token spans from the starting offset to the reader offset after one step back
    /// over the lookahead.
    /// </summary>
    internal CaplToken GetNextToken( ITextBufferReader reader )
    {
      var offset = reader.Offset;

      // Uses reader.Read directly instead of nextCh, so the first character is taken without the
      // IsAtEnd check.
      mCh = reader.Read();

      var id = 0;

      id = this.yylexall( reader );

      // Gives back the lookahead so the next call begins on it. At EOF nothing was consumed for
      // mCh, so there is nothing to give back.
      if( mCh != EOF ) reader.ReadReverse();

      // A state can consume nothing: for the literal "" the ConstStringStart call meets the
      // closing quote at once, so the call recurses and the ConstStringEnd state returns
      // CONST_STRINGEND for that quote.
      if( reader.Offset == offset ) // empty token?
      return this.GetNextToken( reader );

      // Built from the start offset, the consumed length and the token id.
      return new CaplToken( offset, reader.Offset - offset, id );
    }

    /// <summary>
    /// Returns the EOF sentinel at the end of the buffer without moving the reader, so repeated
    /// calls there keep returning EOF.
    /// </summary>
    private static char nextCh( ITextBufferReader reader )
    {
      return reader.IsAtEnd ? EOF : reader.Read();
    }

    private int scan_c_comment( ITextBufferReader reader )
    {
      var star = 0;
      var finish = 0;
      while( finish == 0 )
      {
        // An unterminated comment returns with mCh at EOF, so the body token runs to the end of
        // the buffer and the state stays on the End state.
        if( mCh == EOF ) { return ( 0 ); }
        if( mCh == '*' ) { star = 1; } else if( star != 0 )
        { if( mCh == '/' ) { finish = 1; } else { star = 0; } }
        mCh = nextCh( reader );
      }
      reader.ReadReverse();
      reader.ReadReverse();
      return 1;
        /* seems to be called with '/' '*' already read for the open comment */
      }

    /// <summary>
    /// Reads until the first '\r' or '\n' and stops with mCh on it. The loop reads before testing,
    /// so the character in mCh on entry is never examined.
    /// </summary>
    private int scan_cpp_comment( ITextBufferReader reader )
      {
      var finish = 0;
      while( finish == 0 )
      {
        mCh = nextCh( reader );
        // Returns the EOF character as an int (255), which callers compare with EOF to tell an
        // unterminated line from a found line break.
        if( mCh == EOF )
          return mCh;
        if( mCh == '\n' || mCh == '\r' )
          finish = 1;
      }
      return 1;
        /* seems to be called with '/' '/' already read for the open comment */
      }

    /// <summary>
    /// Precondition: mCh is the backslash. On return mCh is the first character after the escape,
    /// unless twoDigit was cleared, in which case mCh already holds that character. Returns false
    /// for an octal value of 256 or more, or for "\x" with no hex digit. Callers here discard
    /// escapeCharacter and use the call only to step over the escape.
    /// </summary>
    private bool scan_escape( ITextBufferReader reader, ref char escapeCharacter )
    {
      var twoDigit = true;

      mCh = nextCh( reader );

      int c = 0;
      switch( mCh )
      {
        case 'b':
          c = 0x8;
          break;
        case 't':
          c = 0x9;
          break;
        case 'n':
          c = 0xa;
          break;
        case 'r':
          c = (int)'\r';
          break;
        // Takes up to three octal digits: "\101" gives 1*64 + 0*8 + 1 = 65. A non-octal character
        // ends the loop early and stays in mCh.
        case '0':
        case '1':
        case '2':
      case '3':
        case '4':
        case '5':
        case '6':
      case '7':
          c = mCh - '0';
          for( var i = 0; i < 2; i++ )
          {
            mCh = nextCh( reader );
            if( mCh >= '0' && mCh <= '7' )
              c = c * 8 + ( mCh - '0' );
            else { twoDigit = false; break; }
          }
          // "\777" gives 7*64 + 7*8 + 7 = 511, so the call returns false with mCh still on the
          // last digit.
          if( c >= 256 ) { return ( false ); }
          break;

        // Takes at most two hex digits of either case: "\x4F" gives 4*16 + 15 = 79, while "\x4g"
        // stops at 'g' with value 4.
        case 'x':
          for( var i = 0; i < 2; i++ )
          { /* Only allow exactly 2 digits */
            mCh = nextCh( reader );
            if( mCh >= '0' && mCh <= '9' )
              c = c * 16 + ( mCh - '0' );
            else if( mCh >= 'a' && mCh <= 'f' )
              c = c * 16 + mCh - 'a' + 10;
            else if( mCh >= 'A' && mCh <= 'F' )
              c = c * 16 + mCh - 'A' + 10;
            else
            {
              // Without at least one hex digit the escape fails and mCh holds the offending
              // character.
              if( i == 0 ) return ( false );
              twoDigit = false; break;
            }
          }
          break;
        case '\\':
        case '\'':
        case '"':
          c = mCh;
          break;

        // Any other escaped character stands for itself, e.g. "\q" gives 'q'.
        default:
          c = mCh;
          break;
      }
      escapeCharacter = (char)c;
      // Here mCh is still on the last character of the escape, so one more read moves past it.
      if( twoDigit )
      {
        mCh = nextCh( reader ); /* Scan past final character. */
      }
      return ( true );
    }

    /// <summary>
    /// Starts on the first body character after the opening quote and stops with the closing quote
    /// in mCh. GetNextToken then gives that quote back, so CONST_STRING excludes it. An escaped
    /// quote such as \" is stepped over by scan_escape and does not end the string.
    /// </summary>
    private void scan_string( ITextBufferReader reader )
    {
      for( ; mCh != '\"'; )
      {
        // A line break ends the body before any quote; ConstStringEnd then sees '\n' instead of
        // '"'.
        if( mCh == '\n' )
          return;
        if( mCh == '\\' && !mParseIncludeFileName && !mParseLibraryFileName )
        {
          var ec = '\0';
          scan_escape( reader, ref ec );
          // ignore
        }
        else
        {
          if( mCh == EOF ) { return; }
          mCh = nextCh( reader );
        }
        }
        }

    /// <summary>
    /// Consumes whole lines until one contains the end marker. If no line has it, the block runs to
    /// the end of the buffer.
    /// </summary>
    private static void scan_generated_code( ITextBufferReader reader )
    {
      var finished = false;

      while( !reader.IsAtEnd && !finished )
      {
        string line = readLine( reader );

        // The marker line was consumed together with its '\n'. For a line ending in '\n', the
        // line.Length steps here plus the single step in GetNextToken (mCh is not EOF) put the
        // reader at the first character of the marker line, which GeneratedCodeEnd then reads as
        // its own token.
        if( line.Contains( "//--- end generated" ) )
        {
          // move back buffer read pointer:
          for( int i = 0; i < line.Length; i++ )
            reader.ReadReverse();

          finished = true;
        }
      }
    }

    /// <summary>
    /// Consumes through the first '\n' or to EOF and returns the text without line-break
    /// characters; every '\r' is dropped, not only one before '\n'.
    /// </summary>
    private static string readLine( ITextBufferReader reader )
    {
      var sb = new System.Text.StringBuilder();

      var ch = nextCh( reader );

      while( ch != EOF )
      {
        if( ch != '\r' )
        {
          if( ch == '\n' )
            break;

          sb.Append( ch );
        }

        ch = nextCh( reader );
      }

      return sb.ToString();
    }

    /// <summary>
    /// ASCII hex digits only.
    /// </summary>
    private static bool isxdigit( char ch )
    {
      if( ch >= 'a' && ch <= 'f' )
        return ( true );
      if( ch >= 'A' && ch <= 'F' )
        return ( true );
      if( ch >= '0' && ch <= '9' )
        return ( true );
      return ( false );
    }

    /// <summary>
    /// char.IsDigit accepts any Unicode decimal digit, not only '0' to '9'.
    /// </summary>
    private static bool isdigit( char ch )
    {
      return char.IsDigit( ch );
    }

    /// <summary>
    /// ASCII letters only, so an identifier cannot begin with an accented letter.
    /// </summary>
    private static bool isalpha( char ch )
    {
      if( ch >= 'a' && ch <= 'z' )
        return ( true );
      if( ch >= 'A' && ch <= 'Z' )
        return ( true );
      return ( false );
    }

    #endregion

    #region Lexer code
    /// <summary>
    /// Get the next keyword from the CaplEditor
    /// </summary>
    /// <remarks>Used for ExternalContextAssistEdit depending on the Compile mode</remarks>
    public IEnumerable<string> GetNextKeyword()
    {
      // Because this is an instance method, the constructor has already filled sKeywords. Keys
      // come out in the table's sorted order and include the key names from sInitKeyids.
      foreach( var kvPair in sKeywords )
      {
        yield return kvPair.Key;
      }
    }

    /// <summary>
    /// Get the next Preprocessor-Keyword from the CaplEditor
    /// </summary>
    /// <remarks>Used for ExternalContextAssistEdit depending on the Compile mode</remarks>
    public IEnumerable<string> GetNextPreProcessorKeyword()
    {
      // Yields the directive-line vocabulary, including the tool names, in sorted order.
      foreach( var kvPair in sKeywordsPreprocessor )
      {
        yield return kvPair.Key;
      }
    }

    /// <summary>
    /// Lexes one token of a directive line, using the same mCh lookahead contract as yylexall. It
    /// knows fewer operators than StdText, and only a '\n' token returns lexing to StdText.
    /// </summary>
    private int ppc_yylex( ITextBufferReader reader )
    {
      var hadWhitespace = false;

      // Unlike in StdText, '\n' is excluded here so that it reaches the switch below as NEWLINE
      // and ends the directive.
      while( mCh <= ' ' && mCh != '\n' )
      { // read all the white space before the preprocessor command.
        hadWhitespace = true;

        if( ( mCh = nextCh( reader ) ) == EOF )
          return CaplGrammar.EOF;
      }

      if( hadWhitespace )
        return CaplGrammar.WHITESPACE;

      if( isalpha( mCh ) || mCh == '_' || mCh == '#' )
      {
        if( mScanningPragma )
        {
          char ch1 = mCh;
          mCh = nextCh( reader );

          return ch1;
        }

        string res = string.Empty;
        do
        {
          res += mCh;
          mCh = nextCh( reader );
        }
        while( isalpha( mCh ) || isdigit( mCh ) || mCh == '_' );

        // see if res is a keyword and return the Code for it
        int tokenKind;
        // Uses sKeywordsPreprocessor, so tool names such as "CANOE" are keywords here, and case
        // must match.
        if( sKeywordsPreprocessor.TryGetValue( res, out tokenKind ) )
          return tokenKind;

        // Any other word, including "#" alone or an unknown directive name, is an identifier.
        return CaplGrammar.KEYID;
      }
      else if( isdigit( mCh ) )
      { // if the char is a digit...
        bool hasUnsigned = false;
        ulong nValue;

        string res = string.Empty;
        res += mCh;

        mCh = nextCh( reader );

        // "0x" followed by hex digits is a hex literal; an "0x" with no digit after it still gives
        // DEC_NUMBER.
        if( res[0] == '0' && ( mCh == 'x' || mCh == 'X' ) )
        {
          mCh = nextCh( reader );
          if( isxdigit( mCh ) )
          {
            int cnt = 0;
            while( isxdigit( mCh ) )
            {
              res += mCh;
              cnt++;
              mCh = nextCh( reader );
            }

            ulong.TryParse( res, out nValue );

            if( mCh == 'L' || mCh == 'l' )
            {
              mCh = nextCh( reader );
              if( mCh == 'L' || mCh == 'l' )
              {
                hasUnsigned = true;
                mCh = nextCh( reader );
              }
              else
              {
                reader.ReadReverse();
              }
            }

            if( !hasUnsigned && nValue > 0xFFFFFFFF )
              nValue = 0xFFFFFFFF;
          }
          else
          {
            nValue = 0x80000000;
          }
        }
        else
        {
          // Decimal form: digits, then an optional fraction or exponent that makes it a float.
          int counter = 1;
          while( isdigit( mCh ) )
          {
            res += mCh;
            counter++;
            mCh = nextCh( reader );
          }

          // "3.14" or "2.5e-3" return DEC_NUMBER_FLOAT; "1." with no digits after the point does
          // as well.
          if( mCh == '.' )
          {
            res += '.';

            mCh = nextCh( reader );

            while( isdigit( mCh ) )
            {
              res += mCh;
              counter++;
              mCh = nextCh( reader );
            }

            if( mCh == 'e' || mCh == 'E' )
            {
              res += 'E';
              mCh = nextCh( reader );
              if( mCh == '+' || mCh == '-' )
              {
                res += mCh;
                mCh = nextCh( reader );
              }
              while( isdigit( mCh ) )
              {
                res += mCh;
                counter++;
                mCh = nextCh( reader );
              }
            }

            double dValue;
            double.TryParse( res, out dValue );

            return CaplGrammar.DEC_NUMBER_FLOAT;
          }

          // An exponent without a point, as in "1e5", also makes a float.
          if( mCh == 'e' || mCh == 'E' )
          {
            res += 'E';
            mCh = nextCh( reader );
            if( mCh == '+' || mCh == '-' )
            {
              res += mCh;
              mCh = nextCh( reader );
            }
            while( isdigit( mCh ) )
            { // The last letter of the exponent must not be omitted
              res += mCh;
              counter++;
              mCh = nextCh( reader );
            }

            double dValue;
            double.TryParse( res, out dValue );

            return CaplGrammar.DEC_NUMBER_FLOAT;
          }

          ulong.TryParse( res, out nValue );

          // Only "LL" stays in the token. For "10L;" the character after 'L' is stepped back over
          // here, and GetNextToken steps back once more over the 'L', so the token is "10" and 'L'
          // is lexed next.
          if( mCh == 'L' || mCh == 'l' )
          {
            mCh = nextCh( reader );
            if( mCh == 'L' || mCh == 'l' )
            {
              hasUnsigned = true;
              mCh = nextCh( reader );
            }
            else
            {
              reader.ReadReverse();
            }
          }

          if( !hasUnsigned && nValue > 0xFFFFFFFF )
            nValue = 0xFFFFFFFF;
        }

        // A trailing 'x' or 'X' is taken into the number token.
        if( mCh == 'x' || mCh == 'X' )
        {
          mCh = nextCh( reader );
          nValue |= 0x80000000;
        }

        return CaplGrammar.DEC_NUMBER;
      }
      else
      {
        // Single- and two-character operators; the two-character form wins when its second
        // character follows, e.g. "!=" before "!".
        int ch1 = mCh;

        mCh = nextCh( reader );
        switch( ch1 )
        {
          case '!':
            if( mCh == '=' ) { mCh = nextCh( reader ); return ( CaplGrammar.NOT_EQUAL ); }
            return ( CaplGrammar.NOT );
          case '&':
            if( mCh == '&' ) { mCh = nextCh( reader ); return ( CaplGrammar.AND ); }
            return ( CaplGrammar.BIT_AND );
          case '/':
            // A block comment inside a directive uses the plain comment states without the browser
            // or encoding checks. Its End state returns to Preprocessor because
            // mScanningPreprocessor is still set.
            if( mCh == '*' ) { mCh = nextCh( reader ); mLexerState = CaplLexicalParser.LexerState.MultiLineCommentStart; return CaplGrammar.MIL_COMMENTSTART; }
            else if( mCh == '/' )
            {
              // Peeks at the two characters after "//" and gives both back, so nothing is consumed
              // by the check itself.
              var ch2 = nextCh( reader );
              var ch3 = nextCh( reader );

              reader.ReadReverse();
              reader.ReadReverse();
              // For "/// " readLine consumes the rest of the line. GetNextToken then steps back
              // over the '\n', which is left to come back as NEWLINE.
              if( ch2 == '/' && ch3 == ' ' ) // special comments for generated code !!!
              {
                readLine( reader );

                return CaplGrammar.SPECIAL_COMMENT;
              }

              // Otherwise the comment runs to the first '\r' or '\n'. That character is kept in
              // the token, because the extra read is what GetNextToken steps back over.
              if( scan_cpp_comment( reader ) != EOF )
                mCh = nextCh( reader );

              return ( CaplGrammar.COMMENT );
            }

            return ( CaplGrammar.DIVIDE );
          case '<':
            if( mCh == '=' ) { mCh = nextCh( reader ); return ( CaplGrammar.LESS_THAN_OR_EQUAL ); }
            return ( CaplGrammar.LESS_THAN );
          case '=':
            if( mCh == '=' ) { mCh = nextCh( reader ); return ( CaplGrammar.EQUAL ); }
            return ( CaplGrammar.ASSIGN );
          case '>':
            if( mCh == '=' ) { mCh = nextCh( reader ); return ( CaplGrammar.GREATER_THAN_OR_EQUAL ); }
            return ( CaplGrammar.GREATER_THAN );
          case '|':
            if( mCh == '|' ) { mCh = nextCh( reader ); return ( CaplGrammar.OR ); }
            return ( CaplGrammar.BIT_OR );

          // The end of the directive line: lexing goes back to StdText and the End states stop
          // returning to Preprocessor.
          case '\n':
          {
            mLexerState = CaplLexicalParser.LexerState.StdText;
            mScanningPreprocessor = false;

            return ( CaplGrammar.NEWLINE );
          }
          case '(':
            return ( CaplGrammar.LEFT_PAREN );
          case ')':
            return ( CaplGrammar.RIGHT_PAREN );
        }
      }

      // Any character not handled above, such as '+' or ';' on a directive line, comes back as
      // UNKNOWN.
      return ( CaplGrammar.UNKNOWN );
      }

    /// <summary>
    /// Reached from the StdText keyword lookup for "#if", "#elif", "#else" or "#endif". It returns
    /// the matching CONDDIR token and switches lexing to ppc_yylex for the rest of the line.
    /// </summary>
    private int ParseConditionalToken( ITextBufferReader reader, VPreprocType preprocType )
      {
      var iLexTag = 0;
      switch( preprocType )
        {
        case VPreprocType.PPT_If:
        iLexTag = CaplGrammar.CONDDIR_IF;
        break;
        case VPreprocType.PPT_Elif:
        iLexTag = CaplGrammar.CONDDIR_ELIF;
        break;
        case VPreprocType.PPT_Else:
        iLexTag = CaplGrammar.CONDDIR_ELSE;
        break;
        case VPreprocType.PPT_Endif:
        iLexTag = CaplGrammar.CONDDIR_ENDIF;
        break;
        }
      // From the next call on, yylexall dispatches to ppc_yylex until a '\n' token clears these
      // again.
      mLexerState = CaplLexicalParser.LexerState.Preprocessor;
      mScanningPreprocessor = true;

      return ( iLexTag );
      }
    #endregion

    #region VisualizerLexer
    /// <summary>
    /// Returns one token id, with mCh on the first character past the token. Start states scan a
    /// body, End states check for the closing characters, and StdText lexes ordinary code, setting
    /// a Start state when it meets an opener.
    /// </summary>
    private int yylexall( ITextBufferReader reader )
    {
      int ch1;

      // detect if this template is called in a single or in a multipass invocation
      switch( mLexerState )
      {
        // The opening quote was returned by the previous call, so mCh is already on the first body
        // character.
        case LexerState.ConstStringStart:

          mLexerState = LexerState.ConstStringEnd;
          scan_string( reader );
          return CaplGrammar.CONST_STRING;

        // Expects the closing quote in mCh. Anything else, such as the '\n' left by an
        // unterminated string, is returned as CaplGrammar.EOF, and lexing still goes back to
        // Preprocessor or StdText.
        case LexerState.ConstStringEnd:

          mLexerState = mScanningPreprocessor ? CaplLexicalParser.LexerState.Preprocessor : CaplLexicalParser.LexerState.StdText; // handle an unclosed comment at end of source line: e.g.:  "not /* so bad there is no */ comment */", with the syntax highlighter the lexer only lexes text without newline text chars
          ch1 = mCh;
            mCh = nextCh( reader );
          if( ch1 != '"' ) return CaplGrammar.EOF;

          return CaplGrammar.CONST_STRINGEND;

        // Scans up to the closing apostrophe, stepping over escapes. Unlike strings, a line break
        // does not stop it, while EOF does.
        case LexerState.ConstCharacterStart:

          mLexerState = LexerState.ConstCharacterEnd;
          // Each pass can step over two characters; the inner check stops before a closing
          // apostrophe, so "'ab'" ends with mCh on the final apostrophe, not past it.
          while( mCh != '\'' )
          {
            if( mCh == '\\' )
            {
              var ec = '\0';
              scan_escape( reader, ref ec );
            }
            else
            {
              if( mCh == EOF ) { break; }
              mCh = nextCh( reader );
            }

            if( mCh != '\'' )
            {
              if( mCh == '\\' )
              {
                var ec = '\0';
                scan_escape( reader, ref ec );
              }
              else
              {
                mCh = nextCh( reader );
              }
            }

          }
          mLexerState = LexerState.ConstCharacterEnd;

          return CaplGrammar.CONST_CHARACTER;

        // Like ConstStringEnd: a missing closing apostrophe gives CaplGrammar.EOF, and the state
        // still falls back.
        case LexerState.ConstCharacterEnd:

          mLexerState = mScanningPreprocessor ? CaplLexicalParser.LexerState.Preprocessor : CaplLexicalParser.LexerState.StdText; // handle an unclosed comment at end or source line: e.g.:  "not /* so bad there is no */ comment */", with the syntax highlighter the lexer only lexes text without newline text chars

          ch1 = mCh;
          mCh = nextCh( reader );

          if( ch1 != '\'' ) return CaplGrammar.EOF;

          return CaplGrammar.CONST_CHARACTEREND;

        // The three comment kinds scan the same way and differ only in the body token and the End
        // state that follows.
        case LexerState.MultiLineCommentStart:

          mLexerState = LexerState.MultiLineCommentEnd;
          this.scan_c_comment( reader );

          return CaplGrammar.MIL_COMMENT;

        case LexerState.BrowserCommentStart:

          mLexerState = LexerState.BrowserCommentEnd;
          this.scan_c_comment( reader );

          return CaplGrammar.BROWSER_COMMENT;

        case LexerState.EncodingCommentStart:

          mLexerState = LexerState.EncodingCommentEnd;
          this.scan_c_comment( reader );

          return CaplGrammar.ENCODING_COMMENT;

        // state remembers which kind of comment is closing before mLexerState is reset, so the
        // matching END token can be returned.
        case LexerState.MultiLineCommentEnd:
        case LexerState.BrowserCommentEnd:
        case LexerState.EncodingCommentEnd:
          {
            var state = mLexerState;

            mLexerState = mScanningPreprocessor ? CaplLexicalParser.LexerState.Preprocessor : CaplLexicalParser.LexerState.StdText; // handle an unclosed comment at end or source line: e.g.:  "not /* so bad there is no */ comment */", with the syntax highlighter the lexer only lexes text without newline text chars

            ch1 = mCh;
            mCh = nextCh( reader );

            // Needs '*' then '/' and consumes both; otherwise, as after an unterminated comment,
            // it returns CaplGrammar.EOF.
            if( ch1 == '*' && mCh == '/' ) { mCh = nextCh( reader ); if( state == LexerState.BrowserCommentEnd ) { return CaplGrammar.BROWSER_COMMENTEND; } return ( state == LexerState.EncodingCommentEnd ? CaplGrammar.ENCODING_COMMENTEND : CaplGrammar.MIL_COMMENTEND ); }
            return CaplGrammar.EOF;
          }

        // The "//--- begin generated" line was returned by the previous call; this call consumes
        // the block up to the end marker line.
        case LexerState.GeneratedCodeStart:

          mLexerState = LexerState.GeneratedCodeEnd;
          scan_generated_code( reader );

          return CaplGrammar.GENERATED_CODE_COMMENT;

        // Consumes the end marker line. GetNextToken's step back leaves its '\n' for the next
        // token, and lexing always resumes in StdText.
        case LexerState.GeneratedCodeEnd:

          mLexerState = LexerState.StdText;
          readLine( reader );

          return CaplGrammar.GENERATED_CODE_COMMENTEND;

        // Directive lines are lexed separately until their '\n'.
        case LexerState.Preprocessor:
          return ppc_yylex( reader );

        case LexerState.StdText:

          // A run of whitespace comes back as one WHITESPACE token, with the first non-blank
          // character left for the next call.
          var hadWhitespace = false;

          // Covers '\n' and every control character, since all are at or below ' '. Whitespace at
          // the end of the buffer is returned as CaplGrammar.EOF instead.
          while( mCh <= ' ' ) // reads all white space
          {
            hadWhitespace = true;

            if( ( mCh = nextCh( reader ) ) == EOF )
              return CaplGrammar.EOF;
          }

          if( hadWhitespace ) return CaplGrammar.WHITESPACE;

          // '#' may start a word but not continue it, so "#include" is read as one word, while
          // "a#b" splits at the '#'.
          if( isalpha( mCh ) || mCh == '_' || mCh == '#' )
          {
            if( mScanningPragma )
            {
              var ch = mCh;
              mCh = nextCh( reader );

              return ch;
            }

            {
              var res = string.Empty;
              do
                {
                res += mCh;
                  mCh = nextCh( reader );
                }
              while( isalpha( mCh ) || isdigit( mCh ) || mCh == '_' );

              // see if res is a keyword and return the code for it
              int token_kind;
              // A keyword match wins over the channel-prefix tests below. The four conditional
              // directives also change the lexer state; every other keyword returns its token
              // directly.
              if( sKeywords.TryGetValue( res, out token_kind ) )
              {
                switch( token_kind )
                {
                  case CaplGrammar.CONDDIR_IF:
                    return ParseConditionalToken( reader, VPreprocType.PPT_If );
                  case CaplGrammar.CONDDIR_ELIF:
                    return ParseConditionalToken( reader, VPreprocType.PPT_Elif );
                  case CaplGrammar.CONDDIR_ELSE:
                    return ParseConditionalToken( reader, VPreprocType.PPT_Else );
                  case CaplGrammar.CONDDIR_ENDIF:
                    return ParseConditionalToken( reader, VPreprocType.PPT_Endif );
                  default:
                    return token_kind;
                }
              }
              else if( res.StartsWith( CAN_CHANNEL_PREFIX, StringComparison.OrdinalIgnoreCase ) )
              {
                // Count() counts characters here. "CAN1" and "can12" give CANCHANNEL, "CAN" alone
                // does too because the loop never runs, and "CANx" gives KEYID.
                for( int i = CAN_CHANNEL_PREFIX.Count(); i < res.Count(); ++i )
                {
                  if( !isdigit( res[i] ) )
                  {
                    return CaplGrammar.KEYID; // not pure digits after prefix
                  }
                }

                return CaplGrammar.CANCHANNEL;
              }
              else if( res.StartsWith( MSG_CHANNEL_PREFIX, StringComparison.OrdinalIgnoreCase ) )
              {
                // "MSGCHANNEL" names with a numeric suffix, e.g. "MSGCHANNEL3", also return
                // CANCHANNEL.
                for( int i = MSG_CHANNEL_PREFIX.Count(); i < res.Count(); ++i )
                {
                  if( !isdigit( res[i] ) )
                  {
                    return CaplGrammar.KEYID; // not pure digits after prefix
                  }
                }

                return CaplGrammar.CANCHANNEL;
              }

              return CaplGrammar.KEYID;
            }
          }
          else if( isdigit( mCh ) )
          {
            // Scans the same number shapes as ppc_yylex but only advances past them; no value is
            // built here.
            var ch = mCh;

            mCh = nextCh( reader );
            // "0x1F" is read through its hex digits, and an optional "LL" suffix stays in the
            // token.
            if( ch == '0' && ( mCh == 'x' || mCh == 'X' ) )
            {
              mCh = nextCh( reader );

              if( isxdigit( mCh ) )
              {
                while( isxdigit( mCh ) )
                  mCh = nextCh( reader );

                // A single 'L' is given back here, and GetNextToken gives back one more, so
                // "0x1FL" yields "0x1F" followed by an 'L' token.
                if( mCh == 'L' || mCh == 'l' )
                {
                  mCh = nextCh( reader );

                  if( mCh == 'L' || mCh == 'l' )
                    mCh = nextCh( reader );
                else
                  reader.ReadReverse();
                }
              }
            }
            else
            {
              // Decimal digits, then an optional fraction and exponent.
              while( isdigit( mCh ) )
                mCh = nextCh( reader );

              if( mCh == '.' )
              {
                mCh = nextCh( reader );

                while( isdigit( mCh ) )
                  mCh = nextCh( reader );

                if( mCh == 'e' || mCh == 'E' )
                {
                  mCh = nextCh( reader );
                  if( mCh == '+' || mCh == '-' )
                    mCh = nextCh( reader );

                  while( isdigit( mCh ) )
                    mCh = nextCh( reader );
                }

                // A point makes a float whether or not digits or an exponent follow, e.g. "7." or
                // "7.5E+2".
                return ( CaplGrammar.DEC_NUMBER_FLOAT );
              }

              // An exponent without a point, as in "2e10", is also a float.
              if( mCh == 'e' || mCh == 'E' )
              {
                mCh = nextCh( reader );

                if( mCh == '+' || mCh == '-' )
                  mCh = nextCh( reader );

                while( isdigit( mCh ) )
                  mCh = nextCh( reader );

                return CaplGrammar.DEC_NUMBER_FLOAT;
              }

              // As with hex, "10LL" keeps its suffix, while for "10L" the token is "10" and 'L'
              // starts the next token.
              if( mCh == 'L' || mCh == 'l' )
              {
                mCh = nextCh( reader );

                if( mCh == 'L' || mCh == 'l' )
                  mCh = nextCh( reader );
                else
                  reader.ReadReverse();
              }
            }

            // A trailing 'x' or 'X' after any integer, e.g. "12x", is taken into the number token.
            if( mCh == 'x' || mCh == 'X' )
              mCh = nextCh( reader );

            return CaplGrammar.DEC_NUMBER;
          }
          else
          {
            // Operators take the longest match from the current character and the next one, e.g.
            // "+=" before "+".
            ch1 = mCh;

            mCh = nextCh( reader );
            switch( ch1 )
            {
              // Only the opening apostrophe is returned now; the next call scans the constant's
              // body.
              case '\'':

                mLexerState = LexerState.ConstCharacterStart;
                return CaplGrammar.CONST_CHARACTERSTART;

              case ':':
                if( mCh == ':' )
                {
                  mCh = nextCh( reader );

                  return ( CaplGrammar.COLON_COLON );
                }

                return ( CaplGrammar.COLON );

              case '!':
                if( mCh == '=' ) { mCh = nextCh( reader ); return ( CaplGrammar.NOT_EQUAL ); }
                return ( CaplGrammar.NOT );

              case '&':
                if( mCh == '&' ) { mCh = nextCh( reader ); return ( CaplGrammar.AND ); }
                if( mCh == '=' ) { mCh = nextCh( reader ); return ( CaplGrammar.BITAND_ASSIGN ); }
                return ( CaplGrammar.BIT_AND );

              case '/':
                {
                  if( mCh == '*' )
                  {
                    mCh = nextCh( reader );
                    
                    // look ahead two characters to detect a browser comment
                    var ch3 = nextCh( reader );

                    reader.ReadReverse();

                    if( mCh == '@' && ch3 == '@' )
                    {
                      mLexerState = LexerState.BrowserCommentStart;
                      return CaplGrammar.BROWSER_COMMENTSTART;
                    }

                    if( mCh == '@' && ch3 == '!' )
                    {
                      mLexerState = LexerState.EncodingCommentStart;
                      return CaplGrammar.ENCODING_COMMENTSTART;
                    }

                    // The body is scanned by the next call through scan_c_comment.
                    mLexerState = LexerState.MultiLineCommentStart;
                    return CaplGrammar.MIL_COMMENTSTART;
                  }
                  else if( mCh == '/' )
                  {
                    // Consumes the rest of the line after "//", through its '\n'.
                    var line = readLine( reader );
                    
                    // Opens a generated block. GetNextToken steps back over the '\n', so the next
                    // call starts on it in GeneratedCodeStart.
                    if( line.Contains( "--- begin generated" ) )
                    {
                      mLexerState = LexerState.GeneratedCodeStart;
                      return CaplGrammar.GENERATED_CODE_COMMENTSTART;
                    }

                    // The text after "//" begins with "/ ", i.e. "/// ". The token ends before the
                    // '\n', which is then lexed as whitespace.
                    if( line.StartsWith( "/ " ) ) // special comments for generated code !!!
                    {
                      return CaplGrammar.SPECIAL_COMMENT;
                    }

                    /* nextCh() read the terminating nl or EOF */

                    mCh = nextCh( reader );

                    // The extra read above is what GetNextToken steps back over, so a plain line
                    // comment keeps its '\n'; at EOF nothing is read and the token runs to the
                    // end.
                    return ( CaplGrammar.COMMENT );
                  }
                  else if( mCh == '=' ) { mCh = nextCh( reader ); return CaplGrammar.DIV_ASSIGN; }
                  return ( CaplGrammar.DIVIDE );
                }

              // "<<=" returns SHIFT_LEFT_ASSIGN, "<<" SHIFT_LEFT, "<=" LESS_THAN_OR_EQUAL, and '<'
              // alone LESS_THAN; '>' follows the same pattern.
              case '<':

                if( mCh == '<' )
                {
                  mCh = nextCh( reader );

                  if( mCh == '=' ) { mCh = nextCh( reader ); return ( CaplGrammar.SHIFT_LEFT_ASSIGN ); }
                  return ( CaplGrammar.SHIFT_LEFT );
                }
                if( mCh == '=' ) { mCh = nextCh( reader ); return ( CaplGrammar.LESS_THAN_OR_EQUAL ); }
                return ( CaplGrammar.LESS_THAN );

              case '=':

                if( mCh == '=' ) { mCh = nextCh( reader ); return ( CaplGrammar.EQUAL ); }
                return ( CaplGrammar.ASSIGN );

              case '>':

                if( mCh == '>' )
                {
                  mCh = nextCh( reader );

                  if( mCh == '=' ) { mCh = nextCh( reader ); return CaplGrammar.SHIFT_RIGHT_ASSIGN; }
                  return CaplGrammar.SHIFT_RIGHT;
                }
                if( mCh == '=' ) { mCh = nextCh( reader ); return CaplGrammar.GREATER_THAN_OR_EQUAL; }
                return CaplGrammar.GREATER_THAN;

              case '+':
                if( mCh == '+' ) { mCh = nextCh( reader ); return ( CaplGrammar.PLUS_PLUS ); }
                if( mCh == '=' ) { mCh = nextCh( reader ); return ( CaplGrammar.PLUS_ASSIGN ); }
                return CaplGrammar.PLUS;

              case '-':
                if( mCh == '-' ) { mCh = nextCh( reader ); return ( CaplGrammar.MINUS_MINUS ); }
                if( mCh == '=' ) { mCh = nextCh( reader ); return ( CaplGrammar.MINUS_ASSIGN ); }
                return ( CaplGrammar.MINUS );

              case '|':
                if( mCh == '|' ) { mCh = nextCh( reader ); return ( CaplGrammar.OR ); }
                if( mCh == '=' ) { mCh = nextCh( reader ); return ( CaplGrammar.BITOR_ASSIGN ); }
                return ( CaplGrammar.BIT_OR );

              // Only the opening quote is returned now; the next call scans the string body in
              // ConstStringStart.
              case '"':

                mLexerState = LexerState.ConstStringStart;
                return CaplGrammar.CONST_STRINGSTART;

              case '%':
                if( mCh == '=' ) { mCh = nextCh( reader ); return ( CaplGrammar.MODULO_ASSIGN ); }
                return ( CaplGrammar.MODULO );

              case '*':
                if( mCh == '=' ) { mCh = nextCh( reader ); return ( CaplGrammar.MULT_ASSIGN ); }
                return ( CaplGrammar.STAR );

              case '^':
                if( mCh == '=' ) { mCh = nextCh( reader ); return ( CaplGrammar.BITXOR_ASSIGN ); }
                return ( CaplGrammar.BIT_XOR );


              // Single-character tokens need no lookahead check; the character already in mCh is
              // given back by GetNextToken.
              case '{':
                return ( CaplGrammar.BLOCK_OPEN );
              case '}':
                return ( CaplGrammar.BLOCK_CLOSE );
              case '(':
                return ( CaplGrammar.LEFT_PAREN );
              case ')':
                return ( CaplGrammar.RIGHT_PAREN );
              case '[':
                return ( CaplGrammar.LEFT_BRACKET );
              case ']':
                return ( CaplGrammar.RIGHT_BRACKET );
              case ';':
                return CaplGrammar.SEMICOLON;
              case ',':
                return CaplGrammar.COMMA;
              case '.':
                return CaplGrammar.DOT;
              case '$':
                return CaplGrammar.DOLLAR;
              case '@':
                return CaplGrammar.AT;
              case '~':
                return CaplGrammar.TILDE;
              case '?':
                return CaplGrammar.QUESTIONMARK;
            }
            
            // Characters outside the handled set, e.g. a backtick, give UNKNOWN; the lookahead
            // read above keeps the token one character long.
            return ( CaplGrammar.UNKNOWN );
          }
      }

      return 0;
    }
    #endregion // VisualizerLexer
  }
}
