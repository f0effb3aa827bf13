/*
 * Coordinates three grid views, for signals, messages and receiving nodes, over one shared model,
 * and shows one at a time inside a VMainControl. An instance is created either with a model or by
 * deserialization, which leaves the model null until Model is set. Initialize must then run: it
 * builds the control, hooks the model, combo box and reset button events, and shows the stored
 * selection. A combo box change sets the current view, and SelectView puts that view into the
 * panel along with its grouping and column drop-downs. Dispose unhooks the events and disposes the
 * control and child views.
 */
namespace ZenraRo.NodeSignalPanel
{
    using System;

    using System.Runtime.Serialization;

    using System.Windows.Forms;

    using JaldaNex.Serialization;

    /// <summary>
    /// The deserialization constructor reads SelectedView only when the stored version's Patch is
    /// above zero. Data with Patch 0 falls back to the message view.
    /// </summary>
    [Serializable()]
    [Versionable(1, 0, 1)]
    internal class VMainView : ISerializable
    {
        /// <summary>
        /// Values are cast to and from the combo box index and stored as an int, so their order
        /// must match the combo entries: 0 message, 1 signal, 2 receiving node.
        /// </summary>
        private enum View { MessageView, SignalView, RxNodeView}

        /// <summary>
        /// The model is handed to the child views, but OnDataLoaded is subscribed only later, in
        /// Initialize or the Model setter.
        /// </summary>
        public VMainView(VModel model)
        {
            mModel = model;

            mSignalView = new VSignalView(mModel);
            mMessageView = new VMessageView(mModel);
            mRxNodeView = new VRxNodeView(mModel);

            mCurrentView = View.MessageView;
        }

        // ================================================================
        // Serialization methods. Used from outside the view to handle individuel
        // components at a time.
        //
        // Order is SignalView, MessageView, RxNodeView, SelectedView
        //
        protected VMainView(SerializationInfo info, StreamingContext context)
        {
            // The child views are restored from the stream, but the model is not. Model has to be
            // set before Initialize, because Initialize's UpdateView passes the model to
            // VMainControl.Update, which reads its properties.
            mModel = null;

            SerializationVersion compVersion = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));

            mSignalView = (VSignalView)info.GetValue("SignalView", typeof(VSignalView));
            mMessageView = (VMessageView)info.GetValue("MessageView", typeof(VMessageView));
            mRxNodeView = (VRxNodeView)info.GetValue("RxNodeView", typeof(VRxNodeView));

