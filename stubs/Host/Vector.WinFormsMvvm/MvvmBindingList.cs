// Stand-in for the maker's Windows Forms MVVM library (namespace Vector.WinFormsMvvm): a binding list whose new rows
// are made by commands.
using System.ComponentModel;

namespace Vector.WinFormsMvvm
{
    public class MvvmBindingList<T> : BindingList<T>
    {
        private readonly ICommand mAddNewCommand;
        private readonly ICommand mCancelNewCommand;

        public MvvmBindingList(ICommand addNewCommand, ICommand cancelNewCommand)
        {
            mAddNewCommand = addNewCommand;
            mCancelNewCommand = cancelNewCommand;
            AllowNew = true;
        }

        /// <summary>
        /// Runs the add command; the item it made (the last one) is the new row.
        /// </summary>
        protected override object AddNewCore()
        {
            int count = Count;
            if (mAddNewCommand.CanExecute(null))
            {
                mAddNewCommand.Execute(null);
            }
            return Count > count ? (object)this[Count - 1] : null;
        }

        public override void CancelNew(int itemIndex)
        {
            if (mCancelNewCommand.CanExecute(itemIndex))
            {
                mCancelNewCommand.Execute(itemIndex);
            }
            base.CancelNew(itemIndex);
        }

        public MvvmBindingList(System.Collections.Generic.IList<T> list, ICommand addNewCommand, ICommand cancelNewCommand)
            : base(list)
        {
            mAddNewCommand = addNewCommand;
            mCancelNewCommand = cancelNewCommand;
            AllowNew = true;
        }
    }
}
