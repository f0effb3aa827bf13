/*
 * Holds the serializable state of a tree list: the selected element's GUID, kept as a string, and
 * a TreeListColumnSettingsList of per-column layouts. New instances start with an empty column
 * list, and explicit disposal hands that list to DisposePropertyAndSetToNull.
 */
using System;
using System.Runtime.Serialization;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Containers;
using JaldaNex.Serialization;

namespace JaldaNex.LIN.InteractiveScheduler.Model.View
{
    [Versionable(1, 0, 0)]
    [Serializable]
    internal class TreeListSettings : SerializablePropertyList
    {
        #region Constructors

        public TreeListSettings()
        {
            // Only new instances create the list here; deserialized ones depend on the base to
            // restore it.
            ColumnSettings = new TreeListColumnSettingsList();
        }

        #endregion Constructors

        #region Serialization

        /// <summary>
        /// Deserialization constructor
        /// </summary>
        protected TreeListSettings(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        #endregion

        #region Properties

        public string SelectedElementGuid
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public TreeListColumnSettingsList ColumnSettings
        {
            get { return GetPropertyValue<TreeListColumnSettingsList>(); }
            // Because the setter is protected, callers can change the list's contents but cannot
            // swap the list itself.
            protected set { SetPropertyValue(value); }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // This runs only on explicit disposal, before the base class disposes.
                DisposePropertyAndSetToNull(this, t => t.ColumnSettings, true);
            }
            base.Dispose(disposing);
        }
    }
}
