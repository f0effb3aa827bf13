/*
 * Hosts one nested explorer view at a time, either a PredefinedFilterView or a SearchView, chosen
 * by a TraceExplorerContent value. The active content is restored from GUIConfiguration in the
 * constructor, but the view is only created once the window handle exists. The content is stored
 * again on SerializeData and when the handle is destroyed. Each switch first calls
 * OnTraceExplorerContentChanging on the controller, then disposes the old nested view and docks
 * the new one. Key down and key up messages are forwarded to the controller's preview methods.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections.Generic;

namespace ZenraRo.TestTrace
{    /// <summary>
    /// This user control is just a host for the <see cref="PredefinedFilterView"/> and
    /// the <see cref="SearchView"/> used to display the content of the TraceExplorer.
    /// </summary>
    internal class TestTraceExplorerPanel : UserControl
    {
        #region Private Data Members

        private TestTraceViewController mTestTraceViewController = null;
        /// <summary>
        /// Used only until the constructor restores the saved value.
        /// </summary>
        private TraceExplorerContent mActiveExplorerContent = TraceExplorerContent.PredefinedFilterView;
        /// <summary>
        /// Null until the first OnHandleCreated, and again after the view is removed or unadvised.
        /// </summary>
        private Control mNestedControl = null;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Public Properties

        public Control NestedControl
        {
            get { return mNestedControl; }
        }

        #endregion

        #region Setup and Start Handling

        /// <summary>
        /// Only restores the content type; the view itself is created in OnHandleCreated.
        /// </summary>
        internal TestTraceExplorerPanel(TestTraceViewController traceViewController)
            : base()
        {
            Debug.Assert(traceViewController != null);
            mTestTraceViewController = traceViewController;
            mTestTraceViewController.SerializeData += new EventHandler(mTraceViewController_SerializeData);
            InitializeComponent();
            RestoreSerializedData();
        }

        protected override void Dispose(bool disposing)
        {
            // we have to notify the traceViewController, that we are gone
            mTestTraceViewController.OnTraceExplorerContentChanging();

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                mTestTraceViewController.SerializeData -= new EventHandler(mTraceViewController_SerializeData);
            }
            base.Dispose(disposing);
        }

        protected override Boolean ProcessKeyPreview(ref Message m)
        {
            // Check for Key down first
            if (m.Msg == 0x100)
            {
                // Extract the keycode
                Int32 keyCode = (Int32)m.WParam;
                // The controller's return value decides whether the key message counts as handled.
                // WParam carries the key code.
                return mTestTraceViewController.PreviewKeyDownEvent(keyCode);
            }
            // Check for Key up now
            else if (m.Msg == 0x101)
            {
                // Extract the keycode
                Int32 keyCode = (Int32)m.WParam;
                return mTestTraceViewController.PreviewKeyUpEvent(keyCode);
            }
            return base.ProcessKeyPreview(ref m);
        }

        internal void AddNestedControl(Control nestedControl)
        {
            // A null control, or the one already hosted, is ignored. Otherwise the previous view
            // is removed and disposed first.
            if (nestedControl == null || nestedControl.Equals(mNestedControl))
            {
                return;
            }
            RemoveNestedControl();

            mNestedControl = nestedControl;
            mNestedControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Controls.Add(mNestedControl);
            // Index 0 puts the new view at the front of the z-order, so it fills the panel above
            // any other child.
            this.Controls.SetChildIndex(mNestedControl, 0);
        }

        /// <summary>
        /// Unlike RemoveNestedControl, this detaches the view without disposing it, and the panel
        /// stops tracking it.
        /// </summary>
        internal void UnadviseNativeNestedControl()
        {
            // Remove the nested control from the Win32 hierarchy
            if (mNestedControl != null)
            {
                mNestedControl.Parent = null;
                mNestedControl = null;
            }
        }

        #endregion

        internal void OpenExplorerView(TraceExplorerContent content)
        {
           OpenTraceExplorerContent(content);
        }

        internal TraceExplorerContent ActiveExplorerContent
        {
            get { return mActiveExplorerContent; }
        }

        // Remove and dispose the nested control.

        private void RemoveNestedControl()
        {
            if (mNestedControl != null)
            {
                this.Controls.Remove(mNestedControl);
                mNestedControl.Dispose();
                mNestedControl = null;
                this.Parent.Focus();
            }
        }

        private void RestoreSerializedData()
        {
            this.mActiveExplorerContent = mTestTraceViewController.GUIConfiguration.ActiveExplorerView;
        }

        private void StoreSerializedData()
        {
            mTestTraceViewController.GUIConfiguration.ActiveExplorerView = mActiveExplorerContent;
        }

        private void OpenTraceExplorerContent(TraceExplorerContent newContent)
        {
            // Only switch, if really necessary.        
            if ((mActiveExplorerContent != newContent) || (mNestedControl == null))
            {
                // The controller is notified before the new view is constructed.
                mTestTraceViewController.OnTraceExplorerContentChanging();

                switch (newContent)
                {
                    case TraceExplorerContent.PredefinedFilterView:
                        this.AddNestedControl(new PredefinedFilterView(mTestTraceViewController));
                        break;
                    case TraceExplorerContent.SearchView:
                        this.AddNestedControl(new SearchView(mTestTraceViewController));
                        break;
                    // Any unknown value falls back to PredefinedFilterView and records that as the
                    // active content.
                    default:
                       this.AddNestedControl(new PredefinedFilterView(mTestTraceViewController));
                       newContent = TraceExplorerContent.PredefinedFilterView;
                       break;
                }
                mActiveExplorerContent = newContent;
            }
        }

        private void mTraceViewController_SerializeData(object sender, EventArgs e)
        {
            this.StoreSerializedData();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            // The base call comes first so that the handle exists. The content check then avoids
            // rebuilding a view that is already hosted.
            base.OnHandleCreated(e);
            OpenTraceExplorerContent(mActiveExplorerContent);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // The content is saved before the handle goes away.
            StoreSerializedData();
            base.OnHandleDestroyed(e);
        }

        private void TraceExplorerPanel_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Nothing is shown when there is no host application. Unknown content falls back to
            // the general TraceExplorer help.
            if (mTestTraceViewController.TraceHostApplication != null)
            {
                switch (ActiveExplorerContent)
                {
                    case TraceExplorerContent.PredefinedFilterView:
                        mTestTraceViewController.TraceHostApplication.ShowHelp(TraceHelpID.PredefinedFilterView);
                        break;
                    case TraceExplorerContent.SearchView:
                        mTestTraceViewController.TraceHostApplication.ShowHelp(TraceHelpID.SearchView);
                        break;
                    default:
                        mTestTraceViewController.TraceHostApplication.ShowHelp(TraceHelpID.TraceExplorer);
                        break;
                }
            }
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestTraceExplorerPanel));
            this.SuspendLayout();
            // 
            // TestTraceExplorerPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TraceExplorerPanel";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.TraceExplorerPanel_HelpRequested);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
