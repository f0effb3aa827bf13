/*
 * Describes a signal's system variable: whether it is a struct, its handles, namespace, data
 * member and axis member handles.
 */
using System;
using System.Collections.ObjectModel;

namespace ZenraRo.XCPConfigurator.Public
{
    public interface ISysVar
    {
        bool IsStruct { get; }
        Object ClientHandle { get; }
        string Handle { get; }

        string NameSpace { get; }
        string DataMemberHandle { get; }
        ReadOnlyCollection<String> AxisMemberHandles { get; }
    }
}
