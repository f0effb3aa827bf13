using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Vector.Common.Properties;

namespace Vector.Common.Forms
{
	public partial class SearchControl : UserControl, ISearchControl
	{
		#region Private members
		private string mPreviousFilter;
		#endregion

		#region Static members
		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, uint wParam,
			[MarshalAs(UnmanagedType.LPWStr)] string lParam);

		private const uint CB_SETCUEBANNER = 0x1703;
		#endregion

		#region Properties
		public int MaxNumberOfEntries
		{
			get;
			set;
		}
		#endregion

		#region Constructor
		public SearchControl()
		{
			InitializeComponent();
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			// The cue banner needs a window handle, so it is set here and again whenever the
			// handle is recreated.
			SetWatermark(mSearchText.Handle, Vector.Common.Properties.Resources.SearchControlSearchTextEmpty);
			mToolTip.SetToolTip(mBtnSearch, Vector.Common.Properties.Resources.SearchControlTooltipSearchButton);
			mToolTip.SetToolTip(mBtnReset, Vector.Common.Properties.Resources.SearchControlTooltipResetButton);
			base.OnHandleCreated(e);
		}

		protected override void InitLayout()
		{
			base.InitLayout();

			// InitLayout runs when the control is added to a container, so values assigned earlier
			// are overwritten.
			MaxNumberOfEntries = 20;
			CurrentFilter = new FilterNone();
			SearchWords = new List<string>();
		}
		#endregion

		#region ISearchControl implementation
		public ComboBox SearchTextComboBox
		{
			get { return mSearchText; }
		}

		public event EventHandler OnFilterChanged;

		public List<string> SearchWords
		{
			get;
			set;
		}

		/// <summary>
		/// The current filter applied.
		/// </summary>
		public IFilter CurrentFilter
		{
			get;
			private set;
		}

		public bool IsFiltered
		{
			get { return !(this.CurrentFilter is FilterNone); }
		}

		public void ResetFilter(bool fireChangeEvent)
		{
			this.CurrentFilter = new FilterNone();
			mPreviousFilter = string.Empty;

			if (fireChangeEvent && OnFilterChanged != null)
			{
				this.OnFilterChanged(this, null);
			}

			// Handlers still see the old text, because the box is cleared after the event.
			mSearchText.Text = string.Empty;
		}
		#endregion

		#region Event handlers for the buttons
		private void mBtnSearch_Click(object sender, EventArgs e)
		{
			// This happens when only Search is entered in the search entry box (Search is the watermark text, cue banner text,
			// since it is selected and search clicked (or Enter pressed), skip this.
			if (string.Equals(mSearchText.Text, Vector.Common.Properties.Resources.SearchControlSearchTextEmpty, StringComparison.OrdinalIgnoreCase))
			{
				return;
			}

			// when no filter text is entered in the search box, the filter is reset.
			if (string.IsNullOrEmpty(mSearchText.Text))
			{
				this.ResetFilter(true);
				return;
			}

			this.CurrentFilter = new FilterByString(mSearchText.Text);
			if (OnFilterChanged != null)
			{
				// The flag is true when the text matches the last applied search; the previous
				// value is updated only after handlers run.
				this.OnFilterChanged(this, new FilterEventArgs(mPreviousFilter == mSearchText.Text));
				mPreviousFilter = mSearchText.Text;

				// remove the previous one if it's there, and re-insert the item.
				if (SearchWords.Contains(mSearchText.Text))
				{
					SearchWords.Remove(mSearchText.Text);
				}

				SearchWords.Insert(0, mSearchText.Text);
				if (SearchWords.Count > MaxNumberOfEntries)
				{
					// Insert adds one entry at a time, so the list exceeds the limit by at most
					// one and this drops the oldest; with a limit of 20, the 21st entry sits at
					// index 20.
					SearchWords.RemoveAt(MaxNumberOfEntries);
				}
			}
		}

		private void mBtnReset_Click(object sender, EventArgs e)
		{
			this.ResetFilter(true);
		}

		private void mSearchText_KeyDown(object sender, KeyEventArgs e)
		{
			// Similar behavior if Search button is pressed or Enter key is pressed in the textbox
			if (e.KeyData == Keys.Return)
			{
				mBtnSearch_Click(sender, null);
			}
		}

		private void mSearchText_DropDown(object sender, EventArgs e)
		{
			// Remove the empty string and refill the list from the search history
			SearchWords.Remove(string.Empty);

			mSearchText.Items.Clear();

			foreach (string item in SearchWords)
			{
				mSearchText.Items.Add(item);
			}
		}

		private void mSearchText_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Picking a history entry applies it at once.
			mBtnSearch_Click(sender, null);
		}
		#endregion

		#region Helper methods
		private static void SetWatermark(IntPtr handle, string hintText)
		{
			SendMessage(handle, CB_SETCUEBANNER, 0, hintText);
		}
		#endregion
	}
}
