namespace JaldaNex.MappingDialog.Validation
{
   /// <summary>
   /// Warning flags that ValidationService resets and recomputes on each validation pass.
   /// </summary>
   public class ModelState
   {
      /// <summary>
      /// Indicates whether a destination symbol is used by more than one mapping.
      /// </summary>
      public bool HasDuplicateDestinationSymbols { get; set; }

      /// <summary>
      /// Will be used to determine if a type mismatch warning should be shown.
      /// </summary>
      public bool HasDataTypeWarning { get; set; }

      /// <summary>
      /// Will be used to determine if a separate transmission flag warning should be shown.
      /// </summary>
      public bool HasSeparateTransmissionFlagWarning { get; set; }
   }
}
