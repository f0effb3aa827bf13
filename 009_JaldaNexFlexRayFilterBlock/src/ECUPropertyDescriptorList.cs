/*
 * Builds a fixed, ordered list of IFilterProperty entries for an ECU object. The constructor
 * allocates the list and fills it once, and Properties exposes that list for reading or
 * replacement. Each entry is a FilterPropertyEmptyText made from a group resource and a name
 * resource. Five entries fall under the ECU object group, followed by three under the network
 * group.
 */
using System.Collections.Generic;

namespace JaldaNex.FlexRay.FilterBlock
{
    class ECUPropertyDescriptorList
    {
        private List<IFilterProperty> mPropertyList;
        /// <summary>
        /// The getter returns the live list rather than a copy, so a caller's changes are seen by
        /// every holder. The setter swaps the whole list without a null check, so setting null
        /// makes later reads return null.
        /// </summary>
        public List<IFilterProperty> Properties
        {
            get
            {
                return this.mPropertyList;
            }
            set
            {
                this.mPropertyList = value;
            }
        }

        internal ECUPropertyDescriptorList()
        {
            this.mPropertyList = new List<IFilterProperty>();
            // This call must follow the allocation above, because InitializeProperties adds to
            // mPropertyList directly and would fail on a null list.
            this.InitializeProperties();
        }

        private void InitializeProperties()
        {
            FilterPropertyEmptyText currentContent = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_ECU_OBJECT, TextResources.TEXT_PROP_NAME);
            mPropertyList.Add(currentContent);

            currentContent = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_ECU_OBJECT, TextResources.TEXT_FRAMES_PDUS);
            mPropertyList.Add(currentContent);

            currentContent = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_ECU_OBJECT, TextResources.TEXT_CHANNEL_MASK);
            mPropertyList.Add(currentContent);

            currentContent = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_ECU_OBJECT, TextResources.TEXT_PROP_NAME_SERVICETYPE);
            mPropertyList.Add(currentContent);

            currentContent = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_ECU_OBJECT, TextResources.TEXT_CHANNEL);
            mPropertyList.Add(currentContent);


            // Network entries are appended after the ECU object entries, so the list order follows
            // group order.
            currentContent = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_NETWORK, TextResources.TEXT_PROP_NAME_DATABASE);
            mPropertyList.Add(currentContent);

            currentContent = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_NETWORK, TextResources.TEXT_SHORT_NAME);
            mPropertyList.Add(currentContent);

            currentContent = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_NETWORK, TextResources.TEXT_LONG_NAME);
            mPropertyList.Add(currentContent);

        }
    }
}
