// Stand-in for DevExpress.XtraVerticalGrid.Data.DescriptorContext (third-party DevExpress): the type descriptor context of
// a property (for type converters).
using System;
using System.ComponentModel;

namespace DevExpress.XtraVerticalGrid.Data
{
    public class DescriptorContext : ITypeDescriptorContext
    {
        private readonly IServiceProvider mServiceProvider;

        public DescriptorContext(object instance, PropertyDescriptor propertyDescriptor, IServiceProvider serviceProvider)
        {
            Instance = instance;
            PropertyDescriptor = propertyDescriptor;
            mServiceProvider = serviceProvider;
        }

        public IContainer Container => null;
        public object Instance { get; }
        public PropertyDescriptor PropertyDescriptor { get; }

        public object GetService(Type serviceType)
        {
            return mServiceProvider?.GetService(serviceType);
        }

        public void OnComponentChanged()
        {
        }

        public bool OnComponentChanging()
        {
            return true;
        }

        /// <summary>The value of the property on the instance.</summary>
        public object Value
        {
            get { return PropertyDescriptor != null && Instance != null ? PropertyDescriptor.GetValue(Instance) : null; }
        }
    }
}
