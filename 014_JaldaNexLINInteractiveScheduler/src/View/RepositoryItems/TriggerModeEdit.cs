/*
 * Implements a popup container editor whose popup hosts a TriggerModeControl for editing a frame
 * trigger. The control is created with the editor and placed into the repository item's
 * PopupControl when the popup form is first created. It is seeded from EditValue each time the
 * popup form is fetched, and this editor listens to its EditValueChanged only from popup shown to
 * popup closing. Each change is cloned into EditValue and then pushed to the model, either by
 * posting a hosting PropertyGridControl or by assigning the trigger to the focused frame of a
 * hosting ExtendedTreeList. A Cancel close is treated as an Immediate close.
 */
using System;
using System.ComponentModel;
using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.View.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraTreeList;

namespace JaldaNex.LIN.InteractiveScheduler.View.RepositoryItems
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Initialisation of components")]
    internal class TriggerModeEdit : PopupContainerEdit
    {
        /// <summary>
        /// Owned by this editor and disposed in Dispose. It is added to the popup container only if
        /// the container is empty.
        /// </summary>
        private TriggerModeControl mTriggerModeControl;

        /// <summary>
        /// Gets the trigger mode control that is embedded within the popup edit.
        /// </summary>
        public TriggerModeControl ActiveTriggerModeControl
        {
            // Reads the control back from the popup container rather than from the field. Yields
            // the first child when it is a TriggerModeControl, and null when there is no
            // container, the container is empty or the child has another type.
            get { return Properties?.PopupControl?.Controls.Count > 0 ? Properties.PopupControl.Controls[0] as TriggerModeControl : null; }
        }

        public override string EditorTypeName
        {
            get
            {
                return TriggerModeRepositoryItem.CustomEditName;
            }
        }

        /// <summary>
        /// Gets the properties.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new TriggerModeRepositoryItem Properties
        {
            get { return base.Properties as TriggerModeRepositoryItem; }
        }

        /// <summary>
        /// Initializes the <see cref="TriggerModeEdit" /> class.
        /// </summary>
        static TriggerModeEdit()
        {
            // Registration has to exist before the editor is used, so the static constructor
            // registers the editor name.
            TriggerModeRepositoryItem.RegisterTriggerModeEdit();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TriggerModeEdit"/> class.
        /// </summary>
        public TriggerModeEdit()
        {
            // AutoSize lets the control take its preferred size inside the auto-sized popup
            // container.
            this.mTriggerModeControl = new TriggerModeControl { AutoSize = true };
        }

        protected override PopupBaseForm CreatePopupForm()
        {
            // Without a popup container, no popup form is created.
            if (Properties.PopupControl == null)
            {
                return null;
            }

            // The control is added only when the container is empty, so repeated popups reuse
            // whatever control is already there.
            if (Properties.PopupControl.Controls.Count == 0)
            {
                Properties.PopupControl.Controls.Add(this.mTriggerModeControl);
            }
            return base.CreatePopupForm();
        }

        protected override void Dispose(bool disposing)
        {
            // Only a managed dispose releases the control, and the field is cleared so that a
            // second Dispose does not touch it again.
            if (disposing && this.mTriggerModeControl != null)
            {
                this.mTriggerModeControl.Dispose();
                this.mTriggerModeControl = null;
            }

            base.Dispose(disposing);
        }

        protected override void DoClosePopup(PopupCloseMode closeMode)
        {
            // EditValue is updated while the popup is open, and a Cancel close would roll those
            // changes back, so Cancel is remapped to Immediate.
            closeMode = closeMode == PopupCloseMode.Cancel ? PopupCloseMode.Immediate : closeMode;      // to prevent undo the value!
            base.DoClosePopup(closeMode);
        }

        /// <summary>
        /// Setup the AppearanceControl before the popup window is invoked.
        /// </summary>
        protected override PopupBaseForm GetPopupForm()
        {
            // The base form is fetched first. The control is then initialised from the current
            // trigger; an EditValue that is not an IFrameTrigger leaves the control as it was.
            PopupBaseForm baseForm = base.GetPopupForm();

            TriggerModeControl activeTriggerModeControl = ActiveTriggerModeControl;
            if (activeTriggerModeControl != null)
            {
                var frameTribber = EditValue as IFrameTrigger;
                if (frameTribber != null)
                {
                    activeTriggerModeControl.InitializeEditValue(frameTribber);
                }
            }

            return baseForm;
        }

        protected override void OnPopupClosing(CloseUpEventArgs e)
        {
            TriggerModeControl activeTriggerModeControl = ActiveTriggerModeControl;
            if (activeTriggerModeControl != null)
            {
                // Matches the subscription in OnPopupShown, so the control drives this editor only
                // while its popup is open and handlers don't accumulate over repeated popups.
                activeTriggerModeControl.EditValueChanged -= mTriggerModeControl_EditValueChanged;
            }

            base.OnPopupClosing(e);
        }

        protected override void OnPopupShown()
        {
            TriggerModeControl activeTriggerModeControl = ActiveTriggerModeControl;
            if (activeTriggerModeControl != null)
            {
                // Subscribed only after the popup is shown, so the initial value set in
                // GetPopupForm does not trigger a write back.
                activeTriggerModeControl.EditValueChanged += mTriggerModeControl_EditValueChanged;
            }

            base.OnPopupShown();
        }

        private void mTriggerModeControl_EditValueChanged(object sender, EventArgs e)
        {
            TriggerModeControl activeTriggerModeControl = ActiveTriggerModeControl;
            // Nothing happens when there is no control or it has no value yet.
            if (activeTriggerModeControl?.EditValue == null)
            {
                return;
            }

            // Update this edit
            var clonedTrigger = activeTriggerModeControl.EditValue.Clone() as IFrameTrigger;
            // The control's value is cloned, and the clone has to be an IFrameTrigger; any other
            // result stops here.
            if (clonedTrigger == null)
            {
                return;
            }

            // The same cloned trigger is used for EditValue and, in the tree-list case, for the
            // frame.
            this.EditValue = clonedTrigger;
            
            // Push changes from this edit to model
            // Case 1: this edit is displayed within a PropertyGridControl
            var parent = Parent as PropertyGridControl;
            // Does nothing when the parent is not a property grid.
            parent?.PostEditor();

            // Case 2: this edit is displayed within a ExtendedTreeList (e.g. for the child frame of a BDTable)
            var treeList = Parent as ExtendedTreeList;
            // Applies only when the tree list's focused object is a frame. The trigger is then set
            // directly on that frame rather than posted through the editor.
            var frame = treeList?.FocusedCloneableObject as IFrame;
            if (frame != null)
            {
                frame.Trigger = clonedTrigger;
            }
        }
    }
}
