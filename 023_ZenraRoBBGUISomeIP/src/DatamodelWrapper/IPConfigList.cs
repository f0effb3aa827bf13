namespace ZenraRo.BBGUI.SomeIP.DatamodelWrapper
{
    using ZenraRo.BBGUI.SomeIP.DatamodelWrapper;
    using ZenraRo.BBGUI.SomeIP.Utilities.General;

    /// <summary>
    /// IPConfig list class. Contains all IPv4/IPv6 Configs managed in the GUI.
    /// </summary>
    internal class IPConfigList : ModelList
    {
        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public IPConfigList()
        {
        }

        #endregion

        #region IModelList

        /// <summary>
        /// method to add an IP Config to the list
        /// </summary>
        /// <param name="item"></param>
        public override void Add(ModelItemBase item)
        {
            // Accepts both VIPv4Config and VIPv6Config because both derive from VIPConfig. Null or
            // other types are ignored without an event.
            VIPConfig vIPConfig = item as VIPConfig;

            if (vIPConfig != null)
            {
                AddItem(vIPConfig);
            }
        }

        /// <summary>
        /// remove an IP Config from the list.
        /// </summary>
        /// <param name="item"></param>
        public override void Remove(ModelItemBase item)
        {
            // The type filter mirrors Add. Only VIPConfig instances are passed to RemoveItem,
            // which raises ModelItemRemoved when one is found.
            VIPConfig vIPConfig = item as VIPConfig;

            if (vIPConfig != null)
            {
                RemoveItem(vIPConfig);
            }
        }

        #endregion

    }
}
