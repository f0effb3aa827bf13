// Stand-in for DevExpress.XtraTreeList.Data.TreeListData (third-party DevExpress): the records behind the nodes of a
// bound TreeList; a node's Id is the index of its record.
namespace DevExpress.XtraTreeList.Data
{
    public abstract class TreeListData
    {
        protected TreeListData(TreeListDataHelper helper)
        {
            DataHelper = helper;
        }

        public TreeListDataHelper DataHelper { get; }

        public virtual object GetDataRow(int nodeID)
        {
            return null;
        }

        /// <summary>Creates the nodes of the records through DataHelper.CreateNode.</summary>
        protected internal virtual void CreateAllNodes()
        {
        }
    }
}
