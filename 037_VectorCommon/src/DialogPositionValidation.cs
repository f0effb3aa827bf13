using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Vector.Common
{
  /// <summary>
  /// Keeps a dialog on a monitor: a dialog outside every monitor's working area is moved onto the nearest one.
  /// </summary>
  public static class DialogPositionValidation
  {
    /// <summary>
    /// Moves the form into the working area of the screen nearest to it. With allowPartialVisibility, a form that
    /// shows at least partly on a screen stays where it is; without it, the whole form must be on one screen.
    /// </summary>
    public static void AdjustDialogPosition(Form form, bool allowPartialVisibility)
    {
      Rectangle bounds = form.Bounds;
      bool visible = allowPartialVisibility
        ? Screen.AllScreens.Any(screen => screen.WorkingArea.IntersectsWith(bounds))
        : Screen.AllScreens.Any(screen => screen.WorkingArea.Contains(bounds));
      if (visible)
      {
        return;
      }
      Rectangle area = Screen.FromRectangle(bounds).WorkingArea;
      int x = System.Math.Max(area.Left, System.Math.Min(bounds.Left, area.Right - bounds.Width));
      int y = System.Math.Max(area.Top, System.Math.Min(bounds.Top, area.Bottom - bounds.Height));
      form.Location = new Point(x, y);
    }
  }
}
