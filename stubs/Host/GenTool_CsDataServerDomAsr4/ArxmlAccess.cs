// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): lets the analysis model stand-in reach the
// ARXML element behind a model object.
using System.Runtime.Remoting;
using System.Xml.Linq;

namespace GenTool_CsDataServerDomAsr4
{
    internal static class ArxmlAccess
    {
        internal static XElement ElementOf(object modelObject)
        {
            var proxy = modelObject != null && RemotingServices.IsTransparentProxy(modelObject) ? RemotingServices.GetRealProxy(modelObject) as ArxmlObject : null;
            return proxy != null ? proxy.Element : null;
        }

        internal static object ObjectOf(object anyModelObject, XElement element, System.Type type)
        {
            var proxy = RemotingServices.GetRealProxy(anyModelObject) as ArxmlObject;
            return proxy.Domain.Wrap(element, type);
        }

        internal static XElement Resolve(object anyModelObject, string path)
        {
            var proxy = RemotingServices.GetRealProxy(anyModelObject) as ArxmlObject;
            return proxy.Domain.Resolve(path);
        }
    }
}
