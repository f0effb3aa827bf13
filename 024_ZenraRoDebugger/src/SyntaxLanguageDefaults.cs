using ActiproSoftware.Drawing;
using ActiproSoftware.SyntaxEditor;
using System.Drawing;

namespace ZenraRo.Debugger
{
  /// <summary>
  /// It is used for defining SyntaxLanguage, colors, styles, fonts, etc for the editors
  /// </summary>
  internal class SyntaxLanguageDefaults
  {
    #region Constants

    /// <summary>
    /// Default style
    /// </summary>
    internal const string cDefaultStyleKey = "DefaultStyle";

    /// <summary>
    /// Comments
    /// </summary>
    internal const string cCommentsKey = "Comments";

    /// <summary>
    /// Caplbrowser tags
    /// </summary>
    internal const string cCaplBrowserTagsKey = "CaplBrowserTags";

    /// <summary>
    /// Numbers
    /// </summary>
    internal const string cNumbersKey = "Numbers";

    /// <summary>
    /// Identifiers
    /// </summary>
    internal const string cIdentifiersKey = "Identifiers";

    /// <summary>
    /// Strings
    /// </summary>
    internal const string cStringsKey = "Strings";

    /// <summary>
    /// Keywords
    /// </summary>
    internal const string cKeywordsKey = "Keywords";

    /// <summary>
    /// Preprocessor keywords
    /// </summary>
    internal const string cPreprocessorKeywordsKey = "PreprocessorKeywords";

    /// <summary>
    /// Bracket highlighting style
    /// </summary>
    internal const string cBracketHighlightingStyleKey = "BracketHighlightingStyle";

    /// <summary>
    /// Background color
    /// </summary>
    internal const string cBackgroundColorKey = "BackgroundColor";

    /// <summary>
    /// Current edited line
    /// </summary>
    internal const string cCurrentLineKey = "CurrentLine";

    /// <summary>
    /// Line number
    /// </summary>
    internal const string cLineNumberMarginFontKey = "LineNumberMarginFont";

    /// <summary>
    /// Selection font
    /// </summary>
    internal const string cSelectionFontKey = "SelectionFont";

    /// <summary>
    /// Whitespaces
    /// </summary>
    internal const string cWhitespacesKey = "Whitespaces";

    /// <summary>
    /// Indenation guide color
    /// </summary>
    internal const string cIndentationGuideColorKey = "IndentationGuideColor";

    #endregion Constants

    #region Variables

    /// <summary>
    /// Renderer
    /// </summary>
    private static VisualStudio2005SyntaxEditorRenderer mRenderer;

    /// <summary>
    /// Current instance
    /// </summary>
    private static SyntaxLanguageDefaults sInstance;

    /// <summary>
    /// Default font type
    /// </summary>
    private Font mGlobalEditorFont;

    #endregion Variables

    /// <summary>
    /// Create instance of the class
    /// </summary>
    private SyntaxLanguageDefaults()
      :base()
    {
    }

    #region Methods

    /// <summary>
    /// Get the current instance of this class
    /// </summary>
    public static SyntaxLanguageDefaults Instance
    {
      // Created on first access and reused for every later call. The null check has no lock, so
      // two threads reaching it at once could each create an instance.
      get
      {
        if (sInstance == null)
        {
          sInstance = new SyntaxLanguageDefaults();
        }

        return sInstance;
      }
    }

    /// <summary>
    /// Init syntax language
    /// </summary>
    /// <param name="language"></param>
    public void InitSyntaxLanguage(SyntaxLanguage language)
    {      
      // The style names come from the class constants, so code that looks styles up by these keys
      // uses the same names.
      language.HighlightingStyles.Add (new HighlightingStyle(cKeywordsKey, null, Color.Blue, Color.Empty));      
      language.HighlightingStyles.Add (new HighlightingStyle(cPreprocessorKeywordsKey, null, Color.Blue, Color.Empty));
      language.HighlightingStyles.Add (new HighlightingStyle(cCommentsKey, null, Color.Green, Color.Empty));
      language.HighlightingStyles.Add (new HighlightingStyle(cCaplBrowserTagsKey, null, Color.LightGray, Color.Empty));      
      language.HighlightingStyles.Add (new HighlightingStyle(cNumbersKey, null, Color.Black, Color.Empty));
      language.HighlightingStyles.Add (new HighlightingStyle(cIdentifiersKey, null, Color.Black, Color.Empty));
      // A dark red (163,21,21) for string literals.
      language.HighlightingStyles.Add (new HighlightingStyle(cStringsKey, null, Color.FromArgb(163,21,21), Color.Empty));
    }

