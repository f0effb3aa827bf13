/*
 * Describes a group that holds an ordered MappingRelationModelList under a parent IRtGroupModel,
 * raises property-change notifications and is disposable.
 */
using System;
using System.ComponentModel;
using JaldaNex.MappingDialog.DataModel;

namespace JaldaNex.MappingDialog.Interfaces
{
    public interface ILogicalGroupModel : IGroupModel, INotifyPropertyChanged, IDisposable
    {
        MappingRelationModelList MappingRelationModelList { get; set; }
        IRtGroupModel ParentGroup { get; set; }
        void AddMappingRelation(IMappingRelationModel mappingRelation);
        void RemoveMappingRelation(IMappingRelationModel mappingRelationModel);
        /// <summary>
        /// newIndex is the target position in MappingRelationModelList.
        /// </summary>
        void InsertMappingRelation(int newIndex, IMappingRelationModel mappingRelationModel);
    }
}
