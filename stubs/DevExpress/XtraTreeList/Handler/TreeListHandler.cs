// Stand-in for DevExpress.XtraTreeList.Handler.TreeListHandler (third-party DevExpress): hands a TreeList's input to the
// state object of its current state.
using System.Collections.Generic;

namespace DevExpress.XtraTreeList.Handler
{
    public class TreeListHandler
    {
        private readonly Dictionary<TreeListState, TreeListControlState> mStates = new Dictionary<TreeListState, TreeListControlState>();

        public TreeListHandler(TreeList treeList)
        {
            TreeList = treeList;
        }

        public TreeList TreeList { get; }

        /// <summary>The state object of the given state (made once).</summary>
        public TreeListControlState GetState(TreeListState state)
        {
            TreeListControlState controlState;
            if (!mStates.TryGetValue(state, out controlState))
            {
                controlState = CreateState(state);
                mStates.Add(state, controlState);
            }
            return controlState;
        }

        protected virtual TreeListControlState CreateState(TreeListState state)
        {
            switch (state)
            {
                case TreeListState.Editing:
                    return new EditingState(this);
                case TreeListState.NodePressed:
                    return new NodePressedState(this);
                default:
                    return new RegularState(this);
            }
        }
    }
}
