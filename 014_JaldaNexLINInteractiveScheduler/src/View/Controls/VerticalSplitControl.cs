using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using JaldaNex.LIN.InteractiveScheduler.Model.View;
using JaldaNex.LIN.InteractiveScheduler.View.Utilities;
using Vector.Common.Forms;

namespace JaldaNex.LIN.InteractiveScheduler.View.Controls
{
  /// <summary>Serves as a container for two UI elements with a splitter.</summary>
  [Designer(typeof(VerticalSplitControlDesigner))]
  public class VerticalSplitControl : UserControl
  {
    private readonly Panel mUpperPanel;
    private readonly Panel mLowerPanel;
    private readonly Vector.Common.Forms.ExpandableSplitter mSplitter;
    private SplitterSettings mSplitterSettings;
    private IContainer components;

    /// <summary>Occurs when the user click on the expand button or double click on the splitter bar.</summary>
    public event ExpandChangeEventHandler SplitterExpandedChanged
    {
      add
      {
        mSplitter.ExpandedChanged += value;
      }
      remove
      {
        mSplitter.ExpandedChanged -= value;
      }
    }

    /// <summary>Occurs when the splitter has moved the panels.</summary>
    public event SplitterEventHandler SplitterMoved
    {
      add
      {
        mSplitter.SplitterMoved += value;
      }
      remove
      {
        mSplitter.SplitterMoved -= value;
      }
    }

    /// <summary>Gets the first panel which is always placed above the splitter.</summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public Panel UpperPanel
    {
      get
      {
        return mUpperPanel;
      }
    }

    /// <summary>Gets the second panel which is always placed below the splitter.</summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public Panel LowerPanel
    {
      get
      {
        return mLowerPanel;
      }
    }

    /// <summary>Gets or sets if the splitter is expanded.</summary>
    [DefaultValue(true)]
    public bool SplitterExpanded
    {
      get
      {
        return mSplitter.Expanded;
      }
      set
      {
        mSplitter.Expanded = value;
      }
    }

    /// <summary>Gets or sets if the splitter and child panel visible.</summary>
    [DefaultValue(true)]
    public bool SplitterVisible
    {
      get
      {
        // Reports true only when both the splitter and the lower panel are visible, so hiding
        // either one alone makes this read false.
        return mSplitter.Visible && mLowerPanel.Visible;
      }
      set
      {
        // The splitter and the lower panel are always shown or hidden together; the upper panel
        // stays visible either way.
        mSplitter.Visible = value;
        mLowerPanel.Visible = value;
      }
    }

    /// <summary>Gets or sets the height of the lower panel.</summary>
    public int LowerPanelHeight
    {
      get
      {
        return mLowerPanel.Height;
      }
      set
      {
        mLowerPanel.Height = value;
      }
    }

    /// <summary>Creates a new instance.</summary>
    public VerticalSplitControl()
    {
      // This call is required by the Windows Form Designer.
      InitializeComponent();

      mUpperPanel = new Panel();
      mLowerPanel = new Panel();
      SuspendLayout();
      // The lower panel is passed twice, once as the second panel and once as the panel the
      // splitter collapses and resizes, which is why LowerPanelHeight is the size that gets
      // persisted.
      mSplitter = SplitterHelper.ApplyHorizontalExpandableSplitter(this, mUpperPanel, mLowerPanel, mLowerPanel);
      ResumeLayout();
    }

    /// <summary>
    /// Null detaches the control from any settings. A non-null value immediately applies its stored
    /// expanded state and height, then writes the current values back whenever the settings
    /// serialize.
    /// </summary>
    internal void SetSplitterSettings(SplitterSettings settings)
    {
      // Unhook the previous settings first so an old settings object no longer writes into this
      // control's state or keeps it alive.
      if (mSplitterSettings != null)
      {
        mSplitterSettings.Serializing -= SplitterSettingsSerializing;
      }

      mSplitterSettings = settings;
      if (mSplitterSettings == null)
      {
        return;
      }

      // Expanded is applied before the height, so the stored size is set after the splitter has
      // taken its collapsed or expanded state.
      SplitterExpanded = mSplitterSettings.Expanded;
      LowerPanelHeight = mSplitterSettings.Size;
      mSplitterSettings.Serializing += SplitterSettingsSerializing;
    }

    /// <summary>Release the memory allocated by the control.</summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
        // Passing null unhooks the Serializing handler, so the settings object does not hold a
        // reference to a disposed control.
        SetSplitterSettings(null);
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Called when serializing settings.
    /// </summary>
    private void SplitterSettingsSerializing(object sender, EventArgs e)
    {
      // Copies the live layout into the settings just before they are written, so the persisted
      // values always match what the user last saw.
      mSplitterSettings.Expanded = SplitterExpanded;
      mSplitterSettings.Size = LowerPanelHeight;
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      SuspendLayout();

      AutoScaleDimensions = new SizeF(6.0F, 13.0F);
      AutoScaleMode = AutoScaleMode.Font;
      Name = "VerticalSplitControl";
      Size = new Size(287, 395);

      ResumeLayout(false);
    }

    #endregion
  }

  // This designer class is needed to re-enable the indirect design mode that was only for directly child controls
  /// <summary> Provides support for the designer for the VerticalSplitControl.</summary>
  internal class VerticalSplitControlDesigner : System.Windows.Forms.Design.ControlDesigner
  {
    public override void Initialize(System.ComponentModel.IComponent comp)
    {
      base.Initialize(comp);
      VerticalSplitControl control = (VerticalSplitControl)comp;
      // Lets the designer edit the contents of both panels even though they are created by this
      // control rather than placed on it directly.
      EnableDesignMode(control.UpperPanel, "UpperPanel");
      EnableDesignMode(control.LowerPanel, "LowerPanel");
    } // Initialize
  }
}
