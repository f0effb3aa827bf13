using System.Diagnostics.CodeAnalysis;
using ZenraRo.FunctionBus;
using ServiceImpl = ZenraRo.FBTypeLibGenerator.ServiceGenerator.ServiceAccessor;

namespace ZenraRo.FBTypeLibGenerator
{
    /// <summary>
    /// Block generator helper for services bound to SOME/IP
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class SomeIPBindingGenerator : ServiceGenerator.ServiceBindingBlockGeneratorHelper
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SomeIPBindingGenerator() : base("ZenraRo.FBTypeLibGenerator.Templates.SomeIPBinding.txt") { }

        /// <summary>
        /// Name getter
        /// </summary>
        public override string Name
        {
            get { return "SomeIP"; }
        }

        public override string ServiceInterfaceAdditions(ServiceImpl svc)
        {
            return mTemplateEngine.InstantiateTemplate("SomeIPServiceInterface", svc).ToString();
        }

        /// <summary>
        /// Code for container class addition to add a member for the service
        /// </summary>
        public override string SystemContextClassAdditions(ServiceImpl svc)
        {
            return mTemplateEngine.InstantiateTemplate("SomeIPSystemContextClass", svc).ToString();
        }
    }
}
