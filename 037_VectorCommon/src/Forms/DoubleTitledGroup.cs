/*
 * Lays out two title bars side by side above a shared area and keeps each half of the area aligned
 * under its title as the control is resized. The constructor builds both titles, then creates the
 * list of right-half controls. At load time, any control whose left edge is at or beyond the
 * second title's X is put in that list. Each size or font change then splits the width evenly
 * between the titles, moves the second title, and shifts every listed control by the same
 * distance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Vector.Common.Forms
{
  /// <summary>
  /// A grouping control with two titles and a Panel below that shows all of
  /// its child Controls.
  /// </summary>
  /// <remarks>
  /// The titlebars automatically resize to occupy half the width of the
  /// control.
  /// </remarks>
  [Designer(typeof(GroupDesigner))]
  public class DoubleTitledGroup : TitledGroupBase
  {

    /// <summary>
    /// Controls that follow the second title horizontally; filled once in OnLoad and moved in
    /// ResetLayout. It is null while InitializeComponent runs, which ResetLayout relies on to skip
    /// layout during construction.
    /// </summary>
    private List<Control> mRightGroupControls;
    private int mInitRightGroupX;
    private System.ComponentModel.IContainer components;
    private GroupTitle mGroupTitle1;
    private GroupTitle mGroupTitle2;


    /// <summary>
    /// The public title, image and tooltip properties hold no state of their own; each reads or
    /// writes the matching GroupTitle member.
    /// </summary>
    [Category("Titled Group 1")]
		[Localizable(true)]
    public string Title1
    {
      get
      {
        return mGroupTitle1.Title;
      }
      set
      {
        mGroupTitle1.Title = value;
      }
    }

    [Category("Titled Group 2")]
		[Localizable(true)]
    public string Title2
    {
      get
      {
        return this.mGroupTitle2.Title;
      }
      set
      {
        this.mGroupTitle2.Title = value;
      }
    }

    [Category("Titled Group 1")]
    public Image Image1
    {
      get
      {
        return this.mGroupTitle1.Image;
      }
      set
      {
        this.mGroupTitle1.Image = value;
      }
    }

    [Category("Titled Group 2")]
    public Image Image2
    {
      get
      {
        return this.mGroupTitle2.Image;
      }
      set
      {
        this.mGroupTitle2.Image = value;
      }
    }

    [Category("Titled Group 1")]
		[Localizable(true)]
    public string Title1ToolTip
    {
      get
      {
        return mGroupTitle1.TitleToolTip;
      }
      set
      {
        mGroupTitle1.TitleToolTip = value;
      }
    }

    [Category("Titled Group 2")]
		[Localizable(true)]
    public string Title2ToolTip
    {
      get
      {
        return mGroupTitle2.TitleToolTip;
      }
      set
      {
        this.mGroupTitle2.TitleToolTip = value;
      }
    }

    [Category("Titled Group 1")]
		[Localizable(true)]
    public string Image1ToolTip
    {
      get
      {
        return this.mGroupTitle1.ImageToolTip;
      }
      set
      {
        this.mGroupTitle1.ImageToolTip = value;
      }
    }

    [Category("Titled Group 2")]
		[Localizable(true)]
    public string Image2ToolTip
    {
      get
      {
        return this.mGroupTitle2.ImageToolTip;
      }
      set
      {
        this.mGroupTitle2.ImageToolTip = value;
      }
    }

    /// <summary>
    /// DefaultValue only tells the designer when to skip serializing this value; the actual
    /// starting value comes from the left title.
    /// </summary>
    [Category("Titled Group 1")]
    [DisplayName("Tooltip Popup Time 1")]
		[DefaultValue(5000)]
    [Description("AutoPopDelay of tooltip of left group title (in ms)\nMaximum 32s")]
    public int ToolTipPopupTime1
    {
      get
      {
        return this.mGroupTitle1.ToolTipPopupTime;
      }
      set
      {
        this.mGroupTitle1.ToolTipPopupTime = value;
      }
    }

    [Category("Titled Group 2")]
    [DisplayName("Tooltip Popup Time 2")]
		[DefaultValue(5000)]
    [Description("AutoPopDelay of tooltip of right group title (in ms)\nMaximum 32s")]
    public int ToolTipPopupTime2
    {
      get
      {
        return this.mGroupTitle2.ToolTipPopupTime;
      }
      set
      {
        this.mGroupTitle2.ToolTipPopupTime = value;
      }
    }
      
    /// <summary>
    /// Exposes the title bars as plain Controls, for example for a designer to select them.
    /// </summary>
    [Category("Titled Group 1")]
    public Control Group1
    {
      get
      {
        return this.mGroupTitle1;
      }
    }

    [Category("Titled Group 2")]
    public Control Group2
    {
      get
      {
        return this.mGroupTitle2;
      }
    }

    [Category("Titled Group 1")]
    internal GroupTitle GroupTitle1
    {
      get
      {
        return this.mGroupTitle1;
      }
    }

    [Category("Titled Group 2")]
    internal GroupTitle GroupTitle2
    {
      get
      {
        return mGroupTitle2;
      }
    }

    public DoubleTitledGroup()
    {
      InitializeComponent();
      mRightGroupControls = new List<Control>();
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      // In design mode the list stays empty, so resizing moves only the titles and leaves child
      // positions as placed in the designer.
      if (!DesignMode)
      {
        int lCritX = mGroupTitle2.Location.X;
        foreach (Control lControl in Controls)
        {
          // The membership test uses the second title's position at load time, so controls added
          // later or placed left of that title never move. mGroupTitle2 is excluded because
          // ResetLayout positions it directly.
          if (lControl.Location.X >= lCritX && lControl != mGroupTitle2)
          {
            mRightGroupControls.Add(lControl);
          }
        }
      }
    }

    protected override void OnSizeChanged(EventArgs e)
    {
      base.OnSizeChanged(e);
      ResetLayout();
    }

    protected override void OnFontChanged(EventArgs e)
    {
      base.OnFontChanged(e);
      ResetLayout();
    }

    private void ResetLayout()
    {
      if (mRightGroupControls != null && LayoutInitialized)
      {
        // The left title's X serves as the margin on the left, between the titles and on the
        // right, so three margins are taken from the width.
        int lSpace = mGroupTitle1.Location.X;
        // With Width 500 and a margin of 16: (500 - 48) / 2 = 226, so the second title moves to X
        // 258. With an odd Width of 501, the left title gets 226 and the right title gets the
        // extra pixel (227).
        int lGroupWidth = (Width - 3 * lSpace) / 2;
        mGroupTitle1.Size = new Size(lGroupWidth, mGroupTitle1.Height);
        // lTotalShift starts as minus the old X and adds the new X, giving the second title's
        // movement, which is then applied to every right-half control.
        int lTotalShift = -1 * mGroupTitle2.Location.X;
        mGroupTitle2.Location = new Point(lGroupWidth + 2 * lSpace,
          mGroupTitle2.Location.Y);
        lTotalShift += mGroupTitle2.Location.X;
        if (mInitRightGroupX == 0)
        {
          mInitRightGroupX = mGroupTitle2.Location.X;
        }
        mGroupTitle2.Size = new Size(Width - 3 * lSpace - lGroupWidth,
          mGroupTitle2.Height);
        foreach (Control lControl in mRightGroupControls)
        {
          lControl.Location = new Point(lControl.Location.X + lTotalShift,
            lControl.Location.Y);
        }
      }
    }

    #region Component Designer generated code
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The starting layout (margin 16, widths 180, second title at 212, width 408) matches what
    /// ResetLayout computes for that width, so the first layout pass moves nothing.
    /// </summary>
    private void InitializeComponent()
    {
      this.mGroupTitle2 = new GroupTitle();
      this.mGroupTitle1 = new GroupTitle();
      this.SuspendLayout();
      // 
      // mGroupTitle2
      // 
      this.mGroupTitle2.BackColor = SystemColors.Window;
      this.mGroupTitle2.Image = null;
      this.mGroupTitle2.Location = new Point(212, 8);
      this.mGroupTitle2.Margin = new Padding(3, 3, 3, 6);
      this.mGroupTitle2.Name = "mGroupTitle2";
      this.mGroupTitle2.Size = new Size(180, 21);
      this.mGroupTitle2.TabIndex = 3;
      this.mGroupTitle2.TabStop = false;
      this.mGroupTitle2.Title = "Group Title 2";
      // 
      // mGroupTitle1
      // 
      this.mGroupTitle1.BackColor = SystemColors.Window;
      this.mGroupTitle1.Image = null;
      this.mGroupTitle1.Location = new Point(16, 8);
      this.mGroupTitle1.Margin = new Padding(3, 3, 3, 6);
      this.mGroupTitle1.Name = "mGroupTitle1";
      this.mGroupTitle1.Size = new Size(180, 21);
      this.mGroupTitle1.TabIndex = 2;
      this.mGroupTitle1.TabStop = false;
      this.mGroupTitle1.Title = "Group Title 1";
      // 
      // DoubleTitledGroup
      // 
      this.AutoScaleMode = AutoScaleMode.Inherit;
      this.Controls.Add(this.mGroupTitle2);
      this.Controls.Add(this.mGroupTitle1);
      this.Name = "DoubleTitledGroup";
      this.Size = new Size(408, 80);
      this.ResumeLayout(false);

    }
    #endregion
    
  }

}
