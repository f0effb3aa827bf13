/*
 * Shows one frame's payload in two tabs, a signal list and a raw-data editor, which both work on a
 * single payload provider created in the constructor. SetDisplayedItem attaches the control to a
 * presenter's send-list item and hands that item and the provider to both child editors; later
 * frame changes from the model refresh the provider and both editors. GUI payload edits reported
 * by the provider are raised as FramePayloadChangedInGUI, or, while changes are suspended, held
 * back and marked with an asterisk on both tab titles until PayloadChangesSuspended is assigned
 * again. Signal events from the list are passed on unchanged to the owner.
 */
using System;
using System.Windows.Forms;
using JaldaNex.A429.IG.Model.Persistence;
using JaldaNex.A429.IG.Model.Persistence.GUI;
using JaldaNex.A429.IG.Model.SendItemList;
using JaldaNex.A429.IG.Util;
using JaldaNex.A429.IG.View.Presenters;

namespace JaldaNex.A429.IG.View.FrameSignalPayloadView
{
    public partial class FrameSignalPayloadViewControl : UserControl
    {
        /// <summary>
        /// Presenter whose send-list item is shown, or null; SetDisplayedItem uses it to detach the
        /// previous handlers before attaching new ones.
        /// </summary>
        private FramePresenter mDisplayedPresenter;
        /// <summary>
        /// While true, OnPayloadChanged refreshes the editors locally instead of raising
        /// FramePayloadChangedInGUI.
        /// </summary>
        private bool mArePayloadChangesSuspended = false;
        /// <summary>
        /// Backing field for PayloadChangedDuringSuspension, which also keeps the asterisk on the
        /// tab titles in step with it.
        /// </summary>
        private bool mWasPayloadChangedDuringSuspension = false;
        private IFramePayloadProvider mFramePayloadProvider;

        #region [ Constructor ]

        public FrameSignalPayloadViewControl()
        {
            InitializeComponent();
            // Subscribed after InitializeComponent, because SignalListControl is created there.
            SignalListControl.SignalPropertiesWasChangedInGUI += SignalPropertiesChangedInGUI;
            SignalListControl.SignalGeneratorConfigurationOpened += SignalGeneratorConfigurationTriggered;
            SignalListControl.SignalGeneratorStateWasChangedInGUI += SignalGeneratorStateChangedInGUI;
            // The provider lives as long as the control; SetDisplayedItem only changes its
            // SendListItem and IsPayloadSetPossible.
            mFramePayloadProvider = new FramePayloadProvider();
            mFramePayloadProvider.FramePayloadChangedInGUI += OnPayloadChanged;
        }
        #endregion

        #region [ Methods ]
        /// <summary>
        /// Disables both editors; nothing in this class enables them again.
        /// </summary>
        internal void DisableConfigurationChanges()
        {
            RawFrameDataEditor.Enabled = false;
            SignalListControl.Enabled = false;
        }

        internal void OpenColumnConfiguration()
        {
            FrameDataViewTabControl.SelectedTab = SignalsViewTabPage;
            SignalListControl.OpenColumnConfiguration();
        }

        internal IFramePayloadProvider PayloadProvider { get { return mFramePayloadProvider; } }

        public byte[] FramePayload
        {
            get { return mFramePayloadProvider.FramePayload; }
            set { mFramePayloadProvider.FramePayload = value; }
        }

        /// <summary>
        /// Assigning either value flushes a pending change: the event carries the provider's
        /// current item and payload, so setting true, editing twice and setting false raises one
        /// event with the latest payload, then clears the pending mark.
        /// </summary>
        internal bool PayloadChangesSuspended
        {
            get { return mArePayloadChangesSuspended; }
            set
            {
                mArePayloadChangesSuspended = value;
                if (PayloadChangedDuringSuspension)
                {
                    OnFramePayloadChangedInGUI(new FramePayloadChangedEventArgs(mFramePayloadProvider.SendListItem, mFramePayloadProvider.FramePayload));
                    PayloadChangedDuringSuspension = false;
                }
            }
        }

