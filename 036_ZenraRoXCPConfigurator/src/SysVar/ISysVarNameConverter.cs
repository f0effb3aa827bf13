/*
 * Takes a signal name through Convert and exposes a system variable name and sub-namespace.
 */
using System;

namespace ZenraRo.XCPConfigurator.SysVar
{
    internal interface ISysVarNameConverter
    {
        void Convert(string signalName);
        string SVName { get;}
        string SVSubNameSpace { get;}
    }
}
