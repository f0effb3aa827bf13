namespace JaldaNex.CAN.FilterBlock
{
    /// <summary>
    /// Represents one control item in the sequence control
    /// </summary>
    internal class ControlItem
    {
        private IFilterControlView mView;

        /// <summary>
        /// Control view of the item
        /// </summary>
        public IFilterControlView ControlView
        {
            get { return this.mView; }
        }

        /// <summary>
        /// For internal use only
        /// </summary>
        public string Name
        {
            get
            {
                // The trailing colon and space let the label run straight into the overview text
                // from Text.
                return mView.DisplayText + ": ";
            }
        }

        /// <summary>
        /// For internal use only
        /// </summary>
        public string Text
        {
            get
            {
                return mView.GetOverviewText();
            }
        }

        /// <summary>
        /// COnstructor
        /// </summary>
        /// <param name="view">Control view instance</param>
        public ControlItem(IFilterControlView view)
        {
            // Name and Text read through this view on every call, so a null view fails only when
            // they are first read.
            this.mView = view;
        }
    }
}
