/*
 * Saves and restores a DevExpress TreeList's expanded nodes, selection, focused node and scroll
 * position, keyed by each node's runtime Id rather than a key field. SaveState fills the inherited
 * fields from the live tree, and LoadState later finds nodes by those Ids again. Ids only match if
 * the tree's nodes get the same Ids between the two calls.
 */
namespace ZenraRo.XCPConfigurator.Views.SelectionView
{
  using System.Collections;
  using DevExpress.XtraTreeList;
  using DevExpress.XtraTreeList.Nodes;
  using DevExpress.XtraTreeList.Nodes.Operations;

  public class VTreeListViewStateWithoutKeyID : VTreeListViewState
  {
    public VTreeListViewStateWithoutKeyID(TreeList treeList)
      : base(treeList)
    {
    }

    /// <summary>
    /// Records the Id of each selected node, in the order the Selection collection yields them.
    /// </summary>
    protected override ArrayList GetSelected()
    {
      var al = new ArrayList();
      foreach (TreeListNode node in mTreeList.Selection)
      {
        al.Add(node.Id);
      }

      return al;
    }

    /// <summary>
    /// Collapses everything first, so only the saved nodes end up expanded. Entries are matched by
    /// parsing their text as an integer. Entries that don't parse, or whose Id no longer exists,
    /// are skipped.
    /// </summary>
    public override void LoadState()
    {
      mTreeList.BeginUpdate();
      try
      {
        this.mTreeList.CollapseAll();
        foreach (object entry in (this.mExpanded as ICollection))
        {
          int id;
          if (int.TryParse(entry.ToString(), out id))
          {
            var node = this.mTreeList.FindNodeByID(id);
            if (node != null)
            {
              node.Expanded = true;
            }
          }
        }

        this.mTreeList.Selection.Clear();

        foreach (object entry in (this.mSelected as ICollection))
        {
          int id;
          if (int.TryParse(entry.ToString(), out id))
          {
            var node = this.mTreeList.FindNodeByID(id);
            if (node != null)
            {
              this.mTreeList.Selection.Add(node);
            }
          }
        }

        if (this.mFocused != null)
        {
          int id;
          if (int.TryParse(this.mFocused.ToString(), out id))
          {
            var node = this.mTreeList.FindNodeByID(id);
            if (node != null)
            {
              this.mTreeList.FocusedNode = node;
              this.mTreeList.FocusedNode.Expanded = node.Expanded;
            }
          }
        }
      }
      finally
      {
        this.mTreeList.EndUpdate();
        // The top row is set after EndUpdate, so it applies to the tree with its expansion already
        // restored.
        this.mTreeList.TopVisibleNodeIndex = this.mTopIndex;
      }
    }

    /// <summary>
    /// The top index is only recorded when a node has focus; otherwise Clear is called. Any
    /// exception is swallowed, which can leave some fields updated and others not.
    /// </summary>
    public override void SaveState()
    {
      try
      {
        this.mExpanded = this.GetExpanded();
        this.mSelected = this.GetSelected();
        if (this.mTreeList.FocusedNode != null)
        {
          this.mFocused = this.mTreeList.FocusedNode.Id;
          this.mTopIndex = this.mTreeList.TopVisibleNodeIndex;
        }
        else
        {
          this.Clear();
        }
      }
      catch
      {
      }
    }

    protected override ArrayList GetExpanded()
    {
      var operationSaveExpanded = new OperationSaveExpanded();
      this.mTreeList.NodesIterator.DoOperation(operationSaveExpanded);
      return operationSaveExpanded.Nodes;
    }

    /// <summary>
    /// Runs once for each node the iterator visits. It keeps the Ids of expanded nodes that have
    /// children, so expanded leaves are not saved.
    /// </summary>
    private class OperationSaveExpanded : TreeListOperation
    {
      public override void Execute(TreeListNode node)
      {
        if (node.HasChildren && node.Expanded)
        {
          this.al.Add(node.Id);
        }
      }

      public ArrayList Nodes => this.al;

      private readonly ArrayList al = new ArrayList();
    }
  }
}
