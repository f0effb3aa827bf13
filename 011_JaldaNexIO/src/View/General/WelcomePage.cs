using System;
using System.Windows.Forms;

namespace JaldaNex.IO.View.General
{
    public partial class WelcomePage : UserControl
    {
        public static string TabTitle
        {
            get
            {
                return Properties.LocalStrings.TabTitle_Welcome;
            }
        }

        /// <summary>
        /// This event is raised if the user wants to create a new HW configration for a standard IO.
        /// </summary>
        public event Action OnNewIOPiggyRequested;
        /// <summary>
        /// This event is raised if the user wants to create a new HW configration for a custom or IOCab.
        /// </summary>
        public event Action OnNewIOCabRequested;
        /// <summary>
        /// This event is raised if the user wants to create a new HW configration for one of the interface variants.
        /// </summary>
        public event Action<VN1600Variant> OnNewVN1630IORequested;

        public WelcomePage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// One handler serves every link, and the sender decides which event is raised. If an event
        /// has no subscriber, the click is ignored.
        /// </summary>
        private void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (sender == mLnkPiggy)
            {
                if (OnNewIOPiggyRequested != null)
                {
                    OnNewIOPiggyRequested();
                }
            }
            else if (sender == mLnkCab)
            {
                if (OnNewIOCabRequested != null)
                {
                    OnNewIOCabRequested();
                }
            }
            else if (sender == mLnk1630)
            {
                // Links map to list positions as 1630→0, 6000→1, 5640→2, 5610A→3, 8810→4, 7640→5,
                // 6501→6. This is not the link order. Changing the order of
                // VN1600Variants.Variants changes which variant each link requests, and the list
                // must hold at least seven entries.
                if (OnNewVN1630IORequested != null)
                {
                    OnNewVN1630IORequested(VN1600Variants.Variants[0]);
                }
            }
            else if (sender == mLnk6000)
            {
                if (OnNewVN1630IORequested != null)
                {
                    OnNewVN1630IORequested(VN1600Variants.Variants[1]);
                }
            }
            else if (sender == mLnk5610A)
            {
                if (OnNewVN1630IORequested != null)
                {
                    OnNewVN1630IORequested(VN1600Variants.Variants[3]);
                }
            }
            else if (sender == mLnk5640)
            {
                if (OnNewVN1630IORequested != null)
                {
                    OnNewVN1630IORequested(VN1600Variants.Variants[2]);
                }
            }
            else if (sender == mLnk8810)
            {
                if (OnNewVN1630IORequested != null)
                {
                    OnNewVN1630IORequested(VN1600Variants.Variants[4]);
                }
            }
            else if (sender == mLnk7640)
            {
                if (OnNewVN1630IORequested != null)
                {
                    OnNewVN1630IORequested(VN1600Variants.Variants[5]);
                }
            }
            else if (sender == mLnk6501)
            {
                if (OnNewVN1630IORequested != null)
                {
                    OnNewVN1630IORequested(VN1600Variants.Variants[6]);
                }
            }
        }
    }
}
