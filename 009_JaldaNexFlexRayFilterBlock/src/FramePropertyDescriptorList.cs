/*
 * Builds the ordered IFilterProperty list for a frame object, in the same way as the ECU and PDU
 * descriptor lists. The constructor allocates the list and fills it once, and Properties returns
 * the live list or lets a caller replace it. It holds fourteen FilterPropertyEmptyText entries:
 * six under the frame object group, four under the frame flags group, then four under the network
 * group.
 */
using System.Collections.Generic;

namespace JaldaNex.FlexRay.FilterBlock
{
    class FramePropertyDescriptorList
    {
        private List<IFilterProperty> mPropertyList;
        /// <summary>
        /// The getter hands out the same list instance each time. The setter replaces it without a
        /// null check, so a null value makes later reads return null.
        /// </summary>
        public List<IFilterProperty>  Properties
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

        internal FramePropertyDescriptorList()
        {
            this.mPropertyList = new List<IFilterProperty>();
            // This call must come after the allocation, since every Add in InitializeProperties
            // writes to mPropertyList.
            this.InitializeProperties();
        }

        private void InitializeProperties()
        {
            FilterPropertyEmptyText currentContent = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_FRAME_OBJECT, TextResources.TEXT_PROP_NAME);
            mPropertyList.Add(currentContent);

            currentContent = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_FRAME_OBJECT, TextResources.TEXT_SLOT_IDS);
            mPropertyList.Add(currentContent);

            currentContent = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_FRAME_OBJECT, TextResources.TEXT_BASE_CYCLE);
            mPropertyList.Add(currentContent);

            currentContent = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_FRAME_OBJECT, TextResources.TEXT_CYCLE_REPETITION);
            mPropertyList.Add(currentContent);

            currentContent = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_FRAME_OBJECT, TextResources.TEXT_CHANNEL_MASK);
            mPropertyList.Add(currentContent);

            currentContent = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_FRAME_OBJECT, TextResources.TEXT_CHANNEL);
            mPropertyList.Add(currentContent);

            // The four flag entries take literal strings as names instead of TextResources values,
            // unlike the other entries in this list.
            currentContent = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_FRAME_FLAGS, "Sync");
            mPropertyList.Add(currentContent);

            currentContent = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_FRAME_FLAGS, "Startup");
            mPropertyList.Add(currentContent);

            currentContent = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_FRAME_FLAGS, "PP");
            mPropertyList.Add(currentContent);

            currentContent = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_FRAME_FLAGS, "NF");
            mPropertyList.Add(currentContent);

            currentContent = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_NETWORK, TextResources.TEXT_PROP_NAME_DATABASE);
            mPropertyList.Add(currentContent);

            currentContent = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_NETWORK, TextResources.TEXT_SHORT_NAME);
            mPropertyList.Add(currentContent);

            currentContent = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_NETWORK, TextResources.TEXT_LONG_NAME);
            mPropertyList.Add(currentContent);

            // The service type entry is the last one in the network group here, whereas the ECU
            // list places it in the ECU object group.
            currentContent = new FilterPropertyEmptyText(TextResources.TEXT_PROP_GROUP_NETWORK, TextResources.TEXT_PROP_NAME_SERVICETYPE);
            mPropertyList.Add(currentContent);
        }
    }
}
