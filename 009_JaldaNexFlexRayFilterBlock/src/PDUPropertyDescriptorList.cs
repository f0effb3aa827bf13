/*
 * Builds the ordered IFilterProperty list for a PDU object. The constructor allocates the list and
 * fills it once, and Properties returns the live list or lets a caller replace it. It holds ten
 * FilterPropertyEmptyText entries: five under the PDU object group and five under the network
 * group.
 */
using System.Collections.Generic;

namespace JaldaNex.FlexRay.FilterBlock
{
    class PDUPropertyDescriptorList
    {
        private List<IFilterProperty> mPropertyList;
        /// <summary>
        /// The getter returns the same instance every time, so external edits change this
        /// descriptor's contents. The setter accepts any value, including null, without checking
        /// it.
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

        internal PDUPropertyDescriptorList()
        {
            this.mPropertyList = new List<IFilterProperty>();
            // This call must follow the allocation, because InitializeProperties adds straight
            // into mPropertyList.
            this.InitializeProperties();
        }

        private void InitializeProperties()
        {
            FilterPropertyEmptyText currentContent = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_PDU_OBJECT, TextResources.TEXT_PROP_NAME);
            mPropertyList.Add(currentContent);

            currentContent = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_PDU_OBJECT, TextResources.TEXT_CHANNEL_MASK);
            mPropertyList.Add(currentContent);

            currentContent = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_PDU_OBJECT, TextResources.TEXT_CHANNEL);
            mPropertyList.Add(currentContent);

            // The Update Bit and Timing entries use literal names rather than TextResources
            // values.
            currentContent = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_PDU_OBJECT, "Update Bit");
            mPropertyList.Add(currentContent);

            currentContent = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_PDU_OBJECT, "Timing");
            mPropertyList.Add(currentContent);

            currentContent = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_NETWORK, TextResources.TEXT_PROP_NAME_DATABASE);
            mPropertyList.Add(currentContent);

            currentContent = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_NETWORK, TextResources.TEXT_SHORT_NAME);
            mPropertyList.Add(currentContent);

            currentContent = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_NETWORK, TextResources.TEXT_LONG_NAME);
            mPropertyList.Add(currentContent);

            // Of the three descriptor lists, only this one adds a send node entry, placed between
            // the long name and the service type entries.
            currentContent = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_NETWORK, TextResources.TEXT_PROP_NAME_SEND_NODE);
            mPropertyList.Add(currentContent);

            currentContent = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_NETWORK, TextResources.TEXT_PROP_NAME_SERVICETYPE);
            mPropertyList.Add(currentContent);
        }
    }
}
