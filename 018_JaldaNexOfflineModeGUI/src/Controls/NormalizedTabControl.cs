/*
 * Turns the tab control's page-change notification into a plain EventHandler event: after the base
 * handling runs, SelectedTabPageIndexChanged is raised with the original sender and empty event
 * arguments.
 */
using System;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;

namespace JaldaNex.OfflineMode.GUI.Controls
{
    internal class NormalizedTabControl : XtraTabControl
    {
        #region Events

        /// <summary>
        /// Declared with 'new', so it hides the base member and subscribers only reach it through a
        /// reference typed as this class.
        /// </summary>
        public new event EventHandler SelectedTabPageIndexChanged;

        protected override void OnSelectedPageChanged(object sender, ViewInfoTabPageChangedEventArgs e)
        {
            base.OnSelectedPageChanged(sender, e);
            OnSelectedTabPageIndexChanged(sender, EventArgs.Empty);
        }

        protected virtual void OnSelectedTabPageIndexChanged(object sender, EventArgs eventArgs)
        {
            if (SelectedTabPageIndexChanged != null)
            {
                SelectedTabPageIndexChanged(sender, eventArgs);
            }
        }

        #endregion
    }
}
