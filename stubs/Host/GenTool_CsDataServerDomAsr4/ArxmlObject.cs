// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): one object of the model; its interface
// members read the ARXML element it stands for (see ArxmlDomain.Read).
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Xml.Linq;

namespace GenTool_CsDataServerDomAsr4
{
    internal class ArxmlObject : RealProxy, IRemotingTypeInfo
    {
        private readonly ArxmlDomain mDomain;
        private readonly XElement mElement;
        private readonly Type mType;

        public ArxmlObject(ArxmlDomain domain, XElement element, Type type) : base(typeof(MarshalByRefObject))
        {
            mDomain = domain;
            mElement = element;
            mType = type;
        }

        internal XElement Element
        {
            get { return mElement; }
        }

        internal ArxmlDomain Domain
        {
            get { return mDomain; }
        }

        public string TypeName
        {
            get { return mType.FullName; }
            set { }
        }

        public bool CanCastTo(Type fromType, object o)
        {
            return fromType.IsAssignableFrom(mType) || fromType == typeof(object);
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            var method = (MethodInfo)call.MethodBase;
            object result = null;
            switch (method.Name)
            {
                case "Equals":
                    result = ReferenceEquals(GetTransparentProxy(), call.Args[0]);
                    break;
                case "GetHashCode":
                    result = RuntimeHelpers.GetHashCode(mElement);
                    break;
                case "ToString":
                    result = ArxmlDomain.PathOf(mElement);
                    break;
                case "Find":
                    result = mDomain.Read(mDomain.Resolve((string)call.Args[0]) ?? new XElement("NONE"), "Self", method.ReturnType);
                    break;
                case "GetType":
                    result = mType;
                    break;
                default:
                    if (method.Name.StartsWith("get_"))
                    {
                        result = mDomain.Read(mElement, method.Name.Substring(4), method.ReturnType);
                    }
                    else if (method.ReturnType != typeof(void) && method.ReturnType.IsValueType)
                    {
                        result = Activator.CreateInstance(method.ReturnType);
                    }
                    break;
            }
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }
}
