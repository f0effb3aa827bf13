/*
 * Writes the pin assignment of the selected hardware as delimited text. GenerateDocumentation
 * opens the file with the encoding and line ending chosen in the application settings, and
 * GenerateDocumentationInternal writes one header row. It then dispatches on the selection's type,
 * reducing racks and systems to a series of per-module blocks. Each module block comes from a
 * resource template for its module type. In that template, semicolons become the configured
 * separator, and the $MODULENAME and $LABEL markers are filled in from the module and the label
 * database. Failures are shown in a message box and reported as false.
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
    public class DocGenCSV : IDocGenerator
    {
        /// <summary>
        /// The header is written once, before any module block, so a rack or system yields a single
        /// table. A channel is documented as its whole parent module, and a selection of any other
        /// type leaves only the header.
        /// </summary>
        private static void GenerateDocumentationInternal(TextWriter tw, IVTInfo selectedObject, LabelDatabase labelInfo)
        {
            tw.WriteLine("Module{0}Connector{0}Pin{0}Connected to", GetSepChar());
            if (selectedObject is VTModuleInfo)
            {
                GenerateModuleDoc(tw, selectedObject as VTModuleInfo, labelInfo);
                return;
            }
            if (selectedObject is VTChannelInfo)
            {
                GenerateModuleDoc(tw, (selectedObject as VTChannelInfo).ParentModule, labelInfo);
                return;
            }
            if (selectedObject is VTSingleRackInfo)
            {
                GenerateRackDoc(tw, selectedObject as VTSingleRackInfo, labelInfo);
                return;
            }
            if (selectedObject is VTSystemInfo)
            {
                GenerateSystemDoc(tw, selectedObject as VTSystemInfo, labelInfo);
            }

        }

        /// <summary>
        /// Each if compares the module type on its own, so at most one template matches. A type
        /// without a template leaves docTemplate empty, and nothing is written for that module.
        /// </summary>
        private static void GenerateModuleDoc(TextWriter tw,VTModuleInfo module, LabelDatabase labelInfo)
        {
            string docTemplate = "";
            if (module.Type == ModuleType.VT1004)
            {
                docTemplate = Properties.Resources.DocTemplateVT1004csv;
            }
            if (module.Type == ModuleType.VT2004)
            {
                docTemplate = Properties.Resources.DocTemplateVT2004csv;
            }  
            if (module.Type == ModuleType.VT2516)
            {
                docTemplate = Properties.Resources.DocTemplateVT2516csv;
            }      
            if (module.Type == ModuleType.VT2816)
            {
                docTemplate = Properties.Resources.DocTemplateVT2816csv;
            }      
            if (module.Type == ModuleType.VT2820)
            {
                docTemplate = Properties.Resources.DocTemplateVT2820csv;
            }      
            if (module.Type == ModuleType.VT2848)
            {
                docTemplate = Properties.Resources.DocTemplateVT2848csv;
            }    
            if (module.Type == ModuleType.VT6104)
            {
                docTemplate = Properties.Resources.DocTemplateVT6104csv;
            }      
            if (module.Type == ModuleType.VT6204)
            {
                docTemplate = Properties.Resources.DocTemplateVT6204csv;
            }     
            if (module.Type == ModuleType.VT7001)
            {
                docTemplate = Properties.Resources.DocTemplateVT7001csv;
            }
            if (module.Type == ModuleType.VT7900)
            {
                docTemplate = Properties.Resources.DocTemplateVT7900csv;
            }
            if (module.Type == ModuleType.VT2710)
            {
                docTemplate = Properties.Resources.DocTemplateVT2710csv;
            }
            if (module.Type == ModuleType.VT2832)
            {
                docTemplate = Properties.Resources.DocTemplateVT2832csv;
            }
            if (module.Type == ModuleType.VT6306)
            {
                docTemplate = Properties.Resources.DocTemplateVT6306csv;
            }
            if (module.Type == ModuleType.Custom)
            {
                docTemplate = Properties.Resources.DocTemplateCustomCSV;
            }
            //replace array separator char
            docTemplate = docTemplate.Replace(';',GetSepChar()); 
            //replace module name
            docTemplate = docTemplate.Replace("$MODULENAME", module.Name);
            // The separator is swapped before the module name is inserted, so a semicolon inside
            // the name stays a semicolon. StringReader splits on any line ending in the template,
            // and each line is rewritten with the writer's configured newline.
            StringReader sr = new StringReader(docTemplate);
            string sourceLine;
            while ((sourceLine = sr.ReadLine()) != null)
            {
                //replace labels
                int idxLabel = sourceLine.IndexOf("$LABEL", StringComparison.Ordinal);
                // Only the first $LABEL on a line is handled. The key starts seven characters
                // after the marker's start, skipping the six-letter marker and one following
                // character. Everything from the marker on is replaced by the label text. With ','
                // as separator, "X,$LABEL,K1" looks up "K1" and becomes "X," followed by its
                // description.
                if (idxLabel > -1)
                {
                    String key = sourceLine.Substring(idxLabel + 7);
                    String labelDescription = labelInfo.GetLabelDescription(key);
                    sourceLine = sourceLine.Substring(0, idxLabel) + labelDescription;
                }

                tw.WriteLine(sourceLine);
            }
            sr.Close();
        }

        /// <summary>
        /// Walks every slot from 0 to Size - 1 in order. Empty slots return null and are skipped,
        /// so the output follows slot order without gaps.
        /// </summary>
        private static void GenerateRackDoc(TextWriter tw, VTSingleRackInfo rackInfo, LabelDatabase labelInfo)
        {
            for (int i = 0; i < rackInfo.Size; i++)
            {
                VTModuleInfo module = rackInfo.GetModuleInfoAtPos(i);
                if (module!=null)
                {
                     GenerateModuleDoc(tw, module, labelInfo); 
                }
            }
        }


        /// <summary>
        /// Lists the system's modules in the order of its Modules collection, without any grouping
        /// by rack.
        /// </summary>
        private static void GenerateSystemDoc(TextWriter tw, VTSystemInfo sysInfo, LabelDatabase labelInfo)
        {

            foreach (VTModuleInfo module in sysInfo.Modules)
            {
                GenerateModuleDoc(tw, module, labelInfo);
            }

        }


        #region Implementation of IDocGenerator

        /// <summary>
        /// Maps the stored setting index: 1 gives UTF-8, 2 UTF-16 big endian, 3 UTF-16 little
        /// endian, and anything else the system default code page. GenerateDocumentation uses it
        /// when the file is opened.
        /// </summary>
        public Encoding GetEncoding()
        {
            if (SingletonBase<AppSettingsProvider>.Instance.DocGenCsvEncodingIndex == 1)
            {
                return Encoding.UTF8;
            }
            if (SingletonBase<AppSettingsProvider>.Instance.DocGenCsvEncodingIndex == 2)
            {
                return Encoding.BigEndianUnicode;
            }
            if (SingletonBase<AppSettingsProvider>.Instance.DocGenCsvEncodingIndex == 3)
            {
                return Encoding.Unicode;
            }
            return Encoding.Default;
        }

        /// <summary>
        /// 1 gives a bare CR, 2 a bare LF, and anything else the platform newline. The value is
        /// assigned to the writer's NewLine, so every WriteLine ends with it, header and template
        /// rows alike.
        /// </summary>
        public string GetNewline()
        {
            if (SingletonBase<AppSettingsProvider>.Instance.DocGenCsvNewlineIndex == 1)
            {
                return "\r";
            }
            if (SingletonBase<AppSettingsProvider>.Instance.DocGenCsvNewlineIndex == 2)
            {
                return "\n";
            }
            return Environment.NewLine;
        }


        /// <summary>
        /// 1 gives a comma, 2 a tab, and anything else a semicolon, the character the templates are
        /// written with.
        /// </summary>
        private static char GetSepChar()
        {
            if (SingletonBase<AppSettingsProvider>.Instance.DocGenCsvSepCharIndex == 1)
            {
                return ',';
            }
            if (SingletonBase<AppSettingsProvider>.Instance.DocGenCsvSepCharIndex == 2)
            {
                return '\t';
            }
            return ';';
        }

   
        public string Name
        {
            get { return Strings.CSVDocGenName; }
        }

        public string Description
        {
            get { return Strings.CSVDocGenDescr; }
        }

        public string FileFilter
        {
            get { return "CSV Files|*.csv"; }
        }

        public string FileExtension
        {
            get { return "csv"; }
        }

        /// <summary>
        /// Nothing to prepare here; the CSV output is built entirely from the object passed to
        /// GenerateDocumentation.
        /// </summary>
        public void SetSelectedObject(IVTInfo selectedObject, ViewType viewType)
        {
        }

        /// <summary>
        /// An existing file is overwritten, since append is false, and Close flushes the buffered
        /// text. Exceptions from opening, writing or template handling are shown to the user and
        /// return false.
        /// </summary>
        public bool GenerateDocumentation(string filename, IVTInfo selectedObject)
        {   
            try
            {
                TextWriter tw = new StreamWriter(filename,false,GetEncoding());
                tw.NewLine = GetNewline();
                GenerateDocumentationInternal(tw, selectedObject, SingletonBase<LabelDatabase>.Instance);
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
