/*
 * Converts channel mappings to and from an indented XML file. Export copies each mapping into a
 * DTO of plain strings inside a container, serializes the container with DataContractSerializer
 * into an in-memory string, and then writes that string to disk. Import reverses the path: it
 * reads the whole file, deserializes the container and turns each DTO back into a mapping through
 * the injected factory. Destination channel 0 is stored as a fixed token instead of a number.
 * Serialization, parsing and file errors all surface as InvalidOperationException with a message
 * from ExceptionTexts.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Security;
using System.Xml;

using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Models;
using JaldaNex.OfflineMode.GUI.Models.Interfaces;
using JaldaNex.OfflineMode.GUI.Resources;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Services
{
  internal class ChannelMappingExportImportService : IExportImportService<IEnumerable<IChannelMapping>>
  {
    /// <summary>
    /// Used only on import to build the model objects; export reads the mappings through their
    /// interface.
    /// </summary>
    private readonly IChannelMappingFactory mChannelMappingFactory;

    public ChannelMappingExportImportService(IChannelMappingFactory channelMappingFactory)
    {
      if (channelMappingFactory == null)
      {
        throw new ArgumentNullException(GeneralUtil.GetMemberName(() => channelMappingFactory));
      }
      mChannelMappingFactory = channelMappingFactory;
    }

    #region Public Interface

    /// <summary>
    /// The whole XML text is built before the file is touched, so a serialization failure leaves an
    /// existing file unchanged. An empty sequence still produces a file holding an empty container.
    /// </summary>
    public void Export(IEnumerable<IChannelMapping> data, string fileName)
    {
      if (data == null)
      {
        throw new ArgumentNullException(GeneralUtil.GetMemberName(() => data));
      }
      if (fileName == null)
      {
        throw new ArgumentNullException(GeneralUtil.GetMemberName(() => fileName));
      }

      ChannelMappingDtoContainer container = CreateDtoContainerFromModel(data);

      string serializedMappings = SerializeDtoContainer(container);

      WriteStringToFile(fileName, serializedMappings);
    }

    private ChannelMappingDtoContainer CreateDtoContainerFromModel(IEnumerable<IChannelMapping> channelMappings)
    {
      var container = new ChannelMappingDtoContainer();

      foreach (IChannelMapping mapping in channelMappings)
      {
        container.ChannelMappings.Add(CreateDtoFromModel(mapping));
      }

      return container;
    }

    /// <summary>
    /// All three values become strings. The bus type is written through ToString, so a defined enum
    /// value is written as its name, and Import parses it back with Enum.TryParse.
    /// </summary>
    private ChannelMappingDto CreateDtoFromModel(IChannelMapping channelMapping)
    {
      var channelMappingDto = new ChannelMappingDto()
      {
        SourceChannel = channelMapping.SourceChannel.ToString(),
        DestinationChannel = ConvertDestinationChannelToString(channelMapping.DestinationChannel),
        BusType = channelMapping.BusType.ToString()
      };

      return channelMappingDto;
    }

    private string ConvertDestinationChannelToString(int destinationChannel)
    {
      // destinationChannel of value 0 is to be translated as "CANalyzer Standard"
      // it represents the source channel in this case.
      // note that this needs to stay backwards compatible, as it was exported wrongly in the beginning.

      if (destinationChannel != 0)
      {
        // For example, 3 is written as "3"; only 0 is replaced by the token below.
        return destinationChannel.ToString();
      }
      return DoNotTranslate.DestinationChannelZeroSerialization;
    }

    private string SerializeDtoContainer(ChannelMappingDtoContainer container)
    {
      var serz = new DataContractSerializer(typeof(ChannelMappingDtoContainer));

      XmlWriterSettings settings = new XmlWriterSettings()
      {
        Indent = true
      };

      MemoryStream stream = new MemoryStream();
      // Disposing the XmlWriter flushes the XML into the stream. CloseOutput is left at its
      // default of false, so the stream stays open for the seek and read that follow.
      using (XmlWriter xmlWriter = XmlWriter.Create(stream, settings))
      {
        WriteContainerToStream(container, serz, xmlWriter);
      }
      // Rewinds to the start; without this, ReadToEnd would return an empty string.
      stream.Seek(0, SeekOrigin.Begin);
      // The reader detects the encoding from a byte order mark if one is present. Disposing the
      // reader also closes the memory stream.
      using (StreamReader reader = new StreamReader(stream))
      {
        return reader.ReadToEnd();
      }
    }

    private void WriteContainerToStream(ChannelMappingDtoContainer container, DataContractSerializer serz, XmlWriter xmlWriter)
    {
      try
      {
        serz.WriteObject(xmlWriter, container);
      
      // Note that the following Microsoft exceptions:
      // http://msdn.microsoft.com/en-us/library/system.runtime.serialization.invaliddatacontractexception.aspx
      // and http://msdn.microsoft.com/en-us/library/ms126216.aspx
      // are rethrown as InvalidOperationException because the 
      // exportMappings method specifies throwing this exception if a
      // serialization error occurs.
      }
      catch (InvalidDataContractException idce)
      {
        // Only the message is carried over; the original exception is not attached as an inner
        // exception.
        throw new InvalidOperationException(idce.Message);
      }
      catch (SerializationException se)
      {
        throw new InvalidOperationException(se.Message);
      }
    }

    private void WriteStringToFile(string fileName, string serializedMappings)
    {
      // File.WriteAllText creates or overwrites the file. Each of the five caught kinds (bad path,
      // IO error, access denied, unsupported path format, missing permission) becomes the same
      // InvalidOperationException naming the file. Any other exception passes through unchanged.
      try
      {
        File.WriteAllText(fileName, serializedMappings);
      }
      catch (ArgumentException)
      {
        // http://msdn.microsoft.com/en-us/library/system.argumentexception(v=vs.90).aspx
        throw new InvalidOperationException(string.Format(ExceptionTexts.SpecifiedFileCouldNotBeWritten, fileName));
      }
      catch (IOException)
      {
        // http://msdn.microsoft.com/en-us/library/system.io.ioexception(v=vs.90).aspx
        throw new InvalidOperationException(string.Format(ExceptionTexts.SpecifiedFileCouldNotBeWritten, fileName));
      }
      catch (UnauthorizedAccessException)
      {
        // http://msdn.microsoft.com/en-us/library/system.unauthorizedaccessexception(v=vs.90).aspx
        throw new InvalidOperationException(string.Format(ExceptionTexts.SpecifiedFileCouldNotBeWritten, fileName));
      }
      catch (NotSupportedException)
      {
        // http://msdn.microsoft.com/en-us/library/system.notsupportedexception(v=vs.90).aspx
        throw new InvalidOperationException(string.Format(ExceptionTexts.SpecifiedFileCouldNotBeWritten, fileName));
      }
      catch (SecurityException)
      {
        // http://msdn.microsoft.com/en-us/library/system.security.securityexception(v=vs.90).aspx
        throw new InvalidOperationException(string.Format(ExceptionTexts.SpecifiedFileCouldNotBeWritten, fileName));
      }
    }

    /// <summary>
    /// Returns a new list, which is empty for an empty container. No partial result is ever
    /// returned, because every DTO is converted before the list is handed back.
    /// </summary>
    public IEnumerable<IChannelMapping> Import(string fileName)
    {
      if (fileName == null)
      {
        throw new ArgumentNullException(GeneralUtil.GetMemberName(() => fileName));
      }

      string serializedMappings = ReadStringFromFile(fileName);

      ChannelMappingDtoContainer container = DeserializeDtoContainer(serializedMappings);

      return CreateModelFromDtoContainer(container);
    }

    /// <summary>
    /// Maps the same five exception kinds as WriteStringToFile to the read message. A missing file
    /// raises FileNotFoundException, which is an IOException and lands in that branch.
    /// </summary>
    private string ReadStringFromFile(string fileName)
    {
      try
      {
        return File.ReadAllText(fileName);
      }
      catch (ArgumentException)
      {
        // http://msdn.microsoft.com/en-us/library/system.argumentexception(v=vs.90).aspx
        throw new InvalidOperationException(string.Format(ExceptionTexts.SpecifiedFileCouldNotBeRead, fileName));
      }
      catch (IOException)
      {
        // http://msdn.microsoft.com/en-us/library/system.io.ioexception(v=vs.90).aspx
        throw new InvalidOperationException(string.Format(ExceptionTexts.SpecifiedFileCouldNotBeRead, fileName));
      }
      catch (UnauthorizedAccessException)
      {
        // http://msdn.microsoft.com/en-us/library/system.unauthorizedaccessexception(v=vs.90).aspx
        throw new InvalidOperationException(string.Format(ExceptionTexts.SpecifiedFileCouldNotBeRead, fileName));
      }
      catch (NotSupportedException)
      {
        // http://msdn.microsoft.com/en-us/library/system.notsupportedexception(v=vs.90).aspx
        throw new InvalidOperationException(string.Format(ExceptionTexts.SpecifiedFileCouldNotBeRead, fileName));
      }
      catch (SecurityException)
      {
        throw new InvalidOperationException(string.Format(ExceptionTexts.SpecifiedFileCouldNotBeRead, fileName));
      }
    }

    private ChannelMappingDtoContainer DeserializeDtoContainer(string serializedMappings)
    {
      var serz = new DataContractSerializer(typeof(ChannelMappingDtoContainer));

      MemoryStream stream = new MemoryStream();

      // ReadObject needs a stream, so the text is written back into one, flushed and rewound. The
      // writer is disposed only at the end of the using block, because disposing it closes the
      // stream.
      using (StreamWriter writer = new StreamWriter(stream))
      {
        writer.Write(serializedMappings);
        writer.Flush();
        stream.Seek(0, SeekOrigin.Begin);
        try
        {
          var container = (ChannelMappingDtoContainer)serz.ReadObject(stream);
          // A null list is treated as a format error, so later code can enumerate ChannelMappings
          // without a null check.
          if (container == null || container.ChannelMappings == null)
          {
            throw new InvalidOperationException(ExceptionTexts.CouldNotDeserializeChannelMapping);
          }
          return container;
        }
        catch (SerializationException)
        {
          // Only SerializationException is translated here. The InvalidOperationException thrown
          // above is not caught by this handler and leaves unchanged.
          throw new InvalidOperationException(ExceptionTexts.CouldNotDeserializeChannelMapping);
        }
      }
    }

    private IEnumerable<IChannelMapping> CreateModelFromDtoContainer(ChannelMappingDtoContainer container)
    {
      var returnedModels = new List<IChannelMapping>();

      foreach (ChannelMappingDto channelMappingDto in container.ChannelMappings)
      {
        returnedModels.Add(CreateModelFromDto(channelMappingDto));
      }
      return returnedModels;
    }

    private IChannelMapping CreateModelFromDto(ChannelMappingDto channelMappingDto)
    {
      BusType busType;
      int sourceChannel;
      int destinationChannel;
      // The three checks run left to right and must all pass. Enum.TryParse is case-sensitive and
      // also accepts numeric strings. The channels are parsed with NumberStyles.Any in the
      // invariant culture, so surrounding whitespace and a sign are tolerated. The source channel
      // must be at least 1, so "0" fails. The destination only has to be an integer or a zero
      // token.
      if (Enum.TryParse(channelMappingDto.BusType, out busType) &&
          int.TryParse(channelMappingDto.SourceChannel, NumberStyles.Any, CultureInfo.InvariantCulture, out sourceChannel) && sourceChannel >= 1 &&
          TryParseDestinationChannel(channelMappingDto.DestinationChannel, out destinationChannel))
      {
        return mChannelMappingFactory.CreateChannelMapping(busType, sourceChannel, destinationChannel);
      }

      // A missing field also ends here, because a null string makes each TryParse return false.
      throw new InvalidOperationException(ExceptionTexts.ErrorParsingChannelMappingExportFormat);
    }

    /// <summary>
    /// Example: "5" gives 5; the current token or either legacy token gives 0; "abc" returns false.
    /// </summary>
    private bool TryParseDestinationChannel(string stringRepresentation, out int destinationChannel)
    {
      // try to parse normal integer numbers
      int destinationChannelParsed;
      if (int.TryParse(stringRepresentation, NumberStyles.Any, CultureInfo.InvariantCulture, out destinationChannelParsed))
      {
        destinationChannel = destinationChannelParsed;
        return true;
      }

      // CANalyzer Standard is a special case, this is currently represented as source channel in destinationChannel.
      // note that we have to check this also for the wrong german and japanese translations, as they have been exported wrongly in the beginning.
      if (stringRepresentation == DoNotTranslate.DestinationChannelZeroSerialization ||
          stringRepresentation == DoNotTranslate.DestinationChannelLegacyGermanZeroSerialization ||
          stringRepresentation == DoNotTranslate.DestinationChannelLegacyJapaneseZeroSerialization)
      {
        destinationChannel = 0;
        return true;
      }

      // The out parameter must be assigned even on failure. The caller discards this 0 when false
      // is returned.
      destinationChannel = 0;
      return false;
    }
    #endregion
  }
}