        /// <summary>
        /// Title text changes only when the value actually flips, so setting true twice adds one
        /// asterisk and clearing removes exactly that one trailing character.
        /// </summary>
        internal bool PayloadChangedDuringSuspension
        {
            get { return mWasPayloadChangedDuringSuspension; }
            set
            {
                if (mWasPayloadChangedDuringSuspension != value)
                {
                    mWasPayloadChangedDuringSuspension = value;
                    if (mWasPayloadChangedDuringSuspension)
                    {
                        SignalsViewTabPage.Text += "*";
                        RawDataTabPage.Text += "*";
                    }
                    else
                    {
                        SignalsViewTabPage.Text = SignalsViewTabPage.Text.Substring(0, SignalsViewTabPage.Text.Length - 1);
                        RawDataTabPage.Text = RawDataTabPage.Text.Substring(0, RawDataTabPage.Text.Length - 1);
                    }
                }
            }
        }
        internal void FillSettingsInto(GridViewSettings settings)
        {
            SignalListControl.FillSettingsInto(settings);
        }

        internal void ApplySignalGridSettings(GridViewSettings settings)
        {
            SignalListControl.ApplySettings(settings);
        }

        internal void SetCANoeSettings(CANWinSettings settings)
        {
            RawFrameDataEditor.SetCANoeSettings(settings);
            SignalListControl.SetCANoeSettings(settings);
        }

        internal void SetIsMeasurementRunning(bool value)
        {
            SignalListControl.SetIsMeasurementRunning(value);
        }

        /// <summary>
        /// Handlers on the previous presenter and its item are removed first, so events from an
        /// item no longer shown do not reach this control. With a null presenter both editors
        /// receive a null item, while the provider keeps its last SendListItem and
        /// IsPayloadSetPossible.
        /// </summary>
        internal void SetDisplayedItem(FramePresenter presenter)
        {
            if (mDisplayedPresenter != null)
            {
                mDisplayedPresenter.GetSendListItem().FrameChanged -= DisplayedFrameChanged;
                mDisplayedPresenter.PropertiesValidStateChanged -= PropertyValidStateChanged;
            }
            mDisplayedPresenter = presenter;
            SendListItem item = null;
            if (mDisplayedPresenter != null)
            {
                item = mDisplayedPresenter.GetSendListItem();

                item.FrameChanged += DisplayedFrameChanged;
                mDisplayedPresenter.PropertiesValidStateChanged += PropertyValidStateChanged;
                // The provider starts from the presenter's current validity so payload sets follow
                // the property state of the new item.
                mFramePayloadProvider.IsPayloadSetPossible = mDisplayedPresenter.ArePropertyValuesValid;
                mFramePayloadProvider.SendListItem = item;
            }
            RawFrameDataEditor.SetDisplayedItem(item, mFramePayloadProvider);
            SignalListControl.SetDisplayedItem(item, mFramePayloadProvider);
        }

        /// <summary>
        /// Inverts the flag on each notification instead of reading ArePropertyValuesValid;
        /// DisplayedFrameChanged copies the presenter's value again after every frame change.
        /// </summary>
        private void PropertyValidStateChanged(object sender, EventArgs e)
        {
            mFramePayloadProvider.IsPayloadSetPossible = !mFramePayloadProvider.IsPayloadSetPossible;
        }

        /// <summary>
        /// Acts only for the presenter currently shown and only when it has a send-list item. A
        /// frame without a database entry has no signals to list, so the raw tab is selected and
        /// the signal tab disabled; otherwise the signal tab is enabled.
        /// </summary>
        internal void ActivateTabPages(FramePresenter fp)
        {
            if ((fp != null) && (ReferenceEquals(mDisplayedPresenter, fp)) && fp.GetSendListItem() != null)
            {
                if (fp.GetSendListItem().Frame.FrameDBEntry == null)
                {
                    FrameDataViewTabControl.SelectedTab = RawDataTabPage;
                    SetTabPageActive(SignalsViewTabPage, false);
                }
                else
                {
                    SetTabPageActive(SignalsViewTabPage, true);
                }
            }
        }

        /// <summary>
        /// Matches the page by reference among this tab control's children; a page not found there
        /// is left unchanged.
        /// </summary>
        internal void SetTabPageActive(TabPage page, bool active)
        {
            foreach (Control control in FrameDataViewTabControl.Controls)
            {
                if (ReferenceEquals(control, page))
                {
                    control.Enabled = active;
                }
            }
        }

        internal FramePresenter GetDisplayedItem()
        {
            return mDisplayedPresenter;
        }

