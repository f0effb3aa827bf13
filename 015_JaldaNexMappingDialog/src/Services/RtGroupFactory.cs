/*
 * Builds an RtGroupModel from a name, an active flag and a default-group flag that defaults to
 * false.
 */
using JaldaNex.MappingDialog.Interfaces;
using JaldaNex.MappingDialog.DataModel;

namespace JaldaNex.MappingDialog.Services
{
   public class RtGroupFactory : IRtGroupFactory
   {
      public IRtGroupModel CreateRtGroupModel(string name, bool active, bool isDefaultGroup = false)
      {
         return new RtGroupModel(name, active, isDefaultGroup);
      }
   }
}
