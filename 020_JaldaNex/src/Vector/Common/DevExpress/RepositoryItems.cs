using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace Vector.Common.DevExpress
{
    /// <summary>
    /// A custom repository item that defines settings for Int32 editors that support array editing
    /// </summary>
    [UserRepositoryItem("RegisterIntegerArrayEdit")]
    public class RepositoryItemIntegerArrayEdit : RepositoryItemButtonEdit
    {

        #region public fields

        /// <summary>
        /// Edit name for UserRepositoryItemAttribute
        /// </summary>
        public const string ArrayEditName = "IntegerArrayEdit";

        /// <summary>
        /// Event handler for getting feedback if the popup is closed
        /// </summary>
        public EventHandler OnArrayEditPopupClosed;

        #endregion

        #region private fields
        
        // the mEditor
        private IntegerArrayEdit mEditorInstance = null;
        #endregion

        #region constructor
        /// <summary>
        /// Registering from the static constructor guarantees the editor class is known to the
        /// DevExpress registry before any instance of this repository item is used.
        /// </summary>
        static RepositoryItemIntegerArrayEdit()
        {
            RegisterIntegerArrayEdit();
        }

        /// <summary>
        /// Default c'tor
        /// </summary>
        public RepositoryItemIntegerArrayEdit()
            : base()
        {
            // The text box is disabled, so the value can only be changed through the popup opened
            // by the button.
            this.TextEditStyle = TextEditStyles.DisableTextEditor;
        }
        #endregion

        #region overridden methods

        /// <summary>
        /// EditorTypeName override
        /// </summary>
        public override string EditorTypeName
        {
            get { return ArrayEditName; }
        }

        ////  Dx Editors methods

        /// <summary>
        /// Registrer the ArrayEdit as UserRepositoryItem
        /// </summary>
        public static void RegisterIntegerArrayEdit()
        {
            // Each call adds another entry to the default registry; both this static constructor
            // and the one in IntegerArrayEdit call it.
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(ArrayEditName,
                typeof(IntegerArrayEdit), typeof(RepositoryItemIntegerArrayEdit), typeof(ButtonEditViewInfo),
                new ButtonEditPainter(), true));
        }

        /// <summary>
        /// Implement the F2 Shortcut for button edits
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        protected override bool ActivationKeysContains(System.Windows.Forms.Keys key)
        {
            // F2 is added to the base activation keys, so a grid cell opens its editor with F2 as
            // well as with the inherited keys.
            return key == Keys.F2 || base.ActivationKeysContains(key);
        }

        /// <summary>
        /// Create an instance
        /// </summary>
        /// <returns></returns>
        public override BaseEdit CreateEditor()
        {
            // The last created editor is kept so Dispose can unhook its event; the cast assumes
            // the base creates an IntegerArrayEdit, as registered under ArrayEditName.
            mEditorInstance = base.CreateEditor() as IntegerArrayEdit;
            mEditorInstance.OnPopupClosed += new EventHandler(OnPopupClosed);
            return mEditorInstance;
        }


        /// <summary>
        /// Dispose here
        /// </summary>
        /// <param name="disposing">basically indicates that we call from Dispose and not the Finalizer</param>
        protected override void Dispose(bool disposing)
        {
            //Dispose here
            if (this.mEditorInstance != null)
            {
                // Only the most recently created editor is unhooked, because it is the only one
                // this item keeps a reference to.
                mEditorInstance.OnPopupClosed -= new EventHandler(OnPopupClosed);
            }
            base.Dispose(disposing);
        }
        #endregion

        #region private methods
        private void OnPopupClosed(object sender, System.EventArgs e)
        {
            // Propagate the event to our parent
            if (OnArrayEditPopupClosed != null)
            {
                // The repository item is passed as sender, so subscribers see the item rather than
                // the individual editor.
                OnArrayEditPopupClosed(this, null);
            }
        }

        #endregion
    }


    /// <summary>
    /// A custom repository item that defines settings for double editors that support array editing
    /// </summary>
    [UserRepositoryItem("RegisterDoubleArrayEdit")]
    public class RepositoryItemDoubleArrayEdit : RepositoryItemButtonEdit
    {

        #region public fields

        /// <summary>
        /// Edit name for UserRepositoryItemAttribute
        /// </summary>
        public const string ArrayEditName = "DoubleArrayEdit";

        /// <summary>
        /// Event handler for getting feedback if the popup is closed
        /// </summary>
        public EventHandler OnArrayEditPopupClosed;

        #endregion

        #region private fields
        // the mEditor
        private DoubleArrayEdit mEditorInstance = null;
        #endregion

        #region constructor
        /// <summary>
        /// Registering from the static constructor guarantees the editor class is known to the
        /// DevExpress registry before any instance of this repository item is used.
        /// </summary>
        static RepositoryItemDoubleArrayEdit()
        {
            RegisterDoubleArrayEdit();
        }

        /// <summary>
        /// Deafult c'tor
        /// </summary>
        public RepositoryItemDoubleArrayEdit()
            : base()
        {
            // The text box is disabled, so the value can only be changed through the popup opened
            // by the button.
            this.TextEditStyle = TextEditStyles.DisableTextEditor;
        }
        #endregion

        #region overridden methods

        /// <summary>
        /// EditorTypeName override
        /// </summary>
        public override string EditorTypeName
        {
            get { return ArrayEditName; }
        }

        ////  Dx Editors methods

        /// <summary>
        /// Registrer the ArrayEdit as UserRepositoryItem
        /// </summary>
        public static void RegisterDoubleArrayEdit()
        {
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(ArrayEditName,
                typeof(DoubleArrayEdit), typeof(RepositoryItemDoubleArrayEdit), typeof(ButtonEditViewInfo),
                new ButtonEditPainter(), true));
        }

        public override BaseEdit CreateEditor()
        {
            // The cast assumes the base creates a DoubleArrayEdit, as registered under
            // ArrayEditName; the instance is kept so Dispose can unhook its event.
            mEditorInstance = base.CreateEditor() as DoubleArrayEdit;
            mEditorInstance.OnPopupClosed += new EventHandler(OnPopupClosed);
            return mEditorInstance;
        }

        /// <summary>
        /// Dispose here
        /// </summary>
        /// <param name="disposing">basically indicates that we call from Dispose and not the Finalizer</param>
        protected override void Dispose(bool disposing)
        {
            //Dispose here
            if (this.mEditorInstance != null)
            {
                mEditorInstance.OnPopupClosed -= new EventHandler(OnPopupClosed);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The repository item is passed as sender, so subscribers see the item rather than the
        /// individual editor.
        /// </summary>
        private void OnPopupClosed(object sender, System.EventArgs e)
        {
            // Propagate the event to our parent
            if (OnArrayEditPopupClosed != null)
            {
                OnArrayEditPopupClosed(this, null);
            }
        }

        /// <summary>
        /// Implement the F2 Shortcut for button edits
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        protected override bool ActivationKeysContains(System.Windows.Forms.Keys key)
        {
            return key == Keys.F2 || base.ActivationKeysContains(key);
        }
        #endregion
    }
}
