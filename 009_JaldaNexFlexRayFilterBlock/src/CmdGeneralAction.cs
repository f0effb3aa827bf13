/*
 * A generic menu command whose label is fixed at construction and whose execution invokes the
 * supplied callback with a null argument.
 */
using System;
using JaldaNex.FlexRay.FilterBlock;

namespace JaldaNex.FlexRay.FilterBlock
{
    class CmdGeneralAction : CmdMenuBase
    {
        #region private members
         private Action<object> ActionDelegate;
        private string mName;        
        #endregion

        #region public methods
        /// <summary>
        /// The inherited mEnabled field is not set here, so Enabled stays false until it is
        /// assigned through the property.
        /// </summary>
        public CmdGeneralAction(string name, Action<object> actionDelegate)
        {
            ActionDelegate = actionDelegate;
            mName = name;
        }

        public override string Name
        {
            get { return mName; }

        }

        public override IMenuItemBuilder CreateMenuItemBuilder()
        {
            return new MenuItemBuilder(this);
        }


        public override void Execute(object sender, EventArgs e)
        {

            if (ActionDelegate != null)
            {
                ActionDelegate(null);
            }
        }
        #endregion
    }
}
