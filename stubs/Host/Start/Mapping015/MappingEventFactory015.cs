// Host stand-in for part 015: the host's configured event factory; a system variable symbol gets a configured
// system variable over the application's variables, any other symbol none.
using System;
using System.Linq;
using JaldaNex;
using ZenraRo.SystemVariables;

namespace HostStart.Mapping015
{
    public class MappingEventFactory015 : ConfiguredEventFactoryBase
    {
        private readonly MappingApplication015 mApplication;

        public MappingEventFactory015(MappingApplication015 application)
        {
            mApplication = application;
        }

        public override IConfiguredEvent Create(SymbolSelectionItem symbolicData)
        {
            if (symbolicData == null || symbolicData.ItemType != SymbolItemType.SysVar)
            {
                return null;
            }
            ISystemVariable variable = mApplication.SystemVariables.Variables.FirstOrDefault(v => v.FullName == symbolicData.FullName)
                ?? mApplication.SystemVariables.Variables.FirstOrDefault(v => v.FullName.EndsWith("::" + symbolicData.Name) || v.FullName == symbolicData.Name);
            return variable == null ? null : new ConfiguredSysVar015(symbolicData, variable);
        }
    }
}
