/*
 * Declares adding new or existing IRtGroupModel groups and creating or copy-inserting logical
 * groups at an index; each call returns a group model.
 */
using JaldaNex.MappingDialog.ViewModel;

namespace JaldaNex.MappingDialog.Interfaces
{
    public interface IRtGroupManager
    {
        IRtGroupModel AddNewRtGroup(string name, bool active, bool isDefaultRtGroup = false);
        IRtGroupModel AddExistingRtGroup(IRtGroupModel rtGroup);
        ILogicalGroupModel AddNewLogicalGroup(IRtGroupModel rtGroup, string name);

        ILogicalGroupModel CopyAndInsertLogicalGroup(int index, IRtGroupModel parentRtGroupModel,
            ILogicalGroupModel logicalGroupModel);
    }
}
