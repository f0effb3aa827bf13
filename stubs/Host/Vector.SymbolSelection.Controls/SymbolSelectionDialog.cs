// Stand-in for the host's symbol selection dialog (namespace Vector.SymbolSelection.Controls): lists the
// symbols the host hands it and returns the ones the user picks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using JaldaNex;

namespace Vector.SymbolSelection.Controls
{
    /// <summary>
    /// Lets the user pick symbols of the configuration's databases.
    /// </summary>
    public class SymbolSelectionDialog : Form
    {
        private readonly List<SymbolSelectionItem> mItems;
        private readonly ListBox mList = new ListBox();

        public SymbolSelectionDialog(IEnumerable<SymbolSelectionItem> items)
        {
            mItems = new List<SymbolSelectionItem>(items);
            Options = new SymbolSelectionOptions();
            Text = "Symbol Selection";
            Width = 420;
            Height = 360;
            mList.Dock = DockStyle.Fill;
            mList.FormattingEnabled = true;
            mList.Format += delegate(object sender, ListControlConvertEventArgs e)
            {
                SymbolSelectionItem item = (SymbolSelectionItem)e.ListItem;
                e.Value = !string.IsNullOrEmpty(item.FullName) ? item.FullName : item.DatabaseName + "::" + item.MessageName;
            };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            Button apply = new Button { Text = "Apply", Dock = DockStyle.Right };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            apply.Click += delegate
            {
                if (DialogApplied != null)
                {
                    DialogApplied(this, new DialogAppliedEventArgs());
                }
            };
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 28 };
            buttons.Controls.Add(ok);
            buttons.Controls.Add(apply);
            buttons.Controls.Add(cancel);
            Controls.Add(mList);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// Raised when the user applies the selection without closing the dialog.
        /// </summary>
        public event DialogAppliedEventHandler DialogApplied;

        public SymbolTypes SelectableSymbolTypes { get; set; }

        public SymbolSelectionOptions Options { get; private set; }

        /// <summary>
        /// The picked symbols (SymbolSelectionItem).
        /// </summary>
        public IList SelectedItems
        {
            get { return new SelectedSymbolSelectionItemCollection(mList.SelectedItems); }
        }

        protected override void OnLoad(EventArgs e)
        {
            mList.SelectionMode = Options.MultiSelect ? SelectionMode.MultiExtended : SelectionMode.One;
            mList.Items.Clear();
            foreach (SymbolSelectionItem item in mItems)
            {
                if (SelectableSymbolTypes == SymbolTypes.Messages && item.ItemType != SymbolItemType.Message)
                {
                    continue;
                }
                if ((SelectableSymbolTypes & (SymbolTypes.Signal | SymbolTypes.SysVar | SymbolTypes.EnvVar)) != 0 && item.ItemType == SymbolItemType.SymbolItemType_Message)
                {
                    continue;
                }
                if (Options.VisibleBusTypes == BusTypes.LIN && item.BusType != BusType.LIN)
                {
                    continue;
                }
                mList.Items.Add(item);
            }
            base.OnLoad(e);
        }

        /// <summary>
        /// Whether the Apply button is offered.
        /// </summary>
        public bool ShowApplyButton { get; set; } = true;
    }
}
