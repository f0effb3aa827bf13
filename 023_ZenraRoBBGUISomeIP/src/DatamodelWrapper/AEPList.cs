namespace ZenraRo.BBGUI.SomeIP.DatamodelWrapper
{
    using ZenraRo.BBGUI.SomeIP.DatamodelWrapper;
    using ZenraRo.BBGUI.SomeIP.Utilities.General;

    /// <summary>
    /// List of VAEP wrappers; other ModelItemBase types are ignored.
    /// </summary>
    internal class AEPList : ModelList
    {
        #region Constructor

        public AEPList()
        {
        }

        #endregion

        #region IModelList

        /// <summary>
        /// method to add an object of model element type EPs (Testpoints of an ECU) to the list
        /// </summary>
        /// <param name="item"></param>
        public override void Add(ModelItemBase item)
        {
            // A null item or a non-VAEP item fails the cast, so nothing is added and no event is
            // raised.
            VAEP vAEP = item as VAEP;

            if (vAEP != null)
            {
                AddItem(vAEP);
            }
        }

        /// <summary>
        /// remove an object
        /// </summary>
        /// <param name="item"></param>
        public override void Remove(ModelItemBase item)
        {
            // The same type filter as Add applies, so only VAEP instances can be removed through
            // this list.
            VAEP vAEP = item as VAEP;

            if (vAEP != null)
            {
                RemoveItem(vAEP);
            }
        }

        #endregion

    }
}
