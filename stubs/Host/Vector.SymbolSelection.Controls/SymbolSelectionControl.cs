// Stand-in for the host's symbol explorer control (namespace Vector.SymbolSelection.Controls): lists the symbols of its
// data sources; the selected ones can be dragged (as the host's symbol list) and double-clicked.
using System;
using System.Collections;
using System.Windows.Forms;
using JaldaNex;
using JaldaNex.DataExchange;
using Vector.SymbolSelection;

namespace Vector.SymbolSelection.Controls
{
    public class SymbolSelectionControl : UserControl
    {
        private readonly ListBox mList = new ListBox();
        private int mUpdateSuspended;

        public SymbolSelectionControl()
        {
            Options = new SymbolSelectionControlOptions();
            DataSources = new SymbolDataSources();
            DataSources.Changed += (sender, e) => Fill();
            mList.Dock = DockStyle.Fill;
            mList.IntegralHeight = false;
            mList.SelectionMode = SelectionMode.MultiExtended;
            mList.FormattingEnabled = true;
            mList.Format += (sender, e) => e.Value = ((SymbolSelectionItem)e.ListItem).FullName;
            mList.DoubleClick += (sender, e) => OnDoubleClick(e);
            mList.MouseMove += List_MouseMove;
            Controls.Add(mList);
        }

        public SymbolTypes SelectableSymbolTypes { get; set; }

        public SymbolSelectionControlOptions Options { get; private set; }

        public SymbolDataSources DataSources { get; private set; }

        public IList SelectedItems
        {
            get { return new ArrayList(mList.SelectedItems); }
        }

        public IList Items
        {
            get { return mList.Items; }
        }

        public void SuspendUpdate()
        {
            mUpdateSuspended++;
        }

        public void ResumeUpdate()
        {
            if (--mUpdateSuspended <= 0)
            {
                mUpdateSuspended = 0;
                Fill();
            }
        }

        private void Fill()
        {
            if (mUpdateSuspended > 0)
            {
                return;
            }
            mList.Items.Clear();
            foreach (SymbolSelectionItem item in DataSources.ReadSymbols(false))
            {
                mList.Items.Add(item);
            }
        }

        private void List_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || mList.SelectedItems.Count == 0)
            {
                return;
            }
            ExchangeDataList list = new ExchangeDataList();
            foreach (SymbolSelectionItem item in mList.SelectedItems)
            {
                list.AddSymbolicData(item, null);
            }
            DragAndDrop.DragDataList(list);
            mList.DoDragDrop(DragAndDrop.LastDragData, DragDropEffects.Copy | DragDropEffects.Move);
        }
    }
}
