/*
 * Abstract base for the filter block's menu commands. Subclasses supply the label, build their
 * menu item and implement Execute. The protected mEnabled field, written by derived constructors,
 * backs the Enabled property.
 */
using System;
using System.Windows.Forms;

namespace JaldaNex.FlexRay.FilterBlock
{
    abstract class CmdMenuBase : IMenuCommand, ICommand
    {
        #region public methods
        public abstract string Name
        {
            get;
        }

        public abstract IMenuItemBuilder CreateMenuItemBuilder();

        public abstract void Execute(object sender, EventArgs e);
        #endregion

        #region IMenuCommand Members
        protected bool mEnabled;
        public bool Enabled
        {
            get
            {
                return mEnabled;
            }
            set
            {
                mEnabled = value;
            }
        }

        #endregion
    }
}
