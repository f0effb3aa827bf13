using System;
using System.Linq;

namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Provides a mechanism for a class such as ServiceContainer to provide services. 
    /// A Service refers not to a web service but, rather, to a storage mechanism or an extender,
    /// for example, that can enhance the functionality of a class. 
    /// </summary>
    public interface IServiceContainer
    {
        /// <summary>
        /// Gets the service instance instance of the specified type. 
        /// </summary>
        /// <param name="serviceType">A service provided by the container.</param>
        object GetService(Type serviceType);


        /// <summary>
        /// Adds the specified service to the service container.
        /// </summary>
        /// <param name="serviceType">A type that represents the service to add.</param>
        /// <param name="serviceInstance">
        /// An instance of a service object to add to the container of services.
        /// </param>
        void AddService(Type serviceType, object serviceInstance);


        /// <summary>
        /// Removes the specified service type from the service container.
        /// </summary>
        /// <param name="serviceType">A type that represents the service to remove.</param>
        void RemoveService(Type serviceType);
    }
}
