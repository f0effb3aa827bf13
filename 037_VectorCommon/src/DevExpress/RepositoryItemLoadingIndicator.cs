/*
 * Defines a DevExpress editor that draws a rotating arc as a loading indicator in place of a
 * marquee bar. RegisterLoadingIndicator adds an EditorClassInfo that ties the editor name to the
 * control, the repository item, the view info and a painter instance, and both static constructors
 * call it, so the name is known before either type is used. The repository item turns ColorMode
 * into a Color and SegmentSize into an arc sweep Angle. On each paint the painter reads those
 * values along with IsActive, and it keeps the rotation and the last draw time on itself to
 * advance the arc by elapsed time.
 */
namespace Vector.Common.DevExpress
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    
    using global::DevExpress.Utils;
    using global::DevExpress.XtraEditors;
    using global::DevExpress.XtraEditors.Repository;

    using global::DevExpress.XtraEditors.Registrator;
    using global::DevExpress.XtraEditors.ViewInfo;
    using global::DevExpress.XtraEditors.Drawing;
    using global::DevExpress.Utils.Drawing;


    /// <summary>
    /// A customized MarqueeProgressBar for performing loading indication.
    /// </summary>
    [UserRepositoryItem("RegisterLoadingIndicator")]
    public class RepositoryItemLoadingIndicator : RepositoryItemMarqueeProgressBar
    {
        public const string LoadingIndicatorName = "LoadingIndicator";

        /// <summary>
        /// Starts as black, so Color has a usable value before ColorMode is ever set.
        /// </summary>
        private Color mColor = Color.Black;
        private IndicatorColors mMode;

        private SegmentSize mSegmentSize = SegmentSize.Medium;


        static RepositoryItemLoadingIndicator()
        {
            RegisterLoadingIndicator();
        }

        /// <summary>
        /// Runs the SegmentSize setter with the Medium default, so Angle becomes 150 instead of
        /// staying 0.
        /// </summary>
        public RepositoryItemLoadingIndicator()
        {
            SegmentSize = mSegmentSize;
        }

        public override string EditorTypeName
        {
            get
            {
                return LoadingIndicatorName;
            }
        }


        /// <summary>
        /// While this is false the painter draws no arc, and the control shows blank.
        /// </summary>
        public bool IsActive { get; set; }

        [DefaultValue(IndicatorColors.Black),
            Category("Indicator")]
        public IndicatorColors ColorMode
        {
            get
            {
                return mMode;
            }
            set
            {
                mMode = value;

                switch (value)
                {
                    case IndicatorColors.Black:
                        mColor = Color.Black;
                        break;

                    case IndicatorColors.OfficeBlue:
                        mColor = Color.FromArgb(255, 0, 114, 198);
                        break;

                    case IndicatorColors.VectorRed:
                        mColor = Color.FromArgb(255, 183, 0, 50);
                        break;

                    case IndicatorColors.VectorGray:
                        mColor = Color.FromArgb(255, 86, 92, 94);
                        break;

                    default:
                        mColor = Color.Black;
                        break;
                }
            }
        }

        [Browsable(false),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color Color
        {
            get { return mColor; }
        }

        /// <summary>
        /// This is the sweep in degrees handed to DrawArc, and only the SegmentSize setter changes
        /// it.
        /// </summary>
        [Browsable(false),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Angle { get; private set; }

        [Category("Indicator")]
        public SegmentSize SegmentSize
        {
            get
            {
                return mSegmentSize;
            }
            set
            {
                mSegmentSize = value;

                switch (mSegmentSize)
                {
                    case SegmentSize.Small:
                        Angle = 100;
                        break;

                    case SegmentSize.Medium:
                        Angle = 150;
                        break;

                    case SegmentSize.Large:
                        Angle = 200;
                        break;

                    case SegmentSize.VeryLarge:
                        Angle = 270;
                        break;

                    default:
                        Angle = 120;
                        break;
                }
            }
        }


        public static void RegisterLoadingIndicator()
        {
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(
                    LoadingIndicatorName,
                    typeof(LoadingIndicatorItem),
                    typeof(RepositoryItemLoadingIndicator),
                    typeof(LoadingIndicatorViewInfo),
                    new LoadingIndicatorPainter(),
                    true,
                    (Image)null));
        }

    }


    [ToolboxItem(true)]
    public class LoadingIndicatorItem : MarqueeProgressBarControl
    {
        /// <summary>
        /// Makes sure the editor is registered before the first control instance is built, even if
        /// the repository item type was never touched.
        /// </summary>
        static LoadingIndicatorItem()
        {
            RepositoryItemLoadingIndicator.RegisterLoadingIndicator();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemLoadingIndicator Properties
        {
            get
            {
                // Returns null if the base properties object is not a
                // RepositoryItemLoadingIndicator.
                return base.Properties as RepositoryItemLoadingIndicator;
            }
        }

        public override string EditorTypeName
        {
            get
            {
                return RepositoryItemLoadingIndicator.LoadingIndicatorName;
            }
        }
    }


    public class LoadingIndicatorPainter : ProgressBarPainter
    {
        /// <summary>
        /// Holds the time of the previous drawn frame; the first paint measures from when the
        /// painter was constructed.
        /// </summary>
        private DateTime mLastDraw = DateTime.Now;
        /// <summary>
        /// Start angle of the arc in degrees, which grows on each frame that has elapsed time.
        /// </summary>
        private float mAngle;

        private const int OFFSET_TOP_BOTTOM = 2;
        private const int MAX_FPS = 60;

        protected override void DrawContent(ControlGraphicsInfoArgs info)
        {
            DateTime now = DateTime.Now;
            double ms = (now - mLastDraw).TotalMilliseconds;

            // Ratio of the 60 fps frame time to the actual gap: a 16.7 ms gap gives 1, and a 33.3
            // ms gap gives 0.5.
            float speed = (float)(1000.0 / ms / MAX_FPS);

            // Inverts that ratio and scales it by 6, so the step grows with elapsed time: a 16.7
            // ms gap gives 6, and a 33.3 ms gap gives 12.
            float speedMod = 6.0f / speed;

            // A zero-millisecond gap makes speed infinite, so this flag stops that frame from
            // moving the arc.
            bool canChangeFrame = (int)ms > 0;

            CompositingQuality a = info.PaintArgs.PaintArgs.Graphics.CompositingQuality;
            SmoothingMode b = info.PaintArgs.PaintArgs.Graphics.SmoothingMode;
            info.Graphics.CompositingQuality = CompositingQuality.HighQuality;
            info.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            var lie = (RepositoryItemLoadingIndicator)((MarqueeProgressBarViewInfo)info.ViewInfo).Item;
            if (!lie.IsActive)
                return;

            int drawAngle = lie.Angle;
            using (SolidBrush drawBrush = new SolidBrush(lie.Color))
            {
                float penWeight;
                // Line width grows with control height, at 8% below 16 px and 12% from 16 px up;
                // for example, 10 px gives 0.8 and 20 px gives 2.4.
                if (info.Bounds.Height < 16)
                    penWeight = (float)info.Bounds.Height * 0.08f;
                else
                    penWeight = (float)info.Bounds.Height * 0.12f;

                using (Pen drawPen = new Pen(drawBrush, penWeight))
                {
                    Rectangle bounds = info.Bounds;

                    // we want a square, and we want it to be as large as possible
                    int maxSquareSize = (int)(bounds.Height - penWeight - 2 * OFFSET_TOP_BOTTOM);
                    // Centres the square in the original bounds; for example, height 20 with pen
                    // 2.4 gives (int)(20 - 2.4 - 4) = 13 px.
                    bounds.X += (bounds.Width - maxSquareSize) / 2;
                    bounds.Width = maxSquareSize;
                    bounds.Y += (bounds.Height - maxSquareSize) / 2;
                    bounds.Height = maxSquareSize;

                    if (canChangeFrame)
                    {
                        // Each step works out to 0.24 degrees per elapsed millisecond, about 240
                        // degrees per second, whatever the frame rate.
                        mAngle += speedMod / 1.5f;
                    }

                    // draw the arc in the middle
                    info.Graphics.DrawArc(drawPen, bounds, mAngle, (float)drawAngle);
                }
            }

            // Restores the quality settings captured before drawing, so later painting on the same
            // Graphics keeps its own settings.
            info.Graphics.CompositingQuality = a;
            info.Graphics.SmoothingMode = b;

            // This line is not reached while IsActive is false, so the first frame after
            // reactivation measures from the last drawn frame.
            mLastDraw = now;
        }
    }


    /// <summary>
    /// Adds no behaviour of its own and gives the registration a distinct view info type based on
    /// the marquee view info.
    /// </summary>
    public class LoadingIndicatorViewInfo : MarqueeProgressBarViewInfo
    {
        public LoadingIndicatorViewInfo(RepositoryItem item)
            : base(item)
        {  }
    }
}
