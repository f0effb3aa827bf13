namespace ZenraRo.BBGUI.SomeIP.DatamodelWrapper
{
    using ZenraRo.BBGUI.SomeIP.DatamodelWrapper;
    using ZenraRo.BBGUI.SomeIP.Utilities.General;

    /// <summary>
    /// SomeIP NEPs list class. Contains all SomeIP NEPs managed in the GUI.
    /// </summary>
    internal class NEPList : ModelList
    {
        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public NEPList()
        {
        }

        #endregion

        #region IModelList

        /// <summary>
        /// method to add a SomeIP NEP to the list
        /// </summary>
        /// <param name="item"></param>
        public override void Add(ModelItemBase item)
        {
            // A null item or a non-VNEP item is ignored, so the list holds only VNEP wrappers and
            // ModelItemAdded is raised only for them.
            VNEP vNEP = item as VNEP;

            if (vNEP != null)
            {
                AddItem(vNEP);
            }
        }

        /// <summary>
        /// remove a SomeIP NEP from the list.
        /// </summary>
        /// <param name="item"></param>
        public override void Remove(ModelItemBase item)
        {
            // Removal goes through the same VNEP cast. RemoveItem raises ModelItemRemoved only if
            // the item was present.
            VNEP vNEP = item as VNEP;

            if (vNEP != null)
            {
                RemoveItem(vNEP);
            }
        }

        #endregion

    }
}
