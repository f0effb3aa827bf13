// Stand-in for the host's Function Bus list helpers (namespace JaldaNex): finds an object of a list by its name.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace JaldaNex
{
    public static class FunctionBusObjectListExtensions
    {
        /// <summary>
        /// The first element whose Name is the given name; null where there is none.
        /// </summary>
        public static T FindFirstElement<T>(this ZenraRo.FunctionBus.IList<T> list, string name) where T : class
        {
            return list.FirstOrDefault(element => element != null && Equals(GetName(element), name));
        }

        private static object GetName(object element)
        {
            PropertyInfo property = element.GetType().GetProperty("Name");
            return property == null ? null : property.GetValue(element, null);
        }
    }
}
