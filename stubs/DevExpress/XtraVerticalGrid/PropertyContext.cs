// Stand-in for the type-descriptor context a DevExpress vertical grid hands to a property's converter (third-party
// DevExpress): the record and the property of the cell.
using System;
using System.ComponentModel;

namespace DevExpress.XtraVerticalGrid
{
    public class PropertyContext : ITypeDescriptorContext
    {
        public PropertyContext(object instance, PropertyDescriptor propertyDescriptor)
        {
            Instance = instance;
            PropertyDescriptor = propertyDescriptor;
        }

        public IContainer Container => null;
        public object Instance { get; }
        public PropertyDescriptor PropertyDescriptor { get; }

        public object GetService(Type serviceType)
        {
            return null;
        }

        public void OnComponentChanged()
        {
        }

        public bool OnComponentChanging()
        {
            return true;
        }
    }
}