        /// <summary>
        /// Passes true, the same argument DisplayedFrameChanged uses when frame properties changed.
        /// </summary>
        internal void UpdateRawFrameUI()
        {
            RawFrameDataEditor.UpdateValues(true);
        }

        /// <summary>
        /// Re-raises the signal list's events from this control so the owner subscribes only here.
        /// </summary>
        private void SignalPropertiesChangedInGUI(object sender, SignalPresenterEventArgs e)
        {
            OnSignalPropertiesChangedInGUI(e);
        }

        private void SignalGeneratorConfigurationTriggered(object sender, SignalPresenterEventArgs e)
        {
            OnSignalGeneratorConfigurationOpened(e);
        }

        private void SignalGeneratorStateChangedInGUI(object sender, SignalPresenterEventArgs e)
        {
            OnSignalGeneratorStateChanged(e);
        }

        /// <summary>
        /// A changed database entry re-runs SetDisplayedItem with the same presenter, which
        /// unsubscribes and resubscribes and rebuilds both editors. A property or payload change
        /// copies the frame's payload into the provider and refreshes both editors, telling the raw
        /// editor whether properties changed. Validity is copied from the presenter in every case.
        /// </summary>
        private void DisplayedFrameChanged(object sender, Model.FrameModel.FrameChangedEventArgs e)
        {
            if (e.DatabaseEntryChanged)
            {
                SetDisplayedItem(mDisplayedPresenter);
            }
            else if (e.PropertiesChanged || e.PayloadChanged)
            {
                mFramePayloadProvider.UpdateFramePayload(mDisplayedPresenter.GetSendListItem().Frame.FramePayload);
                SignalListControl.UpdateSignalValues();
                RawFrameDataEditor.UpdateValues(e.PropertiesChanged);
            }
            mFramePayloadProvider.IsPayloadSetPossible = mDisplayedPresenter.ArePropertyValuesValid;
        }
        #endregion

        #region [ Events ]

        internal event EventHandler<FramePayloadChangedEventArgs> FramePayloadChangedInGUI;

        protected virtual void OnFramePayloadChangedInGUI(FramePayloadChangedEventArgs e)
        {
            if (FramePayloadChangedInGUI != null)
            {
                FramePayloadChangedInGUI(this, e);
            }
        }

        /// <summary>
        /// Handler for the provider's event. While suspended the change is marked pending and both
        /// editors refresh with false, so the edit is visible in both tabs but the owner is not
        /// told until PayloadChangesSuspended is assigned again.
        /// </summary>
        protected virtual void OnPayloadChanged(object sender, FramePayloadChangedEventArgs e)
        {
            if (PayloadChangesSuspended)
            {
                PayloadChangedDuringSuspension = true;
                SignalListControl.UpdateSignalValues();
                RawFrameDataEditor.UpdateValues(false);
            }
            else
            {
                OnFramePayloadChangedInGUI(e);
            }
        }

        /// <summary>
        /// Raised when signal properties are edited in the signal list, with the list's event
        /// arguments passed through.
        /// </summary>
        internal event EventHandler<SignalPresenterEventArgs> PropertiesOfSignalChangedInGUI;

        protected virtual void OnSignalPropertiesChangedInGUI(SignalPresenterEventArgs e)
        {
            if (PropertiesOfSignalChangedInGUI != null)
            {
                PropertiesOfSignalChangedInGUI(this, e);
            }
        }
        
        #region [ Signal Generator ]

        /// <summary>
        /// Raised when the signal list opens a signal generator configuration.
        /// </summary>
        internal event EventHandler<SignalPresenterEventArgs> SignalGeneratorConfigurationOpened;

        protected virtual void OnSignalGeneratorConfigurationOpened(SignalPresenterEventArgs e)
        {
            if (SignalGeneratorConfigurationOpened != null)
            {
                SignalGeneratorConfigurationOpened(this, e);
            }
        }
        
        #endregion

        #region [ Generator Active/Inactive Changed ]

        /// <summary>
        /// Raised when a signal generator is switched active or inactive in the signal list.
        /// </summary>
        internal event EventHandler<SignalPresenterEventArgs> SignalGeneratorStateChanged;

        protected virtual void OnSignalGeneratorStateChanged(SignalPresenterEventArgs e)
        {
            if (SignalGeneratorStateChanged != null)
            {
                SignalGeneratorStateChanged(this, e);
            }
        }
        #endregion

        #endregion
    }
}
