/*
 * Read-only snapshot of one graphic command: its ID and whether it is enabled and checked. All
 * three are fixed by the constructor and exposed only through get-only properties.
 */
using JaldaNex.SharedUtilsNET;

namespace JaldaNex.Graphic
{
    public class GraphicCommandState
    {
        private GraphicCommandID mCommandID;
        private bool mIsEnabled;
        private bool mIsChecked;

        /// <summary>
        /// Stores the arguments as given; no combination of ID and flags is rejected.
        /// </summary>
        public GraphicCommandState(GraphicCommandID commandID, bool isEnabled, bool isChecked)
        {
            mCommandID = commandID;
            mIsEnabled = isEnabled;
            mIsChecked = isChecked;
        }

        public GraphicCommandID CommandID
        {
            get
            {
                return mCommandID;
            }
        }

        public bool IsEnabled
        {
            get
            {
                return mIsEnabled;
            }
        }

        public bool IsChecked
        {
            get
            {
                return mIsChecked;
            }
        }
    }
}
