/*
 * Serializable state of one list column: field name, visibility, position and width. They are
 * stored in that order under their property names, and unknown elements are kept in ExtensionData.
 */
using System.Runtime.Serialization;
using JaldaNex.OfflineMode.GUI.Models.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Models
{
    /// <summary>
    /// The stored state of one column of the offline source list.
    /// </summary>
    [DataContract(Name = "ColumnState", Namespace = "")]
    internal class ColumnState : IColumnState, IExtensibleDataObject
    {
        [DataMember(Order = 0)]
        public string FieldName { get; set; }

        [DataMember(Order = 1)]
        public bool Visible { get; set; }

        [DataMember(Order = 2)]
        public int VisibleIndex { get; set; }

        [DataMember(Order = 3)]
        public int Width { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }
    }
}
