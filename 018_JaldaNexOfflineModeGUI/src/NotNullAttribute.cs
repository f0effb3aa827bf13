using System;

namespace JaldaNex.OfflineMode.GUI
{
    /// <summary>
    /// Marks a parameter that must not be null (a hint for code analysis only).
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.ReturnValue)]
    internal sealed class NotNullAttribute : Attribute
    {
    }
}
