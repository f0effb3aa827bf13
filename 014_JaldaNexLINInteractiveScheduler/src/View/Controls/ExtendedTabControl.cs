using System.ComponentModel;
using System.Windows.Forms;

namespace JaldaNex.LIN.InteractiveScheduler.View.Controls
{
    /// <summary>
    /// Extends the standard <see cref="TabControl"/> to provide the possibility to hide the
    /// tab header.
    /// </summary>
    public class ExtendedTabControl : TabControl
    {
        #region Properties

        /// <summary>
        /// Gets or sets the value indicating whether the tab headers are visible.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the tab headers are visible; otherwise, <c>false</c>.
        /// </value>
        [DefaultValue( false )]
        [Category( "Appearance" )]
        public bool TabHeadersVisible
        {
            get; set;
        }

        #endregion

        #region Methods

        #region WndProc

        /// <summary>
        /// Processes Windows messages.
        /// </summary>
        /// <param name="m">A Windows Message.</param>
        /// <remarks>
        /// Based on the following Thread: http://stackoverflow.com/questions/938652/how-to-hide-show-the-tabheader-of-a-tabctrl
        /// </remarks>
        protected override void WndProc( ref Message m )
        {
            // Answering this tab-control message with 1 outside design mode hides the tab headers
            // at run time; in the designer the headers stay visible so tabs can still be picked
            // and edited.
            if ( m.Msg == 0x1328 && !TabHeadersVisible && !this.DesignMode )
            {
                m.Result = ( System.IntPtr ) 1;
            }
            else
            {
                base.WndProc( ref m );
            }
        }

        #endregion

        #endregion
    }
}
