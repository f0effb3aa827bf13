/*
 * Turns a SwitchMatrixModel into a Graph. Each row label, column label and simple switch label
 * gets an enabled node, and each matrix switch and simple switch gets a node left disabled. Each
 * matrix switch is linked to its row and its column, and each simple switch to its label and one
 * column. Graph only walks through enabled nodes, so lines join only once a switch node is
 * enabled. Every model item gets a reference to its node through GraphNode.
 */
using System.Collections.Generic;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Modules.VT2832.Model
{
    class GraphBuilder
    {
        /// <summary>
        /// Creates a graph model from the SwitchMatrixModel, which is only used for
        /// calculating touching areas.
        /// </summary>
        public static Graph BuildFromSwitchMatrixModel(SwitchMatrixModel mat)
        {
            var nodeList = new List<Node>();
            var rowNodes = new List<Node>();

            for (var i = 0; i < mat.NumRows; i++)
            {
                var rown = new Node
                {
                    AttachedGuiElement = mat.RowLabels[i],
                    Enabled = true
                };
                mat.RowLabels[i].GraphNode = rown;
                rowNodes.Add(rown);
                nodeList.Add(rown);
            }

            var colNodes = new List<Node>();
            for (var i = 0; i < mat.NumColumns; i++)
            {
                var coln = new Node
                {
                    AttachedGuiElement = mat.ColumnLabels[i],
                    Enabled = true
                };
                mat.ColumnLabels[i].GraphNode = coln;
                colNodes.Add(coln);
                nodeList.Add(coln);
            }

            for (var rowIndex = 0; rowIndex < mat.NumRows; rowIndex++)
            {
                for (var colInex = 0; colInex < mat.NumColumns; colInex++)
                {
                    var rowNode = rowNodes[rowIndex];
                    var colNode = colNodes[colInex];
                    // Matrix switches are indexed [column, row], and their nodes keep the default
                    // Enabled value of false.
                    var switchNode = new Node { AttachedGuiElement = mat.Switches[colInex, rowIndex] };
                    mat.Switches[colInex, rowIndex].GraphNode = switchNode;

                    Graph.InterconnectNodes(switchNode, rowNode);
                    Graph.InterconnectNodes(switchNode, colNode);

                    nodeList.Add(switchNode);
                }
            }


            for (var i = 0; i < mat.NumSimpleSwitches; i++)
            {
                // Simple switch i belongs to channel i / 4, at position i mod 4. With ByRows, each
                // channel's columns start 8 further on, so i = 5 gives 1*8 + 4 + 1 = 13. Otherwise
                // every channel uses columns 4 to 7, so i = 5 gives 5.
                var channel = i / 4;

                var index = i - channel * 4;
                int colIndex;
                if (mat.ConnectionType == SwitchMatrixModel.ModuleConnectionTypes.ByRows)
                {
                    colIndex = channel * 8 + 4 + index;
                }
                else
                {
                    colIndex = 4 + index;
                }

                var switchNode = new Node{AttachedGuiElement  = mat.SimpleSwitches[i]};
                mat.SimpleSwitches[i].GraphNode = switchNode;
                nodeList.Add(switchNode);

                var lblNode = new Node { AttachedGuiElement = mat.SimpleSwitchLabels[i], Enabled = true };
                mat.SimpleSwitchLabels[i].GraphNode = lblNode;
                nodeList.Add(lblNode);

                Graph.InterconnectNodes(switchNode, lblNode);
                Graph.InterconnectNodes(switchNode, colNodes[colIndex]);
            }



            // The Graph constructor puts every node in its own group. That matches the
            // connectivity here, because row and column nodes touch only through disabled switch
            // nodes.
            return new Graph(nodeList.ToArray());
        }



    }
}
