/*
 * Saves and restores the selection tree: the focused node, the set of expanded nodes, the
 * description column's visibility and the widths of two columns. Nodes are identified by their
 * item name, level and root item name rather than by object. Three tree operations, each run over
 * every node by NodesIterator, either collect nodes or find one by that triple. GetObjectData
 * writes live state filtered by compatibility with the target version, or the fields when there is
 * no parent. The deserialization constructor reads whichever keys are present. Apply expands nodes
 * first, then sets focus, then sets the columns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using JaldaNex.Serialization;
using ZenraRo.XCPConfigurator.Views.SelectionView;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;

namespace ZenraRo.XCPConfigurator.Persistency
{
    /// <summary>
    /// Every key is optional on reading, so 1.0.0 streams still load.
    /// </summary>
    [Serializable]
    [Versionable(1, 0, 1)]
    class VSelectionViewPersistency : ISerializable
    {
        #region private classes

        /// <summary>
        /// One pass records the focused node and every expanded node that has children. If several
        /// nodes report Focused, the last one visited wins.
        /// </summary>
        private class TreeListNodeOperation : TreeListOperation
        {
            private readonly ArrayList expandedNodes = new ArrayList();

            private TreeListNode focusedNode;

            public override void Execute( TreeListNode node )
            {
                if( node.Focused )
                {
                    focusedNode = node;
                }

                // Leaf nodes are never recorded, even when their Expanded flag is set.
                if( node.HasChildren && node.Expanded )
                {
                    expandedNodes.Add( node );
                }
            }

            public TreeListNode FocusedNode
            {
                get { return focusedNode; }
            }

            public ArrayList ExpandedNodes
            {
                get { return expandedNodes; }
            }
        }

        /// <summary>
        /// Finds the node whose item name, level and root item name all match. Each match
        /// overwrites the previous one, so the last match visited wins.
        /// </summary>
        private class TreeListFocusedNodeOperation : TreeListOperation
        {
            private readonly TreeList treelist;

            private readonly string focusedNodeName;
            private readonly int focusedNodeLevel;
            private readonly string focusedNodeRootName;

            private TreeListNode focusedNode;

            public TreeListFocusedNodeOperation(TreeList list, string nodeName, int nodeLevel, string rootName)
            {
                treelist = list;
                focusedNodeName = nodeName;
                focusedNodeLevel = nodeLevel;
                focusedNodeRootName = rootName;

                focusedNode = null;
            }

            public override void Execute(TreeListNode node)
            {
                // Every node's data record must be a VTreeItem; any other type throws
                // InvalidCastException.
                object dataObj = treelist.GetDataRecordByNode(node);
                VTreeItem treeItem = (VTreeItem) dataObj;

                if(treeItem.Name == focusedNodeName &&
                   node.Level == focusedNodeLevel)
                {
                    // Comparing the root item name separates nodes that share a name and level but
                    // sit under different roots.
                    object dataObj2 = treelist.GetDataRecordByNode(node.RootNode);
                    VTreeItem rootItem = (VTreeItem) dataObj2;

                    if(focusedNodeRootName == rootItem.Name)
                    {
                        focusedNode = node;
                    }
                }
            }

            public TreeListNode FocusedNode
            {
                get { return focusedNode; }
            }
        }

        /// <summary>
        /// Uses the same name, level and root matching as TreeListFocusedNodeOperation, and the
        /// last match visited wins.
        /// </summary>
        private class TreeListExpandedNodeOperation : TreeListOperation
        {
            private readonly TreeList treelist;

            private readonly string expandedNodeName;
            private readonly int expandedNodeLevel;
            private readonly string rootNodeName;

            /// <summary>
            /// Stays null when no node matches.
            /// </summary>
            private TreeListNode expandedNode;

            public TreeListExpandedNodeOperation(TreeList list, string expandedNodeName, int expandedNodeLevel, string rootNodeName)
            {
                this.treelist = list;
                this.expandedNodeName = expandedNodeName;
                this.expandedNodeLevel = expandedNodeLevel;
                this.rootNodeName = rootNodeName;               
            }

            public override void Execute(TreeListNode node)
            {
                object dataObj = treelist.GetDataRecordByNode(node);
                VTreeItem treeItem = (VTreeItem)dataObj;
                
                if(treeItem.Name == expandedNodeName &&
                   node.Level == expandedNodeLevel)
                {
                    object dataObj2 = treelist.GetDataRecordByNode(node.RootNode);
                    VTreeItem rootItem = (VTreeItem)dataObj2;

                    if(rootItem.Name == rootNodeName)
                    {
                        expandedNode = node;
                    }
                }
            }

            public TreeListNode ExpandedNode
            {
                get { return expandedNode; }
            }
        }

        #endregion private clases

        #region private members

        /// <summary>
        /// Null after deserialization until Apply sets it; GetObjectData then writes the fields
        /// instead of live state.
        /// </summary>
        private VTreeControl mParentControl;

        /// <summary>
        /// Empty name and level 0 are the defaults when the stream has no focus keys.
        /// </summary>
        private string mFocusedNodeName;

        private int mFocusedNodeLevel;

        private string mFocusedNodeRootName;

        /// <summary>
        /// Each entry has the form "name;level;root".
        /// </summary>
        private List<string> mExpandedNodeInfos;

        private bool mColDescriptionVisible;

        /// <summary>
        /// -1 when the stream has no width for this column.
        /// </summary>
        private int mColNameWidth;

        private int mColDescriptionWidth;
        
        #endregion

        #region ctor

        public VSelectionViewPersistency(VTreeControl parentControl)
        {
            mParentControl = parentControl;
            mFocusedNodeName = string.Empty;
            mFocusedNodeLevel = 0;
            mFocusedNodeRootName = string.Empty;
            mExpandedNodeInfos = new List<string>();
            mColDescriptionVisible = true;
            mColDescriptionWidth = -1;
            mColNameWidth = -1;
        }

        #endregion

        #region protected ctor

        /// <summary>
        /// Unknown keys are ignored and missing keys keep the defaults set above.
        /// </summary>
        protected VSelectionViewPersistency(SerializationInfo info, StreamingContext context)
        {
            mParentControl = null;
            mFocusedNodeName = string.Empty;
            mFocusedNodeLevel = 0;
            mFocusedNodeRootName = string.Empty;
            mExpandedNodeInfos = new List<string>();
            mColDescriptionVisible = true;
            mColDescriptionWidth = -1;
            mColNameWidth = -1;

            SerializationVersion
                sourceVersion   =
                (SerializationVersion) info.GetValue("SerializationVersion", typeof (SerializationVersion));

            foreach(SerializationEntry entry in info)
            {
                if(entry.Name.Equals("FocusedNodeName"))
                {
                    mFocusedNodeName =
                        (string) info.GetValue("FocusedNodeName", typeof (string));
                    continue;
                }

                if(entry.Name.Equals("FocusedNode_Level"))
                {
                    mFocusedNodeLevel =
                        (int) info.GetValue("FocusedNode_Level", typeof (int));
                    continue;
                }

                if(entry.Name.Equals("FocusedNode_RootName"))
                {
                    mFocusedNodeRootName =
                        (string) info.GetValue("FocusedNode_RootName", typeof (string));
                    continue;
                }

                // Any key containing this text is accepted, and entries are added in the stream's
                // enumeration order.
                if(entry.Name.Contains("Expanded_Node_Info_"))
                {
                    mExpandedNodeInfos.Add(
                        (string) info.GetValue(entry.Name, typeof (string))
                        );
                    continue;
                }

                if(entry.Name.Equals("ColDescription_Visible"))
                {
                    mColDescriptionVisible =
                        (bool) info.GetValue("ColDescription_Visible", typeof (bool));
                    continue;
                }

                if(entry.Name.Equals("ColDescription_Width"))
                {
                    mColDescriptionWidth =
                        (int) info.GetValue("ColDescription_Width", typeof (int));
                    continue;
                }

                if(entry.Name.Equals("ColName_Width"))
                {
                    mColNameWidth =
                        (int) info.GetValue("ColName_Width", typeof (int));
                    continue;
                }
            }
        }

        #endregion

        #region interface ISerializable

        /// <summary>
        /// A null control leaves everything unchanged.
        /// </summary>
        public void Apply(VTreeControl parentControl)
        {
            mParentControl = parentControl;
            if(mParentControl == null)
            {
                return;
            }
            
            //expanded nodes
            foreach(string nodeInfo in mExpandedNodeInfos)
            {
                char[] seps = new char[] {';'};

                // The format is "name;level;root". Both names may contain ';', so every split
                // whose middle part is numeric is tried, leftmost first, until a node matches.
                // An entry with fewer than three parts is skipped.
                int sepIndex = nodeInfo.IndexOfAny(seps);
                // levelEnd is -1 when the entry has fewer than two ';' characters, so the loop
                // body never runs. Example: "A;B;2;Root" first tries the middle part "B", which
                // fails to parse, and then tries "2", giving name "A;B", level 2 and root "Root".
                int levelEnd = sepIndex < 0 ? -1 : nodeInfo.IndexOfAny(seps, sepIndex + 1);
                while( levelEnd >= 0 )
                {
                    int expandedNodelevel;
                    // When the middle part is not numeric, the loop moves on to the next
                    // separator.
                    if( int.TryParse( nodeInfo.Substring(sepIndex + 1, levelEnd - sepIndex - 1), out expandedNodelevel ) )
                    {
                        TreeListExpandedNodeOperation expOperation = 
                            new TreeListExpandedNodeOperation(
                                mParentControl.TreeList,
                                nodeInfo.Substring(0, sepIndex),
                                expandedNodelevel,
                                nodeInfo.Substring(levelEnd + 1) );

                        // Each tried split walks the whole tree once, so restoring costs at least
                        // entries times nodes.
                        mParentControl.TreeList.NodesIterator.DoOperation( expOperation );

                        TreeListNode expandedNode = expOperation.ExpandedNode;
                        if( expandedNode != null )
                        {
                            expandedNode.Expanded = true;
                            // A node is expanded as soon as a split matches, and later splits are
                            // not tried. A split that parses but matches no node lets the loop
                            // continue.
                            break;
                        }
                    }

                    sepIndex = levelEnd;
                    levelEnd = nodeInfo.IndexOfAny(seps, sepIndex + 1);
                }
            }
            
            //focused node
            TreeListFocusedNodeOperation operation = new TreeListFocusedNodeOperation(
                    mParentControl.TreeList,
                    mFocusedNodeName,
                    mFocusedNodeLevel,
                    mFocusedNodeRootName );
            
            // If no node matches, the current focus is left unchanged.
            mParentControl.TreeList.NodesIterator.DoOperation( operation );
            TreeListNode focusedNode = operation.FocusedNode;
            if( focusedNode != null )
            {
                mParentControl.TreeList.SetFocusedNode( focusedNode );
            }
            
            // Values are assigned without checks, so ColDescription and ColName must be non-null
            // here; a stored width of -1 is assigned as is.
            mParentControl.ColDescription.Visible = mColDescriptionVisible;
            mParentControl.ColDescription.Width = mColDescriptionWidth;
            mParentControl.ColName.Width = mColNameWidth;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if( mParentControl != null )
            { 
                //get focused node information
                TreeListNodeOperation operation = new TreeListNodeOperation();
                mParentControl.TreeList.NodesIterator.DoOperation( operation );

                // Focus keys are written only when the collected node has the tree's focused Id
                // and its own item is compatible with the target version. Otherwise no focus keys
                // appear, and a later read keeps the empty name and level 0.
                if( operation.FocusedNode != null &&
                    mParentControl.TreeList.FocusedNode != null &&
                    operation.FocusedNode.Id == mParentControl.TreeList.FocusedNode.Id )
                {
                    object dataObj = mParentControl.TreeList.GetDataRecordByNode(operation.FocusedNode);

                    VTreeItem treeItem = (VTreeItem) dataObj;

                    // The streaming context must carry a SerializationVersion.
                    SerializationVersion
                        targetVersion = (SerializationVersion) context.Context;
                    VXcpPersistencyVersion targetPersistencyVersion =
                        VXcpPersistencyVersionManager.Instance.GetTargetVersion(targetVersion);

                    if (VXcpPersistencyHelper.Instance.IsCompatible(
                        targetPersistencyVersion, treeItem.XcpType))
                    {
                        info.AddValue("FocusedNodeName", treeItem.Name);
                        info.AddValue("FocusedNode_Level", operation.FocusedNode.Level);

                        TreeListNode rootNode = operation.FocusedNode.RootNode;
                        // The root name key is written only when RootNode is non-null.
                        if (rootNode != null)
                        {
                            object dataObj2 = mParentControl.TreeList.GetDataRecordByNode(rootNode);

                            VTreeItem rootItem = (VTreeItem)dataObj2;

                            info.AddValue("FocusedNode_RootName", rootItem.Name);
                        }
                    }

                }

                // count advances only for written entries, so keys stay consecutive. Example: if
                // three expanded nodes are found and the second is incompatible, the keys written
                // are Expanded_Node_Info_0 and Expanded_Node_Info_1.
                int count = 0;
                foreach( TreeListNode dEx in operation.ExpandedNodes )
                {
                    object dataObj = mParentControl.TreeList.GetDataRecordByNode(dEx);

                    VTreeItem treeItem = (VTreeItem) dataObj;

                    object dataObj2 = mParentControl.TreeList.GetDataRecordByNode(dEx.RootNode);
                    VTreeItem rootItem = (VTreeItem) dataObj2;
                    
                    SerializationVersion
                        targetVersion = (SerializationVersion)context.Context;
                    VXcpPersistencyVersion targetPersistencyVersion =
                        VXcpPersistencyVersionManager.Instance.GetTargetVersion(targetVersion);

                    // Expanded nodes are filtered by the root item's XcpType, whereas the focused
                    // node is filtered by its own item's XcpType.
                    if (VXcpPersistencyHelper.Instance.IsCompatible(
                        targetPersistencyVersion, rootItem.XcpType))
                    {
                        StringBuilder infoString = new StringBuilder();
                        infoString.Append(treeItem.Name);
                        // Produces for example "Name;2;Root", which the splitting loop in Apply
                        // parses back.
                        infoString.Append(";" + dEx.Level + ";");
                        infoString.Append(rootItem.Name);
                        
                        info.AddValue("Expanded_Node_Info_" + count, infoString.ToString() );
                        ++count;
                    }
                }
            }
            else
            {
                // All three focus keys are written, even when they hold the empty or zero
                // defaults.
                info.AddValue("FocusedNodeName", mFocusedNodeName);
                info.AddValue("FocusedNode_Level", mFocusedNodeLevel);
                info.AddValue("FocusedNode_RootName", mFocusedNodeRootName);

                for (int i = 0; i < mExpandedNodeInfos.Count; i++)
                {
                    info.AddValue("Expanded_Node_Info_" + i, mExpandedNodeInfos[i]);
                }
            }

            // The column values fall back to the fields when the parent or the column is null.
            info.AddValue("ColDescription_Visible",
                mParentControl != null && mParentControl.ColDescription != null
                    ? mParentControl.ColDescription.Visible
                    : mColDescriptionVisible);

            info.AddValue("ColDescription_Width",
                mParentControl != null && mParentControl.ColDescription != null
                     ? mParentControl.ColDescription.Width                     
                     : mColDescriptionWidth);

            info.AddValue("ColName_Width",
                mParentControl != null && mParentControl.ColName != null
                    ? mParentControl.ColName.Width
                    : mColNameWidth);
        }

        #endregion
    }
}
