/*
 * Moves XCP configurations and measurement groups between the device model and files or XML
 * strings. Factory methods choose a concrete class from a CANwin version value or a lowercased
 * file extension, and return null when nothing matches. The nested cfg, lab and vsf readers scan
 * text line by line and look each name up in the device database. They create one measurement
 * group lazily and collect names they cannot resolve, while the matching writers emit the layouts
 * those readers parse. VXcpConfigurationReader parses XML, checks its version attribute and passes
 * the document to a version-specific reader such as VXcpConfigurationReader100, which rebuilds
 * devices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ZenraRo.XCPConfigurator.Application;
using ZenraRo.XCPConfigurator.Database;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Public;
using System.Windows.Forms;
using System.Xml;
using System.IO;

namespace ZenraRo.XCPConfigurator.Persistency
{
  internal partial class VXcpPeristencyFactory
  {
    /// <summary>
    /// Callers use the static members and the nested classes; the private constructor keeps the
    /// factory itself from being created outside.
    /// </summary>
    private VXcpPeristencyFactory()
    {
    }

    /// <summary>
    /// The caller gets both the memory stream and the XML writer and owns them. The stream writer
    /// has AutoFlush off, so the XML writer must be flushed before the memory stream holds the full
    /// text.
    /// </summary>
    static void CreateXMLWriter(out MemoryStream memoryStream, out XmlWriter xmlWriter)
    {
      memoryStream = new MemoryStream(2048);
      StreamWriter streamWriter = new StreamWriter(memoryStream, Encoding.Default);
      streamWriter.AutoFlush = false;
      xmlWriter = null;

      try
      {
        XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
        xmlWriterSettings.Indent = true;
        xmlWriterSettings.Encoding = Encoding.Default;
        // Every line break in the written XML becomes a single LF character.
        xmlWriterSettings.NewLineChars = "\n"; // the default '\r\n' gives a strange output XML file
        xmlWriter = XmlWriter.Create(streamWriter, xmlWriterSettings);
      }
      catch (Exception ex)
      {
        // Only failures from building the settings or the XmlWriter are wrapped as
        // VXcpPersistencyException here.
        throw new VXcpPersistencyException(ex.Message, ex);
      }
    }

    /// <summary>
    /// Returns null for any CANwin version other than eCANwin71, eCANwin82, eCANwin90 and
    /// eCurrentVersion. The persistency version number given to the writer comes from the version
    /// manager before the writer class is chosen.
    /// </summary>
    internal static IXcpConfigurationWriter CreateWriter(List<VDevice> deviceList, XcpCANwinVersion canwinVersion)
    {
      IXcpConfigurationWriter xcpConfigurationWriter = null;
      VXcpPersistencyVersion persistencyVersion = VXcpPersistencyVersionManager.Instance.GetVersion(canwinVersion);

      // eCANwin71 and eCANwin82 share the 82 writer, and eCANwin90 is served by the 85 writer.
      if (canwinVersion == XcpCANwinVersion.eCANwin71 || canwinVersion == XcpCANwinVersion.eCANwin82)
        xcpConfigurationWriter = new VXcpConfigurationWriter82(deviceList, persistencyVersion.GetPersistencyVersion());
      else if (canwinVersion == XcpCANwinVersion.eCANwin90)
        xcpConfigurationWriter = new VXcpConfigurationWriter85(deviceList, persistencyVersion.GetPersistencyVersion());
      else if (canwinVersion == XcpCANwinVersion.eCurrentVersion)
        xcpConfigurationWriter = new VXcpConfigurationWriter100(deviceList, persistencyVersion.GetPersistencyVersion());

      return xcpConfigurationWriter;
    }

    internal static IXcpConfigurationReader CreateReader(VDataManager dataManager)
    {
      return new VXcpConfigurationReader(dataManager);
    }
    /// <summary>
    /// The extension is lowercased before the ordinal compare, so "Group.LAB" and "Group.lab" both
    /// get a LabFileReader, and "a.XcpGrp" gets an XML reader. An unknown or missing extension
    /// returns null, so callers must check the result.
    /// </summary>
    internal static IMeasurementGroupImport CreateImportFileReader(string file, VDevice device)
    {
      IMeasurementGroupImport measurementGroupImport = null;
      string extension = Path.GetExtension(file).ToLowerInvariant();

      if (string.CompareOrdinal(extension, ".lab") == 0)
        measurementGroupImport = new LabFileReader(file, device);
      else if (string.CompareOrdinal(extension, ".cfg") == 0)
        measurementGroupImport = new CfgFileReader(file, device);
      else if (string.CompareOrdinal(extension, ".vsf") == 0)
        measurementGroupImport = new VsfFileReader(file, device);
      else if (string.CompareOrdinal(extension, ".xcpgrp") == 0)
        measurementGroupImport = new VXcpConfigurationReader(file, device);

      return measurementGroupImport;
    }

    /// <summary>
    /// This mirrors CreateImportFileReader. The text formats write from the signal instance list,
    /// while ".xcpgrp" writes the whole group object instead; only the lab writer also needs the
    /// device.
    /// </summary>
    internal static IMeasurementGroupExport CreateExportFileWriter(string file, VDevice device, VMeasurementGroup group, VSignalInstanceList signalInstanceList)
    {
      IMeasurementGroupExport measurementGroupExport = null;
      string extension = Path.GetExtension(file).ToLowerInvariant();

      if (string.CompareOrdinal(extension, ".lab") == 0)
        measurementGroupExport = new LabFileWriter(file, signalInstanceList, device);
      else if (string.CompareOrdinal(extension, ".cfg") == 0)
        measurementGroupExport = new CfgFileWriter(file, signalInstanceList);
      else if (string.CompareOrdinal(extension, ".vsf") == 0)
        measurementGroupExport = new VsfFileWriter(file, signalInstanceList);
      else if (string.CompareOrdinal(extension, ".xcpgrp") == 0)
        measurementGroupExport = new VXcpMeasurementGroupWriter(file, group);

      return measurementGroupExport;
    }

    /// <summary>
    /// Reads a semicolon-separated selection file. Each usable line starts with a signal name,
    /// followed by settings that the shared helper applies.
    /// </summary>
    class CfgFileReader : IMeasurementGroupImport
    {
      private string mFile;
      private VDevice mDevice;
      private VMeasurementGroup mNewMeasurementGroup;

      public CfgFileReader(string file, VDevice device)
      {
        mFile = file;
        mDevice = device;
      }

      /// <summary>
      /// Removes every brace from a name before it is reported, so "{Speed}" becomes "Speed". The
      /// database lookup itself uses the name with its braces.
      /// </summary>
      private string Convert(string signalName)
      {    //no '{' or '}' characters
        return  new string((from c in signalName
                          where c != '{' && c != '}'
                          select c).ToArray());
        
      }

      #region IMeasurementGroupImport Members

      /// <summary>
      /// The group is created only when the first known signal appears. If no line matches a
      /// database signal, no group is created and null is returned. Unknown names are appended to
      /// notFoundSignals, which the caller must supply as a non-null list.
      /// </summary>
      public VMeasurementGroup ImportMeasurementGroup(IList<string> notFoundSignals)
      {
        char[] delimiters = new char[] { ';' };
        string[] lineParts;

        StreamReader reader = new StreamReader(mFile);
        string line;
        while ((line = reader.ReadLine()) != null)
        {
          // With a limit of 5, the fifth part keeps any later semicolons. For example,
          // "Sig;a;b;c;d;e" splits into "Sig", "a", "b", "c" and "d;e".
          lineParts = line.Split(delimiters, 5);
          string name = lineParts[0];

          // Comment check
          if (name.StartsWith("//") || name.StartsWith("*") || name == string.Empty)
            continue;

          Database.VDatabaseSignal signal = mDevice.Database.FindSignal(name);
          if (signal != null)
          {
            // The lazy creation is shared by every following line, so all found signals land in
            // the same group.
            if (mNewMeasurementGroup == null)
            {
              // Name the measurement group after the cfg file,
              // possible name conflicts need to be resolved
              string measurementGroupName = Path.GetFileNameWithoutExtension(mFile);
              mNewMeasurementGroup = mDevice.CreateMeasurementGroup(measurementGroupName);
              // A null result means the file-based name could not be used. The device's default
              // group name is tried once more; if that also yields null, later signals are found
              // but not stored.
              if (mNewMeasurementGroup == null)
              {
                // Some measurement group with similar name exists.
                // Use the default group.
                measurementGroupName = mDevice.GetDefaultMeasurementGroupName();
                mNewMeasurementGroup = mDevice.CreateMeasurementGroup(measurementGroupName);
              }
            }

            if (mNewMeasurementGroup != null)
            {
              VSignalInstance signalInstance = mNewMeasurementGroup.GetSignalInstance(signal);
              // GetSignalInstance returns the group's instance for this database signal, and the
              // helper reads the remaining line parts into it.
              MeasurementGroupImportExportHelper.ImportSignalSettings(lineParts, signalInstance);
            }
          }
          else
          {
            notFoundSignals.Add(Convert(name));
          }
        }

        reader.Close();
        reader.Dispose();

        return mNewMeasurementGroup;
      }

      #endregion
    }

    /// <summary>
    /// Writes the cfg layout: two "//" lines and a "*" line, which CfgFileReader skips as comments,
    /// then the signal settings through the shared helper.
    /// </summary>
    class CfgFileWriter : IMeasurementGroupExport
    {
      private string mFile;
      private VSignalInstanceList mSignallist;

      public CfgFileWriter(string file, VSignalInstanceList signallist)
      {
        mFile = file;
        mSignallist = signallist;
      }

      #region IMeasurementGroupExport Members

      public void ExportMeasurementGroup()
      {
        StreamWriter writer = new StreamWriter(mFile);
        writer.WriteLine("// Selection file");
        // The version text from the callback provider only goes into the comment header.
        string CANoeVersion = VCallbackProvider.Instance.GetCANoeVersion();
        writer.WriteLine("// generated with : ZenraRo Version " + CANoeVersion);
        writer.WriteLine("* cfg-file-version : 1.0");
        writer.WriteLine();

        MeasurementGroupImportExportHelper.ExportSignalSettings(mSignallist, writer);

        writer.Close();
        writer.Dispose();
      }

      #endregion
    }

    /// <summary>
    /// Works like CfgFileReader, but it only skips lines that start with "[", which matches the
    /// section headers that LabFileWriter writes.
    /// </summary>
    class LabFileReader : IMeasurementGroupImport
    {
      private string mFile;
      private VDevice mDevice;
      private VMeasurementGroup mNewMeasurementGroup;

      public LabFileReader(string file, VDevice device)
      {
        mFile = file;
        mDevice = device;
      }

      private string Convert(string signalName)
      {                                     //no '{' or '}' characters
        return new string((from c in signalName
                           where c != '{' && c != '}'
                           select c).ToArray());
      }

      #region IMeasurementGroupImport Members

      public VMeasurementGroup ImportMeasurementGroup(IList<string> notFoundSignals)
      {
        char[] delimiters = new char[] { ';' };
        string[] lineParts;

        StreamReader reader = new StreamReader(mFile);
        string line;
        while ((line = reader.ReadLine()) != null)
        {
          lineParts = line.Split(delimiters, 5);
          string name = lineParts[0];

          // Empty lines are not skipped here. They reach FindSignal with an empty name, and if
          // that name is not found an empty entry is reported.
          if (name.StartsWith("["))
            continue;

          Database.VDatabaseSignal signal = mDevice.Database.FindSignal(name);
          if (signal != null)
          {
            if (mNewMeasurementGroup == null)
            {
              // Name the measurement group after the lab file,
              // possible name conflicts need to be resolved
              string measurementGroupName = Path.GetFileNameWithoutExtension(mFile);
              mNewMeasurementGroup = mDevice.CreateMeasurementGroup(measurementGroupName);

              if (mNewMeasurementGroup == null)
              {
                // Some measurement group with similar name exists.
                // Use the default group.
                measurementGroupName = mDevice.GetDefaultMeasurementGroupName();
                mNewMeasurementGroup = mDevice.CreateMeasurementGroup(measurementGroupName);
              }
            }

            if (mNewMeasurementGroup != null)
            {
              VSignalInstance signalInstance = mNewMeasurementGroup.GetSignalInstance(signal);
              MeasurementGroupImportExportHelper.ImportSignalSettings(lineParts, signalInstance);
            }
          }
          else
          {
            notFoundSignals.Add(Convert(name));
          }
        }

        reader.Close();
        reader.Dispose();

        return mNewMeasurementGroup;
      }

      #endregion
    }

    /// <summary>
    /// Needs the device so the second header line can name the device section.
    /// </summary>
    class LabFileWriter : IMeasurementGroupExport
    {
      private string mFile;
      private VSignalInstanceList mSignallist;
      private VDevice mDevice;

      public LabFileWriter(string file, VSignalInstanceList signalList, VDevice device)
      {
        mFile = file;
        mSignallist = signalList;
        mDevice = device;
      }

      #region IMeasurementGroupExport Members

      public void ExportMeasurementGroup()
      {
        StreamWriter writer = new StreamWriter(mFile);
        // Both bracketed headers are skipped on import by LabFileReader, and the signal lines
        // follow them.
        writer.WriteLine("[#GLOBAL#]");
        writer.WriteLine("[" + mDevice.Name + "]");

        MeasurementGroupImportExportHelper.ExportSignalSettings(mSignallist, writer);

        writer.Close();
        writer.Dispose();
      }

      #endregion
    }

    /// <summary>
    /// Reads a file of bracketed signal entries. Only the name inside each entry is used, and a
    /// found signal is just switched on, with no other settings applied.
    /// </summary>
    class VsfFileReader : IMeasurementGroupImport
    {
      private string mFile;
      private VDevice mDevice;
      private VMeasurementGroup mNewMeasurementGroup;

      public VsfFileReader(string file, VDevice device)
      {
        mFile = file;
        mDevice = device;
      }

      private string Convert(string signalName)
      {   //no '{' or '}' characters
        return new string((from c in signalName
                           where c != '{' && c != '}'
                           select c).ToArray());
      }

      #region IMeasurementGroupImport Members

      public VMeasurementGroup ImportMeasurementGroup(IList<string> notFoundSignals)
      {
        StreamReader reader = new StreamReader(mFile);
        string line;

        while ((line = reader.ReadLine()) != null)
        {
          // Lines without a leading "[" are ignored, including the "//" header lines that
          // VsfFileWriter writes.
          if (line.StartsWith("[") && line != string.Empty)
          {
            // Has the following form: [name;num;mem;inx], where
            // name is our signal identifier, num is the array entry
            // mem is either -1,0 or 1, indicating the absence or presence of  
            // the extra condition "memberof struct" in the event list for this signal
            // (see. sample CCP application in CANoe) 
            // inx is an index of the signal in the signal list of the 
            // measurement checkbox (is is not used in the XCP measurement dialogs).
            // Therefore we have to hack here. 
            string signalId = line.TrimStart('[');
            // The outer brackets are trimmed and any ;num;mem;inx suffix is dropped, so only the
            // name is passed to FindSignal.
            signalId = signalId.TrimEnd(']');
            // For example, "[Speed;0;-1;3]" becomes "Speed;0;-1;3" after trimming, then "Speed"
            // after the split.
            signalId = signalId.Split(';')[0];

            Database.VDatabaseSignal signal = mDevice.Database.FindSignal(signalId);
            if (signal != null)
            {
              if (mNewMeasurementGroup == null)
              {
                // Name the measurement group after the vsf file,
                // possible name conflicts need to be resolved
                string measurementGroupName = Path.GetFileNameWithoutExtension(mFile);
                mNewMeasurementGroup = mDevice.CreateMeasurementGroup(measurementGroupName);

                if (mNewMeasurementGroup == null)
                {
                  // Some measurement group with similar name exists.
                  // Use the default group.
                  measurementGroupName = mDevice.GetDefaultMeasurementGroupName();
                  mNewMeasurementGroup = mDevice.CreateMeasurementGroup(measurementGroupName);
                }
              }

              if (mNewMeasurementGroup != null)
              {
                VSignalInstance signalInstance = mNewMeasurementGroup.GetSignalInstance(signal);
                if (signalInstance != null)
                {
                  // Only the Enabled flag is set from a vsf entry, so the other signal settings
                  // keep whatever values the group instance already has.
                  signalInstance.Enabled = true;
                }
              }
            }
            else
            {
              notFoundSignals.Add(Convert(signalId));
            }
          }
        }
        reader.Close();
        reader.Dispose();

        return mNewMeasurementGroup;
      }

      #endregion
    }

    /// <summary>
    /// Writes one "[name]" line for each enabled signal instance, which is the form VsfFileReader
    /// parses back; disabled signals are left out.
    /// </summary>
    class VsfFileWriter : IMeasurementGroupExport
    {
      private string mFile;
      private VSignalInstanceList mSignallist;

      public VsfFileWriter(string file, VSignalInstanceList signallist)
      {
        mFile = file;
        mSignallist = signallist;
      }

      #region IMeasurementGroupExport Members

      public void ExportMeasurementGroup()
      {
        StreamWriter writer = new StreamWriter(mFile);
        writer.WriteLine("// Selection file");
        string CANoeVersion = VCallbackProvider.Instance.GetCANoeVersion();
        writer.WriteLine("// generated with : ZenraRo Version " + CANoeVersion);
        writer.WriteLine();

        if (mSignallist.Count > 0)
        {
          foreach (VSignalInstance signal in mSignallist)
          {
            if (signal.Enabled == true)
            {
              writer.WriteLine("[" + signal.Name + "]");
            }
          }
        }

        writer.Close();
        writer.Dispose();
      }

      #endregion
    }

    /// <summary>
    /// Serves two roles depending on the constructor. With a data manager it reads a whole
    /// configuration from a string. With a file and a device it imports one measurement group from
    /// an .xcpgrp file.
    /// </summary>
    class VXcpConfigurationReader : IXcpConfigurationReader, IMeasurementGroupImport
    {
      private VDataManager mDataManager;
      private string mFile;
      private VDevice mDevice;

      /// <summary>
      /// The empty file and null device make ImportMeasurementGroup return null for instances built
      /// this way.
      /// </summary>
      public VXcpConfigurationReader(VDataManager dataManager)
      {
        mDataManager = dataManager;
        mFile = string.Empty;
        mDevice = null;
      }
      /// <summary>
      /// The data manager stays null, so ReadXcpConfigurationFromString needs the other
      /// constructor.
      /// </summary>
      public VXcpConfigurationReader(string file, VDevice device)
      {
        mDataManager = null;
        mFile = file;
        mDevice = device;
      }

      #region IXcpConfigurationReader Members

      /// <summary>
      /// The version number stored in the XML selects the reader. Versions mapping to eCANwin82 or
      /// earlier go to the 82 reader, eCANwin90 goes to the 85 reader, and eCurrentVersion goes to
      /// the 100 reader. Any other version leaves configurationReader null, and nothing is read.
      /// The merge flag is passed on to the chosen reader.
      /// </summary>
      public void ReadXcpConfigurationFromString(string xmlCfg, bool merge)
      {
        XmlDocument xmlDocument = null;
        int persistencyVersion = 0;
        CreateXmlDocument(xmlCfg, out persistencyVersion, out xmlDocument);

        VXcpPersistencyVersion version = VXcpPersistencyVersionManager.Instance.GetVersion(persistencyVersion);
        IXcpXmlDocumentReader configurationReader = null;
        if (version.GetCANwinVersion() <= XcpCANwinVersion.eCANwin82)
          configurationReader = new VXcpConfigurationReader82(mDataManager, merge);
        else if (version.GetCANwinVersion() == XcpCANwinVersion.eCANwin90)
          configurationReader = new VXcpConfigurationReader85(mDataManager, merge);
        else if (version.GetCANwinVersion() == XcpCANwinVersion.eCurrentVersion)
          configurationReader = new VXcpConfigurationReader100(mDataManager, merge);

        if (configurationReader != null)
        {
          try
          {
            configurationReader.ReadXcpConfiguration(xmlDocument);
          }
          catch(Exception ex)
          {
            throw ex;
          }
        }
      }

      #endregion

      #region IMeasurementGroupImport Members

      /// <summary>
      /// Reads the entire file into memory, parses and version-checks it with CreateXmlDocument,
      /// and then lets VXcpMeasurementGroupReader build the group on mDevice.
      /// </summary>
      public VMeasurementGroup ImportMeasurementGroup(IList<string> notFoundSignals)
      {
        if (mFile == string.Empty || mDevice == null)
          return null;

        FileStream fs = File.OpenRead(mFile);
        byte[] buffer = new byte[fs.Length];
        // The buffer is sized from the file length and filled with one Read call.
        fs.Read(buffer, 0, buffer.Length);
        // The file bytes are always decoded as UTF-8, regardless of the encoding the XML
        // declaration names; the byte-order mark that the writer's Encoding.Default puts first
        // under Mono is dropped.
        string xmlCfg = Encoding.UTF8.GetString(buffer).TrimStart('\uFEFF');
        fs.Close();
        fs.Dispose();

        XmlDocument xmlDocument = null;
        int persistencyVersion = 0;
        CreateXmlDocument(xmlCfg, out persistencyVersion, out xmlDocument);

        IMeasurementGroupImport configurationReader = new VXcpMeasurementGroupReader(xmlDocument, mDevice);
        VMeasurementGroup measurementGroup;
        if (configurationReader != null)
        {
          try
          {
            measurementGroup = configurationReader.ImportMeasurementGroup(notFoundSignals);
          }
          catch (Exception ex)
          {
            throw ex;
          }
        }
        else
          return null;

        return measurementGroup;
      }

      #endregion

      /// <summary>
      /// Parses the XML and returns both the document and the integer version attribute of the root
      /// xcpconfiguration element. The version must pass the manager's IsConfigReadable check, or a
      /// VXcpPersistencyException is thrown.
      /// </summary>
      void CreateXmlDocument(string xmlCfg, out int persistencyVersion, out XmlDocument xmlDocument)
      {
        xmlDocument = new XmlDocument();
        XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();
        xmlReaderSettings.IgnoreWhitespace = true;
        // A null resolver means no external resources referenced by the XML are resolved while
        // loading.
        xmlReaderSettings.XmlResolver = null;

        XmlReader xmlReader = XmlReader.Create(new StringReader(xmlCfg), xmlReaderSettings);
        try
        {
          try
          {
            xmlDocument.Load(xmlReader);
          }
          catch (Exception ex)
          {
            // Any load failure surfaces as a plain Exception with this message and the parser
            // error as its inner exception. The finally block closes the reader in both cases.
            throw new Exception("Cannot load xcp configuration data", ex);
          }
        }
        finally
        {
          xmlReader.Close();
        }

        XmlNode attrNode = xmlDocument.SelectSingleNode("xcpconfiguration/@version");
        // This is System.Convert, since this class defines no Convert method; a non-numeric
        // attribute throws a FormatException.
        persistencyVersion = Convert.ToInt32(attrNode.Value);

        if (!VXcpPersistencyVersionManager.Instance.IsConfigReadable(persistencyVersion))
          throw new VXcpPersistencyException("Version of configuration format not readable.");
      }
    }

    partial class VXcpConfigurationReader100 : IXcpXmlDocumentReader
    {
      private VDataManager mDataManager;
      private VXmlReaderHelper mXmlReaderHelper;
      private bool mMerge;

      public VXcpConfigurationReader100(VDataManager dataManager, bool merge)
      {
        mDataManager = dataManager;
        mMerge = merge;

        mXmlReaderHelper = new VXmlReaderHelper();
      }

      #region IXcpXmlDocumentReader Members

      /// <summary>
      /// Device elements lacking settings or ccpsettings, or lacking any of extsettings, tpsettings
      /// or measurementgroups, are not selected and are skipped without error. The first device
      /// that fails stops the loop, and devices read before it stay created.
      /// </summary>
      public void ReadXcpConfiguration(XmlDocument xmlDocument)
      {
        XmlNodeList nodes = xmlDocument.SelectNodes("xcpconfiguration/devices/device[(settings or ccpsettings) and extsettings and tpsettings and measurementgroups]");
       
        foreach (XmlElement xmlDevice in nodes)
        {
          try
          {
            ReadXcpDevice(xmlDevice, mDataManager, mMerge);
          }
          catch (VXcpPersistencyException)
          {
            // Persistency exceptions keep their own message. Any other exception is wrapped with a
            // generic device message.
            throw;
          }
          catch (Exception ex)
          {
            throw new VXcpPersistencyException("Device element expected", ex);
          }
        }
      }

      #endregion

      /// <summary>
      /// A device is skipped silently, without an exception, in these cases: the A2L path check
      /// fails with no replacement, the database cannot be loaded, the bus type is unrecognised, or
      /// device creation returns null.
      /// </summary>
      void ReadXcpDevice(XmlElement xmlDevice, VDataManager dataManager, bool merge)
      {
        try
        {
          string a2lPath = ReadA2LPath(xmlDevice);

          VA2LPathChecker a2lPathChecker = new VA2LPathChecker(a2lPath);
          if (a2lPathChecker.Check() == false)
          {
            // An empty NewPath after a failed check means no usable replacement path exists, so
            // this device is not read.
            if (a2lPathChecker.NewPath == string.Empty)
              return;
            a2lPath = a2lPathChecker.NewPath;
          }

          Database.VDatabase newDatabase = null;
          if ((!dataManager.LoadDatabase(a2lPath, out newDatabase)) ||
              (newDatabase == null))
            return;

          string deviceName = ReadDeviceName(xmlDevice);
          string deviceInstanceName = ReadDeviceInstanceName(xmlDevice);

          VProtocolType protocolType = ReadProtocolType(xmlDevice);
          if (protocolType == null)
            return;

          // The instance name is set on the protocol type before that object is passed to
          // CreateDevice.
          protocolType.InstanceName = deviceInstanceName;

          string errormsg = string.Empty;
          VDevice device = null;
          // check, get, or create a device
          if (merge)
          {
            // In merge mode an existing device with the same name is reused, and its database and
            // protocol type are left as they are.
            device = dataManager.GetDevice(deviceName);
            if (device == null) // no xcp device available
              merge = false;    // Modification of the DeviceList causes change event
          }

          if (device == null)
            device = dataManager.CreateDevice(deviceName, protocolType, newDatabase, out errormsg);

          if (device != null)
          {
            // Device settings are read before the measurement groups, and InitSysVars runs only
            // after both.
            ReadXcpDeviceSettings(xmlDevice, device);
            VXcpMeasurementGroupReader.ReadXcpMeasurementGroups(xmlDevice, device, newDatabase, merge);
            device.InitSysVars();
          }
        }
        catch (VXcpPersistencyException)
        {
          throw;
        }
        catch (Exception ex)
        {
          throw new VXcpPersistencyException("Cannot read device element", ex);
        }
      }

      /// <summary>
      /// A settings element is preferred over ccpsettings. Once either exists, an "a2l" child is
      /// required. Its text is resolved through the callback provider into an absolute file name,
      /// and an empty string is returned when neither element exists.
      /// </summary>
      string ReadA2LPath(XmlElement xmlDevice)
      {
        XmlElement xmlSettings = mXmlReaderHelper.GetElementOptional(xmlDevice, "settings");
        XmlElement xmlCcpSettings = mXmlReaderHelper.GetElementOptional(xmlDevice, "ccpsettings");
        XmlElement xmlA2LSettings = (xmlSettings != null) ? xmlSettings : xmlCcpSettings;

        if (xmlA2LSettings != null)
        {
          XmlElement xmlA2LPath = mXmlReaderHelper.GetElementRequired(xmlA2LSettings, "a2l", "Expected path to seed and key DLL");
          return VCallbackProvider.Instance.GetAbsoluteFileName(xmlA2LPath.InnerText);
        }
        return string.Empty;
      }

      string ReadDeviceName(XmlElement xmlDevice)
      {
        XmlAttribute attrib = mXmlReaderHelper.GetAttributeRequired(xmlDevice, "@name", "Expected device name");

        return attrib.Value.ToString();
      }
      string ReadDeviceInstanceName(XmlElement xmlDevice)
      {
        string instanceName = string.Empty;
        XmlAttribute attrib;

        attrib = mXmlReaderHelper.GetAttributeOptional(xmlDevice, "@instancename");
        if (attrib != null)
          instanceName = attrib.Value.ToString();

        return instanceName;
      }
      /// <summary>
      /// Picks XCP for a settings element and CCP for a ccpsettings element; if both exist, CCP
      /// wins because it is checked last. The tpsettings bustype then selects the transport object.
      /// Only the CAN variant receives the XCP or CCP choice, and an unknown protocol or bus type
      /// returns null.
      /// </summary>
      VProtocolType ReadProtocolType(XmlElement xmlDevice)
      {
        ProtocolType protocolType = ProtocolType.Unknown;
        XmlElement xmlElement;

        xmlElement = mXmlReaderHelper.GetElementOptional(xmlDevice, "settings");
        if (xmlElement != null)
          protocolType = ProtocolType.XCP;

        xmlElement = mXmlReaderHelper.GetElementOptional(xmlDevice, "ccpsettings");
        if (xmlElement != null)
          protocolType = ProtocolType.CCP;

        if (protocolType != ProtocolType.Unknown)
        {
          XmlAttribute attrib = mXmlReaderHelper.GetAttributeRequired(xmlDevice, "tpsettings/@bustype", "Expected bus type");
          string busType = attrib.Value.ToString();
          if (busType == "CAN")
          {
            return new VProtocolTypeCAN(protocolType, "");
          }
          else if (busType == "ETH")
          {
            attrib = mXmlReaderHelper.GetAttributeRequired(xmlDevice, "tpsettings/@tp", "Expected tp attribute");
            string ipTransportProtocol = attrib.Value.ToString();
            // Only the exact text "TCP" selects TCP; any other tp value, such as "tcp" or "UDP",
            // gives UDP.
            IPType internalProtocol = ((ipTransportProtocol == "TCP") ? IPType.Tcp : IPType.Udp);
            return new VProtocolTypeEthernet(internalProtocol, "");
          }
          else if (busType == "FR")
          {
            return new VProtocolTypeFlexRay("");
          }
          else if (busType == "LIN")
          {
            return new VProtocolTypeLIN("");
          }
        }
        return null;
      }
    }
  }
}
