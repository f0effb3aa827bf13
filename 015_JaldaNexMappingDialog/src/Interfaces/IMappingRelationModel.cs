/*
 * Describes one mapping from a source SymbolSelectionItem to a destination, with an active switch,
 * factor and offset, assignment and mapping type, the owning logical group and a validator; it
 * notifies property changes and is disposable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using JaldaNex.MappingDialog.DataModel;
using JaldaNex.MappingDialog.Validation;

namespace JaldaNex.MappingDialog.Interfaces
{
    public interface IMappingRelationModel : INotifyPropertyChanged, IDisposable
    {
        bool Active { get; set; }
        double Factor { get; set; }
        double Offset { get; set; }
        AssignmentType Assignment { get; set; }
        MappingTypes MappingType { get; set; }
        ILogicalGroupModel LogicalGroup { get; set; }
        SymbolSelectionItem SourceSsi { get; set; }
        SymbolSelectionItem DestSsi { get; set; }
        MappingRelationValidator Validator { get; }
        bool HasDataTypeWarning { get; }
        bool HasSeparateTransmissionFlagWarning { get; }
        IConfiguredValueObject SourceConfigValueObject { get; set; }
        IConfiguredValueObject DestConfigValueObject { get; set; }
        IList<IMappingRelationModel> ExpandedSymbolMappingList { get; }

        bool IsTemporary { get; set; }

        /// <summary>
        /// ParentNamespace refers to another IMappingRelationModel, not to a group, and is paired
        /// with the SourceNamespace and DestNamespace strings.
        /// </summary>
        IMappingRelationModel ParentNamespace { get; set; }
        string SourceNamespace { get; set; }
        string DestNamespace { get; set; }

        bool CanUseFactorOffset { get; }
    }
}
