using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Vector.PopupList.Data;
using Vector.PopupList.Editors;
using Vector.PopupList.Editors.Repositories;

namespace JaldaNex.VisualSequencer.Model
{
    using JaldaNex.VisualSequencer.Properties;
    using JaldaNex.VisualSequencer.Syntax;
    using Vector.CommonUtilities.MessaDa;
    using Vector.SymbolSelection.Controls;
    using JaldaNex.DatabaseUtils;
    using JaldaNex.BasicTypes;

    /// <summary>
    /// A caching singleton that provides data for the SymbolPopupListEditor.
    /// The singleton is being reset, when the VisualSequencerComponent is terminated,
    /// to no longer hold a reference to the IApplication. (See OnComponentTerminated)
    /// </summary>
    internal class SymbolPopupListDataProvider : SymbolListDataProvider
    {
        /// <summary>
        /// Set by the first Init call only and cleared by Dispose; InitForGui and AddToMruList
        /// return early while it is null, but both tooltip paths dereference it directly.
        /// </summary>
        private IApplication mApplication;
        private bool mIsInitializedForGui;
        /// <summary>
        /// Created lazily by the Instance getter, so Instance never returns null, even before Init
        /// or after DisposeSingleton has released the previous instance.
        /// </summary>
        private static SymbolPopupListDataProvider sInstance;

        /// <summary>
        /// Instance reference handling. Will be incremented by Init()
        /// and decremented by DisposeSingleton(). On 0 the instance will be destroyed.
        /// </summary>
        private static uint sInstanceRefCount = 0u;

        /// <summary>
        /// Access the singleton instance of SymbolPopupListDataProvider.
        /// </summary>
        public static SymbolPopupListDataProvider Instance
        {
            get
            {
                // Not locked, so the lazy creation assumes callers reach Instance from a single
                // thread.
                return sInstance ?? (sInstance = new SymbolPopupListDataProvider());
            }
        }
        private SymbolPopupListDataProvider()
        {
        }

