/*
 * Serializes a device configuration into XML. One routine writes a device's identity, protocol
 * settings, extended settings, DAQ configuration and transport-layer settings onto an element the
 * caller has already opened. Smaller helpers fill in the common attributes, the a2l file reference
 * and the custom DAQ events and lists. A second writer builds a whole document in memory: it opens
 * the root element with its version, writes a device element for each device that is not XCP on
 * LIN, then closes the root and returns the buffered text. XmlWriter requires an element's
 * attributes to come before its children, so the order of calls matters throughout.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Database;
using ZenraRo.XCPConfigurator.Public;
using ZenraRo.XCPConfigurator.Utilities;
using ZenraRo.XCPConfigurator.Application;

namespace ZenraRo.XCPConfigurator.Persistency
{
  internal partial class VXcpPeristencyFactory
  {
    // basic config version 100
    private partial class VXcpConfigurationWriter100: IXcpConfigurationWriter
    {
      /// <summary>
      /// Writes onto the device element the caller has left open. The name and instancename
      /// attributes must come first, before any child element. After them come the
      /// protocol-specific settings element, extsettings, daqconfigsettings (omitted for XCP on
      /// LIN) and tpsettings. replaceA2l and a2lPath are only passed on to the common settings
      /// writer, which decides which a2l file is referenced.
      /// </summary>
      private void WriteXcpDeviceSettingsContent( XmlWriter xmlWriter, VDevice slaveData, bool replaceA2l, string a2lPath )
      {
        // Any failure from the writer or from reading the model is rewrapped below with a
        // device-level message. That covers a null sub-object and an attribute written after
        // content.
        try
        {
          // device name
          xmlWriter.WriteAttributeString("name", slaveData.Name );  
          // instance name
          xmlWriter.WriteAttributeString("instancename", slaveData.InstanceName );  
          // xcp device settings
          if( slaveData.Data.XcpType == ZenraRo.XCPConfigurator.Public.XcpType.XcpOnCan ||
              slaveData.Data.XcpType == ZenraRo.XCPConfigurator.Public.XcpType.XcpOnFlexRay ||
              slaveData.Data.XcpType == ZenraRo.XCPConfigurator.Public.XcpType.XcpOnEthernet ||
              slaveData.Data.XcpType == ZenraRo.XCPConfigurator.Public.XcpType.XcpOnLin )
          {
            // The four XCP transports share one element layout. A device whose type is none of
            // these and not Ccp gets neither settings element, but still gets extsettings and
            // everything after it.
            xmlWriter.WriteStartElement( "settings" );
            // common settings
            WriteXcpDeviceCommonSettingsContent( xmlWriter, slaveData, replaceA2l, a2lPath );
            // seed and key dll
            xmlWriter.WriteStartElement( "seedandkey" );
            // The flag is stored as the literal text true or false. The element text holds the DLL
            // path after GetBasedFileName has converted it. These elements follow the common
            // attributes and the a2l child as further children of settings.
            xmlWriter.WriteAttributeString("active", slaveData.Data.SeedAndKeyActive == true?"true":"false");
            xmlWriter.WriteString( VCallbackProvider.Instance.GetBasedFileName(slaveData.Data.SeedAndKeyDll) );
            xmlWriter.WriteEndElement();
            // seed and key cal dll
            xmlWriter.WriteStartElement( "seedandkeycal" );
            xmlWriter.WriteAttributeString("active", slaveData.Data.SeedAndKeyCalibrationActive == true?"true":"false");
            xmlWriter.WriteString( VCallbackProvider.Instance.GetBasedFileName(slaveData.Data.SeedAndKeyDllCalibration) );
            xmlWriter.WriteEndElement();
            // Closes settings, so the extsettings element below is a sibling rather than a child.
            xmlWriter.WriteEndElement();
          }
          else if( slaveData.Data.XcpType == ZenraRo.XCPConfigurator.Public.XcpType.Ccp )
          {
            // CCP uses its own element name and maps the two seed-and-key pairs differently from
            // XCP. Here seedandkey carries the calibration flag and DLL, and seedandkeydaq carries
            // the other pair.
            xmlWriter.WriteStartElement( "ccpsettings" );
            // common settings
            WriteXcpDeviceCommonSettingsContent( xmlWriter, slaveData, replaceA2l, a2lPath );
            // seed and key dll
            xmlWriter.WriteStartElement( "seedandkey" );
            xmlWriter.WriteAttributeString("active", slaveData.Data.SeedAndKeyCalibrationActive == true?"true":"false");
            xmlWriter.WriteString( VCallbackProvider.Instance.GetBasedFileName(slaveData.Data.SeedAndKeyDllCalibration) );
            xmlWriter.WriteEndElement();
            // seed and key daq dll
            xmlWriter.WriteStartElement( "seedandkeydaq" );
            xmlWriter.WriteAttributeString("active", slaveData.Data.SeedAndKeyActive == true?"true":"false");
            xmlWriter.WriteString( VCallbackProvider.Instance.GetBasedFileName(slaveData.Data.SeedAndKeyDll) );
            xmlWriter.WriteEndElement();
            // ccp master id
            xmlWriter.WriteStartElement( "ccpMasterId" );
            // The CCP master ID is read from the CAN network settings regardless of which bus is
            // active, and is written as its ToString text.
            xmlWriter.WriteAttributeString("value",slaveData.Data.NetworkSettings.Can.CcpMasterID.ToString() );
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndElement();
          }
          // extended settings
          xmlWriter.WriteStartElement( "extsettings" );
          // Only entries whose Type is Collection produce output and any other kind is skipped. An
          // empty list, or one with no collections, leaves extsettings empty.
          for( int i = 0; i < slaveData.Data.ExtendedSettings.Count;i++)
          {
            IXcpExtSettings extSetting = slaveData.Data.ExtendedSettings[i];
            if( extSetting.Type == ExtendedSettingsType.Collection )
            {
              // The cast relies on a Type of Collection always coming with a
              // VXcpExtSettingsCollection instance. A mismatch throws InvalidCastException, which
              // the catch below wraps.
              Model.VXcpExtSettingsCollection collection = (Model.VXcpExtSettingsCollection)extSetting;
              xmlWriter.WriteStartElement("setting");
              xmlWriter.WriteAttributeString("name",collection.Parameter );
              xmlWriter.WriteAttributeString("type","enum" );
              // The selected index is written as a typed 16-bit value. For example, an Index of 3
              // gives the text 3 inside a setting element named after the parameter.
              xmlWriter.WriteValue( (UInt16)collection.Index );
              xmlWriter.WriteEndElement();
            }
          }
          xmlWriter.WriteEndElement();
          // For LIN the whole daqconfigsettings element is omitted, so a reader of this output
          // must not expect it for such devices.
          if( slaveData.Data.XcpType != ZenraRo.XCPConfigurator.Public.XcpType.XcpOnLin )//LIN moved to TP section
          {
            // daq config settings
            WriteDeviceDaqConfigurationSettings( xmlWriter, slaveData );        
          }
          // transport layer settings
          xmlWriter.WriteStartElement( "tpsettings" );
		      // can settings
          if( slaveData.Data.NetworkSettings.Active == ZenraRo.XCPConfigurator.Public.BusType.CAN )
		      {
            // bustype is an attribute of tpsettings, so it has to be written before the request
            // and response children. Each bus branch keeps that order.
            xmlWriter.WriteAttributeString("bustype","CAN" );
			      xmlWriter.WriteStartAttribute("channel");
            // WriteValue formats through XmlConvert, so the channel appears in XML schema form,
            // independent of the current culture.
            xmlWriter.WriteValue( slaveData.Data.NetworkSettings.Can.Channel );
			      xmlWriter.WriteEndAttribute();
            xmlWriter.WriteStartElement("request");
            // The prefix and the digits end up in one text node. Convert.ToString with base 16
            // gives lowercase digits without leading zeros, so a RequestId of 2016 becomes 0x7e0.
            xmlWriter.WriteString("0x");
            xmlWriter.WriteString( Convert.ToString((Int32)slaveData.Data.NetworkSettings.Can.RequestId,16) );
            xmlWriter.WriteEndElement();
            xmlWriter.WriteStartElement("response");
            xmlWriter.WriteString("0x");
            xmlWriter.WriteString( Convert.ToString((Int32)slaveData.Data.NetworkSettings.Can.ResponseId,16) );
            xmlWriter.WriteEndElement();
            // Each of the three CAN flags is an empty element carrying only an active attribute of
            // true or false.
            xmlWriter.WriteStartElement("usemaxdlc");
            xmlWriter.WriteAttributeString("active", slaveData.Data.NetworkSettings.Can.UseMaxDlc == true?"true":"false");
            xmlWriter.WriteEndElement();
            xmlWriter.WriteStartElement("canfd");
            xmlWriter.WriteAttributeString("active", slaveData.Data.NetworkSettings.Can.UseCanFD == true?"true":"false");
            xmlWriter.WriteEndElement();
            xmlWriter.WriteStartElement("bitrateswitch");
            xmlWriter.WriteAttributeString("active", slaveData.Data.NetworkSettings.Can.UseBitrateSwitch == true?"true":"false");
            xmlWriter.WriteEndElement();
		      }
          // ethernet settings
          else if( slaveData.Data.NetworkSettings.Active == ZenraRo.XCPConfigurator.Public.BusType.IP )
          {
            xmlWriter.WriteAttributeString("bustype","ETH" );
            // Any IpType other than TCP is written as UDP.
            xmlWriter.WriteAttributeString("tp", slaveData.Data.NetworkSettings.Ip.IpType == IPType.TCP?"TCP":"UDP");
            xmlWriter.WriteStartElement("host");
            xmlWriter.WriteString( slaveData.Data.NetworkSettings.Ip.Host );
            xmlWriter.WriteEndElement();
            xmlWriter.WriteStartElement("port");
            xmlWriter.WriteValue( slaveData.Data.NetworkSettings.Ip.Port );
            xmlWriter.WriteEndElement();
            // stacksettings nests three parts: stacktype, written as the enum's integer value,
            // then stackname, then one stackappchannel element per application channel.
            xmlWriter.WriteStartElement("stacksettings");  
            xmlWriter.WriteStartElement("stacktype");
            xmlWriter.WriteValue( (int)slaveData.Data.NetworkSettings.Ip.Stack.Type );
            xmlWriter.WriteEndElement();
            xmlWriter.WriteStartElement("stackname");
            xmlWriter.WriteString( slaveData.Data.NetworkSettings.Ip.Stack.Name );
            xmlWriter.WriteEndElement();
            xmlWriter.WriteStartElement("stackappchannels");
            foreach( UInt32 appChannel in slaveData.Data.NetworkSettings.Ip.Stack.AppChannels )
            {
              xmlWriter.WriteStartElement("stackappchannel");
              xmlWriter.WriteAttributeString("channel",appChannel.ToString());
              xmlWriter.WriteEndElement();
            }
            // These two end calls close stackappchannels and then stacksettings, leaving
            // tpsettings open for the shared close below.
            xmlWriter.WriteEndElement();    
            xmlWriter.WriteEndElement();
          }
          // flexray settings
          else if( slaveData.Data.NetworkSettings.Active == ZenraRo.XCPConfigurator.Public.BusType.FlexRay )
          {
            // FlexRay settings are written entirely as attributes of tpsettings, with no child
            // elements. The two buffer counts go through the Int64 overload of WriteValue.
            xmlWriter.WriteAttributeString("bustype","FR" );
			      xmlWriter.WriteStartAttribute("channel");
            xmlWriter.WriteValue( slaveData.Data.NetworkSettings.FlexRay.Channel );
			      xmlWriter.WriteEndAttribute();
			      xmlWriter.WriteStartAttribute("nax");
            xmlWriter.WriteValue( (int)slaveData.Data.NetworkSettings.FlexRay.Nax );
			      xmlWriter.WriteEndAttribute();
			      xmlWriter.WriteAttributeString("dtoBuffer", slaveData.Data.NetworkSettings.FlexRay.DtoBuffer == true?"true":"false");
			      xmlWriter.WriteStartAttribute("minBufferCount");
            xmlWriter.WriteValue( (Int64)slaveData.Data.NetworkSettings.FlexRay.MinBufferCount );
			      xmlWriter.WriteEndAttribute();
			      xmlWriter.WriteStartAttribute("additionalBufferCount");
            xmlWriter.WriteValue( (Int64)slaveData.Data.NetworkSettings.FlexRay.AdditionalBufferCount );
			      xmlWriter.WriteEndAttribute();
		      }
          // lin settings
          else if( slaveData.Data.NetworkSettings.Active == ZenraRo.XCPConfigurator.Public.BusType.LIN)
          {
            // LIN mirrors the CAN layout with hex request and response IDs and adds the NAD in the
            // same 0x form. For example, a Nad of 10 is written as 0xa.
            xmlWriter.WriteAttributeString("bustype","LIN" );
            xmlWriter.WriteStartAttribute("channel");
            xmlWriter.WriteValue( slaveData.Data.NetworkSettings.Lin.Channel );
            xmlWriter.WriteEndAttribute();
            xmlWriter.WriteStartElement("request");
            xmlWriter.WriteString("0x");
            xmlWriter.WriteString( Convert.ToString((Int32)slaveData.Data.NetworkSettings.Lin.RequestID,16) );
            xmlWriter.WriteEndElement();
            xmlWriter.WriteStartElement("response");
            xmlWriter.WriteString("0x");
            xmlWriter.WriteString( Convert.ToString((Int32)slaveData.Data.NetworkSettings.Lin.ResponseID,16) );
            xmlWriter.WriteEndElement();
            xmlWriter.WriteStartElement("nad");
            xmlWriter.WriteString("0x");
            xmlWriter.WriteString(Convert.ToString((Int32)slaveData.Data.NetworkSettings.Lin.Nad, 16));
            xmlWriter.WriteEndElement();
          }
          else
          {
            // Any other active bus type leaves tpsettings with only this marker attribute and no
            // children.
            xmlWriter.WriteAttributeString("bustype", "Invalid" );
          }
          // Closes tpsettings. The device element itself stays open for the caller to close.
          xmlWriter.WriteEndElement();
        }
        catch( Exception error )
        {
          // The caught exception is kept as the inner exception.
          throw new VXcpPersistencyException("Cannot write xcp device configuration data",error);
        }
      }  
      
      /// <summary>
      /// Writes attributes onto whichever element the caller has just started: settings for XCP or
      /// ccpsettings for CCP. It ends with an a2l child, and because attributes cannot follow
      /// content, every attribute write must stay above that element.
      /// </summary>
      private void WriteXcpDeviceCommonSettingsContent( XmlWriter xmlWriter, VDevice slaveData, bool replaceA2l, string a2lPath )
      {
        // timeouts
        xmlWriter.WriteStartAttribute("timeoutT1");
        // TimeoutT1 is cast to int and written through WriteValue, so it appears as a plain
        // decimal number.
        xmlWriter.WriteValue( (int)slaveData.Data.TimeoutT1 );
        xmlWriter.WriteEndAttribute();
        // reconnect
        xmlWriter.WriteAttributeString("allowReconnect",slaveData.Data.AllowReconnect==true?"true":"false");  
        // number of connects
        xmlWriter.WriteStartAttribute("numberOfConnects");
        xmlWriter.WriteValue( slaveData.Data.NumberOfConnects );
        xmlWriter.WriteEndAttribute();
        // auto sync
        xmlWriter.WriteAttributeString("autoConn",slaveData.Data.AutoConnect==true?"true":"false");  
        xmlWriter.WriteStartAttribute("autoConnDelay");
        // AutoConnectDelay and ConnectMode are written through the Int64 overload of WriteValue.
        xmlWriter.WriteValue( (Int64)slaveData.Data.AutoConnectDelay );
        xmlWriter.WriteEndAttribute();
        xmlWriter.WriteStartAttribute("connectMode");
        xmlWriter.WriteValue( (Int64)slaveData.Data.ConnectMode );
        xmlWriter.WriteEndAttribute();
        // auto disconnect
        xmlWriter.WriteAttributeString("autoDisconn",slaveData.Data.AutoDisconnect==true?"true":"false");  
        // skondemand
        xmlWriter.WriteAttributeString("skOnDemand", slaveData.Data.SKOnDemand == true ? "true" : "false");
        //sysvargen
        xmlWriter.WriteStartAttribute("sysvarMode");
        xmlWriter.WriteValue( (int)slaveData.Data.SysVarGenMode );
        xmlWriter.WriteEndAttribute(); 
        // activation switches
        xmlWriter.WriteAttributeString("active", slaveData.Data.Active==true?"true":"false");  
        xmlWriter.WriteAttributeString("observer", slaveData.Data.Observer==true?"true":"false");  
        xmlWriter.WriteAttributeString("autoPageSwitching", slaveData.Data.PageSwitchingData.Enabled==true?"true":"false");  
        // page switching
        xmlWriter.WriteStartAttribute("ramPage");
        xmlWriter.WriteValue( (int)slaveData.Data.PageSwitchingData.RAMpage );
        xmlWriter.WriteEndAttribute();  
        xmlWriter.WriteAttributeString("ramPageAsHex",slaveData.Data.PageSwitchingData.RAMpageAsHex==true?"true":"false");          
        xmlWriter.WriteStartAttribute("ramPageMode");
        xmlWriter.WriteValue( (int)slaveData.Data.PageSwitchingData.RAMmode );
        xmlWriter.WriteEndAttribute(); 
        xmlWriter.WriteStartAttribute("ramPageSegment");
        xmlWriter.WriteValue( (int)slaveData.Data.PageSwitchingData.RAMsegment );
        xmlWriter.WriteEndAttribute(); 
        xmlWriter.WriteAttributeString("ramPageSegmentAsHex",slaveData.Data.PageSwitchingData.SegmentAsHex==true?"true":"false");          
        //structs for daq measurement group
        xmlWriter.WriteAttributeString("useStructsForDAQ",slaveData.UseStructsForDAQ == true ?"true":"false");          
        xmlWriter.WriteAttributeString("resetSysVarsToZero",slaveData.Data.ResetSysVarsToZero ==true ?"true":"false");          
        xmlWriter.WriteAttributeString("updateOnSysVarChanged",slaveData.Data.UpdateOnSysVarChanged == true?"true":"false");          
        xmlWriter.WriteAttributeString("epkActive", slaveData.Data.EPKActive == true ? "true" : "false");
		    xmlWriter.WriteStartAttribute("xcpVersion");
        xmlWriter.WriteValue( (int)slaveData.Data.XcpVersion );
		    xmlWriter.WriteEndAttribute(); 
        // optional command support
        xmlWriter.WriteStartAttribute("useGetDaqProcessorInfo");
        // WriteValue formats through XmlConvert, so a boolean here comes out as lowercase true or
        // false. That matches the spelling of the string-built flags above.
        xmlWriter.WriteValue( slaveData.Data.OptionalCommandSettings.UseGetDaqProcessorInfo );
        xmlWriter.WriteEndAttribute();
        xmlWriter.WriteStartAttribute("useGetDaqResolutionInfo");
        xmlWriter.WriteValue( slaveData.Data.OptionalCommandSettings.UseGetDaqResolutionInfo );
        xmlWriter.WriteEndAttribute();
        xmlWriter.WriteStartAttribute("useModifyBits");
        xmlWriter.WriteValue( slaveData.Data.OptionalCommandSettings.UseModifyBits );
        xmlWriter.WriteEndAttribute();
        xmlWriter.WriteStartAttribute("useSetSessionStatusCAL");
        xmlWriter.WriteValue( slaveData.Data.OptionalCommandSettings.UseSetSessionStatusCAL );
        xmlWriter.WriteEndAttribute();
        xmlWriter.WriteStartAttribute("useSetSessionStatusDAQ");
        xmlWriter.WriteValue( slaveData.Data.OptionalCommandSettings.UseSetSessionStatusDAQ );
        xmlWriter.WriteEndAttribute();
        xmlWriter.WriteStartAttribute("useShortDownload");
        xmlWriter.WriteValue( slaveData.Data.OptionalCommandSettings.UseShortDownload );
        xmlWriter.WriteEndAttribute();
        xmlWriter.WriteStartAttribute("useShortUpload");
        xmlWriter.WriteValue( slaveData.Data.OptionalCommandSettings.UseShortUpload );
        xmlWriter.WriteEndAttribute();
        xmlWriter.WriteStartAttribute("daqTimeout");
        xmlWriter.WriteValue( slaveData.Data.DaqTimeout );
        xmlWriter.WriteEndAttribute();

        xmlWriter.WriteStartAttribute("useHierachicalPartialIds");
        xmlWriter.WriteValue(slaveData.Data.HierachicalPartialIds);
        xmlWriter.WriteEndAttribute();

        xmlWriter.WriteStartAttribute("compatibilityDatatypes");
        xmlWriter.WriteValue(slaveData.Data.CompatibilityDatatypes);
        xmlWriter.WriteEndAttribute();

        // check daq configuration
        xmlWriter.WriteStartAttribute("checkDaqConfiguration");
        xmlWriter.WriteValue( slaveData.Data.CheckDaqConfiguration );
        xmlWriter.WriteEndAttribute();
        // timestamp settings
        if( slaveData.Data.XcpType == ZenraRo.XCPConfigurator.Public.XcpType.XcpOnCan ||
            slaveData.Data.XcpType == ZenraRo.XCPConfigurator.Public.XcpType.XcpOnEthernet ||
            slaveData.Data.XcpType == ZenraRo.XCPConfigurator.Public.XcpType.XcpOnFlexRay ||
            slaveData.Data.XcpType == ZenraRo.XCPConfigurator.Public.XcpType.XcpOnLin )
        {
          // Timestamp attributes are written for the four XCP transports only, so CCP devices
          // carry none of them. timestamps is true only when the mode is exactly On.
          xmlWriter.WriteAttributeString("timestamps", slaveData.Data.TimeStampSettings.TimeStampMode==TimestampMode.On?"true":"false");  
          xmlWriter.WriteAttributeString("timediv", slaveData.Data.TimeStampSettings.TimeStampOperatorDiv==true?"true":"false");  
          xmlWriter.WriteAttributeString("driftcomp", slaveData.Data.TimeStampSettings.EnableDriftCompensation==true?"true":"false");  
          // respdelay uses ToString, so its text follows that type's ToString rather than XML
          // schema formatting.
          xmlWriter.WriteAttributeString("respdelay",slaveData.Data.TimeStampSettings.TimeSyncResponseDelay.ToString());  
        }
        // The a2l element is the only child written here and must come after every attribute.
        xmlWriter.WriteStartElement("a2l");
        // With replaceA2l set, a2lPath takes the place of the device's own database file. In both
        // cases the path goes through GetBasedFileName before it is written.
        if (replaceA2l)
        {
          xmlWriter.WriteString(VCallbackProvider.Instance.GetBasedFileName(a2lPath));
        }
        else
        {
          xmlWriter.WriteString(VCallbackProvider.Instance.GetBasedFileName(slaveData.Database.AbsoluteFileName));
        }
          
        xmlWriter.WriteEndElement();
      }
      
      /// <summary>daq config settings</summary>
      private void WriteDeviceDaqConfigurationSettings( XmlWriter xmlWriter, VDevice slaveData )
      {
        // Reached only for non-LIN devices. The A2L switches come first as attributes, then the
        // DAQ-list options, whose set depends on the protocol, and finally the two custom child
        // lists.
        xmlWriter.WriteStartElement("daqconfigsettings");
        xmlWriter.WriteStartAttribute("useA2LDaqEvents");
        xmlWriter.WriteValue( slaveData.Data.DaqConfigurationSettings.UseA2LDaqEvents );
        xmlWriter.WriteEndAttribute();
        xmlWriter.WriteStartAttribute("useA2LDaqLists");
        xmlWriter.WriteValue( slaveData.Data.DaqConfigurationSettings.UseA2LDaqLists );
        xmlWriter.WriteEndAttribute();
        // CCP gets only the automatic-detection switch. All other types get the dynamic and
        // predefined DAQ-list switches instead.
        if( slaveData.Data.XcpType == ZenraRo.XCPConfigurator.Public.XcpType.Ccp )
        {
          xmlWriter.WriteStartAttribute("useDaqListAutoDetect");
          xmlWriter.WriteValue( slaveData.Data.DaqConfigurationSettings.UseDaqListsAutomaticDetection );
          xmlWriter.WriteEndAttribute();
        }
        else
        {
          xmlWriter.WriteStartAttribute("useDaqListDynamic");
          xmlWriter.WriteValue( slaveData.Data.DaqConfigurationSettings.UseDaqListsDynamic );
          xmlWriter.WriteEndAttribute();
          xmlWriter.WriteStartAttribute("usePredefinedDaqLists");
          xmlWriter.WriteValue( slaveData.Data.DaqConfigurationSettings.UsePredefinedDaqLists );
          xmlWriter.WriteEndAttribute();
        }
        // custom daq events
        xmlWriter.WriteStartElement("customdaqevents");
        // Custom events come from the values of DaqEventListCustom and custom lists from
        // DaqListsCustom, each written by its own helper. An empty collection leaves its container
        // element empty.
        foreach (VDaqEvent item in slaveData.DaqEventListCustom.Values)
        {
          WriteCustomDaqEvent(xmlWriter, item);
        }
        xmlWriter.WriteEndElement();

        // custom daq lists
        xmlWriter.WriteStartElement("customdaqlists");
        foreach (VDaqList item in slaveData.DaqListsCustom)
        {
          WriteCustomDaqList(xmlWriter, item);
        }
        xmlWriter.WriteEndElement();
        xmlWriter.WriteEndElement();
      }
      
      /// <summary>write custom daq event</summary>
      private void WriteCustomDaqEvent( XmlWriter xmlWriter, VDaqEvent daqEvent )
      {
        // Each custom event is one self-closing element made only of attributes. Failures are
        // wrapped with their own message.
        try
        {
          xmlWriter.WriteStartElement("customDaqEvent");
          xmlWriter.WriteAttributeString("daqEventId",daqEvent.DaqEventId.ToString() );
          // convert to valid name
          xmlWriter.WriteAttributeString("name", XcpUtilities.ConvertToValidName(daqEvent.Name) );
          // These values are written with ToString, unlike the typed WriteValue calls elsewhere.
          // Only the name goes through ConvertToValidName.
          xmlWriter.WriteAttributeString("rate",daqEvent.Rate.ToString() );
          xmlWriter.WriteAttributeString("unit",daqEvent.Unit.ToString() );
          xmlWriter.WriteAttributeString("maxDaqLists",daqEvent.MaxDaqList.ToString() );
          xmlWriter.WriteAttributeString("priority",daqEvent.Priority.ToString() );
          xmlWriter.WriteAttributeString("properties",daqEvent.Properties.ToString());
          xmlWriter.WriteEndElement();
        }
        catch( Exception error )
        {
          throw new VXcpPersistencyException("Cannot write DAQ event configuration data",error);
        }
      }  
      
      /// <summary>write custom daq list</summary>
      private void WriteCustomDaqList( XmlWriter xmlWriter, VDaqList daqList )
      {
        try
        {
          // One customDaqList element per list holds the numbering, PID, event-channel, ODT and
          // support settings as attributes. The three flags are spelled out as true or false.
          xmlWriter.WriteStartElement("customDaqList");
          xmlWriter.WriteAttributeString("daqListNr",daqList.DaqListNr.ToString() );
          xmlWriter.WriteAttributeString("firstPid",daqList.FirstPid.ToString() );
          xmlWriter.WriteAttributeString("isEventChannelFixed",daqList.IsEventChannelFixed == true ? "true" : "false" );
          xmlWriter.WriteAttributeString("fixedEventChannel",daqList.FixedEventChannel.ToString() );
          xmlWriter.WriteAttributeString("numberOdts",daqList.NumberOdts.ToString() );
          xmlWriter.WriteAttributeString("daqCanId",daqList.DaqCanId.ToString() );
          xmlWriter.WriteAttributeString("maxOdtEntry",daqList.MaxOdtEntryIndex.ToString() );
          xmlWriter.WriteAttributeString("daqSupported",daqList.DaqSupported == true ? "true" : "false");
          xmlWriter.WriteAttributeString("stimSupported",daqList.StimSupported == true ? "true" : "false");
          xmlWriter.WriteEndElement();
        }
        catch( Exception error )
        {
          throw new VXcpPersistencyException("Cannot write DAQ event configuration data",error);
        }
      }  
    }
    
    // used for config version 85             
    private partial class VXcpConfigurationWriter85: IXcpConfigurationWriter
    {     
      /// <summary>
      /// The devices to serialize. The constructor stores the caller's list reference, so changes
      /// the owner makes later show up in the next write.
      /// </summary>
      private List<VDevice> mDeviceList; 
      /// <summary>
      /// Written as the version attribute of the root element.
      /// </summary>
      private int mVersion;
  
      public VXcpConfigurationWriter85(List<VDevice> deviceList,int version)
      {
        mDeviceList = deviceList;
        mVersion = version;
      }
      
      /// <summary>
      /// Builds the full document in memory: a header with root and version, a devices element when
      /// a non-LIN device exists, then the tail. It returns the text, and replaceA2l and a2lPath
      /// are handed to every device's settings writer.
      /// </summary>
      public String WriteXcpConfigurationToString( bool replaceA2l, string a2lPath )
      {
        MemoryStream stream;
        XmlWriter xmlWriter;
        // The writer and its backing MemoryStream both come from CreateXMLWriter. The stream is
        // read only after the writer has been closed in the finally block.
        CreateXMLWriter( out stream, out xmlWriter );
        try
        {
          // head      
          WriteXmlHeader(xmlWriter);
          // devices
          if( mDeviceList.Count > 0 && VXcpPersistencyHelper.Instance.ContainsOthersThanLIN( mDeviceList ) )
          {
            // devices is written only when the list is non-empty and the helper reports a non-LIN
            // device. A list holding only LIN devices therefore yields just the root element with
            // its version.
            xmlWriter.WriteStartElement( "devices" );
            // write slave data
              foreach( VDevice device in mDeviceList )
              {
                // LIN devices are also skipped one by one, because the list may mix them with
                // other types.
                if( device.Data.XcpType != ZenraRo.XCPConfigurator.Public.XcpType.XcpOnLin )
                {
                  // device is opened here and left open while the settings writer adds attributes
                  // to it, so nothing may be written into it before that call.
                  xmlWriter.WriteStartElement( "device" );
                  // device settings
                  WriteXcpDeviceSettingsContent( xmlWriter, device, replaceA2l, a2lPath );
                  // measurement groups
                  xmlWriter.WriteStartElement( "measurementgroups" );
                  foreach( VMeasurementGroup measurementGroup in device.MeasurementGroupList )
                  {
                    // Each group is written by VXcpMeasurementGroupWriter as content of
                    // measurementgroups.
                    VXcpMeasurementGroupWriter.WriteXcpMeasurementGroupContent( xmlWriter, measurementGroup );
                  }
                  // Closes measurementgroups and then device.
                  xmlWriter.WriteEndElement();
                  xmlWriter.WriteEndElement();
                }
              }
            xmlWriter.WriteEndElement();
          }
          // end document
          WriteXmlTail(xmlWriter);
        }
        catch( VXcpPersistencyException )
        {
          // Exceptions already wrapped by the helpers pass through unchanged instead of being
          // wrapped a second time.
          throw;
        }
        catch( Exception error )
        {
          // Any other failure is wrapped, keeping the original as the inner exception.
          throw new VXcpPersistencyException( "Cannot write xcp configuration data", error );
        }
        finally
        {
          if ( xmlWriter != null )
          {
            // Closing flushes the writer's remaining output into the stream. It runs whether or
            // not writing succeeded.
            xmlWriter.Close();
            xmlWriter = null;
          }
        }
        if ( stream != null )
        {
          // The whole buffer is decoded with Encoding.Default, whose encoding depends on the
          // platform and runtime.
          string result = Encoding.Default.GetString( stream.ToArray() );
          stream.Dispose();
          return result;
        }
        // Reached only when CreateXMLWriter handed back no stream.
        return string.Empty;
      }
      
      
      private void WriteXmlHeader(XmlWriter xmlWriter)
      {
        // The XML declaration must be the first thing written. The root element opened next stays
        // open until WriteXmlTail.
        xmlWriter.WriteStartDocument();
        xmlWriter.WriteStartElement("xcpconfiguration");
        // The version attribute has to be written before any devices child is added to the root.
        xmlWriter.WriteAttributeString("version",mVersion.ToString());

      }
      
      private void WriteXmlTail(XmlWriter xmlWriter)
      {
        // Closes the root element opened in WriteXmlHeader. WriteEndDocument would also close any
        // element still left open.
        xmlWriter.WriteEndElement();
        xmlWriter.WriteEndDocument();
        // Flush pushes buffered output into the stream before the caller reads it.
        xmlWriter.Flush();
      }
    }
  }
}
