/*
 * An XML-serializable root that holds a version attribute, which the constructor sets to 1, and an
 * ordered list of word entries. Clear empties the list but leaves Version.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace JaldaNex.A429.IG.Persistency
{
    [XmlInclude(typeof(A429IGWordEntry))]
	[XmlRoot("A429IGWordDefinitions")] 
    public class A429IGWordDefinitions
    {
        public A429IGWordDefinitions()
        {
            Version = 1;
            A429IGWordSequence = new List<A429IGWordEntry>();
        }

        public void Clear()
        {
            A429IGWordSequence.Clear();
        }

        [XmlAttribute("Version")]
        public int Version { get; set; }

        /// <summary>
        /// The setter is private, so XmlSerializer adds deserialized items to the list the
        /// constructor created.
        /// </summary>
        [XmlArray("A429IGWordSequence")]
        [XmlArrayItem("A429IGWordEntry")]
        public List<A429IGWordEntry> A429IGWordSequence { get; private set; }
    }
}
