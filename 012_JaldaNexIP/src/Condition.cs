using System;
using System.Collections.Generic;
using JaldaNex.IP.Protocols;

namespace JaldaNex.IP
{
    /// <summary>
    /// A custom filter condition: the items that all have to match.
    /// </summary>
    [Serializable]
    public class Condition
    {
        private List<ConditionItem> mItems = new List<ConditionItem>();

        /// <summary>
        /// The condition items
        /// </summary>
        public List<ConditionItem> Items
        {
            get { return mItems; }
        }

        /// <summary>
        /// Links each item to the token definition of the given token manager that has its
        /// designator; an item whose token the manager does not know keeps its definition.
        /// </summary>
        /// <param name="tokenManager">The token manager of the application channel</param>
        public void Resolve(ITokenManager tokenManager)
        {
            if (tokenManager == null)
                return;
            foreach (ConditionItem item in mItems)
            {
                if (item.Token == null)
                    continue;
                TokenDefinition definition = tokenManager.FindDefinition(item.Token.Designator) as TokenDefinition;
                if (definition != null)
                    item.Token = definition;
            }
        }
    }
}
