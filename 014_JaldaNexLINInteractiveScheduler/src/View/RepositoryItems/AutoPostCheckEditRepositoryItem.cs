/*
 * Defines the repository item for a check-box editor that commits its value as soon as it changes,
 * instead of waiting for the cell to lose focus. The static constructor registers the editor under
 * the name "AutoPostCheckEdit" with the DevExpress editor registry, using the standard check-edit
 * view info, painter and accessibility types.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using DevExpress.Accessibility;
using DevExpress.Utils;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraTreeList;

namespace JaldaNex.LIN.InteractiveScheduler.View.RepositoryItems
{
    /// <summary>
    /// Additional class to enable auto post from editor to Model
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Initialisation of components")]
    internal class AutoPostCheckEditRepositoryItem : RepositoryItemCheckEdit
    {
        /// <summary>
        /// Has to return the same name used for registration, so that this item and the
        /// AutoPostCheckEdit control are paired.
        /// </summary>
        public override string EditorTypeName
        {
            get
            {
                return GetEditorName();
            }
        }

        static AutoPostCheckEditRepositoryItem()
        {
            RegisterAutoPostCheckEditRepositoryItem();
        }

        /// <summary>
        /// The base raises the normal change event first. Then, if the editor is active and hosted
        /// directly in a TreeList, PostEditor writes the new checked state to the bound row at
        /// once.
        /// </summary>
        protected override void RaiseEditValueChanged(EventArgs e)
        {
            base.RaiseEditValueChanged(e);
            var parent = OwnerEdit.Parent as TreeList;

            if (OwnerEdit.IsEditorActive && parent != null)
            {
                parent.PostEditor();
            }
        }

        /// <summary>
        /// Registers the AutoPostCheckEditRepositoryItem if not already done.
        /// </summary>
        public static void RegisterAutoPostCheckEditRepositoryItem()
        {
            // Pairs the editor name with the AutoPostCheckEdit control and this repository item
            // type.
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(
                GetEditorName(),
                typeof(AutoPostCheckEdit),
                typeof(AutoPostCheckEditRepositoryItem),
                typeof(CheckEditViewInfo),
                new CheckEditPainter(),
                true, null,
                typeof(CheckEditAccessible)));
        }

        public static string GetEditorName()
        {
            return "AutoPostCheckEdit";
        }
    }
}
