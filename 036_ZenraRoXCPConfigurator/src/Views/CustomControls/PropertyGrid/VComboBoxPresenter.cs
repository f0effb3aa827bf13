/*
 * Wraps a DevExpress combo box editor for a vertical property grid and tracks which item is
 * selected. The constructor calls Initialize. Initialize creates the editor, hooks its events,
 * fills it from the abstract GetComboBoxItems and sets SelectedItem from GetInititalComboBoxItem,
 * so both abstract methods run inside the base constructor. Every change to SelectedItem first
 * raises a cancellable selecting event and then a selected event. VComboBoxPresenterConverter
 * shows a presenter as text, and it routes picked items or typed strings back into the presenter
 * being edited.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Data;

namespace ZenraRo.XCPConfigurator.Views.CustomControls.PropertyGrid
{
	internal abstract class VComboBoxPresenter : IEditorHolder, IDisposable
	{
	    public delegate void ComboBoxItemSelectedHandler(ComboBoxItemSelectedEventArgs e);

	    public delegate void ComboBoxItemSelectingHandler(ComboBoxItemSelectingEventArgs e);

	    /// <summary>
	    /// Backing delegates for the three explicit events; the setter and the editor handlers
	    /// invoke these fields directly.
	    /// </summary>
	    private ComboBoxItemSelectingHandler _ComboBoxItemSelectingOccurs;

		public event ComboBoxItemSelectingHandler ComboBoxItemSelecting
		{
			add { _ComboBoxItemSelectingOccurs += value; }
			remove { _ComboBoxItemSelectingOccurs -= value; }
		}

		private ComboBoxItemSelectedHandler _ComboBoxItemSelectedOccurs;

		public event ComboBoxItemSelectedHandler ComboBoxItemSelected
		{
			add { _ComboBoxItemSelectedOccurs += value; }
			remove { _ComboBoxItemSelectedOccurs -= value; }
		}

		private ListBoxDrawItemEventHandler _DrawItemOccurs;

		public event ListBoxDrawItemEventHandler DrawItem
		{
			add { _DrawItemOccurs += value; }
			remove { _DrawItemOccurs -= value; }
		}

		/// <summary>
		/// Null until Initialize picks an initial item, and stays null if the subclass returns
		/// none.
		/// </summary>
		private IComboBoxPresenterItem mSelectedItem;
		/// <summary>
		/// Protected so subclasses can change editor settings after the base constructor has run;
		/// null after Dispose.
		/// </summary>
		protected RepositoryItemComboBox mEditor;

		public VComboBoxPresenter(VPresentedData data)
		{
			Initialize(data);
		}

		public void Dispose()
		{
			Dispose(true);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (mEditor != null)
			{
				mEditor.SelectedIndexChanged -= mEditor_SelectedIndexChanged;
				mEditor.DrawItem -= mEditor_DrawItem;
				mEditor = null;
			}
		}

		protected void Initialize(VPresentedData data)
		{
			mSelectedItem = null;
			mEditor = new RepositoryItemComboBox();
			// With the text box hidden, the user can only pick from the list unless a subclass
			// changes this style.
			mEditor.TextEditStyle = TextEditStyles.HideTextEditor;
			mEditor.SelectedIndexChanged += mEditor_SelectedIndexChanged;
			mEditor.DrawItem += mEditor_DrawItem;
			List<IComboBoxPresenterItem> initialItems = GetComboBoxItems(data);
			foreach (var item in initialItems)
			{
				mEditor.Items.Add(item);
			}
			// Handlers added in a subclass constructor are not attached yet, so this first
			// assignment reaches no subclass callbacks.
			SelectedItem = GetInititalComboBoxItem();
		}

		private void mEditor_DrawItem(object sender, ListBoxDrawItemEventArgs e)
		{
			if (_DrawItemOccurs != null)
			{
				_DrawItemOccurs(sender, e);
			}
		}

		private void mEditor_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Pending auto-search text or no selected index means the user is still typing, so the
			// grid editor stays open; otherwise choosing an entry closes it at once.
			bool isAutoSearchEditor = false;
			if (sender is ComboBoxEdit)
			{
				ComboBoxEdit editor = sender as ComboBoxEdit;
				if (editor.AutoSearchText != string.Empty || editor.SelectedIndex == -1)
				{
					isAutoSearchEditor = true;
				}
			}
			if (!isAutoSearchEditor)
			{
				Utilities.VGridControlHelper.Instance.GetGridControlFromControl(sender as System.Windows.Forms.Control)?.CloseEditor();
			}
		}

	    protected abstract List<IComboBoxPresenterItem> GetComboBoxItems(VPresentedData data);

		protected abstract IComboBoxPresenterItem GetInititalComboBoxItem();

	    /// <summary>
	    /// Strings from the converter land here; the base ignores them, so a subclass that does not
	    /// override this drops typed text.
	    /// </summary>
	    public virtual void SetValue(string value)
	    {
		}

	    public RepositoryItem Editor
	    {
	        get { return mEditor; }
	    }

	    public IComboBoxPresenterItem SelectedItem
	    {
	        get { return mSelectedItem; }
	        set
	        {
	            // For an equal value, the new instance silently replaces the old one and no event
	            // is raised.
	            if ((mSelectedItem != null) && (mSelectedItem.GetValue() == value.GetValue()))
	            {
	                mSelectedItem = value;
	                return;
	            }
	            // While nothing is selected, value is never dereferenced, so a null initial item
	            // can be stored, and it then goes out through both events.
	            if ((mSelectedItem == null) || (mSelectedItem.GetValue() != value.GetValue()))
	            {
	                bool cancel = false;
	                if (_ComboBoxItemSelectingOccurs != null)
	                {
	                    ComboBoxItemSelectingEventArgs args = new ComboBoxItemSelectingEventArgs(value);
	                    _ComboBoxItemSelectingOccurs(args);
	                    // All handlers share one args object, so the Cancel value left after the
	                    // last handler decides; a cancel keeps the old item and raises no selected
	                    // event.
	                    cancel = args.Cancel;
	                }
	                if (!cancel)
	                {
	                    mSelectedItem = value;
	                    _ComboBoxItemSelectedOccurs?.Invoke(new ComboBoxItemSelectedEventArgs(mSelectedItem));
	                }
	            }
	        }
	    }

        public override string ToString()
        {
            // Returns an empty string when nothing is selected; ConvertTo uses this text for the
            // grid cell.
            return mSelectedItem?.ToString() ?? string.Empty;
        }
    }

	internal class ComboBoxItemSelectedEventArgs : EventArgs
	{
		private IComboBoxPresenterItem mSelectedItem;

		public ComboBoxItemSelectedEventArgs(IComboBoxPresenterItem selectedItem)
		{
			mSelectedItem = selectedItem;
		}

		public IComboBoxPresenterItem SelectedItem { get { return mSelectedItem; } }
	}

	internal class ComboBoxItemSelectingEventArgs : CancelEventArgs
	{
		private IComboBoxPresenterItem mSelectingItem;

		public ComboBoxItemSelectingEventArgs(IComboBoxPresenterItem selectingItem)
			: base()
		{
			Cancel = false;
			mSelectingItem = selectingItem;
		}

		public IComboBoxPresenterItem SelectingItem { get { return mSelectingItem; } }
	}

	internal class VComboBoxPresenterConverter : TypeConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
		{
			if (destType == typeof(string) && value is VComboBoxPresenter)
			{
				VComboBoxPresenter presenter = (VComboBoxPresenter)value;
				return presenter.ToString();
			}
			return base.ConvertTo(context, culture, value, destType);
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			// The interface is looked up by name with case ignored, so any type implementing an
			// interface of that name qualifies.
			Type IConboBoxPresenterItem = sourceType.GetInterface("IComboBoxPresenterItem", true);
			if (sourceType == typeof(string) || IConboBoxPresenterItem != null)
				return true;
			return base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is IComboBoxPresenterItem)
			{
				IComboBoxPresenterItem item = value as IComboBoxPresenterItem;
			    // The presenter comes from the context's Value; the item is applied to it and that
			    // same instance is returned, not a new one.
			    DescriptorContext descContext = context as DescriptorContext;
			    VComboBoxPresenter presenter = descContext?.Value as VComboBoxPresenter;
			    if (presenter != null)
				{
					presenter.SelectedItem = item;
					return presenter;
				}
			}
			else if (value is string)
			{
				string stringValue = value as string;
			    DescriptorContext descContext = context as DescriptorContext;
			    VComboBoxPresenter presenter = descContext?.Value as VComboBoxPresenter;
			    if (presenter != null)
				{
					presenter.SetValue(stringValue);
					return presenter;
				}
			}
			// Without a DescriptorContext holding a presenter, conversion falls back to the base
			// TypeConverter.
			return base.ConvertFrom(context, culture, value);
		}

		/// <summary>
		/// Together with the exclusive flag, this tells the grid that values come only from a fixed
		/// list.
		/// </summary>
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}
	}

	/// <summary>
	/// Carries the object handed to GetComboBoxItems, because subclass fields are not yet set while
	/// the base constructor runs.
	/// </summary>
	internal class VPresentedData
	{
		private object mData;

		public VPresentedData(object data)
		{
			mData = data;
		}

		public object Data { get { return mData; } }
	}
}
