/*
 * Draws a schematic label: a text box with an arrow tip and a horizontal lead line that ends at
 * the component origin. The box sits left of the origin by default, or is mirrored to the right
 * when the lead line is reversed. The text is kept in the shared LabelDatabase under the component
 * Name. Refresh reads it back and sizes the box to the measured text, at least MinimumSize wide
 * and passed through an optional LabelGroup. Setting Description writes to the database first and
 * then refreshes, so the box width follows the stored text.
 */
namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.CommonObjects
{
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Text;

    using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics;
    using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
    using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
    using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

    public class VTSLabel : SchematicComponent, IHighlightableComponent
    {
        public string Description
        {
            get
            {
                return mDescription;
            }
            set
            {
                mDescription = value;
                // Storing comes before Refresh because Refresh reads the value back from the
                // database and recomputes the box width from it.
                SingletonBase<LabelDatabase>.Instance.SetLabelDescription(Name, mDescription);
                Refresh();
            }
        }

        public bool IsEmpty
        {
            get
            {
                return Description == "" || Description == FixStrings.DefaultLabelText;
            }
        }

        public bool RightAligned
        {
            get { return mRightSide; }
        }

        public int TotalWidth
        {
            get
            {
                // Full horizontal extent from the box's outer edge to the origin, e.g. 40 + 9 + 30
                // = 79 for a label at the starting width.
                return BaseDimensions.Width + mArrowLength + mConnectorLength;
            }
        }

        public VTSLabel(string name, int x, int y, bool isLeadLineReversed = false, int leadLineLength = 30, LabelGroup labelGroup = null)
            : base(name, x, y)
        {
            // Only the height is final here; Refresh below replaces the width with the measured
            // text width. The arrow is half the height (9), so its slanted edges meet at the box's
            // vertical centre.
            BaseDimensions.Width = 40;
            BaseDimensions.Height = 18;
            mConnectorLength = leadLineLength;
            mArrowLength = BaseDimensions.Height / 2;
            mRightSide = isLeadLineReversed;
            mGroup = labelGroup;
            Refresh();

            if (mGroup != null)
            {
                mGroup.RegisterLabel(this);
            }
        }

        public override void Draw(IGraphics g)
        {
            // lineDir mirrors every x coordinate: 1 keeps the box left of the origin, -1 puts it
            // on the right.
            int lineDir = 1;

            //right side?
            if (mRightSide)
            {
                lineDir = -1;
            }

            // Pentagon in local coordinates: two points on the box's outer edge, two where the box
            // meets the arrow, and the tip at index 3. With width 40, arrow 9, lead 30 and lineDir
            // 1, the points are (-79,-9), (-79,9), (-39,9), (-30,0), (-39,-9).
            Point[] points = {
                                 new Point(lineDir * (-BaseDimensions.Width - mArrowLength - mConnectorLength),
                                           -BaseDimensions.Height / 2),

                                 new Point(lineDir * (-BaseDimensions.Width - mArrowLength - mConnectorLength),
                                           BaseDimensions.Height / 2),

                                 new Point(lineDir * (-mArrowLength - mConnectorLength), BaseDimensions.Height / 2),
                                 new Point(lineDir * -mConnectorLength, 0),

                                 new Point(lineDir * (-mArrowLength - mConnectorLength),
                                           -BaseDimensions.Height / 2)};

            Brush brush;
            Pen borderPen;
            Pen connectorPen;
            GetBrushAndPen(out brush, out borderPen, out connectorPen);

            // Lead line from the arrow tip back to the origin: in the example, -30 + 1 * 30 = 0.
            g.DrawLine(connectorPen, points[3], new Point(points[3].X + lineDir * mConnectorLength, points[3].Y));
            g.FillPolygon(brush, points);
            g.DrawPolygon(borderPen, points);

            //text
            if (mDescription == "")
            {
                // The placeholder is written into the field itself, so Description returns "..."
                // until the next Refresh.
                mDescription = "...";
            }

            if (mDescription == "...")
            {
                // The placeholder is centred in the box at x = -(width/2 + arrow + lead), e.g.
                // -59.
                g.DrawString(mDescription, SingletonBase<SchematicDrawingToolbox>.Instance.Fonts.LabelFont, Brushes.Black, lineDir * (-BaseDimensions.Width / 2 - mArrowLength - mConnectorLength), 0,
                  SingletonBase<SchematicDrawingToolbox>.Instance.StringFormats.AlignCenterHV);
            }
            else if (mRightSide)
            {
                // Right-side text starts at the box's inner edge, x = arrow + lead, and runs
                // outward because it is left-aligned.
                g.DrawString(mDescription, SingletonBase<SchematicDrawingToolbox>.Instance.Fonts.LabelFont, Brushes.Black,
                    mArrowLength + mConnectorLength, 0, SingletonBase<SchematicDrawingToolbox>.Instance.StringFormats.LabelAlignLeft);
            }
            else
            {
                // Left-side text mirrors this: it is anchored at -(arrow + lead) and
                // right-aligned, so it grows away from the arrow.
                g.DrawString(mDescription, SingletonBase<SchematicDrawingToolbox>.Instance.Fonts.LabelFont, Brushes.Black,
                    -mArrowLength - mConnectorLength, 0, SingletonBase<SchematicDrawingToolbox>.Instance.StringFormats.LabelAlignRight);

            }

            //draw the children
            DrawChildren(g);
        }

        /// <summary>
        /// Default colours come from the toolbox relay brushes and pens, using the highlighted
        /// variants while Highlighted is set. The lead line keeps the plain schematic line pen.
        /// Subclasses override this to restyle the label without changing its geometry.
        /// </summary>
        protected virtual void GetBrushAndPen(out Brush brush, out Pen borderPen, out Pen connectorPen)
        {
            brush = Highlighted ? SingletonBase<SchematicDrawingToolbox>.Instance.Brushes.RelayBGBrushHighlightedOnline : SingletonBase<SchematicDrawingToolbox>.Instance.Brushes.RelayBGBrushOnline;
            borderPen = Highlighted ? SingletonBase<SchematicDrawingToolbox>.Instance.Pens.RelayBorderPenHighlightedOnline : SingletonBase<SchematicDrawingToolbox>.Instance.Pens.RelayBorderPenOnline;
            connectorPen = SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen;
        }

        private static int GetStringWidth(string s)
        {
            // A 1x1 bitmap is enough because only its Graphics is needed for measuring. It is
            // created on first use and shared by every label through the static field. The result
            // is truncated, so fractional pixels are dropped.
            if (_measureGraphics == null)
            {
                Bitmap canvas = new Bitmap(1, 1);
                _measureGraphics = Graphics.FromImage(canvas);
                _measureGraphics.SmoothingMode = SmoothingMode.HighQuality;
                _measureGraphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            }

            return (int)(_measureGraphics.MeasureString(s, SingletonBase<SchematicDrawingToolbox>.Instance.Fonts.LabelFont).Width);
        }

        public override IDrawable HitTest(int x, int y)
        {
            int left;
            int right;
            int top;
            int bottom;

            // The hit box covers the text box and arrow but not the lead line, in absolute
            // coordinates from Position. A reversed label is checked first, so Angle only matters
            // for left-pointing labels. At 90 or -90 the box width is laid out vertically.
            if (mRightSide)
            {
                left = Position.X + mConnectorLength;
                right = Position.X + BaseDimensions.Width + mArrowLength + mConnectorLength;
                top = Position.Y - BaseDimensions.Height / 2;
                bottom = Position.Y + BaseDimensions.Height / 2;
            }
            else if ((int)Angle == 90)
            {
                left = Position.X - BaseDimensions.Width / 2;
                right = Position.X + BaseDimensions.Width / 2;
                top = Position.Y - mArrowLength - mConnectorLength - BaseDimensions.Width;
                bottom = Position.Y - mConnectorLength;
            }
            else if ((int)Angle == -90)
            {
                left = Position.X - BaseDimensions.Width / 2;
                right = Position.X + BaseDimensions.Width / 2;
                top = Position.Y + mConnectorLength;
                bottom = Position.Y + mConnectorLength + mArrowLength + BaseDimensions.Width;
            }
            else
            {
                // For Position (100,50) with width 40, arrow 9 and lead 30, a hit needs x between
                // 21 and 70 and y between 41 and 59.
                left = Position.X - BaseDimensions.Width - mArrowLength - mConnectorLength;
                right = Position.X - mConnectorLength;
                top = Position.Y - BaseDimensions.Height / 2;
                bottom = Position.Y + BaseDimensions.Height / 2;
            }

            // Comparisons are strict, so a point exactly on an edge does not hit.
            if (x > left && x < right && y > top && y < bottom)
            {
                return this;
            }

            return null;
        }

        public void Refresh()
        {
            mDescription = SingletonBase<LabelDatabase>.Instance.GetLabelDescription(Name);
            // Width follows the measured text: a 12 px string gives 12, which is raised to
            // MinimumSize 20. A group, if any, then returns the width to use instead.
            BaseDimensions.Width = GetStringWidth(mDescription);

            if (BaseDimensions.Width < MinimumSize)
            {
                BaseDimensions.Width = MinimumSize;
            }

            if (mGroup != null)
            {
                BaseDimensions.Width = mGroup.GetLabelWidth(BaseDimensions.Width);
            }
        }

        #region Private constants
        private const int MinimumSize = 20;
        #endregion

        #region
        /// <summary>
        /// Fixed at half the box height when the label is built, so it does not change when Refresh
        /// resizes the width.
        /// </summary>
        private readonly int mArrowLength;

        /// <summary>
        /// Length in pixels from the origin to the arrow tip.
        /// </summary>
        private readonly int mConnectorLength;

        private readonly LabelGroup mGroup;

        /// <summary>
        /// True mirrors the label to the right of the origin, for Draw and for HitTest.
        /// </summary>
        private readonly bool mRightSide;

        private string mDescription;
        #endregion

        /// <summary>
        /// Measuring surface shared by all instances, created lazily by GetStringWidth.
        /// </summary>
        private static Graphics _measureGraphics;

        public bool Highlighted { get; set; }
    }
}
