/*
 * Defines the XML form of saved ARINC 429 word entries and their signal settings, and reads and
 * writes that XML with XmlSerializer. ARINC429IGDataSerializer holds one A429IGWordDefinitions in
 * Content. The read methods replace Content with the deserialized result, and the write methods
 * serialize whatever Content holds. The public read, write and version methods catch exceptions
 * and report failure through a false or null return, leaving the message in LastError. The
 * getter-only *Specified properties use the XmlSerializer convention: when one returns false, the
 * matching attribute is not written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using JaldaNex.A429.IG.Util;

namespace JaldaNex.A429.IG.Persistency
{
    /// <summary>
    ///     Contains the settings of the ARINC 429 Trees.
    /// </summary>
    public class A429IGWordEntry
    {
        public A429IGWordEntry()
        {
            // NaN makes GapBitTimesSpecified false, so no GapBitTimes attribute is written, and a
            // file without that attribute leaves the value at NaN after reading.
            GapBitTimes = Double.NaN;       // becomes NaN when empty
            // The list must exist here because its setter is private; XmlSerializer adds the items
            // read from the A429Signals array to this instance.
            A429Signals = new List<A429SignalDef>();
        }

        #region property

        [XmlAttribute("Channel")]
        public byte Channel { get; set; }

        [XmlAttribute("Label")]
        public byte Label { get; set; }

        /// <summary>
        /// Stored as hexBinary, so each byte becomes two hex digits in the attribute; a null
        /// payload writes no attribute.
        /// </summary>
        [XmlAttribute("Payload", DataType = "hexBinary")]
        public byte[] Payload { get; set; }

        [XmlAttribute("UseChnSettings")]
        public bool UseChnSettings { get; set; }

        [XmlIgnore]
        public bool ParityModeSpecified
        {
            // Undefined is the mode that leaves the ParityMode attribute out of the XML.
            get { return this.ParityMode != A429ParityCalcMode.Undefined; }
        }

        [XmlAttribute("ParityMode")]
        public A429ParityCalcMode ParityMode { get; set; }

        [XmlIgnore]
        public bool GapBitTimesSpecified
        {
            get { return !Double.IsNaN(this.GapBitTimes); }
        }

        [XmlAttribute("GapBitTimes")]
        public double GapBitTimes { get; set; }
        

        [XmlAttribute("Name")]
        public string Name { get; set; }
        
        [XmlAttribute("Comment")]
        public string Comment { get; set; }

        [XmlAttribute("TriggerKey")]
        public string TriggerKey { get; set; }

        [XmlAttribute("TriggerKeyCode")]
        public Keys TriggerKeyCode { get; set; }

        [XmlIgnore]
        public bool TriggerKeyCodeSpecified
        {
            // Keys.None leaves the attribute out, and a file without it reads back as Keys.None.
            get { return this.TriggerKeyCode != Keys.None; }
        }

        [XmlIgnore]
        public bool TriggerActiveSpecified { get { return this.TriggerActive; } }

        [XmlAttribute("TriggerActive")]
        public bool TriggerActive { get; set; }

        [XmlAttribute("CycleTime")]
        public uint CycleTime { get; set; }

        [XmlIgnore]
        public bool CycleTimeSpecified
        {
            // A CycleTime of 0 is not written and reads back as 0.
            get { return this.CycleTime != 0; }
        }

        [XmlAttribute("DBCName")]
        public string DBCName { get; set; }

        [XmlArray("A429Signals")]
        [XmlArrayItem("A429SignalDef")]
        public List<A429SignalDef> A429Signals { get; private set; }


        [XmlIgnore]
        public bool SSMTypeRawSpecified
        {
            // A value of 0 leaves the SSMType attribute out of the XML.
            get { return !(this.SSMTypeRaw == 0); }
        }
        [XmlIgnore]
        public bool SDITypeRawSpecified
        {
            get { return !(this.SDITypeRaw == 0); }
        }

        /// <summary>
        /// The XML attribute is named SSMType, but the property holds the raw int value.
        /// </summary>
        [XmlAttribute("SSMType")]
        public int SSMTypeRaw { get; set; }

        [XmlAttribute("SDIType")]
        public int SDITypeRaw { get; set; }
        #endregion property
    }

    public class A429SignalDef
    {

        [XmlAttribute("Name")]
        public string Name { get; set; }

        [XmlAttribute("RawStepSize")]
        public string RawStepSize { get; set; }

        [XmlAttribute("PhysStepSize")]
        public string PhysStepSize { get; set; }

        [XmlAttribute("ValueGen")]
        public string ValueGen { get; set; }

        [XmlAttribute("ValueGenState")]
        public int ValueGenState { get; set; }

        [XmlAttribute("StartValueGenAtMeasStart")]
        public bool StartValueGenAtMeasStart { get; set; }

        [XmlAttribute("LastRawValue")]
        public string LastRawValue { get; set; }
    }

    public class ARINC429IGDataSerializer
    {
        public ARINC429IGDataSerializer() {           
            // Content starts as an empty definitions object, so the write methods produce output
            // before any read.
            Content = new A429IGWordDefinitions();
        }

        /// <summary>
        /// Set only when a method fails; it is not cleared by a later successful call.
        /// </summary>
        public string LastError { get; private set; }

        // content
        public A429IGWordDefinitions Content { get; private set; }
       
        #region version

        /// <summary>
        /// Gets the version of the A429IGWordDefinitions XML
        /// </summary>
        /// <param name="stream">Stream with the XML content</param>
        /// <returns>the version as an integer number. Null in case an error occured.</returns>
        private int? GetVersion(Stream stream)
        {
            try {
                using (var reader = XmlReader.Create(stream)) {
                    // Moves to the first A429IGWordDefinitions element. Version="2" returns 2.
                    // Version="2.0" fails int.TryParse and returns null with a format message. If
                    // the element or attribute is absent, the attribute value is null and parsing
                    // fails the same way.
                    reader.ReadToFollowing("A429IGWordDefinitions");
                    var attVal = reader.GetAttribute("Version");

                    int version = 0;
                    if (int.TryParse(attVal, out version)) {
                        return version;
                    }

                    LastError = String.Format("'{0}' is not a valid format version", attVal);
                }
            } catch (Exception ex) {
                LastError = ex.Message;
            }
            
            return null;
        }

        public int? GetVersionFromStr(string xmlStr)
        {
            MemoryStream reader;

            try {
                // The string is encoded as UTF-8 bytes so that the stream-based GetVersion can
                // parse it.
                byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(xmlStr);
                using (reader = new MemoryStream(byteArray)) {
                    return GetVersion(reader);                                   
                }

            }catch(Exception ex) {
                LastError = ex.Message;
            }

            return null;
        }


        public int? GetVersion(string fileName)
        {
            try {
                
                // FileShare.Read lets other readers keep the file open. A missing or locked file
                // throws, and the catch turns that into null.
                using (var reader = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read)) {
                    return GetVersion(reader);
                
                }                
            } catch (Exception ex) {
                LastError = ex.Message;
            }

            return null;
        }

        #endregion version

        public bool ReadFromStr(string xmlStr)
        {
            // Content is replaced even on failure. After a failed read it is null, so WriteToStr
            // returns null and WriteToFile returns false until a read succeeds.
            Content = XMLDeserializeStr<A429IGWordDefinitions>(xmlStr);
            return (Content != null);
        }

        public bool ReadFromFile(string fullFilePath)
        {
            Content = XMLDeserialize<A429IGWordDefinitions>(fullFilePath);
            return (Content != null);
        }

        public string WriteToStr()
        {
            return XMLSerializeStr<A429IGWordDefinitions>(Content);
        }

        public bool WriteToFile(string fullFilePath) {
            // A null Content or a blank path fails without setting LastError.
            if (Content == null || String.IsNullOrWhiteSpace(fullFilePath))
                return false;

            return XMLSerialize<A429IGWordDefinitions>(Content, fullFilePath);
        }

        #region xml_serialization
        private string XMLSerializeStr<T>(T obj) where T: class
        {
            try {
                // Uses the runtime type of obj rather than T, so a derived instance is serialized
                // with its own members.
                XmlSerializer serializer = new XmlSerializer(obj.GetType());
                string xmlString = "";

                using (StringWriter stringWriter = new StringWriter()) {
                    serializer.Serialize(stringWriter, obj);
                    xmlString = stringWriter.ToString();
                }

                return xmlString;

            } catch (Exception ex) {
                LastError = ex.Message;
                return null;
            }
        }

        private bool XMLSerialize<T>(T obj, string fullFilePath) where T : class
        {
            try {
                // FileMode.Create truncates an existing file before serialization starts.
                using (var fileStrm = new FileStream(fullFilePath, FileMode.Create)) {

                    XmlSerializer serializer = new XmlSerializer(obj.GetType());
                    serializer.Serialize(fileStrm, obj);

                    return true;
                }

            } catch (Exception ex) {
                LastError = ex.Message;
                return false;
            }
        }

        private T XMLDeserializeStr<T>(string xmlString) where T : class
        {
            try {

                // Builds the serializer from typeof(T); the XML root must match T, or Deserialize
                // throws and the catch returns null.
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                using (TextReader tr = new StringReader(xmlString)) {
                    return (T)serializer.Deserialize(tr);
                }

            } catch (Exception ex) {
                LastError = ex.Message;
                return null;
            }
        }

        private T XMLDeserialize<T>(string fullFilePath) where T : class 
        {
            try {
                T definitions;

                XmlSerializer serializer = new XmlSerializer(typeof(T));
                using (var fileStrm = new FileStream(fullFilePath, FileMode.Open, FileAccess.Read)) {

                    definitions  = (T)serializer.Deserialize(fileStrm);
                }

                return definitions;

            } catch (Exception ex) {
                LastError = ex.Message;
                return null;
            }
        }

        #endregion xml_serialization

    }
    
}
