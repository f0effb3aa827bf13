using System;
using System.Collections.Generic;

namespace JaldaNex.IP.Protocols
{
    /// <summary>
    /// The token definitions of an application channel, looked up by designator.
    /// </summary>
    public class TokenManager : ITokenManager
    {
        private readonly Dictionary<string, TokenDefinition> mDefinitions = new Dictionary<string, TokenDefinition>(StringComparer.Ordinal);

        /// <summary>
        /// Creates a token manager holding the given definitions
        /// </summary>
        public TokenManager(params TokenDefinition[] definitions)
        {
            foreach (TokenDefinition definition in definitions)
            {
                mDefinitions[definition.Designator] = definition;
            }
        }

        /// <summary>
        /// The token definition with the given designator, or null
        /// </summary>
        public TokenDefinition FindTokenDefinition(string designator)
        {
            TokenDefinition definition;
            if (designator != null && mDefinitions.TryGetValue(designator, out definition))
                return definition;
            return null;
        }

        /// <summary>
        /// See <see cref="ITokenManager.FindDefinition"/>.
        /// </summary>
        public ITokenDefinition FindDefinition(string designator)
        {
            return FindTokenDefinition(designator);
        }
    }
}
