/*
 * Paints a single centered dot that never takes tab focus, with colors that switch to system
 * colors when the control is disabled or read-only. Reading MinimumSize measures the text and
 * stores the size in mSizeText, and OnPaint places the dot from that stored size, so painting uses
 * whatever the last MinimumSize read measured.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Vector.Common.Forms
{
  internal class DotControl : Control
  {
    #region [ Variables ]
    private bool mReadOnly = false;
    private SizeF mSizeText;
    /// <summary>
    /// Measuring and drawing share this format, so the measured width matches the drawn text width.
    /// </summary>
    private readonly StringFormat mStringFormat = StringFormat.GenericTypographic;
    #endregion

    #region [ Constructor ]
    public DotControl()
    {
      Text = ".";
      TabStop = false;
    }
    #endregion

    #region [ Public properties ]
    /// <summary>
    /// Gets or sets a value indicating whether the field is read only or not.
    /// </summary>
    public bool ReadOnly
    {
      get
      {
        return this.mReadOnly;
      }
      set
      {
        this.mReadOnly = value;
        this.Invalidate();
      }
    }
    #endregion

    #region [ Public methods ]
    /// <summary>
    /// Gets the text of the control.
    /// </summary>
    /// <returns>The text of the control.</returns>
    public override string ToString()
    { return Text; }
    #endregion

    #region [ Public properties ]
    public override Size MinimumSize
    {
      get
      {
        // Reading Handle creates the window handle if it does not exist yet, so calling this
        // getter before the control is shown forces handle creation.
        using (var g = Graphics.FromHwnd(Handle))
                mSizeText = g.MeasureString(Text, Font, -1, mStringFormat);
        // One extra pixel of height is added to the measured text before it is rounded to a Size.
        mSizeText.Height += 1;
        return mSizeText.ToSize();
      }
    }
    #endregion

    #region [ Protected methods ]
    protected override void OnPaint(PaintEventArgs e)
    {
      //-- check parameters
      if (e == null)
        throw new ArgumentNullException("e");

      //-- call base implementation
      base.OnPaint(e);

      //-- calculate colors
      Color bgcolor = BackColor;
      // Disabled and read-only share the Control background.
      if (!Enabled || ReadOnly)
        bgcolor = SystemColors.Control;

      // Disabled takes precedence over read-only: a control that is both gets GrayText.
      Color frcolor = ForeColor;
      if (!Enabled)
        frcolor = SystemColors.GrayText;
      else if (ReadOnly)
        frcolor = SystemColors.WindowText;

      //-- draw background
      using (SolidBrush backBrush = new SolidBrush(bgcolor))
        e.Graphics.FillRectangle(backBrush, ClientRectangle);

      using (SolidBrush foreBrush = new SolidBrush(frcolor))
      {
        // Centers horizontally from the stored measurement, e.g. a width of 10 and a text width of
        // 4 gives x = 5 - 2 = 3.
        float xCoord = ClientRectangle.Width / 2f - mSizeText.Width / 2f;
        e.Graphics.DrawString(Text, Font, foreBrush, new RectangleF(xCoord, 0, mSizeText.Width, mSizeText.Height), mStringFormat);
      }
    }
    #endregion
  }
}
