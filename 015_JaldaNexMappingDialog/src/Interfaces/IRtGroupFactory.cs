/*
 * Builds an IRtGroupModel from a name and active flag; isDefaultGroup defaults to false.
 */
namespace JaldaNex.MappingDialog.Interfaces
{
    public interface IRtGroupFactory
    {
        IRtGroupModel CreateRtGroupModel(string name, bool active, bool isDefaultGroup = false);
    }
}