    /// <summary>
    /// Init editor tyupe
    /// </summary>
    /// <param name="editor"></param>
    public void InitEditor(SyntaxEditor editor)
    {
      // Every editor gets the same static renderer, so a colour changed on it changes all editors
      // at once.
      editor.Renderer = Renderer;

      editor.AllowDrop = true;
      editor.AllowDrag = true;
      // After text is dragged and dropped, the moved text is not selected again.
      editor.DragDropTextReselectEnabled = false;
      editor.IndentType = IndentType.Block;
      editor.BracketHighlightingVisible = true;
      editor.BracketHighlightingInclusive = true;

      editor.LineNumberMarginVisible = true;
      // Fixed width of 35, which is not recalculated as the line count grows.
      editor.LineNumberMarginWidth = 35;

      editor.CurrentLineHighlightingVisible = true;
      editor.WhitespaceSpacesVisible = false;
      editor.WhitespaceTabsVisible = false;
      editor.IndentationGuidesVisible = false;

      editor.IntelliPrompt.QuickInfo.MaximumWidth = 600;
    
      editor.ForeColor = Color.Black;
      // The editor text and the line numbers share one Font object. Disposing it through any
      // editor would affect every editor that uses it.
      editor.Font = GlobalEditorFont;
      editor.LineNumberMarginFont = GlobalEditorFont;
    }

    /// <summary>
    /// Get renderer
    /// </summary>
    public VisualStudio2005SyntaxEditorRenderer Renderer
    {
      get
      {
        if ( mRenderer == null)
        {
          // The field must be assigned before InitRenderer runs. InitRenderer reads the Renderer
          // property, so calling it first would re-enter this getter and recurse without end.
          mRenderer = new VisualStudio2005SyntaxEditorRenderer();
          InitRenderer();
        }
        return mRenderer;
      }
    }

    /// <summary>
    /// Init renderer color
    /// </summary>
    private void InitRenderer()
    {
      Renderer.Border = new SimpleBorder(SimpleBorderStyle.Single, Color.Empty);
      Renderer.LineNumberMarginBackgroundFill = new SolidColorBackgroundFill(Color.White);
      Renderer.LineNumberMarginBorderColor = Color.White;
      Renderer.LineNumberMarginForeColor = Color.FromArgb(150,150,150);
      Renderer.TextAreaBackgroundFill = new SolidColorBackgroundFill(Color.White);

      // A near-white tint with a transparent border, so the current line shows only as a faint
      // background.
      Renderer.CurrentLineHighlightBackColor = Color.FromArgb(248,248,248);
      Renderer.CurrentLineHighlightBorderColor = Color.Transparent;

      Renderer.SelectionFocusedBackColor = Color.Navy;
      Renderer.SelectionFocusedForeColor = Color.White;
      // When the editor loses focus, the selection falls back to the system control colour with
      // grey text.
      Renderer.SelectionUnfocusedBackColor = System.Drawing.SystemColors.Control;
      Renderer.SelectionUnfocusedForeColor = Color.Gray;

      Renderer.WhitespaceSpaceForeColor = Color.LightGray;
      Renderer.WhitespaceTabForeColor = Color.LightGray;

      Renderer.IndentationGuideColor = Color.LightGray;
    }

    /// <summary>
    /// Get the font for all the editors
    /// </summary>
    public Font GlobalEditorFont
    {
      get
      {
        // Created once and kept for the life of this instance. It is not disposed here.
        if (mGlobalEditorFont == null)
        {
          mGlobalEditorFont = new Font("Consolas", 10f);
        }

        return mGlobalEditorFont;
      }
    }

    /// <summary>
    /// Init a document for the editors
    /// </summary>
    /// <param name="doc"></param>
    public void InitDocument(Document doc )
    {
      // Together with the next line, pressing tab inserts two spaces instead of a tab character.
      doc.TabSize = 2;
      doc.AutoConvertTabsToSpaces = true;

      doc.AutoCaseCorrectEnabled = true;
      doc.LineModificationMarkingEnabled = true;

      // Only lexical highlighting is applied to the document, with no semantic parsing.
      doc.SemanticParsingEnabled = false;
    }

    #endregion Methods
  }
}
