/*
 * Declares parameterless delegate types for configuration close and system-variable-definition
 * change handlers; COM cannot see either.
 */
namespace CANoe
{
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IConfigurationEvents_OnCloseEventHandler();

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IConfigurationEvents_OnSystemVariablesDefinitionChangedEventHandler();
}
