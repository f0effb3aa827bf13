/*
 * Renders the selected system, rack, module or channel on the physical-view picture box and
 * handles mouse interaction on it. SetSelectedObject builds a drawable through the factory into
 * the base class's MainDrawable, then auto-zooms and repaints. Pressing the mouse on a label opens
 * the label editor, and elsewhere starts drag-scrolling. Mouse moves then either pan the shared
 * CurTransformation or update tooltips and highlighting. SetControl must run first to attach the
 * mouse handlers to the canvas.
 */
#region Usings

using System.Windows.Forms;
using ZenraRo.VTSystem.ManualGUI.Forms;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.CommonObjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews.Modules;
using ZenraRo.VTSystem.ManualGUI.Sources.Factories;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

#endregion

namespace ZenraRo.VTSystem.ManualGUI.Sources.Controllers.PhysicalView
{
    public class PhysicalCanvasController : ZoomScrollCanvasControllerBase
    {
        #region Public constructors

        /// <summary>
        /// The label editor's change event is routed to OnLabelChanged, so edited labels trigger a
        /// rebuild and repaint.
        /// </summary>
        public PhysicalCanvasController(IMainController mainController) : base(mainController)
        {
            CurHighlightedComponent = null; //!< Holds the currenlty highlighted component.

            LabelEditor = new LabelEditor(); //!< Holds the label editor object.
            LabelEditor.EventOnLabelChanged += OnLabelChanged;
        }

        #endregion

        #region Public properties

        public bool IsLabelEditorVisible
        {
            get { return LabelEditor.Visible; }
        }
        #endregion Public properties

        #region Non-public methods

        /// <summary>
        /// Repaints after a label edit and reports fresh zoom availability to the main controller,
        /// since the rebuilt drawing can change what zoom levels are possible.
        /// </summary>
        protected override void OnLabelChanged()
        {
            if (MainDrawable == null)
                return;

            //In this case we need to create the module/rack children by invoking the recreate children method.
            if (MainDrawable is IPhysViewContainer)
                (MainDrawable as IPhysViewContainer).RecreateChildren();

            Canvas.Refresh();
            Canvas.Refresh();
            this.MainController.SetZoomInAllowed(this.CanZoomIn());
            this.MainController.SetZoomOutAllowed(this.CanZoomOut());
        }

        void OnMouseDown(object sender, MouseEventArgs e)
        {
            if (MainDrawable == null)
                return;
         
            IDrawable hitObject = GetHitObject(e.Location);

            //if we hit a label we should open the label editor
            if (hitObject is VTSLabel)
            {
                VTSLabel label = hitObject as VTSLabel;
                // The editor pops up at the screen cursor position rather than at e.Location,
                // which is in canvas coordinates.
                LabelEditor.Popup(Cursor.Position, label);
            }
            else
            {
                // Any press not on a label starts drag-scrolling from the press point, with a move
                // cursor as feedback.
                Scrolling = true;
                ScrollStartX = e.X;
                ScrollStartY = e.Y;
                Canvas.Cursor = Cursors.SizeAll;
            }
        }

        void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (MainDrawable == null)
                return;

            bool redraw = false;

