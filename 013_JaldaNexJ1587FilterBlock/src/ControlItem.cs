
/*
 * Wraps an IFilterControlView for listing: Name returns the view's DisplayText and Text returns
 * its GetOverviewText result, both asked from the view on every read rather than stored.
 */
namespace JaldaNex.J1587.FilterBlock
{
    internal class ControlItem
    {
        private IFilterControlView mView;

        public IFilterControlView ControlView
        {
            get
            {
                return mView;
            }
        }

        public string Name
        {
            get
            {
                return mView.DisplayText;
            }
        }

        public string Text
        {
            get
            {
                return mView.GetOverviewText();
            }
        }

        public ControlItem(IFilterControlView view)
        {
            mView = view;
        }
    }
}
