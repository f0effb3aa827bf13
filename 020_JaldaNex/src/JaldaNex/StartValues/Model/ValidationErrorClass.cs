using System;

namespace JaldaNex.StartValues.Model
{
  /// <summary>
  /// Constants for validation error classes
  /// </summary>
  class ValidationErrorClass
  {
    /// <summary>
    /// Values passed as the error class to the validation result collector.
    /// </summary>
    public static UInt32 FormatError = 0;
    public static UInt32 LocalModelError = 1;
    public static UInt32 GlobalModelError = 2;
  }
}
