using System.Diagnostics.CodeAnalysis;
using ZenraRo.FunctionBus;
using ServiceImpl = ZenraRo.FBTypeLibGenerator.ServiceGenerator.ServiceAccessor;

namespace ZenraRo.FBTypeLibGenerator
{
    /// <summary>
    /// Block generator helper 
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class AbstractBindingGenerator : ServiceGenerator.ServiceBindingBlockGeneratorHelper
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AbstractBindingGenerator() : base("ZenraRo.FBTypeLibGenerator.Templates.AbstractBinding.txt") { } 

        /// <summary>
        /// Name getter
        /// </summary>
        public override string Name
        {
            // This name identifies the binding among the service binding block generators.
            get { return "Abstract"; }
        }

        public override string ServiceInterfaceAdditions(ServiceGenerator.ServiceAccessor svc)
        {
            // Each addition instantiates a named template from the AbstractBinding template set
            // with the service accessor as its model.
            return mTemplateEngine.InstantiateTemplate("AbstractServiceInterface",svc).ToString();
        }
        /// <summary>
        /// Code for producing dynamic consumer ports
        /// </summary>
        public override string DynamicConsumerPortAdditions(ServiceImpl svc)
        {
            return mTemplateEngine.InstantiateTemplate("AbstractConsumedServiceAccessImpl",svc).ToString();
        }

        /// <summary>
        /// Code for producing statuc consumer port access
        /// </summary>
        public override string ConsumerPortStaticAdditions(ServiceImpl svc)
        {
            return mTemplateEngine.InstantiateTemplate("AbstractConsumedServiceStaticAccess", svc).ToString();
        }

        /// <summary>
        /// Block generator helper for consumer port adaptions
        /// </summary>
        public override string ConsumerPortAdditions(ServiceImpl svc, ServiceImpl.PortPairMethodAccessor portPair)
        {
            // Uses the same template as DynamicConsumerPortAdditions and ignores portPair, so the
            // output does not vary per port pair.
            return mTemplateEngine.InstantiateTemplate("AbstractConsumedServiceAccessImpl",svc).ToString();
        }

        /// <summary>
        /// Additions for adding the interface suffix
        /// </summary>
        public override string ConsumerPortInterfaceAdditions(ServiceImpl svc)
        {
            return mTemplateEngine.InstantiateTemplate("AbstractConsumedServiceAccessInterface",svc).ToString();
        }

        /// <summary>
        /// Code for container class addition to add a member for the service
        /// </summary>
        public override string SystemContextClassAdditions(ServiceImpl svc)
        {
            return mTemplateEngine.InstantiateTemplate("AbstractSystemContextClass",svc).ToString();
        }

        /// <summary>
        /// Code for container class addition to add a member for the service
        /// </summary>
        public override string SystemContextAccess(ServiceImpl svc)
        {
            // The instance and static system context accessors come from separate templates so the
            // two forms can differ.
            return mTemplateEngine.InstantiateTemplate("AbstractSystemContextAccess", svc).ToString();
        }

        /// <summary>
        /// Code for container class addition to add a member for the service
        /// </summary>
        public override string SystemContextAccessStatic(ServiceImpl svc)
        {
            return mTemplateEngine.InstantiateTemplate("AbstractSystemContextAccessStatic", svc).ToString();
        }

    }
}
