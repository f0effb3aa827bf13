/*
 * Provides a drop-down color picker for Color properties in a property grid and paints a swatch of
 * the current value. EditValue fetches the editor service, keeps it in a field and opens a
 * ColorControl seeded with the current color and the user-defined colors from the shared
 * application settings service. When the control raises ValueChanged, the handler closes the
 * drop-down through that stored service. EditValue then saves the user-defined colors back and
 * returns the chosen color. ColorEventArgs carries the color for such change events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.ComponentModel;
using System.Security.Permissions;

namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Carries one color, fixed at construction; there is no setter.
    /// </summary>
    public class ColorEventArgs : EventArgs
    {
        #region fields

        private Color mColor;

        #endregion fields

        public ColorEventArgs(Color color) 
        {
            mColor = color;
        }

        #region Properties

        public Color Color 
        {
            get { return mColor; }
        }

        #endregion Properties

    }
    /// <summary>
    /// Color editor UI.
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class ColorEditorUI : UITypeEditor
    {
        #region Variables
        /// <summary> 
        /// The editor service that shows the drop down.
        /// </summary>
        private IWindowsFormsEditorService mEdSvc;
        #endregion

        #region Methods
        /// <summary>
        /// Constructor
        /// </summary>
        public ColorEditorUI()
        {
        }

        /// <summary>
        /// Overrides the Editor style.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// Overrides the edit value.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {            
            // Any non-Color value is handed back untouched; a null value falls through so the
            // picker can start from white.
            if ((value != null) && (value.GetType() != typeof(Color)))
            {
                return value; 
            }

            if (provider == null)
            {
                return value; 
            }

            // Kept in a field because colorControl_ValueChanged needs it to close the drop-down.
            mEdSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

            if (mEdSvc != null)
            {
                ColorControl colorControl = new ColorControl();
                colorControl.ValueChanged += new ColorControl.ValueChangedDelegate(colorControl_ValueChanged);

                if (value != null)
                {
                    colorControl.SelectedColor = (Color)value;
                }
                else
                {
                    colorControl.SelectedColor = Color.White;
                }
                
                IApplicationSettingsService appsettings = ServiceContainer.Instance().ApplicationSettingsService;
                if (appsettings != null)
                {
                    colorControl.UserdefinedColors = appsettings.UserDefinedColors;
                }

                colorControl.BackColor = SystemColors.Control;

                // Blocks until the drop-down closes, either when a color is chosen and the handler
                // closes it or when the user dismisses it.
                mEdSvc.DropDownControl(colorControl);

                // Written back after closing so that custom colors the user added in the picker
                // are there for the next edit.
                if (appsettings != null)
                {
                    appsettings.UserDefinedColors = colorControl.UserdefinedColors;
                }

                return colorControl.SelectedColor;
            }

            // Without an editor service no picker is shown and the value stays as it was.
            return value;
        }

        /// <summary>
        /// Shows the paint value.
        /// </summary>
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Paint color value.
        /// </summary>
        /// <param name="e"></param>
        public override void PaintValue(PaintValueEventArgs e)
        {
            if (e.Value is Color)
            {
                Color col = (Color)e.Value;
                SolidBrush brush = new SolidBrush(col);
                e.Graphics.FillRectangle(brush, e.Bounds);
                brush.Dispose();
            }
        }

        private void colorControl_ValueChanged(object sender, ColorEventArgs args)
        {
            if(mEdSvc != null)
            {
                mEdSvc.CloseDropDown();
            }
        }

        #endregion
    }
}
