/*
 * Loads a .vmap XML mapping file into the runtime groups, logical groups and mapping relations
 * held by the passed collection, creating every model through the two injected managers.
 * ImportGroups checks the extension and the Mapping root, then picks a path by the Version
 * attribute: below 4.0 all relations go into one new logical group of the first runtime group,
 * while 4.0 and up rebuilds each RuntimeGroup with its LogicalGroup children. Before data is
 * added, a Prepare step clears existing groups unless appending. The legacy path always reads
 * rtGroups[0], so the collection must hold at least one group. The nested readers return false on
 * a missing or unparsable attribute, which stops the current loop but keeps what was already
 * added.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Windows.Forms;
using System.Windows;
using JaldaNex.MappingDialog.Interfaces;
using JaldaNex.BasicTypes;
using SymbolSelection;
using JaldaNex.MappingDialog.DataModel;
using JaldaNex.MappingDialog.Helpers;

namespace JaldaNex.MappingDialog.ImEx
{
    public class Importer
    {
        /// <summary>
        /// Creates runtime groups and logical groups; the import never builds those models
        /// directly.
        /// </summary>
        IRtGroupManager mRtGroupManager;

        /// <summary>
        /// Used here only to add mapping relations to logical groups.
        /// </summary>
        ILogicalGroupManager mLogicalGroupManager;

        /// <summary>
        /// When false, a file with more than one RuntimeGroup is refused, and a file with exactly
        /// one is merged into the existing first runtime group instead of replacing it.
        /// </summary>
        bool mShowRtGroups;

        public Importer(bool showRtGroups, IRtGroupManager rtGroupManager, ILogicalGroupManager logicalGroupManager)
        {
            this.mRtGroupManager = rtGroupManager;
            this.mLogicalGroupManager = logicalGroupManager;
            this.mShowRtGroups = showRtGroups;
        }

        /// <summary>
        /// Returns false only when an exception is raised while loading or building; a non-.vmap
        /// extension, a foreign root element or a refused file all return true, the last with
        /// errorMessage set. The stream is opened before the try block, so a missing or locked file
        /// throws to the caller.
        /// </summary>
        public bool ImportGroups(ObservableCollection<IRtGroupModel> rtGroups, bool appendGroups, string filePath, out int mappingRelationsAdded, out string errorMessage)
        {
            bool isImported = true;

            FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
            string fileExtension = Path.GetExtension(filePath);
            
            mappingRelationsAdded = 0;
            int counterRtGroups = 0;
            errorMessage = "";

            // The comparison ignores case, so "Plan.VMAP" is read; any other extension returns
            // with zero relations and an empty error message.
            if (!fileExtension.Equals(".vmap", StringComparison.InvariantCultureIgnoreCase))
            {
                fs.Close();
                return true;
            }

            try
            {    
                XmlDocument doc = new XmlDocument();
                XmlTextReader reader = new XmlTextReader(fs); // to avoid empty nodes
                // Without this, indentation between elements would show up as whitespace nodes
                // among ChildNodes.
                reader.WhitespaceHandling = WhitespaceHandling.None;
                // With no resolver, external DTDs or entities referenced by the file are not
                // fetched during Load.
                reader.XmlResolver = null;
                doc.Load(reader);

                XmlElement root = doc.DocumentElement;
                // The root name is matched ignoring case; a document with another root imports
                // nothing and still returns true.
                if (root != null && root.Name.Equals("Mapping", StringComparison.InvariantCultureIgnoreCase))
                {
                    string versionString = root.GetAttribute("Version");
                    double version = 1.0;
                    // A missing or unparsable Version attribute is treated as 1.0, which routes
                    // the file to the legacy path and also requires DirectionVar1ToVar2 on each
                    // relation. "3.5" parses with the invariant culture under every culture; a
                    // file written with the current culture's decimal comma parses with that culture.
                    if (string.IsNullOrEmpty(versionString) || !TryParseNumber(versionString, out version))
                    {
                        version = 1.0;
                    }

                    // For example, Version "3.5" takes this legacy branch, and since it is at
                    // least 3 the relations need no DirectionVar1ToVar2 attribute.
                    if (version < 4.0)
                    {
                        PrepareOldMappingFileImport(rtGroups, appendGroups);

                        // When appending, nothing was cleared, so the new logical group is added
                        // beside the existing ones of this group.
                        IRtGroupModel defaultRtGroup = rtGroups[0];
                        string logGroupName = string.Format("{0} {1}", JaldaNex.MappingDialog.Properties.Resources.ImportedLogicalGroupName, MappingHelper.GetNextLogicalGroupIndex());
                        ILogicalGroupModel logGroupModel = this.mRtGroupManager.AddNewLogicalGroup(defaultRtGroup, logGroupName);

                        // Legacy files hold MappingRelation or NamespaceMappingRelation elements
                        // directly under the root; the first invalid one ends the loop, and
                        // relations before it stay imported.
                        foreach (XmlNode child in root.ChildNodes)
                        {
                            if (IsXmlElement(child))
                            {
                                // Read mapping relations and content from the earlier version 3 mapping file format (till version 11.0.SP1)
                                XmlElement childElement = child as XmlElement;
                                if (!ImportMappingRelation(version, childElement, logGroupModel, ref mappingRelationsAdded))
                                {
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // new mapping file format from version 4 onwards
                        int numberOfRtNodes = GetElementCountByTagName(root, "RuntimeGroup");
                        // GetElementCountByTagName counts RuntimeGroup elements at any depth, not
                        // just direct children. The check runs before any clearing, so a refused
                        // file leaves the current groups untouched.
                        if (!this.IsImportAllowed(numberOfRtNodes))
                        {
                            mappingRelationsAdded = 0;
                            errorMessage = string.Format(JaldaNex.MappingDialog.Properties.Resources.ImportErrorMessage, filePath);
                            MappingHelper.GetInstance().AddErrorMessage(errorMessage);
                            return true;
                        }

                        // Must run before the loop so that the group decisions below see a cleared
                        // collection.
                        this.PrepareNewMappingFileImport(rtGroups, appendGroups, numberOfRtNodes);

                        foreach (XmlNode child in root.ChildNodes)
                        {
                            if (IsXmlElement(child))
                            {
                                XmlElement childElement = child as XmlElement;
                                // Unlike the root, this name match is case-sensitive; other child
                                // elements are skipped.
                                if (childElement.Name.Equals("RuntimeGroup"))
                                {
                                    // Read runtime groups
                                    bool active = false;
                                    string name = string.Empty;
                                    // A runtime group without valid Active and Name ends the
                                    // import of all following runtime groups.
                                    if (!ReadGroupAttributes(childElement, ref active, ref name))
                                    {
                                        break;
                                    }

                                    IRtGroupModel groupModel = null;

                                    // Only the first RuntimeGroup element in the file becomes the
                                    // default group.
                                    bool isDefaultRtGroup = counterRtGroups == 0 ? true : false;
                                    
                                    // Not appending with hidden runtime groups and a single group:
                                    // the kept first group is renamed and emptied. Otherwise every
                                    // group was removed, so each file group is created anew and
                                    // the first one is flagged default.
                                    if (!appendGroups)
                                    {
                                        // Set the properties
                                        if (!mShowRtGroups && numberOfRtNodes == 1)
                                        {
                                            // Saved for legacy config.
                                            groupModel = this.UpdateDefaultRtGroup(rtGroups[0], active, name);
                                        }
                                        else
                                        {
                                            // Setup new
                                            groupModel = this.mRtGroupManager.AddNewRtGroup(name, active, isDefaultRtGroup);
                                        }
                                    }
                                    else
                                    {
                                        // When appending, the file's first group merges into the
                                        // existing rtGroups[0], whose Name and Active stay as they
                                        // are; later groups are added as non-default.
                                        groupModel = isDefaultRtGroup ? rtGroups[0] : this.mRtGroupManager.AddNewRtGroup(name, active, isDefaultRtGroup );
                                    }
                                    counterRtGroups++;

                                    foreach (XmlNode logGroupChild in childElement.ChildNodes)
                                    {
                                        if (IsXmlElement(logGroupChild))
                                        {
                                            XmlElement logGroupChildElement = logGroupChild as XmlElement;
                                            // This break leaves only the logical groups of the
                                            // current runtime group; the outer loop still goes on
                                            // to the next RuntimeGroup.
                                            if (!ImportLogicalGroup(version, logGroupChildElement, groupModel, ref mappingRelationsAdded))
                                            {
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }    
                }
            }
            catch (Exception ex)
            {
                // The caller is told zero relations were added, although models added before the
                // exception are not rolled back.
                mappingRelationsAdded = 0;
                errorMessage = ex.Message;
                isImported = false;
            }
            finally
            {
                // Also runs on the early return for a refused file, so the stream is closed on
                // every path once the try is entered.
                fs.Close();
            }
            return isImported;
        }
        
        /// <summary>
        /// Clears every non-default runtime group and every logical group of the first one, then
        /// adds a single empty logical group whose name ends in 1. PrepareOldMappingFileImport
        /// reads rtGroups[0] before the count check below, so the collection must not be empty.
        /// </summary>
        public void DeleteAllMappings(ObservableCollection<IRtGroupModel> rtGroups)
        {
            // Old file format import was the only way to delete all
            PrepareOldMappingFileImport(rtGroups, false);

            if (rtGroups.Count > 0)
            {
                // Add back one empty logical group
                string groupName = string.Format("{0} {1}", JaldaNex.MappingDialog.Properties.Resources.GenericLogicalGroupName, 1);
                this.mRtGroupManager.AddNewLogicalGroup(rtGroups[0], groupName);
            }
        }

        // Import is allowed if RT groups are shown or the file holds at most one RT group
        bool IsImportAllowed(int numberOfRtNodes)
        {
            // For example, with runtime groups hidden, a file with 2 RuntimeGroup elements is
            // refused, while 0 or 1 is allowed; with runtime groups shown any count is allowed.
            if (!mShowRtGroups && numberOfRtNodes > 1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Walks backwards so that removing an item does not shift the indexes still to be visited;
        /// the idx &lt; Count test keeps the index in range if the collection shrinks by more than
        /// one item per step. Each model is disposed before it is removed.
        /// </summary>
        private void DeleteRtGroups(ObservableCollection<IRtGroupModel> rtGroups, bool removeDefaultRtGroup=false, bool removeDefaultRtGroupContentExceptFirstGroup=false)
        {
            // Delete non-default RT groups
            for (int idx = rtGroups.Count - 1; idx >= 0 && idx < rtGroups.Count; idx--)
            {
                IRtGroupModel rtGroupModel = rtGroups[idx];

                if (rtGroupModel.IsDefaultRtGroup)
                {
                    if (removeDefaultRtGroup)
                    {
                        rtGroupModel.Dispose();
                        rtGroups.Remove(rtGroupModel);
                    }
                }
                else
                {
                    rtGroupModel.Dispose();
                    rtGroups.Remove(rtGroupModel);
                }
            }

            // Delete all but first logical groups in the default RT group
            if (removeDefaultRtGroupContentExceptFirstGroup && rtGroups.Count > 0)
            {
                IRtGroupModel rtGroupModel = rtGroups[0];
                // The inner loop stops at idx > 0, so the first logical group of the first
                // remaining runtime group is kept.
                if (rtGroupModel.LogicalGroupModelList.Count > 1)
                {
                    for (int idx = rtGroupModel.LogicalGroupModelList.Count - 1; idx > 0 && idx < rtGroupModel.LogicalGroupModelList.Count; idx--)
                    {
                        ILogicalGroupModel logGroupModel = rtGroupModel.LogicalGroupModelList[idx];
                        logGroupModel.Dispose();
                        rtGroupModel.LogicalGroupModelList.Remove(logGroupModel);
                    }
                }
            }
        }

        
        /// <summary>
        /// Overwrites the group's Active and Name with the file values and empties its logical
        /// groups, so that only the file's logical groups end up in it.
        /// </summary>
        private IRtGroupModel UpdateDefaultRtGroup(IRtGroupModel defaultRtGroup, bool active, string name)
        {
            defaultRtGroup.Active = active;
            defaultRtGroup.Name = name;
            DeleteAllLogicalGroups(defaultRtGroup);
            return defaultRtGroup;
        }

        
        /// <summary>
        /// With appending, nothing is removed and the imported logical group is simply added to
        /// rtGroups[0].
        /// </summary>
        private void PrepareOldMappingFileImport(ObservableCollection<IRtGroupModel> rtGroups, bool appendGroups)
        {
            if (!appendGroups)
            {
                // Remove all groups except default
                DeleteRtGroups(rtGroups, false, true);

                // Remove all logical groups in the RT group
                // Done here instead of Pre Importing due to order in  when removing group and adding a new one
                IRtGroupModel rtGroupModel = rtGroups[0];
                this.DeleteAllLogicalGroups(rtGroupModel);
 
            }
        }

        
        /// <summary>
        /// When runtime groups are hidden and the file holds one, the default group is kept for
        /// UpdateDefaultRtGroup to reuse; in every other non-append case all runtime groups are
        /// removed, including the default, even if the file then adds none.
        /// </summary>
        private void PrepareNewMappingFileImport(ObservableCollection<IRtGroupModel> rtGroups, bool appendGroups, int numberOfRtNodes)
        {
            if (!appendGroups)
            {
                // Setup a clean grounds
                if (!mShowRtGroups && numberOfRtNodes == 1)
                {
                    // Update the existing default RT group
                    this.DeleteRtGroups(rtGroups, false, true);
                }
                else
                {
                    // Remove all RT groups
                    this.DeleteRtGroups(rtGroups, true, true);
                }
            }
        }

        // Remove just the logical groups in the specified RT group
        private void DeleteAllLogicalGroups(IRtGroupModel rtGroup)
        {
            // Iterates from the end for the same reason as DeleteRtGroups; nothing is kept here,
            // not even the first logical group.
            for (int idx = rtGroup.LogicalGroupModelList.Count - 1; idx >= 0 && idx < rtGroup.LogicalGroupModelList.Count; idx--)
            {
                ILogicalGroupModel logGroupModel = rtGroup.LogicalGroupModelList[idx];
                logGroupModel.Dispose();
                rtGroup.LogicalGroupModelList.Remove(logGroupModel);
            }
        }
    
        /// <summary>
        /// Elements not named LogicalGroup are ignored and count as success. The logical group is
        /// created before its relations are read, so a failing relation returns false but leaves
        /// the group with the relations read so far.
        /// </summary>
        private bool ImportLogicalGroup(double mappingVersion, XmlElement logGroupNode, IRtGroupModel rtGroupModel, ref int mappingRelationsLoaded)
        {
            bool isImported = true;
            bool active = false;
            string name = string.Empty;

            if (logGroupNode.Name.Equals("LogicalGroup"))
            {
                if (!ReadGroupAttributes(logGroupNode, ref active, ref name))
                {
                    return false;
                }

                ILogicalGroupModel logModel = this.mRtGroupManager.AddNewLogicalGroup(rtGroupModel, name);
                // Active is set after creation because AddNewLogicalGroup takes only the name.
                logModel.Active = active;

                foreach (XmlNode child in logGroupNode.ChildNodes)
                {
                    if (IsXmlElement(child))
                    {
                        XmlElement childElement = child as XmlElement;
                        if (!ImportMappingRelation(mappingVersion, childElement, logModel, ref mappingRelationsLoaded))
                        {
                            return false;
                        }
                    }
                }
            }

            return isImported;
        }

        // Handles both new (vmap3) (file version 4 and up) and legacy (file version 1 - 3) single mapping relations
        private bool ImportMappingRelation(double mappingVersion, XmlElement mappingRelationNode, ILogicalGroupModel logGroupModel, ref int mappingRelationsLoaded)
        {
            bool isImported = true;

            bool active = false;
            // Only read for files below version 3; in later files it keeps its false default.
            bool directioLeftToRight = false;
            double offset = 0;
            double factor = 1;
            SymbolSelectionItem symbolicData1 = null;
            SymbolSelectionItem symbolicData2 = null;
            // Stays OnChange when the element has no Assignment attribute.
            AssignmentType assignment = AssignmentType.OnChange;
            IMappingRelationModel mapRelModel = null;

            if (mappingRelationNode.Name.Equals("MappingRelation"))
            {
                if (!ReadMappingRelationAttributes(mappingRelationNode, mappingVersion, ref active, ref directioLeftToRight, ref offset, ref factor, ref assignment))
                {
                    return false;
                }

                XmlElement voNode = null;

                // Searches descendants at any depth and takes the first in document order.
                voNode = GetFirstElementByTagName(mappingRelationNode, "ValueObject1");
                // A ValueObject without an ItemType attribute still passes, but leaves the symbol
                // item null.
                if (voNode == null || !ImportVMAPValueObject(voNode, ref symbolicData1))
                {
                    return false;
                }

                voNode = GetFirstElementByTagName(mappingRelationNode, "ValueObject2");
                if (voNode == null || !ImportVMAPValueObject(voNode, ref symbolicData2))
                {
                    return false;
                }

                // Legacy files below 3 with DirectionVar1ToVar2 false swap the two objects; for
                // example, version 2.0 with direction false passes ValueObject2 first and
                // ValueObject1 second.
                if (mappingVersion >= 3 || directioLeftToRight) 
                {
                    // vmap3 format
                    mapRelModel = this.mLogicalGroupManager.AddNewMappingRelation(logGroupModel, symbolicData1, symbolicData2);
                }
                else
                {
                    // vmap1/2 format. Keep relativly old legacy workaround
                    mapRelModel = this.mLogicalGroupManager.AddNewMappingRelation(logGroupModel, symbolicData2, symbolicData1);
                }
            }
            
            // Process separately as the node type is now substantially different
            if (mappingRelationNode.Name.Equals("NamespaceMappingRelation"))
            {
                // This branch and the MappingRelation branch cannot both run, since an element has
                // a single name.
                if (!ReadMappingRelationAttributes(mappingRelationNode, mappingVersion, ref active, ref directioLeftToRight, ref offset, ref factor, ref assignment))
                {
                    return false;
                }

                XmlElement voNode = null;

                // Both namespace objects are required; missing either one rejects the relation.
                voNode = GetFirstElementByTagName(mappingRelationNode, "SourceNamespace");
                if (voNode == null || !ImportVMAPNamespaceObject(voNode, ref symbolicData1))
                {
                    return false;
                }

                voNode = GetFirstElementByTagName(mappingRelationNode, "DestinationNamespace");
                if (voNode == null || !ImportVMAPNamespaceObject(voNode, ref symbolicData2))
                {
                    return false;
                }

                // vmap3 format
                mapRelModel = this.mLogicalGroupManager.AddNewMappingRelation(logGroupModel, symbolicData1, symbolicData2);
            }

            // Sets remaining properties onto the created mapping relation model.
            if(mapRelModel != null)
            {
                // Only a created relation gets the parsed values and is counted; elements of any
                // other name return true without adding anything.
                mapRelModel.Active = active;
                mapRelModel.Offset = offset;
                mapRelModel.Factor = factor;
                mapRelModel.Assignment = assignment;
                mappingRelationsLoaded++;
            }

            return isImported;
        }

        /// <summary>
        /// Comments, text and other node kinds return false, so callers skip them.
        /// </summary>
        private bool IsXmlElement(XmlNode node)
        {
            XmlElement elem = node as XmlElement;
            if (elem == null)
            {
                return false; // ignore non-XmlElements
            }
            return true;
        }

        /// <summary>
        /// Both attributes are required. bool.TryParse accepts "true" or "False" in any case but
        /// not "1". On failure, active may already hold the parsed value.
        /// </summary>
        private bool ReadGroupAttributes(XmlElement node, ref bool active, ref string name)
        {
            string valueStr;

            // Mapping relation attribute
            valueStr = node.GetAttribute("Active");
            if (string.IsNullOrEmpty(valueStr) || !bool.TryParse(valueStr, out active))
            {
                return false;
            }

            // Group name
            valueStr = node.GetAttribute("Name");
            if (string.IsNullOrEmpty(valueStr))
            {
                return false;
            }
            name = valueStr;

            return true;
        }

        /// <summary>
        /// Active, Offset and Factor are always required, DirectionVar1ToVar2 only below version 3,
        /// and Assignment only if present.
        /// </summary>
        private bool ReadMappingRelationAttributes(XmlElement node, double mappingVersion, ref bool active, ref bool directioLeftToRight, 
            ref double offset, ref double factor, ref AssignmentType assignment)
        {
            string valueStr;

            // Mapping relation attribute
            valueStr = node.GetAttribute("Active");
            if (string.IsNullOrEmpty(valueStr) || !bool.TryParse(valueStr, out active))
            {
                return false;
            }

            // The direction of the mapping is required to change the ValueObjects for legacy formats
            if (mappingVersion < 3)
            {
                valueStr = node.GetAttribute("DirectionVar1ToVar2");
                if (string.IsNullOrEmpty(valueStr) || !bool.TryParse(valueStr, out directioLeftToRight))
                {
                    return false;
                }
            }

            // Offset
            valueStr = node.GetAttribute("Offset");
            // Offset and Factor are required; they parse like the version.
            if (string.IsNullOrEmpty(valueStr) || !TryParseNumber(valueStr, out offset))
            {
                return false;
            }

            // Factor
            valueStr = node.GetAttribute("Factor");
            if (string.IsNullOrEmpty(valueStr) || !TryParseNumber(valueStr, out factor))
            {
                return false;
            }

            // Assignment type: This is a new attribute for mapping relation and not presence in earlier version. Newer versions must contain this element.
            if (node.HasAttribute("Assignment"))
            {
                valueStr = node.GetAttribute("Assignment");
                // Enum.TryParse matches member names with case and also accepts numeric strings.
                if (string.IsNullOrEmpty(valueStr) || !Enum.TryParse(valueStr, out assignment))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// GetElementsByTagName matches the name exactly and returns descendants in document order,
        /// so a nested element of the same name can be the one found.
        /// </summary>
        private XmlElement GetFirstElementByTagName(XmlElement node, string name)
        {
            XmlNodeList nodes = node.GetElementsByTagName(name);
            if (nodes.Count == 0)
            {
                return null;
            }
            return (XmlElement)nodes.Item(0);
        }

        /// <summary>
        /// Counts matching elements at every depth below the node.
        /// </summary>
        private int GetElementCountByTagName(XmlElement node, string name)
        {
            XmlNodeList nodes = node.GetElementsByTagName(name);
            return nodes.Count;
        }

        /// <summary>
        /// The ItemType attribute alone decides whether an item is built; child elements that are
        /// missing leave their fields as empty strings, and non-numeric or empty numeric fields
        /// leave the item's default.
        /// </summary>
        private bool ImportVMAPValueObject(XmlElement vonode, ref SymbolSelectionItem symbolicData)
        {
            bool importSuccessfull = true;

            try
            {
                SymbolItemType symbolItemType = SymbolItemType.symSysVariable;
                string busType = string.Empty;
                string databaseName = string.Empty;
                string description = string.Empty;
                string envVarName = string.Empty;
                string fullName = string.Empty;
                string id = string.Empty;
                string messageName = string.Empty;
                string name = string.Empty;
                string needsMessage = string.Empty;
                string networkName = string.Empty;
                string nodeName = string.Empty;
                string signalName = string.Empty;
                string variableType = string.Empty;
                string fbveType = string.Empty;

                bool isSynSynbolicData = false;
                // Read attributes
                string itemTypeStr;
                itemTypeStr = vonode.GetAttribute("ItemType");
                if (!string.IsNullOrEmpty(itemTypeStr))
                {
                    // An ItemType text that matches no known name still creates an item, typed
                    // symSysVariable.
                    symbolItemType = GetSymbolItemType(itemTypeStr);
                    isSynSynbolicData = true;
                }

                // Read elements                
                XmlElement elem = null;

                elem = GetFirstElementByTagName(vonode, "BusType");
                if (elem != null)
                {
                    busType = elem.InnerText;
                }

                elem = GetFirstElementByTagName(vonode, "DatabaseName");
                if (elem != null)
                {
                    databaseName = elem.InnerText;
                }

                elem = GetFirstElementByTagName(vonode, "Description");
                if (elem != null)
                {
                    description = elem.InnerText;
                }

                elem = GetFirstElementByTagName(vonode, "EnvVarName");
                if (elem != null)
                {
                    envVarName = elem.InnerText;
                }

                elem = GetFirstElementByTagName(vonode, "FullName");
                if (elem != null)
                {
                    fullName = elem.InnerText;
                }

                elem = GetFirstElementByTagName(vonode, "ID");
                if (elem != null)
                {
                    id = elem.InnerText;
                }

                elem = GetFirstElementByTagName(vonode, "MessageName");
                if (elem != null)
                {
                    messageName = elem.InnerText;
                }

                elem = GetFirstElementByTagName(vonode, "Name");
                if (elem != null)
                {
                    name = elem.InnerText;
                }

                elem = GetFirstElementByTagName(vonode, "NeedsMessage");
                if (elem != null)
                {
                    needsMessage = elem.InnerText;
                }

                elem = GetFirstElementByTagName(vonode, "NetworkName");
                if (elem != null)
                {
                    networkName = elem.InnerText;
                }

                elem = GetFirstElementByTagName(vonode, "NodeName");
                if (elem != null)
                {
                    nodeName = elem.InnerText;
                }

                elem = GetFirstElementByTagName(vonode, "SignalName");
                if (elem != null)
                {
                    signalName = elem.InnerText;
                }

                elem = GetFirstElementByTagName(vonode, "VariableType");
                if (elem != null)
                {
                    variableType = elem.InnerText;
                }

                elem = GetFirstElementByTagName(vonode, "FBVEType");
                if (elem != null)
                {
                    fbveType = elem.InnerText;
                }
                
                if (isSynSynbolicData)
                {
                    // Generate symbolic data
                    symbolicData = new SymbolSelectionItem();
                    symbolicData.ItemType = symbolItemType;

                    int tmpInt = 0;
                    // BusType, ID, VariableType and FBVEType are stored as integers; for example
                    // "3" becomes (BusType)3, while "CAN" or an empty string leaves the property
                    // unset.
                    if (int.TryParse(busType, out tmpInt))
                    {
                        symbolicData.BusType = (BusType)tmpInt;
                    }
                    symbolicData.DatabaseName = databaseName;
                    symbolicData.Description = description;
                    symbolicData.EnvVarName = envVarName;
                    symbolicData.FullName = fullName;

                    if (int.TryParse(id, out tmpInt))
                    {
                        symbolicData.ID = tmpInt;
                    }
                    symbolicData.MessageName = messageName;
                    symbolicData.Name = name;

                    bool tmp;
                    // Only "true" or "false" in any case set NeedsNessage; other text leaves it
                    // unset.
                    if (bool.TryParse(needsMessage, out tmp))
                    {
                        symbolicData.NeedsNessage = tmp;
                    }
                    
                    symbolicData.NetworkName = networkName;
                    symbolicData.NodeName = nodeName;
                    symbolicData.SignalName = signalName;
                    
                    if (int.TryParse(variableType, out tmpInt))
                    {
                        symbolicData.VariableType = (SymbolVariableType)tmpInt;
                    }
                    
                    int tmpFbveType;
                    
                    if (int.TryParse(fbveType, out tmpFbveType))
                    {
                        symbolicData.FBVEType = (SymbolFBVEType)tmpFbveType;
                    }
                }
                else
                {
                    // Returned with success, so the caller creates the relation with a null item.
                    symbolicData = null;
                }

            }
            catch
            {
                // Any exception from reading or from the item's setters turns into a failed value
                // object.
                importSuccessfull = false;
            }
            return importSuccessfull;
        }

        /// <summary>
        /// Reads a number as the exporter writes it, with the invariant culture, and else with the
        /// current culture, as files of earlier versions hold it (e.g. "1,5").
        /// </summary>
        private static bool TryParseNumber(string text, out double value)
        {
            // For example, "1.5" parses with the invariant culture to 1.5. "1,5" fails there,
            // because NumberStyles.Float allows no group separator, and then parses with the
            // current culture: 1.5 where the comma is the decimal mark, but 15 where it groups
            // thousands.
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) || double.TryParse(text, out value);
        }

        /// <summary>
        /// Matches exact, case-sensitive names; any other text, including an empty one, maps to
        /// symSysVariable.
        /// </summary>
        private static SymbolItemType GetSymbolItemType(string value)
        {
            // Default symbol type as previous settings has required this before using attribute
            if (value == "symSysVariable")
            {
                return SymbolItemType.symSysVariable;
            }
            if (value == "symEnvVariable")
            {
                return SymbolItemType.symEnvVariable;
            }
            if (value == "symSignal")
            {
                return SymbolItemType.symSignal;
            }
            if (value == "symServiceParameter")
            {
                return SymbolItemType.symServiceParameter;
            }
            if (value == "symFunctionBusFunctionalEndPoint")
            {
                return SymbolItemType.symFunctionBusFunctionalEndPoint;
            }
            if (value == "symFunctionBusPort")
            {
                return SymbolItemType.symFunctionBusPort;
            }
            return SymbolItemType.symSysVariable;
        }

        private bool ImportVMAPNamespaceObject(XmlElement node, ref SymbolSelectionItem symbolicData)
        {
            bool importSuccessfull = true;

            try
            {
                // XmlElement.GetAttribute returns an empty string for a missing attribute, so an
                // item is built even then, with empty Name and FullName.
                string ns = node.GetAttribute("Name");
                if(ns != null)
                {
                    symbolicData = new SymbolSelectionItem();
                    symbolicData.ItemType = SymbolItemType.symNamespace;
                    symbolicData.Name = ns;
                    symbolicData.FullName = ns;
                }
            }
            catch
            {
                importSuccessfull = false;
            }
            return importSuccessfull;
        }
    }
}
