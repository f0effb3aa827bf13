/*
 * Lazily builds one shared PersistentRepository holding the application's custom cell editors,
 * each under a fixed Name that grids can refer to. The first read of PersistentRepository creates
 * and fills it, and every later read returns the same instance. The items are type-converter text
 * edits for doubles and dec/hex numbers, type-converter combo boxes for DataLengthCode,
 * FrameSendType and SlotType, a SlotType combo without its button, a trigger-mode popup and an
 * auto-posting check box.
 */
using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Utilities.TypeConverters;
using DevExpress.XtraEditors.Repository;

namespace JaldaNex.LIN.InteractiveScheduler.View.RepositoryItems
{
    /// <summary>
    /// Accessor class of all persistent repository support.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Initialisation of components")]
    internal class RepositoryItemManager
    {
        /// <summary>
        /// Stays null until the first access; after that it is never reassigned in this class.
        /// </summary>
        private static PersistentRepository sPersistentRepository;

        /// <summary>
        /// Gets the singleton PersistentRepository instance of this class.
        /// </summary>
        /// <value>
        /// The configured persistent repository.
        /// </value>
        public static PersistentRepository PersistentRepository
        {
            get { return GetOrCreatePersistentRepositoryInstance(); }
        }

        /// <summary>
        /// Gets the or create persistent repository instance.
        /// </summary>
        /// <returns>The configured persistent repository.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Configuration of the repository")]
        private static PersistentRepository GetOrCreatePersistentRepositoryInstance()
        {
            // Once the repository has been built, it is returned as is and the items are not added
            // again.
            if (sPersistentRepository != null)
            {
                return sPersistentRepository;
            }

            // The field is set before the items are added, so the repository is cached even while
            // it is still being filled.
            sPersistentRepository = new PersistentRepository();

            sPersistentRepository.Items.Add(new TypeConverterTextEditRepositoryItem<DoubleTypeConverter>
            {
                Name = "repositoryItemDoubleTypeConverter"
            });

            sPersistentRepository.Items.Add(new TypeConverterComboBoxRepositoryItem<LocalizableEnumTypeConverter<DataLengthCode>>
            {
                Name = "repositoryItemDataLengthCodeTypeConverter"
            });

            sPersistentRepository.Items.Add(new TypeConverterComboBoxRepositoryItem<LocalizableEnumTypeConverter<FrameSendType>>
            {
                Name = "repositoryItemFrameSendTypeTypeConverter"
            });

            sPersistentRepository.Items.Add(new TypeConverterComboBoxRepositoryItem<LocalizableEnumTypeConverter<SlotType>>
            {
                Name = "repositoryItemSlotTypeTypeConverter"
            });

            // Same converter as the SlotType combo above, but its first button is hidden, so the
            // value shows without a list button to open.
            var slotTypeTypeConverterNoDropDown = new TypeConverterComboBoxRepositoryItem<LocalizableEnumTypeConverter<SlotType>>
            {
                Name = "repositoryItemSlotTypeTypeConverterNoDropDown"
            };
            slotTypeTypeConverterNoDropDown.Buttons[0].Visible = false;
            sPersistentRepository.Items.Add(slotTypeTypeConverterNoDropDown);

            // Popup editor for frame triggers; TriggerModeEdit supplies the embedded control.
            sPersistentRepository.Items.Add(new TriggerModeRepositoryItem()
            {
                Name = "repositoryItemTriggerMode",
            });

            // Check box that posts its value to the tree list as soon as it changes.
            sPersistentRepository.Items.Add(new AutoPostCheckEditRepositoryItem
            {
                Name = "repositoryItemAutoPostCheckEdit"
            });

            // Text edit that formats and parses through DecHexTypeConverter.
            sPersistentRepository.Items.Add(new TypeConverterTextEditRepositoryItem<DecHexTypeConverter>
            {
                Name = "repositoryItemDecHexTypeConverter"
            });

            return sPersistentRepository;
        }
    }
}
