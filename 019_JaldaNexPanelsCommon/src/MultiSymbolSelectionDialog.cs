/*
 * Lets the user assign symbols from a list to the named properties of a multi-symbol panel
 * control, or, in delete mode, shows only the property side without the symbol list. The
 * constructor builds one property control per supported data type and pre-assigns an already
 * configured symbol or a name-matched one. It then builds one symbol control per configuration,
 * marked when already assigned, and finally sizes the dialog around both panels. The dialog passes
 * itself to every created control, and SymbolSelected, SymbolDeselected and
 * SymbolChangedForMultiSymbolPropertyControl keep the two sides consistent. OK hands each
 * property's chosen configuration to the designer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using Vector.PanelControlPlugin;
using Vector.PanelControlPlugin.MultiSymbol;

using DevExpress.XtraEditors;

using JaldaNex.Panels;
using DevExpress.UserSkins;

namespace JaldaNex.Panels.Common
{
  public partial class MultiSymbolSelectionDialog : DevExpress.XtraEditors.XtraForm
  {
    // ###########################################################################
    // fields
    // ###########################################################################

    private const int cDistX2NextPropItem = 10;
    private const int cDistY2NextPropItem = 10;

    /// <summary>
    /// Inner margin of the property panel; together with the gaps above it enters both the size
    /// calculation and the placement, so both stay in step.
    /// </summary>
    private const int cDistPropTop = 8;
    private const int cDistPropLeft = 8;

    // ---------------------------------------------------------------------------

    private const int cDist2NextSymbolItem = 3;

    /// <summary>
    /// Inner margin of the symbol panel, used both for placing symbol controls and for computing
    /// the panel width.
    /// </summary>
    private const int cDistSymbolTop = 8;
    private const int cDistSymbolLeft = 8;

    // ---------------------------------------------------------------------------

    private const int cMaxPropsPerColumn = 5;
    /// <summary>
    /// Used as an upper bound via Math.Min, so it caps the symbol-panel width that is counted into
    /// the dialog's MinimumSize.
    /// </summary>
    private const int cMinSymbolsPanelWidth = 100;

    // ---------------------------------------------------------------------------
    
    private List<MultiSymbolPropertyControl> mMultiSymbolPropertyControlList = new List<MultiSymbolPropertyControl>();
    private List<SymbolControl> mSymbolControlList = new List<SymbolControl>();
    private List<SymbolConfiguration> mSymbolConfigurationList;
    /// <summary>
    /// Names of symbols that some property holds after construction; a symbol control is created as
    /// assigned when its name appears here. Duplicates are possible when one symbol matches two
    /// properties.
    /// </summary>
    private List<string> mAssignedSymbolNameList = new List<string>();
    private MultiSymbolPanelControlDesigner mPanelMultiSymbolControlDesigner;
    private MultiSymbolPanelControl mPanelMultiSymbolControl;
    /// <summary>
    /// Forwarded to the designer on OK unless a property forces it to true.
    /// </summary>
    private bool mShiftPressed;

    // ###########################################################################
    // constructors
    // ###########################################################################

    /// <summary></summary>
    /// <param name="symbolConfigurationList">symbols offered for assignment</param>
    public MultiSymbolSelectionDialog(IList<SymbolConfiguration> symbolConfigurationList, MultiSymbolPanelControlDesigner multiSymbolPanelControlDesigner,
      MultiSymbolPanelControl multiSymbolPanelControl, bool shiftPressed, bool deleteFunction = false)
    {
      // #### register the skin assembly
      Assembly assembly = Assembly.GetAssembly(typeof(VectorSkin));
      // The skin assembly is registered before InitializeComponent, which selects the skin by
      // name.
      DevExpress.Skins.SkinManager.Default.RegisterAssembly(assembly);
      DevExpress.Skins.SkinManager.EnableFormSkins();

      InitializeComponent();
      // In delete mode an empty symbol list is accepted, otherwise at least one symbol is
      // required; on early return no controls are generated and no sizing is done.
      if ((multiSymbolPanelControl == null) || (multiSymbolPanelControlDesigner.PropertyNames.Count <= 0) || (symbolConfigurationList == null) || (!deleteFunction && (symbolConfigurationList.Count <= 0)))
      {
        return;
      }

      // The `as` cast keeps the caller's list object, so the Sort below reorders the caller's list
      // as well.
      mSymbolConfigurationList = symbolConfigurationList as List<SymbolConfiguration>;
      mPanelMultiSymbolControlDesigner = multiSymbolPanelControlDesigner;
      mPanelMultiSymbolControl = multiSymbolPanelControl;
      mShiftPressed = shiftPressed;

      if (deleteFunction)
      {
        this.Text = GlobalStringResources.MultiSymbolDialogCaptionDelete;
        mLabelHeader.Text = GlobalStringResources.MultiSymbolDialogHeaderDelete;
      }
      else
      {
        this.Text = GlobalStringResources.MultiSymbolDialogCaptionSelect;
        mLabelHeader.Text = GlobalStringResources.MultiSymbolDialogHeaderSelect;
      }

      // Only select mode sorts, using the element type's default comparison; delete mode keeps the
      // caller's order.
      if (!deleteFunction)
      {
        mSymbolConfigurationList.Sort();
      }

      // Running index handed to each control in creation order.
      int noX = 0;

      // #### ... generate controls for properties
      IList<Utility.SupportedSymbolDataType> propertyTypeList = Utility.GetSupportedSymbolDataTypes(mPanelMultiSymbolControl);
      SymbolConfiguration symbolConfiguration;
      bool autoAssign;
      MultiSymbolPropertyControl multiSymbolPropertyControl;
      foreach (Utility.SupportedSymbolDataType property in propertyTypeList)
      {
        // A symbol already configured on the panel takes precedence over any name matching.
        symbolConfiguration = mPanelMultiSymbolControl.GetSymbolConfiguration(property.Name);
        if (symbolConfiguration == null)
        {

          autoAssign = false;
          foreach (SymbolConfiguration symConfig in mSymbolConfigurationList)
          {
            // An exact name or a ".name" suffix wins and ends the search; a plain substring match
            // is only a fallback, the first one found, and can be replaced later. Example for
            // property "Speed" with "A.SpeedMax" then "B.Speed": the first sets the fallback, the
            // second matches the suffix and replaces it.
            if ((symConfig.SymbolName == property.Name) || symConfig.SymbolName.EndsWith("." + property.Name))
            {
              autoAssign = true;
              symbolConfiguration = symConfig;
              break;
            }
            else if (!autoAssign && symConfig.SymbolName.Contains(property.Name))
            {
              autoAssign = true;
              symbolConfiguration = symConfig;
            }
          }
        }

        // #### ... create the control for the property
        multiSymbolPropertyControl = new MultiSymbolPropertyControl(mPanelMultiSymbolControl, property.Name, property.DataTypes, symbolConfiguration, noX, this);
        // List order follows propertyTypeList and later decides the row-major layout.
        mMultiSymbolPropertyControlList.Add(multiSymbolPropertyControl);

        // #### ...remember which symbol names are already assigned.
        if (symbolConfiguration != null)
        {
          mAssignedSymbolNameList.Add(symbolConfiguration.SymbolName);
        }

        noX++;
      }

      noX = 0;
      int maxWidthSymbolControls = 0;
      bool assigned;
      SymbolControl symbolControl;
      foreach (SymbolConfiguration symbolConfigurationItem in mSymbolConfigurationList)
      {
        // Matched by name, so a symbol counts as assigned if any property picked it up above.
        assigned = mAssignedSymbolNameList.Contains(symbolConfigurationItem.SymbolName);

        // #### ... create the control for the symbol
        symbolControl = new SymbolControl(symbolConfigurationItem, noX, assigned, this);
        mSymbolControlList.Add(symbolControl);

        noX++;

        // Widest symbol control; all symbol controls are later set to this width so they line up.
        maxWidthSymbolControls = Math.Max(maxWidthSymbolControls, symbolControl.Width);
      }

      SetOptimalSizeForDialog(maxWidthSymbolControls, deleteFunction);
    }

    #region event_handling
    private void mButtonOK_Click(object sender, EventArgs e)
    {
      // The button's DialogResult is OK, so the form closes after this handler; each property's
      // configuration, possibly null, is passed to the designer.
      for (int i = 0; i < mMultiSymbolPropertyControlList.Count; i++)
      {
        MultiSymbolPropertyControl multiSymbolPropertyControl = mMultiSymbolPropertyControlList[i];
        if (multiSymbolPropertyControl != null)
        {
          bool isShiftPressed = mShiftPressed;

          // #### a property that is listed without a symbol configuration is always assigned as if shift were pressed.
          if ((mPanelMultiSymbolControl != null) && (mPanelMultiSymbolControl.SymbolConfigurations != null))
          {
            // A missing key, or a key with a non-null value, keeps the shift state given to the
            // constructor.
            if (mPanelMultiSymbolControl.SymbolConfigurations.ContainsKey(multiSymbolPropertyControl.PropertyName) )
            {
              if (mPanelMultiSymbolControl.SymbolConfigurations[multiSymbolPropertyControl.PropertyName] == null)
              {
                isShiftPressed = true;
              }
            }
          }
          mPanelMultiSymbolControlDesigner.AssignProperty2SymbolConfiguration(multiSymbolPropertyControl.PropertyName, multiSymbolPropertyControl.SymbolConfiguration
            , true, isShiftPressed );
        }
      }
    }

    private void mButtonHelp_Click(object sender, EventArgs e)
    {
      IApplicationSettingsService serviceSettings = ServiceContainer.Instance().ApplicationSettingsService;
      if (serviceSettings != null)
      {
        // Help is shown only when the settings service is available; the topic is passed as the
        // enum member's name.
        serviceSettings.ShowHelp(HelpNavigator.TopicId, HelpIDs.DIALOG_MULTISYMBOL_SELECTION.ToString());
      }
    }
    #endregion

    #region multiselect
    /// <summary>
    /// list entry selected - trigger update of multi-symbol assignment tabe,
    /// </summary>
    /// <param name="symbolConfiguration">the selected symbol</param>
    public void SymbolSelected(SymbolConfiguration symbolConfiguration)
    {
      // #### Does the panel accepts a multi symbol configuration?
      if (symbolConfiguration == null)
      {
        return;
      }
      // If the panel does not support this symbol, every property control is disabled below.
      bool isMultiSymbolPanel = PanelControlDesignerCore.SupportsSymbolConfiguration(mPanelMultiSymbolControl, symbolConfiguration, false, "");

      // #### (De)select controls in multi-symbol panel
      for (int i = 0; i < mMultiSymbolPropertyControlList.Count; i++)
      {
        MultiSymbolPropertyControl multiSymbolPropertyControl = mMultiSymbolPropertyControlList[i];
        // A property stays enabled only if its DataTypes flags contain every bit of the symbol's
        // type. Example: flags 0b0110 with type 0b0010 gives 0b0010, enabled; type 0b0011 gives
        // 0b0010, not equal, disabled.
        multiSymbolPropertyControl.Enabled = isMultiSymbolPanel && ((multiSymbolPropertyControl.DataTypes & symbolConfiguration.SymbolDataType) == symbolConfiguration.SymbolDataType);
      }
    }

    /// <summary>
    /// list entry deselected - trigger update of multi-symbol assignment tabe,
    /// enable all controls
    /// </summary>
    public void SymbolDeselected()
    {
      for (int i = 0; i < mMultiSymbolPropertyControlList.Count; i++)
      {
        MultiSymbolPropertyControl multiSymbolPropertyControl = mMultiSymbolPropertyControlList[i];
        multiSymbolPropertyControl.Enabled = true;
      }
    }
    #endregion

    #region internal methods
    /// <summary></summary>
    /// <param name="controlSize">
    /// The size of one property control.
    /// </param>
    /// <remarks>
    /// Precondition:
    /// 1) always at least 1 control
    /// 2) top instead of bottom must be aligned
    /// </remarks>
    private Size CalculateMultiSymbolPanelSize(Size controlSize, int minWidth, ref int minHeight, ref int noRows, ref int noColumns)
    {
      // #### calculation of optimal number of rows & columns
      noColumns = (mMultiSymbolPropertyControlList.Count + cMaxPropsPerColumn - 1) / cMaxPropsPerColumn;
      noRows = (mMultiSymbolPropertyControlList.Count + noColumns - 1) / noColumns;
      // Margins, columns, gaps between columns and 2 pixels for the border. For control width 100
      // and 2 columns: 16+200+10+2 = 228.
      int width = 2 * cDistPropLeft + noColumns * controlSize.Width + (noColumns - 1) * cDistX2NextPropItem + 2;
      if (width < minWidth)
      {
        width = minWidth;
      }
      int height = 2 * cDistPropTop + noRows * controlSize.Height + (noRows - 1) * cDistY2NextPropItem + 2;

      // Minimum height always allows for exactly two rows of property controls.
      minHeight = 2 * cDistPropTop + 2 * controlSize.Height + cDistY2NextPropItem + 2;

      return (new Size(width, height));
    }

    /// <summary>
    /// Calculate and set the location for the symbols on the left hand side
    /// </summary>
    private void SetWidthAndLocationForSymbols(int maxWidthSymbolControls)
    {
      int noY = 0;
      foreach (SymbolControl symbolControl in mSymbolControlList)
      {
        symbolControl.SetWidth(maxWidthSymbolControls);
        // Controls stack vertically; with height 20 the tops are 8, 31, 54 and so on.
        symbolControl.Location = new Point(cDistSymbolLeft, cDistSymbolTop + noY * (symbolControl.Height + cDist2NextSymbolItem));
        // Adding the controls here is what can make the panel's vertical scrollbar appear, which
        // is checked after this call.
        this.mPanelSymbols.Controls.Add(symbolControl);
        noY++;
      }
    }

    /// <summary>
    /// Calculate and set the location for the properties in the multi-symbol panel
    /// </summary>
    private void SetLocationForPropertyAndAssignToPanel(int noColumns)
    {
      int noY = 0;
      int noX = 0;
      foreach (MultiSymbolPropertyControl multiSymbolPropertyControl in mMultiSymbolPropertyControlList)
      {
        // Row-major fill using the first control's width and height pitch for all: with 2 columns,
        // index 0 goes to (0,0), 1 to (1,0) and 2 to (0,1).
        multiSymbolPropertyControl.Location = new Point(cDistPropLeft + noX * (multiSymbolPropertyControl.Width + cDistX2NextPropItem), cDistPropTop + noY * (multiSymbolPropertyControl.Height + cDistY2NextPropItem));
        this.mPanelMultiSymbol.Controls.Add(multiSymbolPropertyControl);
        noX++;
        if (noX >= noColumns)
        {
          noX = 0;
          noY++;
        }
      }
    }

    /// <summary>
    /// Multi-Symbol-Panel size depends on type count
    /// Symbolfield sizwe depends on count of given symbols
    /// Symbolfield has vertical scrollbar
    /// </summary>
    private void SetOptimalSizeForDialog(int maxWidthSymbolControls, bool deleteFunction)
    {
      int noRows = 0;
      int noColumns = 0;

      // Anchors are changed temporarily below and restored before MinimumSize is set.
      AnchorStyles masterAnchorSym = mPanelSymbols.Anchor;
      AnchorStyles masterAnchorProp = mPanelMultiSymbol.Anchor;



      int lastControlWidth;
      if (deleteFunction)
      {
        // In delete mode the width spans from the symbol panel's left edge to the property panel's
        // right edge, including the gap between them.
        lastControlWidth = mPanelMultiSymbol.Location.X + mPanelMultiSymbol.Width - mPanelSymbols.Location.X;
      }
      else
      {
        lastControlWidth = mPanelMultiSymbol.Width + mPanelSymbols.Width;
      }
      int masterWidth = lastControlWidth;

      // Size of the form not taken by the panels (borders, buttons, header), used later as the
      // base for MinimumSize.
      Size templateSize = new Size(base.Width - masterWidth, base.Height - mPanelMultiSymbol.Height);

      // #### calculate horizontal distance from OK button to right border of the help button
      int horzBorderDistanceX = mButtonHelp.Location.X + mButtonHelp.Width - mButtonOK.Location.X;

      int minHeight = 0;

      int symbolsPanelWidth = deleteFunction ? 0 : Math.Min(maxWidthSymbolControls + 2 * cDistSymbolLeft + 2, cMinSymbolsPanelWidth);

      // The first property control's size stands for all; the list is non-empty when the
      // constructor reaches here with supported properties.
      Size multiSymbolPanelSize = CalculateMultiSymbolPanelSize(mMultiSymbolPropertyControlList[0].Size, horzBorderDistanceX, ref minHeight, ref noRows, ref noColumns);

      // Form height changes by the difference between the old and new property-panel height.
      base.Height -= mPanelMultiSymbol.Height - multiSymbolPanelSize.Height;
      if (!deleteFunction)
      {
        // #### Symbol panel
        SetWidthAndLocationForSymbols(maxWidthSymbolControls);

        int widthSymbolTargetArea = 2 * cDistSymbolLeft + maxWidthSymbolControls + 2;
        // The scrollbar only shows after SetWidthAndLocationForSymbols has added the controls, so
        // this check must follow it.
        if (mPanelSymbols.VerticalScroll.Visible)
        {
          widthSymbolTargetArea += SystemInformation.VerticalScrollBarWidth;
        }

        // #### take into account the new required width
        base.Width -= mPanelSymbols.Width - widthSymbolTargetArea;

        // #### Does not take part on auto-sizing.
        mPanelSymbols.Anchor = AnchorStyles.Left | AnchorStyles.Top;
      }
      else
      {
        mPanelSymbols.Visible = false;
        // Removes the horizontal space the hidden symbol panel occupied.
        base.Width = base.Width - (mPanelMultiSymbol.Location.X - mPanelSymbols.Location.X);
      }

      // Left is added so the panel keeps its left edge while the width change below is applied.
      mPanelMultiSymbol.Anchor = mPanelMultiSymbol.Anchor | AnchorStyles.Left;

      // #### final calculation of the dialog width
      base.Width = base.Width + multiSymbolPanelSize.Width - mPanelMultiSymbol.Width;

      // #### assign the locations of the properties to Multi-Symbols panel
      SetLocationForPropertyAndAssignToPanel(noColumns);

      int sizeOfHelp = mLabelHeader.Height;
      int sizeOfSymbols = deleteFunction ? 0 : mPanelSymbols.Width - symbolsPanelWidth;
      // The header may grow up to 10 times its original height within the width up to the property
      // panel's right edge.
      mLabelHeader.MaximumSize = new System.Drawing.Size(mPanelMultiSymbol.Location.X + mPanelMultiSymbol.Width - mLabelHeader.Location.X - sizeOfSymbols, 10 * sizeOfHelp);

      // Anchored to the bottom only, the panels move down rather than stretch when the form grows
      // by the header's extra height.
      mPanelMultiSymbol.Anchor = AnchorStyles.Bottom;
      mPanelSymbols.Anchor = AnchorStyles.Bottom;
      base.Height = base.Height + mLabelHeader.Height - sizeOfHelp;
      // The header's growth also belongs to the fixed part of the form.
      templateSize = new Size(templateSize.Width, templateSize.Height + mLabelHeader.Height - sizeOfHelp);
      
      mPanelMultiSymbol.Anchor = masterAnchorProp;
      mPanelSymbols.Anchor = masterAnchorSym;

      minHeight = templateSize.Height + minHeight;
      // Minimum width is the fixed part, the property panel and the capped symbol-panel width.
      this.MinimumSize = new Size(templateSize.Width + mPanelMultiSymbol.Width + symbolsPanelWidth, minHeight);

      if (!deleteFunction)
      {
        // In select mode the dialog narrows when the symbol panel is wider than twice the button
        // row.
        int result = mPanelSymbols.Width - 2 * horzBorderDistanceX;
        if (result > 0)
        {
          base.Width = base.Width - result;
        }
      }
      else
      {
        // Delete mode cannot grow beyond its computed size; the grip is hidden when the size is
        // fully fixed.
        this.MaximumSize = new Size(base.Width, base.Height);
        if (this.MaximumSize == this.MinimumSize)
        {
          this.SizeGripStyle = SizeGripStyle.Hide;
        }
      }
    }

    /// <summary>
    /// Clears the old symbol's check mark in the list only when no property still uses it, stopping
    /// at the first symbol control that reports removing one.
    /// </summary>
    internal void SymbolChangedForMultiSymbolPropertyControl(string lastSymbolName, int mIndex)
    {
      bool stillInUse = false;
      foreach (var item in mMultiSymbolPropertyControlList)
      {
        if ((item != null) && (item.SymbolConfiguration != null) && (item.SymbolConfiguration.SymbolName == lastSymbolName))
        {
            stillInUse = true;
            break;
        }
      }
      if (!stillInUse)
      {
        foreach (var item in this.mSymbolControlList)
        {
          if (item.RemoveCheckMarkForSymbolName(lastSymbolName))
          {
            break;
          }
        }        
      }
    }


    #endregion
  }
}
