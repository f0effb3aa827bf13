namespace CANoe
{
    /// <summary>
    /// Base of IApplication3. IApplication3 declares its members without "new", so none of them
    /// comes from here; the interface ID is not given by this code.
    /// </summary>
    public interface IApplication2
    {
    }

    /// <summary>
    /// Base of IGeneralSetup3, which declares the Channels accessors without "new"; the interface
    /// ID is not given by this code.
    /// </summary>
    public interface IGeneralSetup2
    {
    }

    /// <summary>
    /// Base of ITestSetupFolder, which declares ExecuteAll without "new"; the interface ID is not
    /// given by this code.
    /// </summary>
    public interface ITestSetupItem
    {
    }

    /// <summary>
    /// Default interface of TestUnitReportClass, which declares only ITestUnitReport members;
    /// the interface ID is not given by this code.
    /// </summary>
    public interface ITestUnitReport3
    {
    }

    /// <summary>
    /// Default interface of TestConfigurationReportClass, which declares only
    /// ITestConfigurationReport members; the interface ID is not given by this code.
    /// </summary>
    public interface ITestConfigurationReport4
    {
    }
}
