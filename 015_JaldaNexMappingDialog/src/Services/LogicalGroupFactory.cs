/*
 * Builds logical group models for a runtime group, either new and active under a given name or as
 * a copy of an existing group. A copy takes the source's name and active flag, then re-adds each
 * of the source's mapping relations to the new group through the shared logical group manager.
 */
using System.Windows;
using System.Windows.Forms;

using JaldaNex.MappingDialog.DataModel;
using JaldaNex.MappingDialog.Interfaces;
using JaldaNex.MappingDialog.Helpers;

namespace JaldaNex.MappingDialog.Services
{
    public class LogicalGroupFactory : ILogicalGroupFactory
    {
        ILogicalGroupManager mLogicalGroupManager;

        /// <summary>
        /// Constructor
        /// </summary>
        public LogicalGroupFactory(ILogicalGroupManager logicalGroupManager)
        {
            mLogicalGroupManager = logicalGroupManager;
        }

        public ILogicalGroupModel CreateGroupModel(string name, IRtGroupModel parentGroup)
        {
            // A newly named group always starts active.
            return new LogicalGroupModel(name, true, parentGroup);
        }

        public ILogicalGroupModel CreateGroupModel(ILogicalGroupModel logicalGroupModel, IRtGroupModel parentGroup)
        {
            LogicalGroupModel createdLogGroupModel = new LogicalGroupModel(logicalGroupModel.Name, logicalGroupModel.Active, parentGroup);
            this.CopyMappingRelations(logicalGroupModel, createdLogGroupModel);
            return createdLogGroupModel;
        }

        private void CopyMappingRelations(ILogicalGroupModel fromLogicalGroup, ILogicalGroupModel toLogicalGroup)
        {
            foreach (var oldMappingModel in fromLogicalGroup.MappingRelationModelList)
            {
                this.mLogicalGroupManager.AddNewMappingRelation(toLogicalGroup, oldMappingModel);
            }
        }
    }
}
