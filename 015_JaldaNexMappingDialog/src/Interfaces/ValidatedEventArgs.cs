/*
 * Event data telling Validated listeners whether their data needs refreshing after validation.
 */
namespace JaldaNex.MappingDialog.Interfaces
{
   public class ValidatedEventArgs
   {
      public readonly bool DataRefreshRequired;

      public ValidatedEventArgs(bool dataRefreshRequired)
      {
         this.DataRefreshRequired = dataRefreshRequired;
      }
   }
}