            if (compVersion.Patch > 0)
            {
                // GetObjectData stores the view as an int, so it is cast back to the enum here.
                mCurrentView = (View)info.GetValue("SelectedView", typeof(int));
            }
            else
            {
                mCurrentView = View.MessageView;
            }
        }

        /// <summary>
        /// Writes the three child views and the current view under the same keys the
        /// deserialization constructor reads.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("SignalView", mSignalView);
            info.AddValue("MessageView", mMessageView);
            info.AddValue("RxNodeView", mRxNodeView);

            info.AddValue("SelectedView", (int)mCurrentView);
        }

        // Cleanup (members + internal hooking)
        public void Dispose()
        {
            if (mDisposed)
            {
                return;
            }

            // The model is unhooked first, so a data load during teardown cannot call UpdateView
            // on a control that is being disposed.
            if (mModel != null)
            {
                mModel.OnDataLoaded -= this.Model_OnDataLoaded;
                mModel = null;
            }

            if (ViewControl != null)
            {
                // The combo box handler is removed while the control still exists, just before the
                // control itself is disposed.
                ViewControl.ViewComboBox.SelectedIndexChanged -= this.ComboBox_SelectedIndexChanged;
            }

            if (mControl != null)
            {
                mControl.ButtonResetSignals.Click -= this.ButtonResetSignals_Click;

                mControl.Dispose();
                mControl = null;
            }
            if (mSignalView != null)
            {
                mSignalView.Dispose();
                mSignalView = null;
            }
            if (mMessageView != null)
            {
                mMessageView.Dispose();
                mMessageView = null;
            }
            if (mRxNodeView != null)
            {
                mRxNodeView.Dispose();
                mRxNodeView = null;
            }

            mDisposed = true;
        }

        public void Initialize()
        {
            mControl = new VMainControl();

            if (mModel != null)
            {
                // Removing before adding keeps a single subscription when the Model setter has
                // already attached this handler.
                mModel.OnDataLoaded -= this.Model_OnDataLoaded;
                mModel.OnDataLoaded += this.Model_OnDataLoaded;
            }

            // The child views are initialized before SelectView adds their ViewControl to the
            // panel.
            mSignalView.Initialize();
            mMessageView.Initialize();
            mRxNodeView.Initialize();

            ViewControl.ViewComboBox.SelectedIndexChanged += this.ComboBox_SelectedIndexChanged;
            mControl.ButtonResetSignals.Click += this.ButtonResetSignals_Click;

            // The handler is already attached, so an index other than 0 fires
            // ComboBox_SelectedIndexChanged and runs SelectView, which then runs again below. For
            // a stored message view (0) the index does not change, so the explicit SelectView call
            // is what shows it.
            mControl.ViewComboBox.SelectedIndex = (int)mCurrentView;
            UpdateView();
            SelectView();
        }

        // ================================================================
        // Member properties
        // ================================================================
        public VSignalView SignalView { get { return mSignalView; } }
        public VMessageView MessageView { get { return mMessageView; } }
        public VRxNodeView RxNodeView { get { return mRxNodeView; } }

        // Model
        public VModel Model 
        { 
            get 
            { 
                return mModel;
            }
            // Moves the OnDataLoaded subscription from the old model to the new one, accepts null,
            // and passes the model on to all three child views. It does not refresh the toolbar.
            set
            {
                if (mModel != null)
                {
                    mModel.OnDataLoaded -= this.Model_OnDataLoaded;
                }

                mModel = value;

                if (mModel != null)
                {
                    mModel.OnDataLoaded += this.Model_OnDataLoaded;
                }

                mSignalView.Model = mModel;
                mMessageView.Model = mModel;
                mRxNodeView.Model = mModel;
            }
        }

        // ================================================================
        // Event handling
        // ================================================================

        // ComboBox contains three view entries.
        // Access the Collection and Modify the selected View
        private void ComboBox_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // The selected index maps straight onto the View enum.
            mCurrentView = (View)mControl.ViewComboBox.SelectedIndex;

            SelectView();
        }

        // Accessor from outside the View. Internally mControl is another view.
        public VMainControl ViewControl
        {
            get { return mControl; }
        }

        //Activate the selected View in the Main Panel
        private void SelectView()
        {
            ViewControl.GroupingDropDownView.OnGroupingChanged -= mMessageView.DropDownMenu_OnGroupingChanged;
            ViewControl.GroupingDropDownView.OnGroupingChanged -= mSignalView.DropDownMenu_OnGroupingChanged;
            ViewControl.GroupingDropDownView.OnGroupingChanged -= mRxNodeView.DropDownMenu_OnGroupingChanged;

            ViewControl.ViewPanel.Controls.Clear();

            // select the right panel for the selected grid
            if (mCurrentView == View.MessageView)
            {
                mControl.ViewPanel.Controls.Add(mMessageView.ViewControl);

                VUtilFunctions.Instance.Refresh(mMessageView.ViewControl.GridView);
                mControl.GroupingDropDownView.InitMessageViewButtons(mMessageView.Grouping);
                ViewControl.GroupingDropDownView.OnGroupingChanged += mMessageView.DropDownMenu_OnGroupingChanged;
                // A new columns button is built on every switch; the setter puts it in the old
                // button's place on the strip. The message and receiving node views also pass a
                // detail view with a signal caption, while the signal view passes only its grid.
                ViewControl.ColumnsDropDownView = new VColumnsToolStripDropDownButton(mMessageView.ViewControl.GridView, GlobalResources.STR_COLUMNS_MESSAGE, mMessageView.ViewControl.DetailView, GlobalResources.STR_COLUMNS_SIGNAL);
            }
            else if (mCurrentView == View.SignalView)
            {
                mControl.ViewPanel.Controls.Add(mSignalView.ViewControl);
                
                VUtilFunctions.Instance.Refresh(mSignalView.ViewControl.GridView);
                mControl.GroupingDropDownView.InitSignalViewButtons(mSignalView.Grouping);
                ViewControl.GroupingDropDownView.OnGroupingChanged += mSignalView.DropDownMenu_OnGroupingChanged;
                ViewControl.ColumnsDropDownView = new VColumnsToolStripDropDownButton(mSignalView.ViewControl.GridView);
            }
            else if (mCurrentView == View.RxNodeView)
            {
                mControl.ViewPanel.Controls.Add(mRxNodeView.ViewControl);

                VUtilFunctions.Instance.Refresh(mRxNodeView.ViewControl.GridView);
                mControl.GroupingDropDownView.InitRxNodeViewButtons(mRxNodeView.Grouping);
                ViewControl.GroupingDropDownView.OnGroupingChanged += mRxNodeView.DropDownMenu_OnGroupingChanged;
                ViewControl.ColumnsDropDownView = new VColumnsToolStripDropDownButton(mRxNodeView.ViewControl.GridView, GlobalResources.STR_COLUMNS_NODE, mRxNodeView.ViewControl.DetailView, GlobalResources.STR_COLUMNS_SIGNAL);
            }
        }

        /// <summary>
        /// Does nothing before Initialize has created the control.
        /// </summary>
        public void UpdateView()
        {
            if (mControl != null)
            {
                mControl.Update(mModel);
            }
        }

        private void Model_OnDataLoaded()
        {
            UpdateView();
        }

        private void ButtonResetSignals_Click(Object sender, EventArgs e)
        {
            if (mModel != null)
            {
                // Resetting needs a model, so the click is ignored while none is set.
                mModel.SignalList.Reset();
            }
        }

        /// <summary>
        /// Enables or disables the interactive toolbar items; the node label and picture are left
        /// as they are. It has an effect only after Initialize.
        /// </summary>
        public void OnActiveChanged(bool active)
        {
            if (mControl != null)
            {
                mControl.DropDownEdit.Enabled = active;
                mControl.GroupingDropDownView.Enabled = active;
                mControl.ColumnsDropDownView.Enabled = active;
                mControl.NetworkComboBox.Enabled = active;
                mControl.ViewComboBox.Enabled = active;
            }
        }

    #region Members

        /// <summary>
        /// Persisted under SelectedView and kept in step with the combo box index.
        /// </summary>
        View mCurrentView;
        private bool mDisposed;
        private VMainControl mControl;
        private VModel mModel;
        private VSignalView mSignalView;
        private VMessageView mMessageView;
        private VRxNodeView mRxNodeView;

    #endregion Members
    }
}
