/*
 * Passes help requests through to the host application: the constructor rejects a null host and
 * keeps it, and ShowHelpTopic forwards the topic id unchanged to the host's ShowHelp.
 */
using System;
using System.Linq.Expressions;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Services
{
    internal class OnlineHelpService : IOnlineHelpService
    {
        public OnlineHelpService(IApplication hostApplication)
        {
            if (hostApplication == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => hostApplication));
            }
            mHostApplication = hostApplication;
        }

        #region Implementation of IOnlineHelpService

        public void ShowHelpTopic(uint helpTopicId)
        {
            mHostApplication.ShowHelp(helpTopicId);
        }

        #endregion Implementation of IOnlineHelpService

        #region Private field

        /// <summary>
        /// Set once in the constructor and non-null from then on.
        /// </summary>
        private IApplication mHostApplication;

        #endregion Private field
    }
}
