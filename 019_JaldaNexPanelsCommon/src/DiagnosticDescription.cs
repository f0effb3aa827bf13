namespace JaldaNex.Panels.Common
{
  /// <summary>
  /// Diagnostic description file.
  /// <para> The diagnostic description file describes the diagnostic parameter in detail. </para>
  /// </summary>
  public class DiagnosticDescription
  {
    /// <summary> member variable for ECU qualifier </summary>
    private string m_EcuQualifier = "";
    /// <summary> member variable for variant </summary>
    private string m_Variant = "";
    /// <summary> member variable for language </summary>
    private string m_Language = "";
    /// <summary> member variable for filename </summary>
    private string m_Filename = "";

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="ecuQualifier">ECU qualifier</param>
    /// <param name="variant">Variant</param>
    /// <param name="language">Language</param>
    /// <param name="filename">Filename of the diagnostic description.</param>
    public DiagnosticDescription(string ecuQualifier, string variant, string language, string filename)
    {
      // Values are stored as given, so null arguments stay null despite the "" initializers.
      m_EcuQualifier = ecuQualifier;
      m_Variant = variant;
      m_Language = language;
      m_Filename = filename;
    }

    /// <summary>
    /// Property EcuQualifier.
    /// <para>Gets the ECU qualifier.</para>
    /// </summary>
    public string EcuQualifier
    {
      get
      {
        return m_EcuQualifier;
      }
    }

    /// <summary>
    /// Property Variant.
    /// <para>Gets the variant.</para>
    /// </summary>
    public string Variant
    {
      get
      {
        return m_Variant;
      }
    }

    /// <summary>
    /// Property Language.
    /// <para>Gets the language.</para>
    /// </summary>
    public string Language
    {
      get
      {
        return m_Language;
      }
    }

    /// <summary>
    /// Property Filename.
    /// <para>Gets the filename.</para>
    /// </summary>
    public string Filename
    {
      get
      {
        return m_Filename;
      }
    }
  }
}
