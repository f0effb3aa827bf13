using DevExpress.XtraEditors;

namespace JaldaNex.LIN.InteractiveScheduler.View.RepositoryItems
{
    /// <summary>
    /// Additional class to enable auto post from editor to Model
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Initialisation of components")]
    internal class AutoPostCheckEdit : CheckEdit
    {
        /// <summary>
        /// This must match the registered editor name, or DevExpress cannot pair the editor with
        /// its repository item.
        /// </summary>
        public override string EditorTypeName
        {
            get
            {
                return AutoPostCheckEditRepositoryItem.GetEditorName();
            }
        }

        public new AutoPostCheckEditRepositoryItem Properties
        {
            get { return base.Properties as AutoPostCheckEditRepositoryItem; }
        }

        /// <summary>
        /// Initializes the <see cref="AutoPostCheckEdit" /> class.
        /// </summary>
        static AutoPostCheckEdit()
        {
            // Registering in the static constructor makes the editor name known before the first
            // instance is created. The repository item registers too, and whichever type loads
            // first does the registration.
            AutoPostCheckEditRepositoryItem.RegisterAutoPostCheckEditRepositoryItem();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AutoPostCheckEdit"/> class.
        /// </summary>
        public AutoPostCheckEdit()
        {
        }
    }
}
