// Stand-in for the host's service locator (namespace ApplicationSeed): the host registers its services by type and the
// parts look them up with GetService.
using System;
using System.Collections.Generic;

namespace ApplicationSeed
{
    /// <summary>
    /// Gives the parts the services of the host application.
    /// </summary>
    public static class ApplicationAccess
    {
        private static readonly Dictionary<Type, object> sServices = new Dictionary<Type, object>();

        /// <summary>
        /// Returns the service registered for the type, or null.
        /// </summary>
        public static object GetService(Type serviceType)
        {
            lock (sServices)
            {
                return serviceType != null && sServices.TryGetValue(serviceType, out object service) ? service : null;
            }
        }

        /// <summary>
        /// Registers (or, with null, removes) the service for the type; the host does this at its start.
        /// </summary>
        public static void RegisterService(Type serviceType, object service)
        {
            lock (sServices)
            {
                if (service == null)
                {
                    sServices.Remove(serviceType);
                }
                else
                {
                    sServices[serviceType] = service;
                }
            }
        }
    }
}
