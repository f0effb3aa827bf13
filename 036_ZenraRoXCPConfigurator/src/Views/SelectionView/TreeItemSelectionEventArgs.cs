/*
 * Carries the tree item whose selection raised an event. Its setter is private, so only the
 * constructor can assign it.
 */
using System;using System.Collections.Generic;using System.Linq;using System.Text;using System.Threading.Tasks;

namespace ZenraRo.XCPConfigurator.Views.SelectionView
{
    class TreeItemSelectionEventArgs : EventArgs
    {
        public VTreeItem Item { get; private set; }

        public TreeItemSelectionEventArgs(VTreeItem item)
        {
            Item = item;
        }
    }
}
