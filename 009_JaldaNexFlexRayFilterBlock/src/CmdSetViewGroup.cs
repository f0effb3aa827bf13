using System;
using System.Windows.Forms;
using JaldaNex.FlexRay.FilterBlock;


namespace JaldaNex.FlexRay.FilterBlock
{
    class CmdSetViewGroup : CmdMenuBase
    {
        #region private members
        private Action<object> ActionDelegate;
        private int mCurrentIndex;
        private int mIndex;
        private string mName;


        #endregion
        #region public methods
        public int CurrentGroupIndex
        {
            get { return mCurrentIndex; }
            set { mCurrentIndex = value; }
        }


        public CmdSetViewGroup(Action<object> actionDelegate, int initialGroupIndex, int groupIndex, string name)
        {
            mEnabled = true;
            ActionDelegate = actionDelegate;
            CurrentGroupIndex = initialGroupIndex;
            mIndex = groupIndex;
            mName = name;

        }


        public override string Name
        {
            get { return mName; }
        }

        public override IMenuItemBuilder CreateMenuItemBuilder()
        {
            // The check state is read only when the builder is created, so CurrentGroupIndex must
            // be updated before the menu is rebuilt. For example, with current 2 and own index 2
            // the item is Checked, and with current 1 it is Unchecked.
            return new CheckedMenuItemBuilder(this, (CurrentGroupIndex == mIndex) ? CheckState.Checked : CheckState.Unchecked);
        }

    

        /// <summary>
        /// Passes this command's own group index as a boxed int and leaves CurrentGroupIndex
        /// unchanged.
        /// </summary>
        public override void Execute(object sender, EventArgs e)
        {

            if (ActionDelegate != null)
            {
                ActionDelegate(mIndex);
            }
        }
        #endregion
    }
}
