/*
 * Three internal kinds of PDF metadata: Simple, Enum, Unknown.
 */
using System;

namespace ZenraRo.VTSystem.ManualGUI.Sources.DocGen.PDF
{
    internal enum PDFMetaDataType
    {
        Simple,
        Enum,
        Unknown
    }

}
