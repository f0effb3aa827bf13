namespace ZenraRo.BBGUI.SomeIP.DatamodelWrapper
{
    /// <summary>
    /// Base class of all model items managed in the GUI.
    /// </summary>
    internal abstract class ModelItemBase
    {
        #region Events

        /// <summary>
        /// This event is called whenever a property of the modelitem has been changed.
        /// </summary>
        public event ModelItemPropertyChangedHandler ModelItemPropertyChanged;
        public delegate void ModelItemPropertyChangedHandler();

        /// <summary>
        /// This event is called whenever the name of the modelitem has been changed.
        /// </summary>
        public event ModelItemNameChangedHandler ModelItemNameChanged;
        public delegate void ModelItemNameChangedHandler(string oldName, ModelItemBase item);

        /// <summary>
        /// This event is called whenever the modelitem has been deleted.
        /// </summary>
        public event ModelItemDeletedHandler ModelItemDeleted;
        public delegate void ModelItemDeletedHandler(ModelItemBase item);

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        protected ModelItemBase()
        {
        }

        #endregion

        /// <summary>
        /// name of the modelitem
        /// </summary>
        public abstract string Name
        { get; set; }

        /// <summary>
        /// Raises ModelItemPropertyChanged. The null check makes the call a no-op when nobody has
        /// subscribed.
        /// </summary>
        public void FireModelItemPropertyChanged()
        {
            if (null != ModelItemPropertyChanged)
            {
                ModelItemPropertyChanged();
            }
        }

        /// <summary>
        /// The item is passed in rather than taken as this, so listeners receive whatever the
        /// caller supplies. VIPConfig.Name passes itself together with the name it had before the
        /// change.
        /// </summary>
        public void FireModelItemNameChanged(string oldName, ModelItemBase item)
        {
            if (null != ModelItemNameChanged)
            {
                ModelItemNameChanged(oldName, item);
            }
        }

        /// <summary>
        /// Raised once the item has been removed from the model. VIPConfig raises it at most once
        /// per wrapper.
        /// </summary>
        public void FireModelItemDeleted(ModelItemBase item)
        {
            if (null != ModelItemDeleted)
            {
                ModelItemDeleted(item);
            }
        }
    }
}
