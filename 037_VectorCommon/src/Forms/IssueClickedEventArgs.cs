/*
 * Carries the clicked validation issue to event handlers; only code in the same assembly can
 * construct one, and Issue cannot be reassigned afterwards.
 */
using System;

namespace Vector.Common.Forms
{
    public class IssueClickedEventArgs : EventArgs
    {
        #region Properties

        public IValidationIssue Issue { get; private set; }

        #endregion Properties

        #region Life Cycle

        internal IssueClickedEventArgs(IValidationIssue issue)
        {
            Issue = issue;
        }

        #endregion Life Cycle
    }
}
