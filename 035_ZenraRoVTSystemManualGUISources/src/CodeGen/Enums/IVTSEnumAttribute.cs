namespace ZenraRo.VTSystem.ManualGUI.Sources.CodeGen.Enums
{
  /// <summary>
  /// Attribute carrying a value for an enum member
  /// </summary>
  public interface IVTSEnumAttribute<out T>
  {
    /// <summary>
    /// Covariant so an attribute with a derived value type can be read as one with a base type.
    /// </summary>
    T Value { get; }
  }
}
