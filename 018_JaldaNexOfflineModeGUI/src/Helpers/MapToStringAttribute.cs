using System;

namespace JaldaNex.OfflineMode.GUI.Helpers
{
    /// <summary>
    /// Ties an enumeration value to a text resource (a static string property of the resource class).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    internal sealed class MapToStringAttribute : Attribute
    {
        public MapToStringAttribute(string resourceName, Type resourceType)
        {
            ResourceName = resourceName;
            ResourceType = resourceType;
        }

        public string ResourceName { get; private set; }

        public Type ResourceType { get; private set; }
    }
}
