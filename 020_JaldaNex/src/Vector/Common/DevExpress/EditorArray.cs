using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using JaldaNex.StartValues;
using JaldaNex.BasicTypes;

namespace Vector.Common.DevExpress
{
    /// <summary>
    /// The basic class for our ArrayEdit
    /// </summary>
    public class ArrayEdit : ButtonEdit
    {
        #region public fields
        /// <summary>
        /// Event handler for getting feedback if the popup is closed
        /// </summary>
        public EventHandler OnPopupClosed;
        #endregion

        #region overridden methods
        /// <summary>
        /// A click on button will display a popup of our ArrayEditor
        /// </summary>
        /// <param name="buttonInfo"></param>
        protected override void OnClickButton(EditorButtonObjectInfoArgs buttonInfo)
        {
            // The popup is modal, so the closed event below fires only after the dialog has
            // returned.
            base.OnClickButton(buttonInfo);

            // show the Popup
            ShowPopupForm();

            // Propagate the event to our parent
            if (OnPopupClosed != null)
            {
                OnPopupClosed(this, null);
            }
        } 
        #endregion

        #region private methods

        /// <summary>
        /// Show the popup form of our ArrayEdit
        /// </summary>
        private void ShowPopupForm()
        {
            using (ArrayEditorForm arrayEditorForm = new ArrayEditorForm())
            {
                // Manual start position is required, otherwise the form ignores the Bounds
                // assigned below.
                arrayEditorForm.StartPosition = FormStartPosition.Manual;

                // With no parent the form keeps its default bounds.
                Rectangle initialParentBounds = Rectangle.Empty;

                if (this.Parent != null)
                {
                    // Copy parentRect to avoid NullReferenceException if parentRect is Changed during form show
                    Rectangle parentRect = this.Bounds;
                    // decorate initialParentBounds
                    initialParentBounds = new Rectangle(parentRect.X - 1, this.Bounds.Y - 2, this.Bounds.Width + 2, this.Bounds.Height + 4);
                    // Bounds are relative to the parent, so they are converted to screen
                    // coordinates before the screen working area is checked.
                    initialParentBounds = this.Parent.RectangleToScreen(initialParentBounds);
                    // adjust the bounds
                    Rectangle adjustedBounds = this.GetAdjustedEditorBounds(this, initialParentBounds, arrayEditorForm.Size);
                    // An all-zero rectangle is the signal from GetAdjustedEditorBounds that no
                    // placement could be computed.
                    if (!adjustedBounds.Equals(new Rectangle(0, 0, 0, 0)))
                    {
                        arrayEditorForm.Bounds = adjustedBounds;
                    }
                }

                // propagate the value to the form
                ArrayEditValue convertedItem = new ArrayEditValue(EditValue as ArrayEditValue);

                // convertedItem comes from a constructor call, so this check never fails.
                if (convertedItem != null)
                {
                    arrayEditorForm.Array = convertedItem;
                    arrayEditorForm.ShowDialog(this);
                    // The form's Array is written back even when the dialog was cancelled; the
                    // EditValue setter converts it again and refreshes the display text.
                    EditValue = arrayEditorForm.Array;
                }
            }
        }

        /// <summary>
        /// Conversion method
        /// </summary>
        /// <param name="intArray"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        protected ArrayEditValue ConvertToArrayEditItem(bool intArray, object val)
        {
            // Array values are copied, so the editor never shares an instance with the caller; any
            // type other than ArrayEditValue or string yields null.
            if (val is ArrayEditValue)
            {
                return new ArrayEditValue((ArrayEditValue)val);
            }
            else if(val is string)
            {
                return new ArrayEditValue(intArray, (string)val);
            }

            return null;
        }


