/*
 * A serializable, versioned list of tree list column settings that adds no behaviour of its own to
 * the generic container it derives from.
 */
using System;
using System.Runtime.Serialization;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Containers;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;
using JaldaNex.Serialization;

namespace JaldaNex.LIN.InteractiveScheduler.Model.View
{
    [Serializable]
    [Versionable(1, 0, 0)]
    internal class TreeListColumnSettingsList : SerializablePropertyListContainer<TreeListColumnSettings>
    {
        public TreeListColumnSettingsList()
        {
        }

        /// <summary>
        /// Deserialization constructor that hands all restoring to the base container.
        /// </summary>
        protected TreeListColumnSettingsList(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
