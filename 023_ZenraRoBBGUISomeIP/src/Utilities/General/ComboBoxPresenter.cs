/*
 * Wraps a DevExpress combo box repository editor around items that a subclass supplies, and tracks
 * which item is selected. The constructor calls Initialize, which builds the editor, hooks its
 * index-change and draw events, fills it from GetComboBoxItems and assigns GetInititalComboBoxItem
 * through the SelectedItem setter. Assigning SelectedItem raises a cancellable Selecting event and
 * then a Selected event, but only when the value actually changes. Drawing of list entries is
 * forwarded to DrawItem subscribers. Dispose unhooks both editor handlers and drops the editor.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ZenraRo.BBGUI.SomeIP.Utilities.General
{
    internal abstract class ComboBoxPresenter : IEditorHolder, IDisposable
    {
        public delegate void ComboBoxItemSelectedHandler(ComboBoxItemSelectedEventArgs e);

        internal class ComboBoxItemSelectedEventArgs : EventArgs
        { 
            IComboBoxPresenterItem mSelectedItem;

            public ComboBoxItemSelectedEventArgs(IComboBoxPresenterItem selectedItem)
            {
                mSelectedItem = selectedItem;
            }
            
            public IComboBoxPresenterItem SelectedItem
            {
                get
                {
                    return mSelectedItem;
                }
            }
        }

        public delegate void ComboBoxItemSelectingHandler(ComboBoxItemSelectingEventArgs e);

        internal class ComboBoxItemSelectingEventArgs : System.ComponentModel.CancelEventArgs
        {
            IComboBoxPresenterItem mSelectingItem;

            public ComboBoxItemSelectingEventArgs(IComboBoxPresenterItem selectingItem) 
            {
                // Handlers veto the selection by setting Cancel to true; whatever value it holds
                // after every handler has run decides the outcome.
                Cancel = false;
                mSelectingItem = selectingItem;
            }

            public IComboBoxPresenterItem SelectingItem
            {
                get
                {
                    return mSelectingItem;
                }
            }
        }

        private IComboBoxPresenterItem mSelectedItem;
        /// <summary>
        /// Protected so that subclasses can adjust the editor after Initialize has created it.
        /// </summary>
        protected RepositoryItemComboBox mEditor;

        protected abstract List<IComboBoxPresenterItem> GetComboBoxItems(PresentedData data);
        protected abstract IComboBoxPresenterItem GetInititalComboBoxItem();

        public event ListBoxDrawItemEventHandler DrawItem;

        public event ComboBoxItemSelectingHandler ComboBoxItemSelecting;

        public event ComboBoxItemSelectedHandler ComboBoxItemSelected;

        public ComboBoxPresenter(PresentedData data)
        {
            // Because this runs in the base constructor, the overrides of GetComboBoxItems and
            // GetInititalComboBoxItem run before the derived constructor body. They can rely only
            // on data and on field initializers.
            Initialize(data);
        }

        protected void Initialize(PresentedData data)
        {
            mSelectedItem = null;

            mEditor = new RepositoryItemComboBox();
            // Hiding the text box limits the user to picking from the list.
            mEditor.TextEditStyle = TextEditStyles.HideTextEditor;
            mEditor.SelectedIndexChanged += new EventHandler(mEditor_SelectedIndexChanged);
            mEditor.DrawItem += new ListBoxDrawItemEventHandler(mEditor_DrawItem);

            List<IComboBoxPresenterItem> items = GetComboBoxItems(data);

            foreach (IComboBoxPresenterItem item in items)
            {
                mEditor.Items.Add(item);
            }

            // mSelectedItem was just cleared, so any initial item counts as a change. A null
            // initial item is stored without calling GetValue.
            SelectedItem = GetInititalComboBoxItem();
        }

        void mEditor_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool closeEditor = false;

            if (sender is DevExpress.XtraEditors.ComboBoxEdit)
            {
                DevExpress.XtraEditors.ComboBoxEdit cbEdit = sender as DevExpress.XtraEditors.ComboBoxEdit;

               // The flag is set while an auto-search prefix is being typed or nothing is
               // selected. In that case the grid editor is left open.
               if (cbEdit.AutoSearchText != String.Empty || cbEdit.SelectedIndex == -1)
                {
                    closeEditor = true;
                }
            }

            if (closeEditor == false)
            { 
                // Only a control whose direct parent is a vertical grid gets that grid's editor
                // closed. Any other parent leaves it open.
                DevExpress.XtraVerticalGrid.VGridControlBase vGridControlBase = (sender as System.Windows.Forms.Control).Parent as DevExpress.XtraVerticalGrid.VGridControlBase;

                if (vGridControlBase != null)
                {
                    vGridControlBase.CloseEditor();
                }
            }
        }

        void mEditor_DrawItem(object sender, ListBoxDrawItemEventArgs e)
        {
            if (DrawItem != null)
            { 
                DrawItem(sender, e);
            }
        }

        /// <summary>
        /// The base implementation ignores the value. Subclasses override it to apply a value.
        /// </summary>
        public virtual void SetValue(string value)
        {
        }

        public RepositoryItem Editor
        {
            get { return mEditor;}
        }


        public IComboBoxPresenterItem SelectedItem
        {
            get
            {
                return mSelectedItem;
            }
            set
            {
                // Items are compared by their string values, not by reference. For example, if "A"
                // is selected and a new item "A" is assigned, the reference is swapped and neither
                // event fires.
                if (mSelectedItem != null && mSelectedItem.GetValue() == value.GetValue())
                {
                    mSelectedItem = value;
                    return;
                }

                bool valueChanged = mSelectedItem == null || mSelectedItem.GetValue() != value.GetValue();
                if (valueChanged)
                {
                    bool cancel = false;

                    // If a Selecting handler cancels, the previous item stays selected and
                    // ComboBoxItemSelected is not raised.
                    if (ComboBoxItemSelecting != null)
                    {
                        ComboBoxItemSelectingEventArgs eventArgs = new ComboBoxItemSelectingEventArgs(value);
                        ComboBoxItemSelecting(eventArgs);
                        cancel = eventArgs.Cancel;
                    }

                    if (cancel == false)
                    { 
                        mSelectedItem = value;

                        if (ComboBoxItemSelected != null)
                        {
                            // The field is updated first, so Selected handlers that read
                            // SelectedItem see the new item.
                            ComboBoxItemSelected(new ComboBoxItemSelectedEventArgs(mSelectedItem));
                        }
                    }
                }
                
            }
        }

        public override string ToString()
        {
            if (mSelectedItem != null)
            {
                return mSelectedItem.ToString();
            }

            // An empty string is returned when nothing is selected.
            return string.Empty;
        }

        
#region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (mEditor != null)
            {
                // Removing a fresh delegate works because delegates compare equal by target and
                // method. Once mEditor is null, a second Dispose does nothing and Editor returns
                // null.
                mEditor.SelectedIndexChanged -= new EventHandler(mEditor_SelectedIndexChanged);
                mEditor.DrawItem -= new ListBoxDrawItemEventHandler(mEditor_DrawItem);
                mEditor = null;
            }
        }

#endregion
    } //class ComboBoxPresenter
}
