/*
 * Abstracts one system variable data type. It builds a definition parameter from a range, a
 * read-only flag and an optional struct handle, and converts values to and from strings,
 * optionally in hexadecimal.
 */
using System;
using ZenraRo.SystemVariables;

namespace ZenraRo.XCPConfigurator.SysVar.SVDataTypes
{
    interface ISVDataType
    {
        SVDataType DataType { get; }

        SVDefinitionParameter CreateSVDefinitionParameter(VSysVar sysVar, double svMin, double svMax, Boolean svReadOnly, string structDefintionHandle = "");

        String GetSysVarValue(VSysVar sysVar, bool isHexadecimal, object value);

        void SetSysVarValue(VSysVar sysVar, IValueElement sysvarvalueElement, string value, Boolean isHexadecimal); 
    }
}
