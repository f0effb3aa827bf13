/*
 * Replaces, for one object only, the type descriptor that TypeDescriptor hands out. Install wraps
 * the object's current descriptor in a DynamicCustomTypeDescriptor, registers a provider that
 * returns the wrapper for that instance, and returns the wrapper so the caller can add properties
 * to it. Other instances fall through to the previous provider.
 */
using System;
using System.ComponentModel;

namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Installs a type description provider for one object, so that TypeDescriptor reports the
    /// properties added to its DynamicCustomTypeDescriptor.
    /// </summary>
    public static class ProviderInstaller
    {
        public static DynamicCustomTypeDescriptor Install(object instance)
        {
            TypeDescriptionProvider parentProvider = TypeDescriptor.GetProvider(instance);
            ICustomTypeDescriptor parentDescriptor = parentProvider.GetTypeDescriptor(instance);
            DynamicCustomTypeDescriptor descriptor = new DynamicCustomTypeDescriptor(parentDescriptor, instance);
            // AddProvider puts the new provider on top of the existing one. If Install is called
            // twice for one object, the newer wrapper wins and wraps the older one.
            TypeDescriptor.AddProvider(new DynamicTypeDescriptionProvider(parentProvider, descriptor), instance);
            return descriptor;
        }

        private class DynamicTypeDescriptionProvider : TypeDescriptionProvider
        {
            private readonly DynamicCustomTypeDescriptor mDescriptor;

            public DynamicTypeDescriptionProvider(TypeDescriptionProvider parent, DynamicCustomTypeDescriptor descriptor)
                : base(parent)
            {
                mDescriptor = descriptor;
            }

            public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
            {
                // Only the instance Install was given, compared with ==, gets the custom
                // descriptor. Every other request goes to the parent provider.
                return instance == mDescriptor.Component ? mDescriptor : base.GetTypeDescriptor(objectType, instance);
            }
        }
    }
}
