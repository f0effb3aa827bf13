/*
 * Keeps a symbol popup list in step with a host application: the constructor that takes the
 * application hooks the application's symbol access and symbol selection dialog into the base
 * provider and loads the application's recent-symbol list. Cleanup drops the local recent items
 * and the application, after which AddToMRUList only updates the local list. FilterItems narrows
 * the visible symbols to the types and modes a start-values model allows, and does so only once
 * per instance.
 */
using System.Collections.Generic;

using JaldaNex.StartValues.Model;
using Vector.PopupList.Data;
using Vector.SymbolSelection.Controls;

namespace JaldaNex.StartValues.Helpers
{
    /// <summary>
    /// Provider can get symbol lists
    /// </summary>
    internal class SymbolsPopupListDataProvider : SymbolListDataProvider
    {
        /// <summary>
        /// Guards Init against running twice and makes Cleanup a no-op unless Init got past its
        /// null checks.
        /// </summary>
        private bool mIsinitialized;
        /// <summary>
        /// Set by the first FilterItems call and never cleared, not even by Cleanup.
        /// </summary>
        private bool mIsFilterSet;
        private IApplication mApplication;

        /// <summary>
        /// Initializes a new instance of the <see cref="SymbolsPopupListDataProvider"/> class.
        /// </summary>
        public SymbolsPopupListDataProvider() : base()
        {
            // empty
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SymbolsPopupListDataProvider"/> class.
        /// </summary>
        /// <param name="iApplication">The application.</param>
        public SymbolsPopupListDataProvider(IApplication iApplication)
        {
            // Updates stay suspended while Init advises sources and loads recent items, then
            // resume together.
            SuspendUpdate();
            mApplication = iApplication;
            Init();
            ResumeUpdate();
        }

        private void Init()
        {
            if (mIsinitialized)
            {
                return;
            }

            // A null application leaves the provider unadvised and uninitialized, so a later
            // Cleanup returns at once.
            if (mApplication == null)
            {
                return;
            }

            DataSources.AdviseDataSource(mApplication.SymbolAccess);
            AdviseSymbolSelectionDialog(mApplication.GetSymbolSelectionDialog() as SymbolSelectionDialog);
            InitMRUList();

            mIsinitialized = true;
        }

        private void InitMRUList()
        {
            ISymbolMRUList pMRUList = mApplication.GetSymbolMRUList();

            if (pMRUList == null)
            {
                return;
            }

            List<SymbolSelectionItem> vMruItems = new List<SymbolSelectionItem>();
            IList<object> vMruList = pMRUList.GetVisibleItems();

            // Walks the visible items from last to first, so they are inserted in reverse of the
            // order GetVisibleItems returns, and entries that are not SymbolSelectionItem are
            // skipped.
            for (int i = vMruList.Count - 1; i >= 0; i--)
            {
                SymbolSelectionItem item = vMruList[i] as SymbolSelectionItem;
                if (item != null)
                {
                    vMruItems.Add(item);
                }
            }

            InsertMRUSymbols(vMruItems.ToArray());
        }

        public void Cleanup()
        {
            if (!mIsinitialized)
            {
                return;
            }

            MRUItems.Clear();
            mApplication = null;
            mIsinitialized = false;
        }

        public void AddToMRUList(SymbolListItem symbolListItem)
        {
            if (symbolListItem == null)
            {
                return;
            }

            // The clone is added locally even when the application is null, for example after
            // Cleanup. The application's list is only updated when the application, its recent
            // list and the item's SymbolSelectionItem all exist.
            MRUItems.Add((PopupListItem)symbolListItem.Clone());

            if (mApplication == null)
            {
                return;
            }

            ISymbolMRUList pMRUList = mApplication.GetSymbolMRUList();

            if (pMRUList != null && symbolListItem.SymbolSelectionItem != null)
            {
                pMRUList.AddItem(symbolListItem.SymbolSelectionItem);
            }
        }

        /// <summary>
        /// Filter the symbollist by an given model
        /// </summary>
        /// <param name="model">The model.</param>
        public void FilterItems(StartValuesModel model)
        {
            // Later calls, even with a different model, leave the first filter in place.
            if (mIsFilterSet)
            {
                return;
            }

            SuspendUpdate();

            // use selectable symbol types for this provider
            SelectableSymbolTypes = model.SelectableSymbolTypes;

            // filter by model data
            Options.VisibleSignalDataTypes = model.SignalDataType;
            Options.VisibleEnvVarDataTypes = model.EnvVarDataType;
            Options.VisibleSysVarDataTypes = model.SysVarDataType;
            Options.VisibleBusTypes = model.SignalBusFilterType;
            Options.VisibleEnvVarAccessTypes = model.EnvVarAccessType;
            Options.VisibleSysVarAnlyzLocalModes = model.SysVarAnlyzLocalMode;
            Options.VisibleSysVarAccessTypes = model.SysVarAccessType;
            Options.ShowSymbolsWithoutTxNode = model.ShowSymbolsWithoutTxNode;
            ResumeUpdate();
            mIsFilterSet = true;
        }

        private IConfiguredEvent CreateConfiguredEvent(SymbolSelectionItem symbolicData)
        {
            if (symbolicData == null)
            {
                return null;
            }

            // Null symbolic data yields null; otherwise the application's factory builds the
            // event.
            return mApplication.ConfiguredEventFactory.Create(symbolicData);
        }
    }
}
