using System.Collections.Generic;
using System.Runtime.Serialization;
using JaldaNex.OfflineMode.GUI.Models.Interfaces;
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;

namespace JaldaNex.OfflineMode.GUI.ViewModels
{
    /// <summary>
    /// The stored state of the front end view: its columns and the metadata panel.
    /// </summary>
    [DataContract(Name = "FrontEndViewState", Namespace = "")]
    internal class FrontEndViewState : IFrontEndViewState, IExtensibleDataObject
    {
        public FrontEndViewState()
        {
            ColumnStates = new List<IColumnState>();
            // A new state opens the metadata panel at the height the view is designed with.
            ExtensibleMetadataHeight = 180;
        }

        [DataMember(Order = 0)]
        public IList<IColumnState> ColumnStates { get; private set; }

        [DataMember(Order = 1)]
        public int ExtensibleMetadataHeight { get; set; }

        [DataMember(Order = 2)]
        public bool IsExtensibleMetadataExpanded { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            // The serializer may hand back a fixed-size list; the view writes the states anew.
            ColumnStates = new List<IColumnState>(ColumnStates ?? new IColumnState[0]);
        }
    }
}
