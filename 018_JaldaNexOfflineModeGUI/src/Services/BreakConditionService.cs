namespace JaldaNex.OfflineMode.GUI.Services
{
    using System;
    using Interfaces;
    using Models.Interfaces;

    /// <summary>
    /// Class used to retrieve a copy of the break conditions from the main component and to
    /// make the main component let the user define break conditions.
    /// </summary>
    internal class BreakConditionService : IBreakConditionService
    {
        private readonly IOfflineConfigProxy mProxy;

        /// <summary>
        /// Constructor
        /// </summary>
        public BreakConditionService(IOfflineConfigProxy proxy)
        {
            // The proxy is required, because every call of this service is forwarded to it.
            if (proxy == null)
            {
                throw new ArgumentNullException(Helpers.GeneralUtil.GetMemberName(() => proxy));
            }

            mProxy = proxy;
        }

        /// <summary>
        /// Returns whatever the proxy returns, unchanged.
        /// </summary>
        public IBreakCondition GetCurrentConditionTree()
        {
            return mProxy.GetBreakConditions();
        }

        /// <summary>
        /// Returns the proxy's result for the edit, which the proxy decides and reports.
        /// </summary>
        public bool LetUserDefineConditionTree()
        {
            return mProxy.LetUserEditBreakConditions();
        }
    }
}
