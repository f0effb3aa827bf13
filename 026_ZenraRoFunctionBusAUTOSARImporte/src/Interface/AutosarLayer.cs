/*
 * Bit flags for two AUTOSAR layers, with distinct bits so both combine as 3.
 */
using System;

namespace ZenraRo.FunctionBus.AUTOSARImporter.Interface
{
    [Flags]
    public enum AutosarLayer
    {
        Communication = 1,
        SWC = 2
    }
}
