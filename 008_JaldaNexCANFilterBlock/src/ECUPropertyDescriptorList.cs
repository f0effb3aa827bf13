/*
 * Builds the fixed list of filter property entries for the ECU dialog. The constructor creates an
 * empty list and fills it, and Properties then exposes that same list instance. Each entry is a
 * FilterPropertyEmptyText made from a group caption and a property name, both taken from
 * TextResources. The order of the Add calls sets the list order: four common entries, two database
 * entries and three message flag entries, nine in all.
 */
using System.Collections.Generic;
using JaldaNex.BasicTypes;
using Vector.SymbolSelection;

namespace JaldaNex.CAN.FilterBlock
{
    // Class describes property list of the ECU dialog
    class ECUPropertyDescriptorList
    {
        /// <summary>
        /// Backing list for Properties. The constructor creates it, so it is non-null unless the
        /// setter is given null.
        /// </summary>
        List<IFilterProperty> mPropertyList;

        public List<IFilterProperty> Properties
        {
            get { return mPropertyList; }
            set { mPropertyList = value; }
        }

        /// <summary>
        /// The list must exist before InitializeProperties runs, because that method only appends
        /// to it.
        /// </summary>
        internal ECUPropertyDescriptorList()
        {
            mPropertyList = new List<IFilterProperty>();
            InitializeProperties();
        }

        /// <summary>
        /// Appends entries without clearing the list first, so a second call would duplicate all
        /// nine. Only the constructor calls it.
        /// </summary>
        private void InitializeProperties()
        {
            // One variable is reused for every entry. Each Add stores the new instance just
            // created, so later assignments do not change entries already added.
            FilterPropertyEmptyText prop;

            // Common properties
            prop = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_COMMON, TextResources.TEXT_PROP_NAME_CHANNEL);
            mPropertyList.Add(prop);

            prop = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_COMMON, TextResources.TEXT_PROP_NAME_ENABLED);
            mPropertyList.Add(prop);

            prop = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_COMMON, TextResources.TEXT_PROP_NAME_MESSAGES);
            mPropertyList.Add(prop);

            prop = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_COMMON, TextResources.TEXT_PROP_NAME_DATA_FIELD);
            mPropertyList.Add(prop);

            // database properties
            prop = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_DATABASE, TextResources.TEXT_PROP_NAME_DATABASE);
            mPropertyList.Add(prop);

            prop = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_DATABASE, TextResources.TEXT_PROP_NAME_ECU);
            mPropertyList.Add(prop);

            //message properties
            prop = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_MESSAGE_FLAGS, TextResources.TEXT_PROP_NAME_FLAGS_DATA);
            mPropertyList.Add(prop);

            prop = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_MESSAGE_FLAGS, TextResources.TEXT_PROP_NAME_FLAGS_REMOTE);
            mPropertyList.Add(prop);

            prop = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_MESSAGE_FLAGS, TextResources.TEXT_PROP_NAME_FLAGS_TXREQUEST);
            mPropertyList.Add(prop);
        }

    }
}
