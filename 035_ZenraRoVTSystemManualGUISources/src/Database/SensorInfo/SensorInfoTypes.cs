namespace ZenraRo.VTSystem.ManualGUI.Sources.Database.SensorInfo
{
    // Definition of SensorChannelType
    // made public to be used in the GUI
    public enum SensorChannelType
    {
        /// <summary>
        /// Unknown is 0, so it is the value of an unassigned SensorChannelType field.
        /// </summary>
        Unknown = 0,
        Psi5 = 1,
        Sent = 2
    }

    // Definition of SimulationModes    
    public enum SimulationModes
    {
        /// <summary>
        /// The values are explicit. Keep them stable wherever the number is stored or compared.
        /// </summary>
        Real = 0,
        Simulated = 1,
        Disabled = 2
    }

}
