using System;

namespace JaldaNex.IP.Protocols
{
    /// <summary>
    /// A token of the protocol database, such as "ipv4.source".
    /// </summary>
    [Serializable]
    public class TokenDefinition : ITokenDefinition
    {
        /// <summary>
        /// Creates a token definition
        /// </summary>
        public TokenDefinition(string designator, string displayName, TokenFormat format)
        {
            Designator = designator;
            DisplayName = displayName;
            Format = format;
        }

        /// <summary>
        /// What the token manager looks the token up by
        /// </summary>
        public string Designator { get; private set; }

        /// <summary>
        /// The name shown to the user
        /// </summary>
        public string DisplayName { get; private set; }

        /// <summary>
        /// The format of the token's values
        /// </summary>
        public TokenFormat Format { get; private set; }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