        /// <summary>
        /// Init the singleton with an application.
        /// Calling this method once increments the reference counter.
        /// It's not initialized for GUI (see <see cref="InitForGui"/>).
        /// </summary>
        /// <param name="application">Application that owns this provider</param>
        public void Init(IApplication application)
        {
            // Counts every call, including repeats that return early, so each Init must be matched
            // by exactly one DisposeSingleton before the instance is disposed.
            ++sInstanceRefCount;

            if (sInstanceRefCount > 1u)
            {
                // Only the first call to Init will actually do any further initialization.
                return;
            }

            // The application passed to later Init calls is ignored; the instance keeps the first
            // one until the count falls back to zero.
            mApplication = application;

            //No initialization for GUI here. This method should NOT initialize the instance for GUI,
            //because it is called from the InitManipulation() method, from which GUI should NOT be accessed.
        }
        /// <summary>
        /// Init the singleton for GUI access.
        /// Only call this after 'Init(IApplication)' was called before,
        /// otherwise this method does nothing.
        /// </summary>
        public void InitForGui()
        {
            if (mIsInitializedForGui)
            {
                // Only init once per instance.
                return;
            }

            // Guards against InitForGui being called before Init or after Dispose cleared the
            // application; the flag stays false, so a later call can still succeed.
            if (mApplication == null)
            {
                // Needs to initialize for applcation first.
                return;
            }

            // Advise symbol selection dialog.
            DataSources.AdviseDataSource(mApplication.SymbolAccess);
            // The as-cast yields null when the application returns another dialog type, and that
            // null is passed on as it is.
            AdviseSymbolSelectionDialog(mApplication.GetSymbolSelectionDialog() as SymbolSelectionDialog);

            // Runs after the data source and dialog are advised and before the flag is set, so a
            // failure here leaves the instance retryable on the next call.
            InitMruList();

            mIsInitializedForGui = true;
        }
        /// <summary>
        /// Copies the application's most-recently-used symbols into this provider's own list once
        /// per GUI initialization; with no application list nothing is copied.
        /// </summary>
        private void InitMruList()
        {
            var symbolMruList = mApplication.GetSymbolMRUList();
            if (symbolMruList == null)
            {
                return;
            }

            //First retrieve all application provided MRU items
            List<SymbolSelectionItem> symbolItems = new List<SymbolSelectionItem>();
            //Took the output from GetVisibleItems(), instead of accessing 'MRUList' directly.
            //Item type of 'visibleItems' here is SymbolSelectionItem.
            //MRUList contains PopupListItem objects, which cannot be converted to SymbolSelectionItem by caller.
            IList<object> visibleItems = symbolMruList.GetVisibleItems();
            //Insert them into out MRU list
            for (int i = visibleItems.Count - 1; i >= 0; --i)
            {
                // Entries of any other type are skipped without error.
                SymbolSelectionItem symbolItem = visibleItems[i] as SymbolSelectionItem;
                if (symbolItem != null)
                {
                    symbolItems.Add(symbolItem);
                }
            }
            // The list is walked from last to first, so symbols reach InsertMRUSymbols in reverse
            // of the order GetVisibleItems returned them.
            InsertMRUSymbols(symbolItems.ToArray());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The list is cleared only when the GUI part was set up, since only InitForGui
                // fills it.
                if (mIsInitializedForGui)
                {
                    MRUItems.Clear();
                    mIsInitializedForGui = false;
                }
                // Dropping the application reference lets it be collected once the singleton
                // itself is released.
                mApplication = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Dispose the singleton instance.
        /// Calling this method once decrements the reference counter.
        /// </summary>
        public static void DisposeSingleton()
        {
            // Guards the unsigned counter: an extra call would otherwise wrap it to uint.MaxValue
            // and keep the instance alive forever.
            if (sInstanceRefCount == 0u)
            {
                return;
            }
            --sInstanceRefCount;

            // Disposing and clearing sInstance together means the next Instance access builds a
            // fresh object that needs Init again.
            if (sInstanceRefCount == 0u && sInstance != null)
            {
                sInstance.Dispose();
                sInstance = null;
            }
        }

        /// <summary>
        /// Only list items backed by a SymbolSelectionItem get a custom tooltip; others keep
        /// whatever the base class set.
        /// </summary>
        protected override void OnItemToolTipTextNeeded(PopupListItemToolTipTextNeededEventArgs e)
        {
            base.OnItemToolTipTextNeeded(e);

            SymbolListItem listItem = e.Item as SymbolListItem;
            if (listItem == null)
            {
                return;
            }
            SymbolSelectionItem symbolItem = listItem.SymbolSelectionItem;
			
            if (symbolItem == null)
            {
                return;
            }

            e.ToolTipText = this.GetSymbolTooltip(symbolItem);
        }

        /// <summary>
        /// Get digital symbol data tooltip.
        /// applicable to permissible symbol types CAN message, LIN message, Switch
        /// </summary>
        /// <param name="ssi"></param>
        /// <returns></returns>
        private string GetSymbolTooltip(SymbolSelectionItem ssi)
        {
            // Bus messages and switches get a tooltip built here; all other symbol kinds go to the
            // application's tooltip provider.
            if (ssi != null &&
                (ssi.ItemType == SymbolItemType.BusMessage || ssi.ItemType == SymbolItemType.Switch))
            {
                string symbolTooltip = string.Empty;

                // This returns null only for a null item, which the check above already excludes;
                // the cast below is unconditional and assumes a disposable event.
                IConfiguredEvent configuredEvent = CreateConfiguredEvent(ssi);
                var configuredFrameOrPDU = configuredEvent as IConfiguredFrameOrPDU;
                if (configuredFrameOrPDU != null)
                {
                    var frameOrPdu = configuredFrameOrPDU.GetFrameOrPDU();
                    if (frameOrPdu != null)
                    {
                        // Yields, for example, "Net::Node::Msg SourceID:0x1F" followed by the
                        // database name on a second line; each empty part and its separator is
                        // left out.
                        if (!string.IsNullOrEmpty(configuredFrameOrPDU.NetworkName))
                        {
                            symbolTooltip += configuredFrameOrPDU.NetworkName + "::";
                        }

                        if (!string.IsNullOrEmpty(ssi.NodeName))
                        {
                            symbolTooltip += ssi.NodeName + "::";
                        }

                        symbolTooltip += ssi.MessageName;

                        var sourceAddress = 0;
                        if (Utils.GetGMLANSourceId(configuredEvent, out sourceAddress))
                        {
                            symbolTooltip += " SourceID:0x" + Convert.ToInt32(sourceAddress).ToString("X");
                        }

                        if (!string.IsNullOrEmpty(ssi.DatabaseName))
                        {
                            symbolTooltip += Environment.NewLine + ssi.DatabaseName;
                        }
                    }
                    else
                    {
                        // A configured event that resolves to no frame or PDU is shown as an
                        // unknown message rather than with a partial name.
                        symbolTooltip = TextResources.Validation_SymbolicMessage_Unknown;
                    }
                }
                ((IDisposable)configuredEvent).Dispose();

                return symbolTooltip;
            }

            // An application with no tooltip provider yields an empty string rather than null.
            var provider = this.mApplication.GetSymbolTooltipProvider();
            if (provider == null)
            {
                return string.Empty;
            }

            return provider.GetTooltip(ssi);
        }

        /// <summary>
        /// Get symbol tooltip.
        /// </summary>
        /// <param name="ce"></param>
        /// <returns></returns>
        public string GetSymbolTooltip(IConfiguredEvent ce)
        {
            if (ce == null)
            {
                return string.Empty;
            }

            // Value objects take the provider's value-object overload; every other event is shown
            // through its symbolic data.
            IConfiguredValueObject configuredValueObject = ce as IConfiguredValueObject;
            if (configuredValueObject == null)
            {
                return GetSymbolTooltip(ce.GetSymbolicData());
            }

            ISymbolTooltipProvider symbolTooltipProvider = this.mApplication.GetSymbolTooltipProvider();
            if (symbolTooltipProvider == null)
            {
                return string.Empty;
            }

            return symbolTooltipProvider.GetTooltip(configuredValueObject);
        }

        /// <summary>
        /// A clone goes into the local list, so later changes to the passed item do not alter the
        /// list entry.
        /// </summary>
        public void AddToMruList(SymbolListItem symbolListItem)
        {
            if (symbolListItem == null)
            {
                return;
            }

            // Add to visual sequencer MRU list
            this.MRUItems.Add(symbolListItem.Clone());

            // The local list is updated even without an application; only the application-wide
            // list needs one.
            if (mApplication == null)
            {
                return;
            }

            // Add to application MRU list
            var symbolMruList = this.mApplication.GetSymbolMRUList();
            if (symbolMruList != null && symbolListItem.SymbolSelectionItem != null)
            {
                symbolMruList.AddItem(symbolListItem.SymbolSelectionItem);
            }
        }

        /// <summary>
        /// Set filter options based on some syntax type criteria.
        /// The <c>isObjectColumn</c> flag is used to specify the syntax type criteria as follows: 
        /// If the given command <c>step</c> is an object column, then the allowed <i>operator</i> syntax types
        /// of the (current) command define the provided syntax types. Specify a 0 if it should consider only the
        /// currently selected command, because <c>SymbolPopupListDataProvider</c> only supports absolute operator
        /// syntax types at the moment. ("ApplyOnEvent(@systemvar = "... )
        /// If it is no object column, then the allowed <i>operand</i> syntax types of the given command
        /// <c>step</c> will define the resulting provided syntax types.
        /// </summary>
        /// <param name="syntax">the current syntax definitions</param>
        /// <param name="step">the command</param>
        /// <param name="isObjectColumn"><para><c>true</c> if the selected action column is <i>object</i> column,
        /// elsewise <c>false</c>.</para><para>This determines the syntax type criteria as follows:
        /// <br/><c>true</c> - Enumerate the allowed source snytax types, that define the
        /// CommandPopupListItem.OperatorSyntaxType and SourceSyntaxTypes.</para>
        /// <para><c>false</c> - Enumerate the allowed destination syntax types, that define the
        /// <see cref="CommandPopupListItem.ValueSyntaxTypes"/>.</para></param>
        /// <param name="useSignalLayer">Use the signal layer instead of MAC (e.g. if XCPonCAN support is enabled).</param>
        public void FilterItems(Syntax syntax, Step step, bool isObjectColumn, bool useSignalLayer)
        {
            //Common filter options.
            ICollection<SyntaxType> syntaxTypes = this.GetSyntaxTypesOfStep(syntax, step, isObjectColumn);

            // Every filter option is derived from the same syntax type set, so an empty set from a
            // missing step or syntax applies the most restrictive filter.
            this.SelectableSymbolTypes = SyntaxHelpers.GetSymbolTypes(syntaxTypes);
            this.Options.VisibleBusTypes = SyntaxHelpers.GetBusTypes(syntaxTypes);

            this.Options.VisibleSignalDataTypes = SyntaxHelpers.GetSignalDataTypes(syntaxTypes);

            // With the signal layer in use, symbols without a transmitting node are hidden.
            this.Options.ShowSymbolsWithoutTxNode = !useSignalLayer;

            //Option
            this.Options.VisibleEnvVarDataTypes = SyntaxHelpers.GetEnvVarDataTypes(syntaxTypes);
            this.Options.VisibleEnvVarAccessTypes = EnvVarAccessTypes.EnvVarRead | EnvVarAccessTypes.EnvVarWrite;

            //Option
            this.Options.VisibleSysVarDataTypes = SyntaxHelpers.GetSysVarDataTypes(syntaxTypes);
            // The object column takes its access from the command's operator; operands are always
            // read-only, as returned below.
            this.Options.VisibleSysVarAccessTypes = GetAccessTypesOfStep(syntax, step, isObjectColumn);
            this.Options.VisibleSysVarAnlyzLocalModes =
                Vector.PopupList.Data.SysVarAnlyzLocalModes.Raw | Vector.PopupList.Data.SysVarAnlyzLocalModes.StringsBitCoded;
        }

        private ICollection<SyntaxType> GetSyntaxTypesOfStep(Syntax syntax, Step step, bool isObjectColumn)
        {
            if (step == null || syntax == null)
            {
                // An empty array rather than null lets the SyntaxHelpers calls above run
                // unchanged.
                return new SyntaxType[0];
            }

            if (isObjectColumn)
            {
                return syntax.GetAllowedObjectTypes(step.Command);
            }

            return syntax.GetAllowedOperandTypes(step.Command, step.ObjectType, step.Operator);
        }
        private SysVarAccessTypes GetAccessTypesOfStep(Syntax syntax, Step step, bool isObjectColumn)
        {
            if (step == null)
            {
                // Zero is no defined flag, so no system variable access type is shown when there
                // is no step.
                return 0;
            }

            if (isObjectColumn)
            {
                // Without syntax rules the object column falls back to write access.
                return syntax == null ? SysVarAccessTypes.Set : Utils.Convert(syntax.GetAccessType(step.Command, step.ObjectType, step.Operator));
            }

            return SysVarAccessTypes.Get;
        }

        private IConfiguredEvent CreateConfiguredEvent(SymbolSelectionItem symbolicData)
        {
            if (symbolicData == null)
            {
                return null;
            }

            return this.mApplication.ConfiguredEventFactory.Create(symbolicData);
        }
    }

}