        /// <summary>
        /// Adjusts the bounds of the DropDown Form.
        /// </summary>
        /// <returns></returns>
        private Rectangle GetAdjustedEditorBounds(ButtonEdit buttonEdit, Rectangle inputEditorBounds, Size newSize)
        {
            // An all-zero rectangle is returned when there is no editor; callers treat it as "keep
            // the default placement".
            Rectangle nullBounds = new Rectangle(0, 0, 0, 0);

            if (buttonEdit == null)
            {
                return nullBounds;
            }

            Rectangle editorBounds = inputEditorBounds;
            // An empty input falls back to the editor's own Bounds, which are in parent
            // coordinates, not screen coordinates.
            if (editorBounds.IsEmpty)
            {
                editorBounds = buttonEdit.Bounds;
            }

            // init a proposal
            Rectangle proposedBounds = new Rectangle(editorBounds.X, editorBounds.Y + editorBounds.Height, newSize.Width, newSize.Height);

            // test bottom - if screen is too small
            if (proposedBounds.Y + proposedBounds.Height > Screen.FromControl(buttonEdit).WorkingArea.Bottom)
            {
                // If the form would pass the bottom of the working area, it is placed above the
                // editor instead: an editor at Y=900 with a 300 high form gets Y=600.
                proposedBounds = new Rectangle(proposedBounds.X, editorBounds.Y - proposedBounds.Height, proposedBounds.Width, proposedBounds.Height);
            }

            // test right
            if (proposedBounds.X + proposedBounds.Width > Screen.FromControl(buttonEdit).WorkingArea.Right)
            {
                // The form is shifted left by its overhang: if it ends 50 pixels past the right
                // edge, X moves 50 to the left.
                proposedBounds = new Rectangle((proposedBounds.X - (proposedBounds.X + proposedBounds.Width - Screen.FromControl(buttonEdit).WorkingArea.Right)),
                    proposedBounds.Y, proposedBounds.Width, proposedBounds.Height);
            }

            // test left
            if (proposedBounds.X < Screen.FromControl(buttonEdit).WorkingArea.Left)
            {
                // The left check runs after the right shift, so a form wider than the screen stays
                // aligned to the left edge.
                proposedBounds = new Rectangle(Screen.FromControl(buttonEdit).WorkingArea.Left, proposedBounds.Y, proposedBounds.Width, proposedBounds.Height);
            }

            nullBounds = proposedBounds;
            return nullBounds;
        } 
        #endregion
    }


    /// <summary>
    /// An integer editor supporting array values
    /// </summary>
    public class IntegerArrayEdit : ArrayEdit
    {
        #region constructor
        static IntegerArrayEdit()
        {
            // register the IntegerArrayEdit
            RepositoryItemIntegerArrayEdit.RegisterIntegerArrayEdit();
        }

        /// <summary>
        /// Default c'tor
        /// </summary>
        public IntegerArrayEdit() :  base() 
        {
            // Default Ctor
        }

        #endregion

        #region overridden members
        /// <summary>
        /// Override the EditValue
        /// </summary>
        [Browsable(false)]
        public override object EditValue
        {
            get
            {
                return base.EditValue;
            }
            set
            {
                // The value is always converted on set, so base.EditValue holds a copied
                // ArrayEditValue built as an integer array, or null.
                base.EditValue = ConvertToArrayEditItem(true, value); // conversion must be done here because the UIValue is Browsable false
                UpdateDisplayText(); // Make sure that display text shown in GUI (Editor field) is updated
            }
        }

        /// <summary>
        /// Typed access to the repository item settings
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemIntegerArrayEdit Properties
        {
            get
            {
                return base.Properties as RepositoryItemIntegerArrayEdit;
            }
        }

        /// <summary>
        /// Override the EditorTypeName for convenient DX reflection  
        /// </summary>
        public override string EditorTypeName
        {
            get { return RepositoryItemIntegerArrayEdit.ArrayEditName; }
        }

        #endregion
    }


    /// <summary>
    /// A double editor supporting array values
    /// </summary>
    public class DoubleArrayEdit : ArrayEdit
    {
        #region constructor
        static DoubleArrayEdit()
        {
            // register the DoubleArrayEdit
            RepositoryItemDoubleArrayEdit.RegisterDoubleArrayEdit();
        }

        /// <summary>
        /// Default c'tor
        /// </summary>
        public DoubleArrayEdit() :  base() 
        {
            // Default Ctor
        }

        #endregion

        #region overridden members
        /// <summary>
        /// Override the EditValue
        /// </summary>
        [Browsable(false)]
        public override object EditValue
        {
            get
            {
                return base.EditValue;
            }
            set
            {
                // The value is always converted on set, so base.EditValue holds a copied
                // ArrayEditValue built as a non-integer array, or null.
                base.EditValue = ConvertToArrayEditItem(false, value); // conversion must be done here because the UIValue is Browsable false
                UpdateDisplayText(); // Make sure that display text shown in GUI (Editor field) is updated
            }
        }

        /// <summary>
        /// Typed access to the repository item settings
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemDoubleArrayEdit Properties
        {
            get
            {
                return base.Properties as RepositoryItemDoubleArrayEdit;
            }
        }

        /// <summary>
        /// Override the EditorTypeName for convenient DX reflection  
        /// </summary>
        public override string EditorTypeName
        {
            get { return RepositoryItemDoubleArrayEdit.ArrayEditName; }
        }
        #endregion
    }
}
