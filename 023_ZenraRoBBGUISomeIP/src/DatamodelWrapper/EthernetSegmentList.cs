namespace ZenraRo.BBGUI.SomeIP.DatamodelWrapper
{
    using ZenraRo.BBGUI.SomeIP.DatamodelWrapper;
    using ZenraRo.BBGUI.SomeIP.Utilities.General;

    /// <summary>
    /// Ethernet Segement list class. Contains all EthernetSegment managed in the GUI.
    /// </summary>
    internal class EthernetSegmentList : ModelList
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public EthernetSegmentList()
        {
        }

        #endregion

        #region IModelList

        /// <summary>
        /// method to add an EthernetSegment to the list
        /// </summary>
        /// <param name="item"></param>
        public override void Add(ModelItemBase item)
        {            
            // A null item or any other wrapper type fails the cast and is skipped silently, so
            // only VEthernetSegment items ever enter this list.
            VEthernetSegment vEthernetSegment = item as VEthernetSegment;

            if (vEthernetSegment != null)
            {
                AddItem(vEthernetSegment);
            }
        }

        /// <summary>
        /// remove an EthernetSegment
        /// </summary>
        /// <param name="item"></param>
        public override void Remove(ModelItemBase item)
        {
            // Items of another type are not removed even if they are present. Clear relies on this
            // method, so only VEthernetSegment entries are cleared.
            VEthernetSegment vEthernetSegment = item as VEthernetSegment;

            if (vEthernetSegment != null)
            {
                RemoveItem(vEthernetSegment);
            }
        }

        #endregion

    }
}
