/*
 * Holds the fixed separator strings and member names that make up object paths in the model.
 */
namespace ZenraRo.FunctionBus
{
    /// <summary>
    /// Separators and fixed member names of the object paths of the model.
    /// </summary>
    public static class PathSeparators
    {
        /// <summary>
        /// These are const, so each value is copied into every assembly that reads it at compile
        /// time, and a change here reaches those callers only after they are rebuilt.
        /// </summary>
        public const string cNamespaceSeparator = "::";
        public const string cMemberSeparator = ".";
        public const string cPortSeparator1 = "[";
        public const string cPortSeparator2 = "]";
        public const string cCOSideSeparator = "@";
        public const string cClientSideIndicator = "Client";
        public const string cServerSideIndicator = "Server";
        public const string cTxSideIndicator = "Tx";
        public const string cRxSideIndicator = "Rx";
        public const string cFieldGetterName = "Get";
        public const string cFieldSetterName = "Set";
        public const string cFieldNotificationName = "Notification";
        public const string cReturnValueMemberName = "ReturnValue";
        public const string cReturnDelayMemberName = "ReturnDelay";
        public const string cInOutBehaviorMemberName = "InOutBehavior";
        public const string cInOutValueMemberName = "InOutValue";
    }
}
