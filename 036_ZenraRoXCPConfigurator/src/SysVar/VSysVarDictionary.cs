using System.Collections.Generic;
using ZenraRo.XCPConfigurator.Database;

namespace ZenraRo.XCPConfigurator.SysVar
{
    /// <summary>
    /// System Variable Dictionary
    /// List of VSysVar connected to signals
    /// </summary>
    class VSysVarDictionary : Dictionary<VDatabaseSignal, VSysVar>
    {
        public VSysVarDictionary()
            : base()
        {
        }
    }
}
