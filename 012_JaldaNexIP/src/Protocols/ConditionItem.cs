using System;

namespace JaldaNex.IP.Protocols
{
    /// <summary>
    /// One item of a filter condition: token, operation and value.
    /// </summary>
    [Serializable]
    public class ConditionItem
    {
        /// <summary>
        /// Creates an item of the given condition
        /// </summary>
        public ConditionItem(Condition condition, TokenDefinition token, Operation operation, IConditionValue value)
        {
            Condition = condition;
            Token = token;
            Operation = operation;
            Value = value;
        }

        /// <summary>
        /// The condition the item belongs to
        /// </summary>
        public Condition Condition { get; private set; }

        /// <summary>
        /// The token the item compares
        /// </summary>
        public TokenDefinition Token { get; set; }

        /// <summary>
        /// The comparison
        /// </summary>
        public Operation Operation { get; set; }

        /// <summary>
        /// The value compared with
        /// </summary>
        public IConditionValue Value { get; set; }
    }
}
