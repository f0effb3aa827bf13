/*
 * Wraps the DotNetBar expandable splitter so it keeps a minimum of 8 by 8 pixels and uses a fixed
 * palette of system colors. CustomizeColors is reapplied in the constructor, on control creation,
 * after every layout pass and, outside design mode, when system colors change. Any color assigned
 * from outside is therefore overwritten by the next of these events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace Vector.Common.Forms
{
  public class ExpandableSplitter : DevComponents.DotNetBar.ExpandableSplitter
  {
    #region Constants
    /// <summary>
    /// These values serve as the default size, the constructor size and the lower bound enforced in
    /// OnLayout.
    /// </summary>
    private const int cDefaultWidth = 8;
    private const int cDefaultHeight = 8;
    #endregion

    #region Constructors
    public ExpandableSplitter()
      : base()
    {
      // The size is set explicitly here as well as through DefaultSize, so the control starts at 8
      // by 8.
      this.Size = new Size(cDefaultWidth, cDefaultHeight);
      CustomizeColors();
    }
    #endregion

    #region Overriden Events
    protected override void OnCreateControl()
    {
      base.OnCreateControl();
      CustomizeColors();
    }

    // <summary>
    // Gets the default size of the control.
    // </summary>
    protected override Size DefaultSize
    {
      get { return new Size(cDefaultWidth, cDefaultHeight); }
    }

    protected override void OnLayout(LayoutEventArgs levent)
    {
      base.OnLayout(levent);

      // Each dimension is checked on its own, so both can be raised in one pass, e.g. 5 by 3
      // becomes 8 by 8, while 5 by 20 becomes 8 by 20.
      if (this.Width < cDefaultWidth)
        this.Size = new Size(cDefaultWidth, this.Height);

      if (this.Height < cDefaultHeight)
        this.Size = new Size(this.Width, cDefaultHeight);

      // Runs on every layout, so colors are restored even if they were changed since the last
      // pass.
      CustomizeColors();
    }

    protected override void OnSystemColorsChanged(EventArgs e)
    {
      // In design mode the colors are left as they are when system colors change.
      if (!this.DesignMode)
        CustomizeColors();
      base.OnSystemColorsChanged(e);
    }
    #endregion

    #region Private Methods
    /// <summary>
    /// Every color is paired with its matching scheme-part property, and both are set here; the Hot
    /// grip dark color uses ControlDarkDark while the normal grip dark color uses ControlText.
    /// </summary>
    private void CustomizeColors()
    {
      this.BackColor = SystemColors.Control;
      this.BackColor2 = SystemColors.ControlDarkDark;
      this.BackColor2SchemePart = eColorSchemePart.BarDockedBackground;
      this.BackColorSchemePart = eColorSchemePart.BarDockedBackground;
      this.ExpandFillColor = SystemColors.ControlDarkDark;
      this.ExpandFillColorSchemePart = eColorSchemePart.BarDockedBackground;
      this.ExpandLineColor = SystemColors.ControlText;
      this.ExpandLineColorSchemePart = eColorSchemePart.PanelText;
      this.GripDarkColor = SystemColors.ControlText;
      this.GripDarkColorSchemePart = eColorSchemePart.PanelText;
      this.GripLightColor = SystemColors.ControlLightLight;
      this.GripLightColorSchemePart = eColorSchemePart.BarDockedBackground;
      this.HotBackColor = SystemColors.ActiveCaption;
      this.HotBackColor2 = SystemColors.ControlLightLight;
      this.HotBackColor2SchemePart = eColorSchemePart.BarDockedBackground;
      this.HotBackColorSchemePart = eColorSchemePart.BarDockedBackground;
      this.HotExpandFillColor = SystemColors.ControlDarkDark;
      this.HotExpandFillColorSchemePart = eColorSchemePart.BarDockedBackground;
      this.HotExpandLineColor = SystemColors.ControlText;
      this.HotExpandLineColorSchemePart = eColorSchemePart.PanelText;
      this.HotGripDarkColor = SystemColors.ControlDarkDark;
      this.HotGripDarkColorSchemePart = eColorSchemePart.BarDockedBackground;
      this.HotGripLightColor = SystemColors.ControlLightLight;
      this.HotGripLightColorSchemePart = eColorSchemePart.BarDockedBackground;
    }
    #endregion
  }
}
