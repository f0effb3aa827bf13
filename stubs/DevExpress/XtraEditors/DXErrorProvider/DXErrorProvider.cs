// Stand-in for DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider (third-party DevExpress): the error provider
// whose static GetErrorIcon event lets an application choose the icon of each error kind.
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public class DXErrorProvider : Component, ISupportInitialize
    {
        public static event GetErrorIconEventHandler GetErrorIcon;

        /// <summary>The icon the handlers choose for an error kind (null: the default icon).</summary>
        public static Image GetErrorIconInternal(ErrorType errorType)
        {
            var e = new GetErrorIconEventArgs(errorType);
            GetErrorIcon?.Invoke(e);
            return e.ErrorIcon;
        }

        public DXErrorProvider()
        {
        }

        public DXErrorProvider(IContainer container)
        {
            container?.Add(this);
        }

        /// <summary>The rows (IDXDataErrorInfo) whose errors are shown.</summary>
        public object DataSource { get; set; }

        /// <summary>The control that shows the errors.</summary>
        public System.Windows.Forms.ContainerControl ContainerControl { get; set; }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        private readonly System.Collections.Generic.Dictionary<System.Windows.Forms.Control, string> mErrors = new System.Collections.Generic.Dictionary<System.Windows.Forms.Control, string>();

        public void SetError(System.Windows.Forms.Control control, string errorText)
        {
            mErrors[control] = errorText;
        }

        public string GetError(System.Windows.Forms.Control control)
        {
            string text;
            return mErrors.TryGetValue(control, out text) ? text : "";
        }

        public void ClearErrors()
        {
            mErrors.Clear();
        }
    }
}