            if (Scrolling)
            {
                // Pans by the movement since the previous event, then makes that point the new
                // origin so deltas do not accumulate; moving from x 100 to 110 and then to 115
                // translates by 10 and then 5.
                CurTransformation.TranslateX += e.X - ScrollStartX;
                CurTransformation.TranslateY += e.Y - ScrollStartY;
                ScrollStartX = e.X;
                ScrollStartY = e.Y;
                redraw = true;

                // Each pan step is passed through ForceGoodImagePositioning after the translation
                // has been applied.
                ForceGoodImagePositioning();

            }
            else
            {
                IDrawable hitObject = GetHitObject(e.Location);

                /* create toolTips for components */
                if (hitObject is ITooltipProvider)
                {
                    // The tooltip is rebuilt only when the pointer reaches a different provider,
                    // so moving within one component keeps the existing tooltip; InitialDelay 0
                    // shows it immediately.
                    if (ToolTipProvider != hitObject)
                    {
                        if (RelayToolTip != null)
                            RelayToolTip.Dispose();
                        RelayToolTip = null;

                        ToolTipProvider = hitObject as ITooltipProvider;

                        ITooltipProvider tip = hitObject as ITooltipProvider;
                        if (RelayToolTip != null)
                            RelayToolTip.Dispose();
                        RelayToolTip = new ToolTip() {InitialDelay = 0};
                        RelayToolTip.SetToolTip(Canvas, tip.ToolTipText);
                    }
                }
                else
                {
                    // Leaving all providers disposes the tooltip so none stays attached to the
                    // canvas.
                    ToolTipProvider = null;
                    if (RelayToolTip != null)
                        RelayToolTip.Dispose();
                    RelayToolTip = null;
                }

                /* Set a hand cursor while hovering over a channel circle */
                if (hitObject is IHighlightableComponent)
                {
                    IHighlightableComponent highlightCmp = hitObject as IHighlightableComponent;
                    Canvas.Cursor = Cursors.Hand;

                    // Highlight identity is compared by Name, not by reference: moving to a
                    // component with another name clears the old highlight, and the next check
                    // then highlights the new one.
                    if ((CurHighlightedComponent != null) && (CurHighlightedComponent.Name != highlightCmp.Name))
                    {
                        CurHighlightedComponent.Highlighted = false;
                        CurHighlightedComponent = null;
                        redraw = true;
                    }

                    if ((CurHighlightedComponent == null) || (CurHighlightedComponent.Name != highlightCmp.Name))
                    {
                        CurHighlightedComponent = highlightCmp;
                        CurHighlightedComponent.Highlighted = true;
                        redraw = true;
                    }
                }
                else
                {
                    if (CurHighlightedComponent != null)
                    {
                        CurHighlightedComponent.Highlighted = false;
                        CurHighlightedComponent = null;
                        redraw = true;
                    }

                    Canvas.Cursor = Cursors.Default;
                }
            }

            // Repainting happens only when panning or a highlight change requires it, not on every
            // mouse move.
            if (redraw)
                Canvas.Refresh();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Clears any remembered highlight and attaches the mouse handlers exactly once, even when
        /// called repeatedly.
        /// </summary>
        public override void SetControl(PictureBox canvasPanel)
        {
            base.SetControl(canvasPanel);
            CurHighlightedComponent = null;
            Canvas.MouseDown -= OnMouseDown;
            Canvas.MouseDown += OnMouseDown;
            Canvas.MouseMove -= OnMouseMove;
            Canvas.MouseMove += OnMouseMove;
        }

        /// <summary>
        /// <see cref="BaseController.SetSelectedObject"/>
        /// </summary>
        public override void SetSelectedObject(IVTInfo vtInfoObject)
        {
            // Modules and channels are drawn with ViewType.Both; a module gets -1 as index, while
            // a channel draws its parent module and passes its own index. Racks and systems use
            // the current view type instead.
            if (vtInfoObject is VTModuleInfo)
            {
                VTModuleInfo module = vtInfoObject as VTModuleInfo;
                MainDrawable = PhysViewDrawableFactory.CreatePhysViewModule(module, ViewType.Both, -1, false);
            }
            else if (vtInfoObject is VTChannelInfo)
            {
                VTChannelInfo channel = vtInfoObject as VTChannelInfo;
                MainDrawable = PhysViewDrawableFactory.CreatePhysViewModule(channel.ParentModule, ViewType.Both,
                    channel.Index, false);
            }
            else if (vtInfoObject is VTSingleRackInfo)
            {
                MainDrawable = PhysViewDrawableFactory.CreatePhysViewRack(vtInfoObject as VTSingleRackInfo, CurViewType,
                    false);
            }
            else if (vtInfoObject is VTSystemInfo)
            {
                MainDrawable = PhysViewDrawableFactory.CreatePhysViewSystem(vtInfoObject as VTSystemInfo, CurViewType, false);
            }
            else
                MainDrawable = new UnknownPhysView("", 0, ViewType.Front);

            // Auto-zoom runs before the repaint so the new drawing appears already fitted.
            PerformAutoZoom();
            Canvas.Refresh();
        }

        #endregion

        #region Non-public fields

        /// <summary>
        /// Component currently drawn highlighted, or null; OnMouseMove keeps at most one
        /// highlighted.
        /// </summary>
        protected IHighlightableComponent CurHighlightedComponent; //!< Holds the actual highlighted component.

        protected LabelEditor LabelEditor; //!< Label editor member.
        protected ToolTip RelayToolTip; //!< Relay tool tip object.

        /// <summary>
        /// Provider whose tooltip is shown now, compared against the hit object to avoid rebuilding
        /// the tooltip.
        /// </summary>
        protected ITooltipProvider ToolTipProvider; //!< Holds the selected tool tip provider.

        #endregion
    }
}
