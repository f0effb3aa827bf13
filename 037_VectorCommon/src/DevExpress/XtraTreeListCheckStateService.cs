using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;

namespace Vector.Common.DevExpress
{
    /// <summary>
    /// Keeps the check state of a tree node's data record in step with the tree.
    /// </summary>
    public static class XtraTreeListCheckStateService
    {
        /// <summary>
        /// Stores the state in the node's data record when it is an ICheckStateDataRecord that can be checked.
        /// </summary>
        public static void SetNodeCheckState(TreeListNode node, CheckState checkState)
        {
            if (node?.TreeList.GetDataRecordByNode(node) is ICheckStateDataRecord record && record.CanCheck)
            {
                record.CheckState = checkState;
            }
        }
    }
}
