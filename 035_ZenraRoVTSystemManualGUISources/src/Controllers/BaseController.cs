using System;
using System.Drawing;
using System.Windows.Forms;
using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Controllers
{
    /// <summary>
    /// Base class for various GUI controllers.
    /// Provides a standardized interface for calls from MainForm.cs
    /// </summary>
    public abstract class BaseController
    {
        public bool IsOffline { get; protected set; } = false;

        /// <summary>
        /// Called when there is the need to completely refresh the current view, f.e. when zooming in or out.
        /// </summary>
        public virtual void Refresh()
        {
        }

        /// <summary>
        /// Called when communication with VTS context ends.
        /// </summary>
        public virtual void SetOfflineMode()
        {
            IsOffline = true;
        }

        /// <summary>
        /// Notifies that communication with VTS context begins.
        /// </summary>
        public virtual void SetOnlineMode()
        {
            IsOffline = false;
        }

        /// <summary>
        /// Called when the current selection changed.
        /// </summary>
        public virtual void SetSelectedObject(IVTInfo vtInfoObject)
        {
        }

        /// <summary>
        /// Updates all IVTSActorState with the given channel state.
        /// </summary>
        public virtual void UpdateChannelState(IChannelState channelState)
        {
        }
    }


    /// <summary>
    /// Base class for zoom scroll classes of further derived classes.
    /// </summary>
    public abstract class ZoomScrollCanvasControllerBase : BaseController
    {
        /// <summary>
        /// True while the view fits the window; resize and refresh then re-fit automatically
        /// instead of keeping the user's zoom.
        /// </summary>
        protected bool CompletelyZoomedOut = true;
        protected PictureBox Canvas;
        protected Transformation CurTransformation;
        protected ViewType CurViewType;
        protected IMainController MainController;
        protected Drawable MainDrawable;
        protected int ScrollStartX;
        protected int ScrollStartY;
        protected bool Scrolling;

        /// <summary>
        /// Abstract method that needs to be concretely implemented by inheriting class.
        /// </summary>
        protected abstract void OnLabelChanged();

        protected ZoomScrollCanvasControllerBase(IMainController mainController)
        {
            CurTransformation = new Transformation();

            MainController = mainController;
        }
        /// <summary>
        /// Tests whether it can zoom in (true) or no (false).
        /// Zooming in is possible if the main images bounding box is bigger
        /// than the image display and the bounding box has not been zoomed
        /// in too much already.
        /// </summary>
        /// <returns>True if it can zoom in, false else.</returns>
        protected bool CanZoomIn()
        {
            if (MainDrawable == null || MainDrawable.AllowZoomingAndScrolling == false)
            {
                return false;
            }
            // When fully zoomed out, zooming in is always possible, so no scale comparison is
            // needed.
            if (CompletelyZoomedOut) return true;

            // Fit scale is the smaller ratio, so the whole drawing stays visible in both
            // directions. For an 800x600 canvas and a 1600x800 drawing it is min(0.5, 0.75) = 0.5.
            float fXNeededScale = (float)Canvas.Width / (float)MainDrawable.Dimensions.Width;
            float fYNeededScale = (float)Canvas.Height / (float)MainDrawable.Dimensions.Height;
            float fDesiredScale = Math.Min(fXNeededScale, fYNeededScale);

            // Zooming in is blocked once the scale reaches ten times the fit scale, the cap ZoomIn
            // applies. With a fit of 0.5 the cap is 5.0.
            return (Math.Abs(CurTransformation.ScaleXY - fDesiredScale*10) < 0.001) ? false : true;
        }

        /// <summary>
        /// Tests whether it can zoom out (true) or no (false). 
        /// Zooming out is possible if the main images bounding box is big
        /// enough to be zoomed out somewhat.
        /// </summary>
        /// <returns>True if it can zoom out, false else.</returns>
        protected bool CanZoomOut()
        {
            if (MainDrawable == null || MainDrawable.AllowZoomingAndScrolling == false)
            {
                return false;
            }

            float fXNeededScale = (float)Canvas.Width / (float)MainDrawable.Dimensions.Width;
            float fYNeededScale = (float)Canvas.Height / (float)MainDrawable.Dimensions.Height;
            float fDesiredScale = Math.Min(fXNeededScale, fYNeededScale);

            // Zooming out is possible while the scale is larger than the fit scale.
            return (CurTransformation.ScaleXY > fDesiredScale) ? true : false;
        }
        /// <summary>
        /// Forces correct image positioning by re-calculating image zoom and translation
        /// parameters in case some of them would leave the main image at a non-clean position.
        /// </summary>
        protected void ForceGoodImagePositioning()
        {
            if (MainDrawable == null)
            {
                return;
            }

            // Check for horizontal problems.
            if (Math.Round((double)(MainDrawable.Dimensions.Width*CurTransformation.ScaleXY)) <= Canvas.Width)
            {
                // A drawing narrower than the canvas is centered; TranslateX is the screen
                // position of the drawing's center.
                CurTransformation.TranslateX = (float)Canvas.Width / 2.0f;
            }
            else
            {
                // Screen edges of the scaled drawing, computed from its center. For example,
                // center 400, width 1000 and scale 1 gives left -100 and right 900.
                float left = CurTransformation.TranslateX - MainDrawable.Dimensions.Width/2.0f*CurTransformation.ScaleXY;
                float right = CurTransformation.TranslateX + MainDrawable.Dimensions.Width/2.0f*CurTransformation.ScaleXY;

                // A gap on either side is closed by shifting the image, so no empty margin appears
                // while the drawing is wider than the canvas.
                if (left > 0)
                {
                    CurTransformation.TranslateX -= (int)left;
                }

                if (right < Canvas.Width)
                {
                    CurTransformation.TranslateX += (int)(Canvas.Width - right);
                }
            }

            // Check for vertical problems.
            if (Math.Round((double)(MainDrawable.Dimensions.Height * CurTransformation.ScaleXY)) <= Canvas.Height)
            {
                CurTransformation.TranslateY = (float)Canvas.Height / 2.0f;
            }
            else
            {
                // Same edge clamping as horizontally; despite the names, "bottom" is the upper
                // screen edge.
                float bottom = CurTransformation.TranslateY - MainDrawable.Dimensions.Height/2.0f*CurTransformation.ScaleXY;
                float top = CurTransformation.TranslateY + MainDrawable.Dimensions.Height/2.0f*CurTransformation.ScaleXY;

                if (bottom > 0)
                {
                    CurTransformation.TranslateY -= (int)bottom;
                }

                if (top < Canvas.Height)
                {
                    CurTransformation.TranslateY += (int)(Canvas.Height - top);
                }
            }
        }

        /// <summary>
        /// GetHitObject function that returns that GUI IDrawable object
        /// if any was hit by the cursor position at the forwarded physical position.
        /// </summary>
        /// <param name="pos">Cursor/ mouse location.</param>
        /// <returns>GUI drawable object that was hit.</returns>
        protected IDrawable GetHitObject(Point pos)
        {
            if (MainDrawable == null)
            {
                return null;
            }

            // Tests against the scaled bounds around the drawing's center before converting to
            // drawing coordinates centered on the origin.
            if (pos.X > CurTransformation.TranslateX - MainDrawable.Dimensions.Width*CurTransformation.ScaleXY*0.5f
                && pos.X < CurTransformation.TranslateX + MainDrawable.Dimensions.Width*CurTransformation.ScaleXY*0.5f
                && pos.Y > CurTransformation.TranslateY - MainDrawable.Dimensions.Height*CurTransformation.ScaleXY*0.5f
                && pos.Y < CurTransformation.TranslateY + MainDrawable.Dimensions.Height*CurTransformation.ScaleXY*0.5f)
            {
                // Inverse of the paint transform, for example screen x 500 with center 400 and
                // scale 2 gives drawing x 50.
                float x = (pos.X - CurTransformation.TranslateX)/CurTransformation.ScaleXY;
                float y = (pos.Y - CurTransformation.TranslateY)/CurTransformation.ScaleXY;

                return MainDrawable.HitTest((int) x, (int) y);
            }

            return null; // Nothing was hit.
        }

        /// <summary>
        /// Event handler that gets called when a mouse button was released.
        /// </summary>
        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            Scrolling = false;
            Canvas.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Event handler that gets called when mouse wheel is rolled.
        /// </summary>
        private void OnMouseWheel(object sender, MouseEventArgs e)
        {
            // A negative wheel delta, that is rolling toward the user, zooms out; zero counts as
            // zooming in.
            if (e.Delta < 0)
            {
                ZoomOut(e.Location);
            }
            else
            {
                ZoomIn(e.Location);
            }
        }

        /// <summary>
        /// Event handler that gets called when the GUI has requested re-painting.
        /// </summary>
        private void OnPaint(object sender, PaintEventArgs e)
        {
            if (MainDrawable == null)
            {
                return;
            }

      
            e.Graphics.Clear(Color.White);

            // Pass zoom / scroll parameters.
            e.Graphics.ResetTransform();
            // Scaling is applied first, so the translation is divided by the scale to land at the
            // intended screen offset.
            e.Graphics.ScaleTransform(CurTransformation.ScaleXY, CurTransformation.ScaleXY);
            e.Graphics.TranslateTransform(CurTransformation.TranslateX / CurTransformation.ScaleXY,
                                          CurTransformation.TranslateY / CurTransformation.ScaleXY);

            // Do smoothing.
            IGraphics g = new GraphicsWrapperGDI(e.Graphics);
            g.SetupSmoothing();

            // Draw.
            MainDrawable.Draw(g);

            e.Graphics.Flush();
        }

        /// <summary>
        /// Event handler that gets called when the control was resized.
        /// </summary>
        private void OnResize(object sender, EventArgs e)
        {
            // Skips the bitmap when minimized, because a zero-sized Bitmap throws.
            if (Canvas.Width > 0 && Canvas.Height > 0)
            {
                Canvas.BackgroundImage = new Bitmap(Canvas.Width, Canvas.Height);
            }

            if (CompletelyZoomedOut)
            {
                PerformAutoZoom();
            }
        }

        /// <summary>
        /// This function initializes and executes the zoom.
        /// </summary>
        protected void PerformAutoZoom()
        {
            if (MainDrawable == null)
            {
                return;
            }
            // Something is visualized → zooming in is allowed → disable auto zoom.
            MainController.SetZoomOutAllowed(false);
            MainController.SetZoomInAllowed(MainDrawable.AllowZoomingAndScrolling);

            // Fit to window.
            float fXNeededScale = (float)Canvas.Width / (float)MainDrawable.Dimensions.Width;
            float fYNeededScale = (float)Canvas.Height / (float)MainDrawable.Dimensions.Height;
            // Like the other zoom code, this assumes non-zero drawable dimensions.
            CurTransformation.ScaleXY = Math.Min(fXNeededScale, fYNeededScale);

            // Align image in the center of the image.
            CurTransformation.TranslateX = (float)Canvas.Width / 2;
            CurTransformation.TranslateY = (float)Canvas.Height / 2;

            CompletelyZoomedOut = true;
        }

        /// <summary>
        /// Called when there is the need to completely refresh the current view, f.e. when zooming in or out.
        /// </summary>
        public override void Refresh()
        {
            if (MainDrawable != null)
            {
                // Labels are rebuilt before the zoom and repaint so the new text is drawn at the
                // current scale.
                OnLabelChanged();
                if (MainDrawable is Drawing.PhysViews.PhysView)
                    (MainDrawable as Drawing.PhysViews.PhysView).RefreshLabels();
                else if (MainDrawable is Drawing.Schematics.Schematic)
                    (MainDrawable as Drawing.Schematics.Schematic).RefreshLabels();
            }
            if (CompletelyZoomedOut)
            {
                PerformAutoZoom();
            }

            Canvas.Refresh();

            // Toolbar zoom states are recomputed last, after any auto-zoom has changed the scale.
            MainController.SetZoomInAllowed(CanZoomIn());
            MainController.SetZoomOutAllowed(CanZoomOut());
        }

        /// <summary>
        /// Hooks up the control with this controller and provides event callback  immplementations.
        /// </summary>
        /// <param name="canvasPanel">Panel object to receive.</param>
        public virtual void SetControl(PictureBox canvasPanel)
        {
            Canvas = canvasPanel;

            // Unsubscribing before subscribing keeps repeated SetControl calls from attaching
            // handlers twice.
            Canvas.Paint -= OnPaint;
            Canvas.Paint += OnPaint;

            Canvas.Resize -= OnResize;
            Canvas.Resize += OnResize;

            Canvas.MouseWheel -= OnMouseWheel;
            Canvas.MouseWheel += OnMouseWheel;

            Canvas.MouseUp -= OnMouseUp;
            Canvas.MouseUp += OnMouseUp;
        }

        /// <summary>
        /// Sets the specified view type used to display the content of the main drawable.
        /// </summary>
        /// <param name="newViewType">New view type to use.</param>
        public void SetViewType(ViewType newViewType)
        {
            CurViewType = newViewType;
            if (MainDrawable is Drawing.PhysViews.Modules.VTSystemPhysViewContainer)
                (MainDrawable as Drawing.PhysViews.Modules.VTSystemPhysViewContainer).SetViewType(newViewType);
            else if (MainDrawable is Drawing.PhysViews.Modules.VTRackPhysViewContainer)
                (MainDrawable as Drawing.PhysViews.Modules.VTRackPhysViewContainer).SetViewType(newViewType);

            // Changing the view type always resets to the fitted view, which discards the user's
            // zoom.
            PerformAutoZoom();
            Canvas.Refresh();
        }

        /// <summary>
        /// Zooms into the actual view.
        /// </summary>
        /// <param name="target">The target.</param>
        public void ZoomIn(Point? target = null)
        {
            // Like the Can* checks, this ignores the request when nothing is loaded.
            if (MainDrawable == null || MainDrawable.AllowZoomingAndScrolling == false)
            {
                return;
            }
            CompletelyZoomedOut = false;
            MainController.SetZoomOutAllowed(true);
            float prevScale = CurTransformation.ScaleXY;

            // Each step multiplies the scale by 1.5, capped at ten times the fit scale.
            CurTransformation.ScaleXY *= 1.5f;

            // Desired scale to make image fit to window (needed scale refers to center of window).
            float fXNeededScale = (float)Canvas.Width / (float)MainDrawable.Dimensions.Width;
            float fYNeededScale = (float)Canvas.Height / (float)MainDrawable.Dimensions.Height;
            float fDesiredScale = Math.Min(fXNeededScale, fYNeededScale);

            // Test if zooming gets us over the limit.
            if (CurTransformation.ScaleXY >= fDesiredScale*10)
            {
                CurTransformation.ScaleXY = fDesiredScale *10;
                MainController.SetZoomInAllowed(false);
            }

            if (target != null)
            {
                // The actual factor can be less than 1.5 when the cap was hit, so the real ratio
                // is used to shift the view.
                float realZoom = CurTransformation.ScaleXY/prevScale;

                float pX = target.Value.X - CurTransformation.TranslateX;
                float pY = target.Value.Y - CurTransformation.TranslateY;

                float pXnew = pX*realZoom;
                float pYnew = pY*realZoom;

                // Moves the view by how far the point under the cursor drifted, keeping that point
                // roughly fixed on screen. For example, an offset of 100 at a 1.5 zoom becomes
                // 150, so the view is shifted by 50.
                CurTransformation.TranslateX -= (int) (pXnew - pX);
                CurTransformation.TranslateY -= (int) (pYnew - pY);
            }


            // Clamping runs after the cursor shift so the drawing never leaves gaps at the edges.
            ForceGoodImagePositioning();

            Canvas.Refresh();
        }
        /// <summary>
        /// Zooms out of the current view.
        /// </summary>
        /// <param name="target">The target point.</param>
        public void ZoomOut(Point? target = null)
        {
            if (MainDrawable == null)
            {
                return;
            }

            // Update zoom parameter.
            float prevScale = CurTransformation.ScaleXY;
            // Each step divides the scale by 1.5 and stops at the fit scale, which marks the view
            // as completely zoomed out.
            CurTransformation.ScaleXY /= 1.5f;
            MainController.SetZoomInAllowed(true);

            // Desired scale to make image fit to window (needed scale refers to center of window).
            float fXNeededScale = (float)Canvas.Width / (float)MainDrawable.Dimensions.Width;
            float fYNeededScale = (float)Canvas.Height / (float)MainDrawable.Dimensions.Height;
            float fDesiredScale = Math.Min(fXNeededScale, fYNeededScale);

            // Test if zooming gets us over the limit.
            if (CurTransformation.ScaleXY <= fDesiredScale)
            {
                CurTransformation.ScaleXY = fDesiredScale;
                CompletelyZoomedOut = true;
                MainController.SetZoomOutAllowed(false);
            }

            if (target != null)
            {
                float realZoom = CurTransformation.ScaleXY/prevScale;

                float pX = target.Value.X - CurTransformation.TranslateX;
                float pY = target.Value.Y - CurTransformation.TranslateY;

                float pXnew = pX*realZoom;
                float pYnew = pY*realZoom;

                CurTransformation.TranslateX -= (int) (pXnew - pX);
                CurTransformation.TranslateY -= (int) (pYnew - pY);
            }


            ForceGoodImagePositioning();

            Canvas.Refresh();
        }
    }
}
