/*
 * Writes the mapping tree to an indented UTF-8 XML file. The tree is a collection of runtime
 * groups, each holding logical groups of mapping relations, and the root element is Mapping with a
 * Version attribute of 4. ExportGroups opens the writer and walks the groups, and each private
 * writer adds one level of nesting: RuntimeGroup, then LogicalGroup, then MappingRelation or
 * NamespaceMappingRelation with the common attributes and the two endpoints. Any exception during
 * export becomes a false result together with its message.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Collections.ObjectModel;
using System.Globalization;
using JaldaNex.MappingDialog.DataModel;
using JaldaNex.MappingDialog.Helpers;
using JaldaNex.MappingDialog.Interfaces;

namespace JaldaNex.MappingDialog.ImEx
{
    class Exporter
    {
        #region Public methods

        public Exporter()
        {

        }

        #region Export from mapping tree view to disk

        /// <summary>
        /// Returns true with an empty errorMessage on success. Any exception, including one caused
        /// by a null rtGroups, is caught and returned as false with its Message. FileInfo turns a
        /// relative filePath into a full path before the writer opens the file.
        /// </summary>
        public bool ExportGroups(ObservableCollection<IRtGroupModel> rtGroups, string filePath, out string errorMessage)
        {
            errorMessage = "";
            try
            {
                FileInfo file = new FileInfo(filePath);
                using (XmlTextWriter writer = new XmlTextWriter(file.FullName, System.Text.Encoding.UTF8))
                {
                    writer.Formatting = Formatting.Indented;
                    writer.WriteStartDocument();
                    // mapping can be imported in canoe
                    writer.WriteStartElement("Mapping");
                    // The double 4 is formatted as "4".
                    writer.WriteAttributeString("Version", 4d.ToString());
                    foreach (IRtGroupModel rtGroup in rtGroups)
                    {
                        ExportRtGroup(writer, rtGroup);
                    }
                    writer.WriteEndElement(); // </Mapping>
                    writer.WriteEndDocument();
                }
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                return false;
            }
            return true;
        }

        private void ExportRtGroup(XmlTextWriter writer, IRtGroupModel rtGroupModel)
        {
            writer.WriteStartElement("RuntimeGroup");
            // Booleans are written with bool.ToString, which gives "True" or "False".
            writer.WriteAttributeString("Active", rtGroupModel.Active.ToString());
            writer.WriteAttributeString("Name", rtGroupModel.Name);
            foreach (ILogicalGroupModel logGroupModel in rtGroupModel.LogicalGroupModelList)
            {
                writer.WriteStartElement("LogicalGroup");
                writer.WriteAttributeString("Active", logGroupModel.Active.ToString());
                writer.WriteAttributeString("Name", logGroupModel.Name);
                WriteMappingRelations(writer, logGroupModel);
                writer.WriteEndElement(); // </LogicalGroup
            }
            writer.WriteEndElement(); // </RuntimeGroup
        }

        private void WriteMappingRelations(XmlTextWriter writer, ILogicalGroupModel logGroupModel)
        {
            foreach (IMappingRelationModel relationModel in logGroupModel.MappingRelationModelList)
            {
                // Relations with any other MappingType are skipped and leave no element in the
                // file.
                if (relationModel.MappingType == MappingTypes.eSymbolMapping)
                {
                    writer.WriteStartElement("MappingRelation");
                    WriteCommonAttributes(writer, relationModel);
                    WriteValueObject(writer, "ValueObject1", relationModel.SourceConfigValueObject);
                    WriteValueObject(writer, "ValueObject2", relationModel.DestConfigValueObject);
                    writer.WriteEndElement(); // </MappingRelation>
                }
                else if (relationModel.MappingType == MappingTypes.eNamespaceMapping)
                {
                    writer.WriteStartElement("NamespaceMappingRelation");
                    WriteCommonAttributes(writer, relationModel);
                    WriteNamespaceObject(writer, "SourceNamespace", relationModel.SourceNamespace);
                    WriteNamespaceObject(writer, "DestinationNamespace", relationModel.DestNamespace);
                    writer.WriteEndElement(); // </NamespaceMappingRelation
                }
            }
        }

        private void WriteCommonAttributes(XmlTextWriter writer, IMappingRelationModel relationModel)
        {
            writer.WriteAttributeString("Active", relationModel.Active.ToString());
            // DirectionVar1ToVar2 appears only on symbol mappings and is always "True"; namespace
            // relations carry only Active, Offset, Factor and Assignment.
            if (relationModel.MappingType == MappingTypes.eSymbolMapping)
            {
                // only true supported since GUI version0.14
                writer.WriteAttributeString("DirectionVar1ToVar2", true.ToString());
            }
            // Offset and Factor are written with the invariant culture, so a Factor of 1.5 is
            // always written as "1.5".
            writer.WriteAttributeString("Offset", Convert.ToString(relationModel.Offset, CultureInfo.InvariantCulture));
            writer.WriteAttributeString("Factor", Convert.ToString(relationModel.Factor, CultureInfo.InvariantCulture));
            writer.WriteAttributeString("Assignment", Convert.ToString(relationModel.Assignment));
        }

        private void WriteValueObject(XmlTextWriter writer, string elementString, IConfiguredValueObject valueObject)
        {
            writer.WriteStartElement(elementString);
            // The element is always written and is left empty when valueObject is null. BusType,
            // VariableType and FBVEType are written as integer values, while ItemType is written
            // by name.
            if (valueObject != null)
            {
                SymbolSelectionItem symbolicData = valueObject.GetSymbolicData();

                writer.WriteAttributeString("ItemType", symbolicData.ItemType.ToString());
                writer.WriteElementString("BusType", ((int)symbolicData.BusType).ToString());
                writer.WriteElementString("DatabaseName", symbolicData.DatabaseName);
                writer.WriteElementString("Description", symbolicData.Description);
                writer.WriteElementString("EnvVarName", symbolicData.EnvVarName);
                writer.WriteElementString("FullName", symbolicData.FullName);
                writer.WriteElementString("ID", symbolicData.ID.ToString());
                writer.WriteElementString("MessageName", symbolicData.MessageName);
                writer.WriteElementString("Name", symbolicData.Name);
                writer.WriteElementString("NeedsMessage", symbolicData.NeedsNessage.ToString());
                writer.WriteElementString("NetworkName", symbolicData.NetworkName);
                writer.WriteElementString("NodeName", symbolicData.NodeName);
                writer.WriteElementString("SignalName", symbolicData.SignalName);
                writer.WriteElementString("VariableType", ((int)symbolicData.VariableType).ToString());
                // FBVEType is written only for the two function bus item types listed in
                // IsFunctionBusItem.
                if (IsFunctionBusItem(symbolicData.ItemType.ToString()))
                    writer.WriteElementString("FBVEType", ((int)symbolicData.FBVEType).ToString());
            }
            writer.WriteEndElement(); // </ValueObject
        }

        /// <summary>
        /// Matches the enum member name as text, so any other ItemType name, including a renamed
        /// member, gives false.
        /// </summary>
        bool IsFunctionBusItem(string itemType)
        {
            bool bResult = false;
            switch (itemType)
            {
                case "symFunctionBusFunctionalEndPoint":
                case "symFunctionBusPort":
                       bResult = true;
                  break;
            }
            return bResult;
        }

        private void WriteNamespaceObject(XmlTextWriter writer, string elementString, string namespaceName)
        {
            // Writes an empty element whose Name attribute carries the namespace name.
            writer.WriteStartElement(elementString);
            writer.WriteAttributeString("Name", namespaceName);
            writer.WriteEndElement();
        }
        #endregion
        
        #endregion
    }
}
