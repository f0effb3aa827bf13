/*
 * A button that ignores mouse-down and, when ShortenName is set, shortens the text it is given to
 * fit its width.
 */
using System.Windows.Forms;
using Vector.Common;
namespace JaldaNex.Panels.Common
{
  class MultiSymbolPropertyButton : Button
  {
    protected override void OnMouseDown(MouseEventArgs mevent)
    {
      // do nothing
    }
    internal bool ShortenName { get; set; }

    public override string Text
    {
      get
      {
        return base.Text;
      }
      set
      {
        if (ShortenName)
        {
          // The space for text is the button width minus the image width plus 4. For example, 120
          // minus (16 + 4) leaves 100 pixels.
          int width = this.Width;
          if (this.Image != null)
          {
            width -= this.Image.Width + 4;
          }
          base.Text = PathUtil.GetShortenedPath(value, this.Font, width, true);
        }
        else
        {
          base.Text = value;
        }
      }
    }
  }
}
