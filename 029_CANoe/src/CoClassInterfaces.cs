namespace CANoe
{
    // Coclass interfaces: the second entry of each coclass's base list, named like the coclass
    // without "Class". Each derives from the coclass's first (default) interface and adds nothing.
    // Their interface IDs are not given by this code, so none is marked ComImport.

    /// <summary>
    /// Coclass interface of the server coclass.
    /// </summary>
    public interface CANoeServer : IMeasurement
    {
    }

    /// <summary>
    /// Coclass interface of CAPLFunctionClass.
    /// </summary>
    public interface CAPLFunction : ICAPLFunction2
    {
    }

    /// <summary>
    /// Coclass interface of CANControllerClass.
    /// </summary>
    public interface CANController : ICANController4
    {
    }

    /// <summary>
    /// Coclass interface of ChannelMappingClass.
    /// </summary>
    public interface ChannelMapping : IChannelMapping
    {
    }

    /// <summary>
    /// Coclass interface of ConfigurationClass.
    /// </summary>
    public interface Configuration : IConfiguration15
    {
    }

    /// <summary>
    /// Coclass interface of DatabaseSetupClass.
    /// </summary>
    public interface DatabaseSetup : IDatabaseSetup2
    {
    }

    /// <summary>
    /// Coclass interface of EnvironmentInfoClass.
    /// </summary>
    public interface EnvironmentInfo : IEnvironmentInfo
    {
    }

    /// <summary>
    /// Coclass interface of ExporterClass.
    /// </summary>
    public interface Exporter : IExporter3
    {
    }

    /// <summary>
    /// Coclass interface of FDXControlClass.
    /// </summary>
    public interface FDXControl : IFDXControl
    {
    }

    /// <summary>
    /// Coclass interface of GeneralSetupClass.
    /// </summary>
    public interface GeneralSetup : IGeneralSetup7
    {
    }

    /// <summary>
    /// Coclass interface of MostApplicationFilterClass.
    /// </summary>
    public interface MostApplicationFilter : IMostApplicationFilter
    {
    }

    /// <summary>
    /// Coclass interface of MostDisassemblerClass.
    /// </summary>
    public interface MostDisassembler : IMostDisassembler
    {
    }

    /// <summary>
    /// Coclass interface of PanelSetupClass.
    /// </summary>
    public interface PanelSetup : IPanelSetup3
    {
    }

    /// <summary>
    /// Coclass interface of ReportFilterSettingsClass.
    /// </summary>
    public interface ReportFilterSettings : IReportFilterSettings2
    {
    }

    /// <summary>
    /// Coclass interface of TestConfigurationReportClass.
    /// </summary>
    public interface TestConfigurationReport : ITestConfigurationReport4
    {
    }

    /// <summary>
    /// Coclass interface of TestConfigurationReportFilterSettingsClass.
    /// </summary>
    public interface TestConfigurationReportFilterSettings : ITestConfigurationReportFilterSettings
    {
    }

    /// <summary>
    /// Coclass interface of TestConfigurationSettingsClass.
    /// </summary>
    public interface TestConfigurationSettings : ITestConfigurationSettings4
    {
    }

    /// <summary>
    /// Coclass interface of TestEnvironmentClass.
    /// </summary>
    public interface TestEnvironment : ITestEnvironment2
    {
    }

    /// <summary>
    /// Coclass interface of TestReportClass.
    /// </summary>
    public interface TestReport : ITestReport5
    {
    }

    /// <summary>
    /// Coclass interface of TestSetupClass.
    /// </summary>
    public interface TestSetup : ITestSetup
    {
    }

    /// <summary>
    /// Coclass interface of TestSetupFolderClass.
    /// </summary>
    public interface TestSetupFolder : ITestSetupFolder
    {
    }

    /// <summary>
    /// Coclass interface of TestUnitClass.
    /// </summary>
    public interface TestUnit : ITestUnit3
    {
    }

    /// <summary>
    /// Coclass interface of TestUnitReportClass.
    /// </summary>
    public interface TestUnitReport : ITestUnitReport3
    {
    }

    /// <summary>
    /// Coclass interface of ViewSynchronizationClass.
    /// </summary>
    public interface ViewSynchronization : IViewSynchronization2
    {
    }
}
