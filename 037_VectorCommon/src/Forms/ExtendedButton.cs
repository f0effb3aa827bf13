/*
 * Wraps a styled panel and a centered image into a clickable button. Releasing the mouse over
 * either raises this control's MouseClick, and the image is recentered whenever the image or the
 * control size changes.
 */
using System;
using System.Drawing;
using DevComponents.DotNetBar;
using System.Windows.Forms;

namespace Vector.Common.Forms
{
  public partial class ExtendedButton : UserControl
  {
    public Image Image
    {
      get
      {
        return mImage.Image;
      }
      set
      {
        mImage.Image = value;
        // A null value collapses the image to an empty size.
        mImage.Size = value != null ? value.Size : Size.Empty;
        // Centers by halving the spare space with integer division, e.g. (301 - 16) / 2 = 142.
        mImage.Location = new Point( ( Width - mImage.Width ) / 2, ( Height - mImage.Height ) / 2 );
      }
    }

    public ExtendedButton()
    {
      InitializeComponent();
    }

    private void AdditionalButton_SizeChanged( object sender, EventArgs e )
    {
      mImage.Location = new Point( ( Width - mImage.Width ) / 2, ( Height - mImage.Height ) / 2 );
    }

    private void mPanel_MouseUp( object sender, MouseEventArgs e )
    {
      OnMouseClick( e );
    }
  }
}
