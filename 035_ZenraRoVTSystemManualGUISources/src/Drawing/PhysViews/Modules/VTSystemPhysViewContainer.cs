/*
 * Holds the root of the system view: one rack container per configured rack, stacked vertically
 * and aligned so that module slots line up across racks. RecreateChildren rebuilds everything. It
 * runs on construction, when the rack-order setting changes, and when the view type changes. With
 * no racks the container keeps a fixed size and draws help text instead. UnknownPhysView is a
 * fixed-size placeholder that shows a message when no view exists.
 */
namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews.Modules
{
  using System.Collections.Generic;
  using System.Drawing;
  using System.Linq;
  using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
  using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
  using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

  /// <summary>
  /// Wrap around the complete VTS structure
  /// Not a module but a container around all racks in the setup
  /// </summary>
  public class VTSystemPhysViewContainer : PhysView, IPhysViewContainer
  {
    public VTSystemPhysViewContainer(ViewType viewType, bool skipEmptyLabels = false) : base(FixStrings.VTSRootNode, -1, viewType, skipEmptyLabels)
    {
      RecreateChildren();

      // The handler rebuilds the children so a changed rack order shows at once.
      ConfigSettingsProvider.Instance.OnFlipRackOrderChanged += (sender, args) =>
      {
        RecreateChildren();
      };
    }

    /// <summary>
    /// Each rack gets a 900-pixel vertical slot. With FlipRackOrder set, each child is inserted at
    /// the front, which reverses the rack order. AlignModulePositions must run before the
    /// positioning loop, because it sets the width used there.
    /// </summary>
    public void RecreateChildren()
    {
      Children.Clear();

      BaseDimensions.Width = 200;
      BaseDimensions.Height = RackDatabase.Instance.RackInfo.GetNumberOfRacks() * 900;

      for (int i = 0; i < RackDatabase.Instance.RackInfo.GetNumberOfRacks(); i++)
      {
        PhysView child = new VTRackPhysViewContainer(RackDatabase.Instance.RackInfo.GetRackInfoByIndex(i), ViewType, SkipEmptyLabels);

        if (ConfigSettingsProvider.Instance.FlipRackOrder)
        {
          Children.Insert(0, child);
        }
        else
        {
          Children.Add(child);
        }
      }

      AlignModulePositions();

      // Racks are left-aligned and centred in their slots. For 2 racks the height is 1800 and the
      // centres are at -450 and 450.
      int currPos = -BaseDimensions.Height / 2;

      foreach (PhysView child in Children.OfType<PhysView>())
      {
        child.Position = new Point(-BaseDimensions.Width / 2 + child.Dimensions.Width / 2, currPos + 450);
        currPos += 900;
      }

      // With no racks the 1000 by 600 size applies, and DrawInternal shows the help text.
      if (Children.Count == 0)
      {
        BaseDimensions.Width = 1000;
        BaseDimensions.Height = 600;
      }
    }

    public void SetViewType(ViewType newViewType)
    {
      // Rebuilding only on an actual change avoids needless work.
      if (ViewType != newViewType)
      {
        ViewType = newViewType;
        RecreateChildren();
      }
    }

    /// <summary>
    /// Makes all racks share one column layout, so the same slot has the same x in every rack. Each
    /// rack must report at least one x position, because First and Last throw on an empty sequence.
    /// </summary>
    private void AlignModulePositions()
    {
      // Find max offsets
      int leftOffsetMax = 0;
      int rightOffsetMax = 0;

      foreach (VTRackPhysViewContainer child in Children.OfType<VTRackPhysViewContainer>())
      {
        Size size = child.Dimensions;
        int internalMin = -size.Width / 2;
        int childMajorMin = child.ChildXPositions.First();
        // This is the distance from the rack's left edge to its first module; the rightOffset
        // below is the distance from its last module to its right edge.
        int leftOffset = childMajorMin - internalMin;

        if (leftOffset > leftOffsetMax)
        {
          leftOffsetMax = leftOffset;
        }

        int internalMax = child.Dimensions.Width / 2;
        int childMajorMax = child.ChildXPositions.Last();
        int rightOffset = internalMax - childMajorMax;

        if (rightOffset > rightOffsetMax)
        {
          rightOffsetMax = rightOffset;
        }
      }

      // Find max distance for each position
      List<int> maxDistances = new List<int>();

      List<List<int>> positionsList = Children.OfType<VTRackPhysViewContainer>().Select(child => child.ChildXPositions).ToList();

      // For each of the first 12 gaps, the widest spacing over all racks is taken. Racks with
      // fewer modules add nothing for the gaps they lack.
      for (int i = 0; i < 12; i++)
      {
        int maxDistance = 0;

        foreach (List<int> positions in positionsList)
        {
          if (i < positions.Count - 1)
          {
            int distance = positions[i + 1] - positions[i];

            if (distance > maxDistance)
            {
              maxDistance = distance;
            }
          }
        }

        maxDistances.Add(maxDistance);
      }

      // Calculate target width
      const int estimatedMinimumWidthBetweenModulesInPixels = 100;
      // For example, gaps summing to 1000 with left and right margins of 80 and 60 give a width of
      // 1240.
      int targetWidth = estimatedMinimumWidthBetweenModulesInPixels + maxDistances.Sum() + leftOffsetMax + rightOffsetMax;

      // Set positions accordingly
      foreach (PhysView child in Children.OfType<PhysView>())
      {
        if (child is VTRackPhysViewContainer)
        {
          VTRackPhysViewContainer rackChild = child as VTRackPhysViewContainer;
          rackChild.ApplyPositionList(maxDistances, leftOffsetMax, rightOffsetMax, targetWidth);
        }
      }

      BaseDimensions.Width = targetWidth;
    }

    /// <summary>
    /// Zooming and scrolling are offered only when racks exist.
    /// </summary>
    public override bool AllowZoomingAndScrolling => Children.Count > 0;

    protected override void DrawInternal(IGraphics g)
    {
      if (Children.Count == 0)
      {
        g.DrawString(GeneralStrings.NoVtsConfigAvailable, Toolbox.Fonts.LargeFont, Brushes.Black, 0, 0, Toolbox.StringFormats.AlignCenterHV);
        g.DrawString(GeneralStrings.NoModulesHelpText, Toolbox.Fonts.MediumFont, Brushes.Black, 0, 40, Toolbox.StringFormats.AlignCenterHV);
      }
    }
  }

  /// <summary>
  /// Serves as the placeholder view when none is available. It uses the same 1000 by 600 size as
  /// the empty container, and its message is drawn horizontally centred at the origin.
  /// </summary>
  public class UnknownPhysView : PhysView
  {
    public UnknownPhysView(string channelName, int selectedChannel, ViewType viewType) : base(channelName, selectedChannel, viewType)
    {
      BaseDimensions.Width = 1000;
      BaseDimensions.Height = 600;
    }

    protected override void DrawInternal(IGraphics g)
    {
      g.DrawString(GeneralStrings.NoPhysViewAvailable, Toolbox.Fonts.LargeFont, Brushes.Black, 0, 0, Toolbox.StringFormats.AlignCenterH);
    }
  }
}
