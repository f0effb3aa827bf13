/*
 * Writes an indented plain-text listing of the selected module, channel, rack or system.
 * GenerateDocumentation opens the file with the configured encoding and line ending, and
 * GenerateDocumentationInternal dispatches on the selection's type. A system is broken into racks
 * or modules and a rack into its modules, with each level one indentation step deeper. The
 * DocGenTxtIncludeConnectors setting decides whether a module appears as its name alone or as a
 * full pin listing from its type's resource template. Rack layout comes from the rack database
 * singleton and label texts from the label database. Failures are shown in a message box and
 * return false.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;
using Strings = ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings.DocGen;

namespace ZenraRo.VTSystem.ManualGUI.Sources.DocGen
{
    public class DocGenListing : IDocGenerator
    {
        /// <summary>
        /// A channel is listed as its whole parent module. Modules, channels and racks start at
        /// level 0, while a system writes its own header at level 0 and its parts from level 1 on.
        /// Any other type writes nothing.
        /// </summary>
        private void GenerateDocumentationInternal(TextWriter tw, IVTInfo selectedObject, VTRackInfoProvider rackInfo, LabelDatabase labelInfo)
        {
            if (selectedObject is VTModuleInfo)
            {
                GenerateModuleDoc(tw, selectedObject as VTModuleInfo, 0, labelInfo);
                return;
            }
            if (selectedObject is VTChannelInfo)
            {
                GenerateModuleDoc(tw, (selectedObject as VTChannelInfo).ParentModule, 0, labelInfo);
                return;
            }
            if (selectedObject is VTSingleRackInfo)
            {
                GenerateRackDoc(tw, selectedObject as VTSingleRackInfo, 0, labelInfo);
                return;
            }
            if (selectedObject is VTSystemInfo)
            {
                GenerateSystemDoc(tw, rackInfo, selectedObject as VTSystemInfo, labelInfo);
            }
            
        }

        /// <summary>
        /// Produces one module block indented by indentationLevel steps of GetIndentation. With
        /// connectors off, only the name line is written; with them on, the module type's template
        /// is expanded line by line.
        /// </summary>
        private void GenerateModuleDoc(TextWriter tw,VTModuleInfo module, int indentationLevel, LabelDatabase labelInfo)
        {

            if (!SingletonBase<AppSettingsProvider>.Instance.DocGenTxtIncludeConnectors)
            {
                string name = module.Name;
              
                for (int i = 0; i < indentationLevel; i++)
                {
                    name = GetIndentation() + name; //indent anyway
                }
                tw.WriteLine(name);
            }
            else
            {
                // At most one of the comparisons below matches. A type without a template leaves
                // docTemplate empty, and no lines are written.
                string docTemplate = "";
                if (module.Type == ModuleType.VT1004)
                {
                    docTemplate = Properties.Resources.DocTemplateVT1004;
                }
                if (module.Type == ModuleType.VT2004)
                {
                    docTemplate = Properties.Resources.DocTemplateVT2004;
                }
                if (module.Type == ModuleType.VT2516)
                {
                    docTemplate = Properties.Resources.DocTemplateVT2516;
                }
                if (module.Type == ModuleType.VT2816)
                {
                    docTemplate = Properties.Resources.DocTemplateVT2816;
                }
                if (module.Type == ModuleType.VT2820)
                {
                    docTemplate = Properties.Resources.DocTemplateVT2820;
                }
                if (module.Type == ModuleType.VT2848)
                {
                    docTemplate = Properties.Resources.DocTemplateVT2848;
                }
                if (module.Type == ModuleType.VT6104)
                {
                    docTemplate = Properties.Resources.DocTemplateVT6104;
                }
                if (module.Type == ModuleType.VT6204)
                {
                    docTemplate = Properties.Resources.DocTemplateVT6204;
                }
                if (module.Type == ModuleType.VT7001)
                {
                    docTemplate = Properties.Resources.DocTemplateVT7001;
                }
                if (module.Type == ModuleType.VT7900)
                {
                    docTemplate = Properties.Resources.DocTemplateVT7900;
                }
                if (module.Type == ModuleType.VT2710)
                {
                    docTemplate = Properties.Resources.DocTemplateVT2710;
                }
                if (module.Type == ModuleType.VT2832)
                {
                    docTemplate = Properties.Resources.DocTemplateVT2832;
                }
                if (module.Type == ModuleType.VT6306)
                {
                    docTemplate = Properties.Resources.DocTemplateVT6306;
                }
                if (module.Type == ModuleType.Custom)
                {
                    docTemplate = Properties.Resources.DocTemplateCustom;
                }
                //replace module name
                docTemplate = docTemplate.Replace("$MODULENAME", module.Name);
                // $MODULETYPE is filled with the name of the enum member.
                docTemplate = docTemplate.Replace("$MODULETYPE", module.Type.ToString());
                //replace indentation
                docTemplate = docTemplate.Replace("\t", GetIndentation());
                // Tabs in the template, including any in the module name already inserted, are
                // replaced by the configured indent. Label texts are inserted afterwards and keep
                // any tabs they contain.
                StringReader sr = new StringReader(docTemplate);
                string sourceLine;
                while ((sourceLine = sr.ReadLine()) != null)
                {
                    //replace labels
                    int idxLabel = sourceLine.IndexOf("$LABEL",StringComparison.Ordinal);
                    // Same rule as the CSV output: only the first $LABEL counts, and the key
                    // starts one character after the six-letter marker. The marker, that character
                    // and the key are all replaced by the description.
                    if (idxLabel > -1)
                    {
                        String key = sourceLine.Substring(idxLabel + 7);
                        String labelDescription = labelInfo.GetLabelDescription(key);
                        sourceLine = sourceLine.Substring(0, idxLabel) + labelDescription;
                    }

                    // Level indentation is added on top of the template's own. At level 2 with a
                    // two-space indent, a template line starting with one tab ends up with six
                    // leading spaces.
                    for (int i = 0; i < indentationLevel; i++)
                    {
                        sourceLine = GetIndentation() + sourceLine; //indent anyway
                    }
                    tw.WriteLine(sourceLine);
                }
                sr.Close();
            }
        }

        /// <summary>
        /// Writes the rack header template with $RACKNAME filled in and its tabs turned into the
        /// configured indent. It then writes each occupied slot from 0 to Size - 1 as a module one
        /// level deeper.
        /// </summary>
        private void GenerateRackDoc(TextWriter tw, VTSingleRackInfo rackInfo, int indentationLevel, LabelDatabase labelInfo)
        {
           
            string docTemplate = Properties.Resources.DocTemplateRack;
            docTemplate = docTemplate.Replace("$RACKNAME", rackInfo.Name);
            //replace indentation
            docTemplate = docTemplate.Replace("\t", GetIndentation());
            StringReader sr = new StringReader(docTemplate);
            string sourceLine;
            while ((sourceLine = sr.ReadLine()) != null)
            {
                for (int i = 0; i < indentationLevel; i++)
                {
                    sourceLine = GetIndentation() + sourceLine; //indent anyway
                }
                tw.WriteLine(sourceLine);
            }
            sr.Close();
            for (int i = 0; i < rackInfo.Size; i++)
            {
                VTModuleInfo module = rackInfo.GetModuleInfoAtPos(i);
                if (module!=null)
                {
                     GenerateModuleDoc(tw, module, indentationLevel+1, labelInfo); 
                    // Blank separator lines follow only full pin listings; with names only, the
                    // modules follow one per line.
                    if (SingletonBase<AppSettingsProvider>.Instance.DocGenTxtIncludeConnectors)
                    {
                        tw.WriteLine("");
                    }
                }
            }
        }


        /// <summary>
        /// The header template is copied verbatim, without tab replacement or indentation. With at
        /// most one rack in the rack database, the system's modules are listed directly at level 1.
        /// Otherwise every rack is listed at level 1 with its modules at level 2, and sysInfo's
        /// module list is not used. A blank line follows each module or rack.
        /// </summary>
        private void GenerateSystemDoc(TextWriter tw, VTRackInfoProvider rackInfo, VTSystemInfo sysInfo, LabelDatabase labelInfo)
        {
            string docTemplate = Properties.Resources.DocTemplateSystem; 
            StringReader sr = new StringReader(docTemplate);
            string sourceLine;
            while ((sourceLine = sr.ReadLine()) != null)
            {
                tw.WriteLine(sourceLine);
            }
            sr.Close();
            if (rackInfo.GetNumberOfRacks() <= 1)
            {
                foreach (VTModuleInfo module in sysInfo.Modules)
                {
                    GenerateModuleDoc(tw, module, 1, labelInfo);
                    tw.WriteLine("");
                }
            }
            else 
            {
                for (int i = 0; i < rackInfo.GetNumberOfRacks(); i++)
                {
                    GenerateRackDoc(tw, rackInfo.GetRackInfoByIndex(i), 1, labelInfo);
                    tw.WriteLine("");
                }
            }
        }


        #region Implementation of IDocGenerator

        /// <summary>
        /// Same mapping as the CSV encoding but read from the text settings: 1 gives UTF-8, 2
        /// UTF-16 big endian, 3 UTF-16 little endian, and anything else the system default code
        /// page.
        /// </summary>
        public Encoding GetEncoding()
        {
            if (SingletonBase<AppSettingsProvider>.Instance.DocGenTxtEncodingIndex == 1)
            {
                return Encoding.UTF8;
            }
            if (SingletonBase<AppSettingsProvider>.Instance.DocGenTxtEncodingIndex == 2)
            {
                return Encoding.BigEndianUnicode;
            }
            if (SingletonBase<AppSettingsProvider>.Instance.DocGenTxtEncodingIndex == 3)
            {
                return Encoding.Unicode;
            }
            return Encoding.Default;
        }

        /// <summary>
        /// One indentation step: 1 gives two spaces, 2 four spaces, and anything else a tab.
        /// Callers prepend it once per level, so level n adds n copies.
        /// </summary>
        public string GetIndentation()
        {
            if (SingletonBase<AppSettingsProvider>.Instance.DocGenTxtIndentIndex == 1)
            {
                return "  ";
            }
            if (SingletonBase<AppSettingsProvider>.Instance.DocGenTxtIndentIndex == 2)
            {
                return "    ";
            }
            return "\t";
        }

        /// <summary>
        /// 1 gives a bare CR, 2 a bare LF, and anything else the platform newline. Template lines
        /// are re-split by StringReader and rewritten with this ending.
        /// </summary>
        public string GetNewline()
        {
            if (SingletonBase<AppSettingsProvider>.Instance.DocGenTxtNewlineIndex == 1)
            {
                return "\r";
            }
            if (SingletonBase<AppSettingsProvider>.Instance.DocGenTxtNewlineIndex == 2)
            {
                return "\n";
            }
            return Environment.NewLine;
        }
   
        public string Name
        {
            get { return Strings.TextBasedDocGenName; }
        }

        public string Description
        {
            get { return Strings.TextBasedDocGenDescr; }
        }

        public string FileFilter
        {
            get { return "Text Files|*.txt"; }
        }

        public string FileExtension
        {
            get { return "txt"; }
        }

        /// <summary>
        /// Nothing to prepare here; the listing is built from the object passed to
        /// GenerateDocumentation.
        /// </summary>
        public void SetSelectedObject(IVTInfo selectedObject, ViewType viewType)
        {
        }

        /// <summary>
        /// Overwrites any existing file, and Close flushes the written text. The rack database
        /// singleton supplies the rack layout for system listings. Any exception is shown to the
        /// user and yields false.
        /// </summary>
        public bool GenerateDocumentation(string filename, IVTInfo selectedObject)
        {   
            try
            {
                TextWriter tw = new StreamWriter(filename,false,GetEncoding());
                tw.NewLine = GetNewline();
                GenerateDocumentationInternal(tw, selectedObject, SingletonBase<RackDatabase>.Instance.RackInfo, SingletonBase<LabelDatabase>.Instance);
                tw.Close();
            }
            catch (Exception error)
            {
                MessageBox.Show(Strings.GenError+error.Message, Strings.GenErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        #endregion
    }
}
