/*
 * Draws the front panel of a module that has no channel layout of its own: a fixed-size body, a
 * coloured title band and the module name. The title band depends on the module type and, for
 * custom modules, on the module name. Everything is drawn around the view's origin inside the 120
 * by 820 base size set by the constructor.
 */
namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews.Modules
{
  using System.Drawing;
  using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
  using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;

  /// <summary>
  /// Class for physical view of modules that are not independent but need a specific e.g. relay or pin module to work with
  /// </summary>
  public class SimpleModulePhysView : PhysView
  {
    private readonly string mModuleName;
    private readonly ModuleType mModuleType;

    /// <summary>
    /// The base receives -1 as the selected channel and always gets a front view, whatever view the
    /// caller is showing. The 820 height leaves a margin around the 740-high body drawn in
    /// DrawInternal.
    /// </summary>
    public SimpleModulePhysView(ModuleType moduleType, string moduleName, bool skipEmptyLabels = false) : base(moduleName, -1, ViewType.Front, skipEmptyLabels)
    {
      BaseDimensions.Width = 120;
      BaseDimensions.Height = 820;
      mModuleType = moduleType;
      mModuleName = moduleName;
    }

    protected override void DrawInternal(IGraphics g)
    {
      // The body spans x -60..60 and y -370..370. The title band below covers its top 35 pixels,
      // and the title text is centred at y -350.
      g.FillRectangle(Toolbox.Brushes.ModuleBGBrush, new Rectangle(-60, -370, 120, 740));
      g.DrawRectangle(Toolbox.Pens.ModuleBorderPen, new Rectangle(-60, -370, 120, 740));

      // A non-custom type shows its enum name on the red band. A custom module is matched by name
      // against the two fixed names, and any other custom name falls back to the generic custom
      // title and brush.
      if (mModuleType != ModuleType.Custom)
      {
        g.FillRectangle(Toolbox.Brushes.VectorRedBrush, new Rectangle(-60, -370, 120, 35));
        g.DrawString(mModuleType.ToString(), Toolbox.Fonts.ModuleTitleFont, Toolbox.Brushes.TitleFontBrush, 0, -350, Toolbox.StringFormats.AlignCenterHV);
      }
      else if (mModuleType == ModuleType.Custom && mModuleName == FixStrings.VT6000Name)
      {
        g.FillRectangle(Toolbox.Brushes.VectorRedBrush, new Rectangle(-60, -370, 120, 35));
        g.DrawString(FixStrings.VT6000Name, Toolbox.Fonts.ModuleTitleFont, Toolbox.Brushes.TitleFontBrush, 0, -350, Toolbox.StringFormats.AlignCenterHV);
      }
      else if (mModuleType == ModuleType.Custom && mModuleName == FixStrings.VTC8920Name)
      {
        g.FillRectangle(Toolbox.Brushes.IBBBlueBrush, new Rectangle(-60, -370, 120, 35));
        g.DrawString(FixStrings.VTC8920Name, Toolbox.Fonts.ModuleTitleFont, Toolbox.Brushes.TitleFontBrush, 0, -350, Toolbox.StringFormats.AlignCenterHV);
      }
      else if (mModuleType == ModuleType.Custom)
      {
        g.FillRectangle(Toolbox.Brushes.CustomModuleBrush, new Rectangle(-60, -370, 120, 35));
        g.DrawString(GeneralStrings.CustomModuleTitle, Toolbox.Fonts.ModuleTitleFont, Toolbox.Brushes.TitleFontBrush, 0, -350, Toolbox.StringFormats.AlignCenterHV);
      }

      string displayName = mModuleName;

      // Long names are cut so they fit the narrow body; for example, a 20-character name becomes
      // its first 16 characters plus "...", 19 characters in all.
      if (displayName.Length > 16)
      {
        displayName = displayName.Substring(0, 16) + "...";
      }

      // The name is drawn at the origin with the vertical-alignment format, across the middle of
      // the body.
      g.DrawString(displayName, Toolbox.Fonts.HugeFont, Brushes.Black, 0, 0, Toolbox.StringFormats.AlignVertical);
    }
  }
}
