using System;
using JaldaNex.Graphic;
using GR = JaldaNex.Graphic.GUI.GlobalStringResources;

namespace JaldaNex.Graphic
{
    /// <summary>
    /// Specifies a remapping data structure
    /// </summary>
    public class MappingData : IComparable
    {
        /// <summary>
        /// The mapped name of the sample
        /// </summary>
        public string MappedName { get; set; }
        /// <summary>
        /// The mapped index of the sample
        /// </summary>
        public int MappedIndex { get; set; }

        /// <summary>
        /// Converts the object to a string representation
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns the mapped name so list controls display it directly; null if MappedName was
            // never set.
            return MappedName;
        }

        #region IComparable Members

        /// <summary>
        /// Implements the IComparable interface.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            if (obj == null)
                return 1;

            // Any non-MappingData object sorts before this one instead of throwing, the same as
            // null.
            MappingData tempImportedSignal = obj as MappingData;

            if (tempImportedSignal == null)
                return 1;

            // Uses culture-sensitive string comparison of the names, so the sort order depends on
            // the current culture; throws if this MappedName is null.
            return MappedName.CompareTo( tempImportedSignal.MappedName );
        }

        #endregion
    }
    /// <summary>
    /// Specifies an imported signal data structure.
    /// </summary>
    public class ImportedSignal
    {
        /// <summary>
        /// The ID of the imported signal.
        /// </summary>
        public ImportedSignal ID { get; set; }

        /// <summary>
        /// The selected state of the signal
        /// </summary>
        public bool Selected { get; set; }
        /// <summary>
        /// The name of the imported signal.
        /// </summary>
        public string ImportedName { get; set; }

        /// <summary>
        /// The mapping type of the signal.
        /// </summary>
        public string MappingType { get; set; }

        /// <summary>
        /// The mapping data of the imported signal.
        /// </summary>
        public MappingData Mapping { get; set; }

        /// <summary>
        /// Initializes the object with the default values.
        /// </summary>
        public ImportedSignal()
        {
            // ID refers to the object itself, so it always identifies this instance rather than
            // holding a separate key.
            ID = this;
            Selected = true;
            ImportedName = string.Empty;
            // New signals default to the "add" mapping action taken from the string resources.
            MappingType = GR.Add;
            Mapping = new MappingData();
            // Starts with an empty name rather than null so CompareTo and ToString work on a fresh
            // mapping.
            Mapping.MappedName = string.Empty;
            Mapping.MappedIndex = 0;
        }
    }
}
