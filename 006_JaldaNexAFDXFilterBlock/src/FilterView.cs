/*
 * Declares what a filter view exposes (title, pass/stop and hint text, a packet-grid context menu)
 * and how it is set up, enabled and switched between channels, plus a two-valued pass/block filter
 * mode.
 */
using System.Windows.Forms;
using JaldaNex.AFDX;
using JaldaNex;
using JaldaNex.Serialization;

namespace JaldaNex.AFDX.FilterBlock
{
    public interface IFilterView
    {
        string Title { get; }
        string PassStopInfo { get; }
        string ConditionHintText { get; }

        void Init(FilterBlockControl control, FilterBlock block);
        void PostEditors();

        void EnableAll(bool enable);
        void SetChannelNumber(int index);

        ContextMenuStrip GetContextMenuPacketGrid();
    }

    public enum OperationMode
    {
        PassFilter,
        BlockFilter
    }
    
}
