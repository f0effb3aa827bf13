namespace ZenraRo.BBGUI.SomeIP.DatamodelWrapper
{
    using ZenraRo.BBGUI.SomeIP.DatamodelWrapper;
    using ZenraRo.BBGUI.SomeIP.Utilities.General;

    /// <summary>
    /// MAC list class. Contains all MAC managed in the GUI.
    /// </summary>
    internal class MACList : ModelList
    {
        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public MACList()
        {
        }

        #endregion

        #region IModelList

        /// <summary>
        /// method to add a MAC to the list
        /// </summary>
        /// <param name="item"></param>
        public override void Add(ModelItemBase item)
        {
            // A null item or a non-VMAC item is dropped here without notice. Callers cannot tell
            // from this method whether anything was added.
            VMAC vMAC = item as VMAC;

            if (vMAC != null)
            {
                AddItem(vMAC);
            }
        }

        /// <summary>
        /// remove an object
        /// </summary>
        /// <param name="item"></param>
        public override void Remove(ModelItemBase item)
        {
            // Only VMAC instances reach RemoveItem, so Clear leaves no other types behind only
            // because Add never admitted them.
            VMAC vMAC = item as VMAC;

            if (vMAC != null)
            {
                RemoveItem(vMAC);
            }
        }

        #endregion

    }
}
