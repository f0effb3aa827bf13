/*
 * Builds the fixed list of filter property entries for the frame dialog, in the same way as the
 * ECU list. The constructor creates an empty list and fills it, and Properties hands out that same
 * instance. Each entry is a FilterPropertyEmptyText made from a group caption and a property name
 * from TextResources, appended in call order. The list holds four common entries starting with the
 * CAN ID, four database entries (database, sending node, message, message length) and three
 * message flag entries, eleven in all.
 */
using System.Collections.Generic;
using Vector.SymbolSelection;
using JaldaNex.BasicTypes;
using JaldaNex.CAN.FilterBlock;


namespace JaldaNex.CAN.FilterBlock
{
    // Class describes property list of the frame dialog
    internal class FramePropertyDescriptorList
    {
        /// <summary>
        /// Backing list for Properties. The constructor allocates it, so it is non-null unless null
        /// is assigned through the setter.
        /// </summary>
        List<IFilterProperty> mPropertyList;

        public List<IFilterProperty> Properties
        {
            get { return mPropertyList; }
            set { mPropertyList = value; }
        }

        /// <summary>
        /// The list is allocated first because InitializeProperties only appends and never creates
        /// the list.
        /// </summary>
        internal FramePropertyDescriptorList()
        {
            mPropertyList = new List<IFilterProperty>();
            InitializeProperties();
        }

        /// <summary>
        /// Appends eleven entries in a fixed order without clearing, so calling it twice would
        /// duplicate them. The constructor is its only caller.
        /// </summary>
        private void InitializeProperties()
        {
            // Reused for every entry. Each Add stores the instance just created, so reassigning
            // the variable leaves earlier entries unchanged.
            FilterPropertyEmptyText prop;

            // Common properties
            prop = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_COMMON, TextResources.TEXT_PROP_NAME_CAN_ID);
            // CAN ID comes first in this list. The ECU list has no such entry and has a messages
            // entry in its place among the common group.
            mPropertyList.Add(prop);

            prop = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_COMMON, TextResources.TEXT_PROP_NAME_CHANNEL);
            mPropertyList.Add(prop);

            prop = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_COMMON, TextResources.TEXT_PROP_NAME_ENABLED);
            mPropertyList.Add(prop);
 
            prop = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_COMMON, TextResources.TEXT_PROP_NAME_DATA_FIELD);
            mPropertyList.Add(prop);

            // database properties
            prop = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_DATABASE, TextResources.TEXT_PROP_NAME_DATABASE);
            mPropertyList.Add(prop);

            prop = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_DATABASE, TextResources.TEXT_PROP_NAME_SENDNODE);
            mPropertyList.Add(prop);

            prop = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_DATABASE, TextResources.TEXT_PROP_NAME_MESSAGE);
            mPropertyList.Add(prop);

            prop = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_DATABASE, TextResources.TEXT_PROP_NAME_MESSAGE_LENGTH);
            mPropertyList.Add(prop);

            // message flags properties
            prop = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_MESSAGE_FLAGS, TextResources.TEXT_PROP_NAME_FLAGS_DATA);
            mPropertyList.Add(prop);

            prop = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_MESSAGE_FLAGS, TextResources.TEXT_PROP_NAME_FLAGS_REMOTE);
            mPropertyList.Add(prop);

            prop = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_MESSAGE_FLAGS, TextResources.TEXT_PROP_NAME_FLAGS_TXREQUEST);
            mPropertyList.Add(prop);
        }

    }
}
