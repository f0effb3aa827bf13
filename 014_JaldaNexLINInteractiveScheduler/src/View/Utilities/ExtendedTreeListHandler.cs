namespace JaldaNex.LIN.InteractiveScheduler.View.Utilities
{
    using DevExpress.XtraEditors.Drawing;
    using DevExpress.XtraEditors.ViewInfo;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Handler;

    /// <summary>
    /// Extended <see cref="TreeListHandler"/>
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1405:DebugAssertMustProvideMessageText", Justification = "Code reviewed")]
    internal class ExtendedTreeListHandler : TreeListHandler
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedTreeListHandler"/> class.
        /// </summary>
        /// <param name="treeList">The <see cref="TreeList"/> instance that will be handled.</param>
        public ExtendedTreeListHandler(TreeList treeList)
            : base(treeList)
        {
        }

        /// <summary>
        /// Creates an instance of the class which stores information about a current state ofthe <see cref="TreeList"/>
        /// </summary>
        /// <param name="state">One of the <see cref="TreeListState" /> enumeration values specifying a state for which to create a state handler</param>
        /// <returns>An instance of the class implementing the <see cref="IStateHandler" /> interface</returns>
        protected override TreeListControlState CreateState(TreeListState state)
        {
            // Only these three states are replaced, so double-click filtering applies only while
            // the list is regular, node-pressed or editing; every other state keeps the default
            // handler.
            switch (state)
            {
                case TreeListState.Regular:
                    return new CustomRegularState(this);
                case TreeListState.Editing:
                    return new CustomEditingState(this);
                case TreeListState.NodePressed:
                    return new CustomNodePressedState(this);
                default:
                    return base.CreateState(state);
            }
        }

        /// <summary>
        /// Checks whether the double click contains missing information or is performed in an editor's non editable functional area
        /// so that a double click action will not be executed.
        /// </summary>
        /// <param name="ht">The <see cref="TreeListHitTest"/> object containing information about the performed double click.</param>
        /// <returns><see langword="true"/> if the specified <see cref="TreeListHitTest"/> object contains missing information or is performed in an editor's non editable functional area, 
        /// otherwise <see langword="false"/>.</returns>
        private static bool PassDoubleClick(TreeListHitTest ht)
        {
            // A missing hit test or cell, or any editor that is not a button edit, lets the
            // double-click pass unchanged.
            if (ht == null || ht.CellInfo == null || !(ht.CellInfo.EditorViewInfo is ButtonEditViewInfo))
            {
                return true;
            }

            //To prevent an execution of double-click methods when the click is performed in functional area of the editor, 
            //e.g. if the button is hit, also the editor's content is clicked.
            var editorViewInfo = (ButtonEditViewInfo)ht.CellInfo.EditorViewInfo;
            // The hit is computed in the editor's own view info at the mouse point, so it can tell
            // a button area apart from the text area.
            EditHitInfo info = editorViewInfo.CalcHitInfo(ht.MousePoint);
            // The double-click is dropped only when an editor button was hit; this stops a quick
            // double press on a button from also firing the row action.
            return info == null || !(info.HitObject is EditorButtonObjectInfoArgs);
        }

        /// <summary>
        /// Represents a base for classes which store information about a <see cref="ExtendedTreeList"/>'s current state
        /// </summary>
        private class CustomRegularState : RegularState
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="CustomRegularState"/> class.
            /// </summary>
            /// <param name="handler">The <see cref="ExtendedTreeListHandler"/> instance that executes user actions and updates a state</param>
            public CustomRegularState(TreeListHandler handler)
                : base(handler)
            {
            }

            /// <summary>
            /// Overrides the double-click action of the <see cref="TreeListHandler.RegularState"/> to only execute events if the inner editor is clicked.
            /// </summary>
            /// <param name="ht">The <see cref="TreeListHitTest"/> object containing information about the performed double click</param>
            public override void DoubleClick(TreeListHitTest ht)
            {
                // The check is the same one used in the other two custom states, so a double-click
                // behaves alike whatever state the list is in.
                if (PassDoubleClick(ht))
                {
                    base.DoubleClick(ht);
                }
            }
        }

        /// <summary>
        /// Represents a state when an object is clicked
        /// </summary>
        private class CustomNodePressedState : NodePressedState
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="CustomNodePressedState"/> class.
            /// </summary>
            /// <param name="handler">The <see cref="ExtendedTreeListHandler"/> instance that executes user actions and updates a state</param>
            public CustomNodePressedState(TreeListHandler handler)
                : base(handler)
            {
            }

            /// <summary>
            /// Overrides the double-click action of the <see cref="TreeListHandler.NodePressedState"/> to only execute events if the inner editor is clicked.
            /// </summary>
            /// <param name="ht">The <see cref="TreeListHitTest"/> object containing information about the performed double click</param>
            public override void DoubleClick(TreeListHitTest ht)
            {
                // Pressing a node and then double-clicking a button would otherwise reach the row
                // action through this state.
                if (PassDoubleClick(ht))
                {
                    base.DoubleClick(ht);
                }
            }
        }

        /// <summary>
        /// Represents a state when editing mode is active
        /// </summary>
        private class CustomEditingState : EditingState
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="CustomEditingState"/> class.
            /// </summary>
            /// <param name="handler">The <see cref="ExtendedTreeListHandler"/> instance that executes user actions and updates a state</param>
            public CustomEditingState(TreeListHandler handler)
                : base(handler)
            {
            }

            /// <summary>
            /// Overrides the double-click action of the <see cref="TreeListHandler.EditingState"/> to only execute events if the inner editor is clicked.
            /// </summary>
            /// <param name="ht">The <see cref="TreeListHitTest"/> object containing information about the performed double click</param>
            public override void DoubleClick(TreeListHitTest ht)
            {
                // Once editing has started, a button double-click still must not reach the default
                // row action.
                if (PassDoubleClick(ht))
                {
                    base.DoubleClick(ht);
                }
            }
        }
    }
}
