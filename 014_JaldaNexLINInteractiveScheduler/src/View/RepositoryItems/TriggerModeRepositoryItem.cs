/*
 * Provides the repository item for the trigger-mode popup editor. It sets up a fixed-size,
 * shadowless popup with no close button and no close-up shortcut, and gives each instance its own
 * auto-sized PopupContainerControl, which TriggerModeEdit fills with its control. The static
 * constructor registers the editor name with the DevExpress editor registry.
 */
using System.Diagnostics.CodeAnalysis;
using DevExpress.Accessibility;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.Utils;

namespace JaldaNex.LIN.InteractiveScheduler.View.RepositoryItems
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Initialisation of components")]
    internal class TriggerModeRepositoryItem : RepositoryItemPopupContainerEdit
    {
        /// <summary>
        /// Has to match the name registered below and the name returned by both this item's and
        /// TriggerModeEdit's EditorTypeName.
        /// </summary>
        public const string CustomEditName = "TriggerModeEdit";

        public override string EditorTypeName
        {
            get
            {
                return CustomEditName;
            }
        }

        static TriggerModeRepositoryItem()
        {
            TriggerModeRepositoryItem.RegisterTriggerModeEdit();
        }

        public TriggerModeRepositoryItem()
            : base()
        {
            // With no close-up shortcut, no key closes the popup.
            CloseUpKey = KeyShortcut.Empty;
            PopupSizeable = false;
            this.ShowPopupCloseButton = false;
            ShowPopupShadow = false;
            // Each repository item instance gets its own container, and TriggerModeEdit adds its
            // control only into an empty one.
            PopupControl = new PopupContainerControl {AutoSize = true};
        }

        public static void RegisterTriggerModeEdit()
        {
            // Pairs the editor name with TriggerModeEdit, this item type, the popup-container view
            // info, a button-edit painter and popup accessibility.
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(
                TriggerModeRepositoryItem.CustomEditName,
                typeof(TriggerModeEdit),
                typeof(TriggerModeRepositoryItem),
                typeof(PopupContainerEditViewInfo),
                new ButtonEditPainter(),
                true, null,
                typeof(PopupEditAccessible)));
        }
    }
}
