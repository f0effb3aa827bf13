/*
 * Builds a PDF manual for a selected VT object (channel, module, rack or system) by assembling a
 * tree of page configurations and handing it to a report generator. GenerateDocumentation takes
 * rack data from the RackDatabase singleton and passes it to GenerateDocumentationInternal. That
 * method converts the paper settings from centimetres to points, creates a root virtual page and
 * fills it through CreateReportStructure. CreateReportStructure adds a title page, then picks one
 * of the Add*PageConfig methods by the object's runtime type; these nest grouping pages and add
 * illustration, info, start-state and constraint pages beneath them. The title page's page count
 * is written only after the whole tree exists.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.IO;
using System.Globalization;

using DevComponents.DotNetBar;
using DevExpress.XtraGrid.Columns;

using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;
using ZenraRo.VTSystem.ManualGUI.Sources.Factories;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.ChannelStates;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.DocGen.PDF;



namespace ZenraRo.VTSystem.ManualGUI.Sources.DocGen
{
    /// <summary>
    /// Document generator that writes PDF output; callers use Name, Description, FileFilter and
    /// FileExtension to offer it, then call GenerateDocumentation with a target file.
    /// </summary>
    public class DocGenPDF
        : IDocGenerator
    {
        /// <summary>
        /// Factor from cm to points
        /// 
        /// 1 cm = 0.393 inches
        /// 1 inch = 72 points => 1 cm = 28.346 points
        /// </summary> 
        private const double FactorCmToPt = 28.346457;

        /// <summary>
        /// Set once in the constructor and passed to every schematic built for the start-state
        /// pages.
        /// </summary>
        private readonly IChannelStateManager mChannelStateManager;

        public string Name
        {
            get { return Resources.Strings.DocGen.PDFDocGenName; }
        }

        public string Description
        {
            get { return Resources.Strings.DocGen.PDFDocGenDescr; }
        }

        /// <summary>
        /// Uses the "description|pattern" form of file dialog filters; a single pattern is offered.
        /// </summary>
        public string FileFilter
        {
            get { return "PDF Files|*.pdf"; }
        }

        /// <summary>
        /// Given without a leading dot.
        /// </summary>
        public string FileExtension
        {
            get { return "pdf"; }
        }

        /// <summary>
        /// Nothing is stored here; GenerateDocumentation receives the object to document directly.
        /// </summary>
        public void SetSelectedObject(IVTInfo selectedObject, ViewType viewType)
        {
        }

        /// <summary>
        /// No exception is caught here, so any failure in building or publishing the report reaches
        /// the caller; whenever the method returns, it returns true.
        /// </summary>
        public bool GenerateDocumentation(string filename, IVTInfo selectedObject)
        {
            GenerateDocumentationInternal(filename, selectedObject, SingletonBase<RackDatabase>.Instance.RackInfo);
            return true;
        }

        public DocGenPDF(IChannelStateManager channelStateManager)
        {
            mChannelStateManager = channelStateManager;
        }


        #region Private methods
        /// <summary>
        /// The page always shows both sides of the module, because CreatePhysView draws modules
        /// with ViewType.Both whatever view type it is given.
        /// </summary>
        private static void AddModuleConnectionsPageConfig(PageConfig root, IVTInfo module)
        {
            string title = String.Format(Resources.Strings.DocGen.PDFModuleConnections, module.Name);

            root.SubPages.Add(new IllustrationPageConfig(title, Resources.Strings.DocGen.PDFBookmarkConnectorView, CreatePhysView(module, ViewType.Both), SingletonBase<AppSettingsProvider>.Instance.DocGenPDFContentCaptions));
        }

        /// <summary>
        /// Gathers constraints keyed by element name: the module under its own name first, then
        /// each channel under its name, and only elements with at least one constraint. For
        /// example, a module with no constraints and channels A (two) and B (none) yields a single
        /// entry, A. Dictionary.Add throws on a repeated key, so a channel named like its module or
        /// another channel stops the build. When nothing is collected, no constraint page is added.
        /// </summary>
        private static void AddModuleConstraintPageConfig(PageConfig root, VTModuleInfo module)
        {
            Dictionary<string, ReadOnlyCollection<VTConstraintInfo>> constraintsByElem = new Dictionary<string, ReadOnlyCollection<VTConstraintInfo>>();

            if (module.Constraints.Count > 0)
            {
                constraintsByElem.Add(module.Name, module.Constraints);
            }

            foreach (VTChannelInfo channel in module.Channels)
            {
                if (channel.Constraints.Count > 0)
                {
                    constraintsByElem.Add(channel.Name, channel.Constraints);
                }
            }

            if (constraintsByElem.Count > 0)
            {
                string title = String.Format(Resources.Strings.DocGen.PDFModuleConstraints, module.Name);

                root.SubPages.Add(new ConstraintPageConfig(title, Resources.Strings.DocGen.PDFBookmarkConstraints, constraintsByElem, SingletonBase<AppSettingsProvider>.Instance.DocGenPDFContentCaptions));
            }
        }

        /// <summary>
        /// Adds module info to report.
        /// </summary>
        private static void AddModuleInfoPageConfig(PageConfig root, VTModuleInfo module)
        {
            string title = String.Format(Resources.Strings.DocGen.PDFModuleInfo, module.Name);

            var subPageConfig = new ModuleInfoPageConfig(title, Resources.Strings.DocGen.PDFBookmarkModuleInfo, module, SingletonBase<AppSettingsProvider>.Instance.DocGenPDFContentCaptions);
            root.SubPages.Add(subPageConfig);
        }

        /// <summary>
        /// Modules of type Custom or Unknown get no pages at all, so a group built from them can
        /// stay empty. Other modules get a grouping page titled by type and name. Beneath it the
        /// order is fixed: info, connections, start states, then constraints. Only the connections
        /// page is added in every case; the other three depend on the detailed-mode setting, which
        /// is read separately before each of them.
        /// </summary>
        private void AddModulePageConfig(PageConfig root, VTModuleInfo module)
        {
            if (module.Type == ModuleType.Custom || module.Type == ModuleType.Unknown)
            {
                return;
            }

            string title = String.Format(Resources.Strings.DocGen.PDFModuleTitle, module.Type, module.Name);

            PageConfig modulePageConfig;
            root.SubPages.Add(modulePageConfig = new VirtualPageConfig(title, title));

            if (SingletonBase<AppSettingsProvider>.Instance.DocGenPDFDetailedMode)
            {
                AddModuleInfoPageConfig(modulePageConfig, module);
            }

            AddModuleConnectionsPageConfig(modulePageConfig, module);

            if (SingletonBase<AppSettingsProvider>.Instance.DocGenPDFDetailedMode)
            {
                AddModuleStartStatesPageConfig(modulePageConfig, module);
            }

            if (SingletonBase<AppSettingsProvider>.Instance.DocGenPDFDetailedMode)
            {
                AddModuleConstraintPageConfig(modulePageConfig, module);
            }
        }

        /// <summary>
        /// Adds a grouping page, then one start-state page for the module itself (no channel,
        /// channel type Unknown) followed by one page per channel in channel order. Each page has
        /// its own schematic, and its title and bookmark are the same string. The first page's
        /// title is formatted with the module name and the others with the channel names.
        /// </summary>
        private void AddModuleStartStatesPageConfig(PageConfig root, VTModuleInfo module)
        {
            string title = String.Format(Resources.Strings.DocGen.PDFModuleStartStates, module.Name);
            PageConfig modulePageConfig;
            root.SubPages.Add(modulePageConfig = new VirtualPageConfig(title, Resources.Strings.DocGen.PDFBookmarkStartStates));

            Schematic schematic = CreateSchematicsView(module, null);
            string name = String.Format(Resources.Strings.DocGen.PDFModuleStartStates, module.Name);
            modulePageConfig.SubPages.Add(new StartStatePageConfig(name, name, module.StartState, null, ChannelType.Unknown, schematic, SingletonBase<AppSettingsProvider>.Instance.DocGenPDFContentCaptions));

            foreach (VTChannelInfo channel in module.Channels)
            {
                schematic = CreateSchematicsView(module, channel);

                name = String.Format(Resources.Strings.DocGen.PDFModuleStartStates, channel.Name);
                modulePageConfig.SubPages.Add(new StartStatePageConfig(name, name, channel.StartState, channel, channel.Type, schematic, SingletonBase<AppSettingsProvider>.Instance.DocGenPDFContentCaptions));
            }
        }

        /// <summary>
        /// Builds a rack subtree with two groups. The Views group holds the simple, front and back
        /// illustrations. The Modules group holds the modules found by walking slot positions 0 to
        /// Size-1, so modules appear in slot order.
        /// </summary>
        private void AddRackPageConfigs(PageConfig root, VTSingleRackInfo rack)
        {
            PageConfig rackConfig;
            root.SubPages.Add(rackConfig = new VirtualPageConfig(rack.Name, rack.Name));

            PageConfig views;
            rackConfig.SubPages.Add(views = new VirtualPageConfig(Resources.Strings.DocGen.PDFBookmarkViews,
                                                                  Resources.Strings.DocGen.PDFBookmarkViews));

            string titleSimpleView = String.Format(Resources.Strings.DocGen.PDFRackTitleSimple, rack.Name);
            string titleFrontView = String.Format(Resources.Strings.DocGen.PDFRackTitleFront, rack.Name);
            string titleBackView = String.Format(Resources.Strings.DocGen.PDFRackTitleBack, rack.Name);

            views.SubPages.Add(new IllustrationPageConfig(titleSimpleView, Resources.Strings.DocGen.PDFBookmarkViewsOverview, CreatePhysView(rack, ViewType.Simple), SingletonBase<AppSettingsProvider>.Instance.DocGenPDFContentCaptions));
            views.SubPages.Add(new IllustrationPageConfig(titleFrontView, Resources.Strings.DocGen.PDFBookmarkViewsFront, CreatePhysView(rack, ViewType.Front), SingletonBase<AppSettingsProvider>.Instance.DocGenPDFContentCaptions));
            views.SubPages.Add(new IllustrationPageConfig(titleBackView, Resources.Strings.DocGen.PDFBookmarkViewsRear, CreatePhysView(rack, ViewType.Back), SingletonBase<AppSettingsProvider>.Instance.DocGenPDFContentCaptions));

            PageConfig modules;
            rackConfig.SubPages.Add(modules = new VirtualPageConfig(Resources.Strings.DocGen.PDFBookmarkModules,
                                                                    Resources.Strings.DocGen.PDFBookmarkModules));
            for (int i = 0; i < rack.Size; ++i)
            {
                VTModuleInfo module = rack.GetModuleInfoAtPos(i);
                // Empty slots return null and are skipped.
                if (module != null)
                {
                    AddModulePageConfig(modules, module);
                }
            }
        }

        private void AddSystemPageConfigs(PageConfig root, VTSystemInfo system, VTRackInfoProvider rackInfo)
        {
            PageConfig systemConfig;
            root.SubPages.Add(systemConfig = new VirtualPageConfig(system.Name, system.Name));

            PageConfig views;
            systemConfig.SubPages.Add(views = new VirtualPageConfig(Resources.Strings.DocGen.PDFBookmarkViews,
                                                                    Resources.Strings.DocGen.PDFBookmarkViews));

            views.SubPages.Add(new IllustrationPageConfig(Resources.Strings.DocGen.PDFSystemTitleSimple, Resources.Strings.DocGen.PDFBookmarkViewsOverview, CreatePhysView(system, ViewType.Simple), SingletonBase<AppSettingsProvider>.Instance.DocGenPDFContentCaptions));
            views.SubPages.Add(new IllustrationPageConfig(Resources.Strings.DocGen.PDFSystemTitleFront, Resources.Strings.DocGen.PDFBookmarkViewsFront, CreatePhysView(system, ViewType.Front), SingletonBase<AppSettingsProvider>.Instance.DocGenPDFContentCaptions));
            views.SubPages.Add(new IllustrationPageConfig(Resources.Strings.DocGen.PDFSystemTitleBack, Resources.Strings.DocGen.PDFBookmarkViewsRear, CreatePhysView(system, ViewType.Back), SingletonBase<AppSettingsProvider>.Instance.DocGenPDFContentCaptions));
            
            // With zero or one rack, the system's modules are listed directly under one Modules
            // group. With more racks, each rack gets its own subtree, built as for a single
            // selected rack, under a Racks group.
            if (rackInfo.GetNumberOfRacks() <= 1)
            {
                PageConfig systemModules;
                systemConfig.SubPages.Add(systemModules = new VirtualPageConfig(Resources.Strings.DocGen.PDFBookmarkModules,
                                                                                Resources.Strings.DocGen.PDFBookmarkModules));

                foreach (VTModuleInfo module in system.Modules)
                {
                    AddModulePageConfig(systemModules, module);
                }
            }
            else
            {                
                PageConfig systemRacks;
                systemConfig.SubPages.Add(systemRacks = new VirtualPageConfig(Resources.Strings.DocGen.PDFBookmarkRacks,
                                                                              Resources.Strings.DocGen.PDFBookmarkRacks));
                // The rack count is read again on each pass; racks are added in index order.
                for (int i = 0; i < rackInfo.GetNumberOfRacks(); ++i)
                {
                    AddRackPageConfigs(systemRacks, rackInfo.GetRackInfoByIndex(i));
                }
            }                            
        }

        /// <summary>
        /// Modules and channels are always drawn with ViewType.Both, and the viewType argument only
        /// takes effect for racks and systems. A channel is shown through its parent module's
        /// drawing. Any other object type returns null.
        /// </summary>
        private static PhysView CreatePhysView(IVTInfo selectedObject, ViewType viewType)
        {
            PhysView view = null;

            if (selectedObject is VTModuleInfo)
            {
                var module = selectedObject as VTModuleInfo;
                view = PhysViewDrawableFactory.CreatePhysViewModule(module, ViewType.Both, -2, true);
            }
            else if (selectedObject is VTChannelInfo)
            {
                var channel = selectedObject as VTChannelInfo;
                view = PhysViewDrawableFactory.CreatePhysViewModule(channel.ParentModule, ViewType.Both, -2, true);
            }
            else if (selectedObject is VTSingleRackInfo)
            {
                view = PhysViewDrawableFactory.CreatePhysViewRack(selectedObject as VTSingleRackInfo, viewType, true);
            }
            else if (selectedObject is VTSystemInfo)
            {
                view = PhysViewDrawableFactory.CreatePhysViewSystem(selectedObject as VTSystemInfo, viewType, true);
            }
            return view;
        }

        private void CreateReportStructure(PageConfig root, IVTInfo selectedObject, VTRackInfoProvider rackInfo)
        {
            TitlePageConfig titlePage;
            
            // The title page shows only the file name of the current configuration path, without
            // its folder.
            string filename = Path.GetFileName(SingletonBase<ConfigStateProvider>.Instance.ConfigPath);
            // Culture fixed to ISO8601
            string date = DateTime.Now.ToString("yyyy-MM-dd");
            // The title page goes in first, so it precedes all content pages in the tree.
            root.SubPages.Add(
                titlePage = new TitlePageConfig(Resources.Strings.DocGen.PDFTitlePageBookmarkTitle,
                                                filename,
                                                date,
                                                ""));
            

            #region Content
            // A selected channel documents its whole parent module, giving the same pages as
            // selecting that module.
            if (selectedObject is VTChannelInfo)
            {
                AddModulePageConfig(root, ((VTChannelInfo)selectedObject).ParentModule);
            }
            else if (selectedObject is VTModuleInfo)
            {
                AddModulePageConfig(root, (VTModuleInfo) selectedObject);
            }
            else if (selectedObject is VTSingleRackInfo)
            {
                AddRackPageConfigs(root, (VTSingleRackInfo) selectedObject);
            }
            else if (selectedObject is VTSystemInfo)
            {
                AddSystemPageConfigs(root, (VTSystemInfo) selectedObject, rackInfo);
            }
            #endregion

            // Set last so the count covers every page added above; the invariant culture keeps the
            // digits free of culture-specific formatting.
            titlePage.PageCount = root.GetNumberOfChildPages().ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// For VT7001 modules, the schematic is for the channel when one is given, otherwise for
        /// the module. Its relay states come from a provider holding every channel's start state
        /// plus the module's own, and its channel state is always set from the module's start
        /// state. For other module types, the state and relay states come from the single element
        /// drawn. Each call builds a fresh dummy online-state provider, so no live state enters the
        /// document.
        /// </summary>
        private Schematic CreateSchematicsView(VTModuleInfo module, VTChannelInfo channel)
        {
            Schematic schematic;

            if (module.Type == ModuleType.VT7001)
            {
                schematic = (channel != null) ?  SchematicDrawableFactory.CreateVTSChannelSchematic(channel, null, new OnlineStateProviderDummy(), mChannelStateManager) :
                                                 SchematicDrawableFactory.CreateVTSModuleSchematic(module, null, new OnlineStateProviderDummy(), mChannelStateManager);
                // The module's start state is appended after all channel start states.
                var channelList = module.Channels.Select(ch => ch.StartState).ToList();
                channelList.Add(module.StartState);
                schematic.UpdateChannelState(module.StartState);
                schematic.SetRelayStatesFromChannelState(new ChannelStateSysvarProvider(channelList));       
                return schematic;
            }
            
            if (channel != null)
            {
                schematic = SchematicDrawableFactory.CreateVTSChannelSchematic(channel, null, new OnlineStateProviderDummy(), mChannelStateManager);
                schematic.UpdateChannelState(channel.StartState);
                schematic.SetRelayStatesFromChannelState(new ChannelStateSysvarProvider(channel.StartState));
            }
            else
            {
                schematic = SchematicDrawableFactory.CreateVTSModuleSchematic(module, null, new OnlineStateProviderDummy(), mChannelStateManager);
                schematic.UpdateChannelState(module.StartState);
                schematic.SetRelayStatesFromChannelState(new ChannelStateSysvarProvider(module.StartState));
            }
            return schematic;
        }

        /// <summary>
        /// Page geometry is converted from centimetres to points. For example, a 2 cm border
        /// becomes 2 × 28.346457 ≈ 56.69 pt, and a 21 × 29.7 cm sheet becomes about 595.28 × 841.89
        /// pt. The root page only groups the content; the generator turns the filled tree into a
        /// report.
        /// </summary>
        private void GenerateDocumentationInternal(string filename, IVTInfo selectedObject, VTRackInfoProvider rackInfo)
        {
            // Calculate borders and page size in points
            float border = (float)(SingletonBase<AppSettingsProvider>.Instance.DocGenPDFBorder * FactorCmToPt);
            float pageWidth = (float)(SingletonBase<AppSettingsProvider>.Instance.DocGenPDFPaperWidth * FactorCmToPt);
            float pageHeight = (float)(SingletonBase<AppSettingsProvider>.Instance.DocGenPDFPaperHeight * FactorCmToPt);

            // Report's root page
            var root = new VirtualPageConfig("Root", "");

            // Create structure
            CreateReportStructure(root, selectedObject, rackInfo);

            // Create and publish the report            
            var generator = new ReportGenerator();
            // The report is built from the fully assembled tree, so CreateReportStructure must
            // have finished first.
            var report = generator.GenerateReport(root, border, pageWidth, pageHeight);
            // Writes the finished report to the given path in PDF format.
            report.Publish(filename, Siberix.Report.FileFormat.Pdf);
        }

        #endregion
    }
}
