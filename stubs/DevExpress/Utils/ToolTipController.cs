// Stand-in for DevExpress.Utils.ToolTipController (third-party DevExpress): shows hints for controls. ShowHint lays the
// hint out (CreateViewInfo, OnCalcSize), shows its window (ShowHintCore) and paints it (DrawToolWindow); SetToolTip
// shows a control's hint when the mouse rests on it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.ToolTip.ViewInfo;
using DevExpress.Utils.ViewInfo;

namespace DevExpress.Utils
{
    public class ToolTipController : Component
    {
        private readonly Dictionary<Control, ToolTipControllerShowEventArgs> mHints = new Dictionary<Control, ToolTipControllerShowEventArgs>();
        private ToolTipControllerBaseWindow mToolWindow;

        public ToolTipController()
        {
        }

        public ToolTipController(IContainer container)
            : this()
        {
            container?.Add(this);
        }

        public event ToolTipControllerCalcSizeEventHandler CalcSize;
        public event ToolTipControllerCustomDrawEventHandler CustomDraw;

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceTitle { get; } = new AppearanceObject();
        public bool AllowHtmlText { get; set; }
        public bool Active { get; set; } = true;
        public ToolTipType ToolTipType { get; set; } = ToolTipType.Standard;

        protected ToolTipViewInfoBase ViewInfo { get; private set; }
        protected ToolTipControllerShowEventArgs CurrentShowArgs { get; private set; }
        protected ToolTipType CurrentToolTipType => CurrentShowArgs?.ToolTipType ?? ToolTipType;
        protected SuperToolTip SuperTooltip => CurrentShowArgs?.SuperTip;

        protected ToolTipControllerBaseWindow ToolWindow => mToolWindow ?? (mToolWindow = new ToolTipControllerBaseWindow(this));

        /// <summary>The hint currently shown, or null.</summary>
        public ToolTipControllerShowEventArgs ActiveHint => mToolWindow != null && mToolWindow.Visible ? CurrentShowArgs : null;

        public void SetToolTip(Control control, string toolTip)
        {
            GetHint(control).ToolTip = toolTip ?? "";
        }

        public void SetTitle(Control control, string title)
        {
            GetHint(control).Title = title ?? "";
        }

        public void ShowHint(string toolTip, Point location)
        {
            ShowHint(new ToolTipControllerShowEventArgs { ToolTip = toolTip, ToolTipLocation = location });
        }

        public void ShowHint(string toolTip, string title, Point location)
        {
            ShowHint(new ToolTipControllerShowEventArgs { ToolTip = toolTip, Title = title, ToolTipLocation = location });
        }

        public void ShowHint(ToolTipControllerShowEventArgs args)
        {
            if (!Active || args == null)
            {
                return;
            }
            CurrentShowArgs = args;
            RaiseBeforeShow(args);
            ViewInfo = CreateViewInfo();
            ViewInfo.AllowHtmlText = args.AllowHtmlText == DefaultBoolean.True || (AllowHtmlText && args.AllowHtmlText == DefaultBoolean.Default);
            Point location = args.ToolTipLocation == Point.Empty ? Cursor.Position : args.ToolTipLocation;
            ViewInfo.Calculate(args, Appearance, AppearanceTitle, location);
            var e = new ToolTipControllerCalcSizeEventArgs(args, ViewInfo.Bounds.Size, location);
            OnCalcSize(e);
            ViewInfo.Bounds = new Rectangle(e.Position, e.Size);
            ShowHintCore(args);
        }

        public void HideHint()
        {
            mToolWindow?.Hide();
        }

        protected virtual ToolTipViewInfoBase CreateViewInfo()
        {
            return CurrentToolTipType == ToolTipType.SuperTip ? new ToolTipViewInfoSuperTip(SuperTooltip) : (ToolTipViewInfoBase)new ToolTipViewInfo();
        }

        protected virtual void OnCalcSize(ToolTipControllerCalcSizeEventArgs e)
        {
            CalcSize?.Invoke(this, e);
        }

        protected virtual void ShowHintCore(ToolTipControllerShowEventArgs e)
        {
            SetToolWindowRegion(e);
            ToolWindow.Bounds = ViewInfo.Bounds;
            if (!ToolWindow.Visible)
            {
                ToolWindow.Show();
            }
            ToolWindow.Invalidate();
        }

        protected virtual void SetToolWindowRegion(ToolTipControllerShowEventArgs e)
        {
            // Always clears the region, so Rounded and RoundRadius have no effect here, unlike
            // DevExpress, which rounds the window's corners.
            ToolWindow.Region = null;
        }

        protected virtual void OnCustomDraw(ToolTipControllerCustomDrawEventArgs e)
        {
            CustomDraw?.Invoke(this, e);
        }

        internal void PaintToolWindow(GraphicsCache cache)
        {
            if (ViewInfo != null)
            {
                DrawToolWindow(cache);
            }
        }

        protected virtual void DrawToolWindow(GraphicsCache cache)
        {
            ToolWindow.DrawBackground(cache, ViewInfo.PaintAppearance);
            var e = new ToolTipControllerCustomDrawEventArgs(cache, CurrentShowArgs, ViewInfo.ContentBounds);
            OnCustomDraw(e);
            if (e.Handled)
            {
                return;
            }
            new ToolTipControllerImage(CurrentShowArgs).Draw(cache, ViewInfo.ImageBounds.X, ViewInfo.ImageBounds.Y);
            DrawString(cache, CurrentShowArgs.Title, ViewInfo.PaintAppearanceTitle, ViewInfo.TitleBounds);
            DrawString(cache, CurrentShowArgs.ToolTip, ViewInfo.PaintAppearance, ViewInfo.TextBounds);
        }

        protected void DrawString(GraphicsCache cache, string text, AppearanceObject appearance, Rectangle bounds)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            using (Brush brush = new SolidBrush(appearance.ForeColor.IsEmpty ? SystemColors.InfoText : appearance.ForeColor))
            {
                cache.Graphics.DrawString(text, appearance.Font, brush, bounds, appearance.GetStringFormat(TextOptions.DefaultOptionsMultiLine));
            }
        }

        private ToolTipControllerShowEventArgs GetHint(Control control)
        {
            if (!mHints.TryGetValue(control, out ToolTipControllerShowEventArgs hint))
            {
                hint = new ToolTipControllerShowEventArgs();
                mHints[control] = hint;
                control.MouseHover += (s, e) =>
                {
                    if (!string.IsNullOrEmpty(hint.ToolTip) || !string.IsNullOrEmpty(hint.Title))
                    {
                        hint.ToolTipLocation = Point.Empty;
                        ShowHint(hint);
                    }
                };
                control.MouseLeave += (s, e) => HideHint();
            }
            return hint;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                mToolWindow?.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>How long a hint stays (ms); the stand-in's hints stay until hidden.</summary>
        public int AutoPopDelay { get; set; } = 5000;
            /// <summary>The control the mouse is over (set by the caller).</summary>
        public Control ActiveControl { get; set; }
        /// <summary>The object the shown tooltip is about.</summary>
        public ToolTipControlInfo ActiveObjectInfo { get; private set; }
        public object ActiveObject => ActiveObjectInfo?.Object;
        /// <summary>Controls whose tooltip objects another client gives.</summary>
        protected System.Collections.Generic.Dictionary<object, object> ControlClientOwners { get; } = new System.Collections.Generic.Dictionary<object, object>();
        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        protected virtual void OnGetActiveObjectInfo(ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            GetActiveObjectInfo?.Invoke(this, e);
        }

        /// <summary>Shows the info's text at the mouse (another object than before), or hides the tooltip (null).</summary>
        protected void SetActiveObjectInfo(ToolTipControlInfo info)
        {
            if (info == null || string.IsNullOrEmpty(info.Text))
            {
                ActiveObjectInfo = null;
                HideHint();
                return;
            }
            if (ActiveObjectInfo == null || !Equals(ActiveObjectInfo.Object, info.Object))
            {
                ActiveObjectInfo = info;
                ShowHint(info.Text, Cursor.Position + new Size(8, 16));
            }
        }
    

        /// <summary>
        /// Does nothing in this stub, whereas DevExpress stores the icon type for the control's
        /// hint.
        /// </summary>
        public void SetToolTipIconType(System.Windows.Forms.Control control, ToolTipIconType type)
        {
        }

        /// <summary>
        /// Does nothing in this stub, whereas DevExpress stores the HTML setting for the control's
        /// hint.
        /// </summary>
        public void SetAllowHtmlText(System.Windows.Forms.Control control, DefaultBoolean allow)
        {
        }

        /// <summary>Raised before a hint is shown; handlers may change its arguments.</summary>
        public event ToolTipControllerBeforeShowEventHandler BeforeShow;

        /// <summary>Lets the BeforeShow handlers change the arguments of a hint about to be shown.</summary>
        protected void RaiseBeforeShow(ToolTipControllerShowEventArgs e)
        {
            BeforeShow?.Invoke(this, e);
        }
    
        /// <summary>Shows the hint below the given control.</summary>
        public void ShowHint(string toolTip, System.Windows.Forms.Control control, ToolTipLocation toolTipLocation)
        {
            // The toolTipLocation is ignored, and the hint always goes at the control's lower left
            // corner, whereas DevExpress places it by that value.
            ShowHint(toolTip, control == null ? Cursor.Position : control.PointToScreen(new Point(0, control.Height)));
        }

        /// <summary>
        /// Read nowhere in this stub, whereas DevExpress draws a shadow under the hint when it is
        /// set.
        /// </summary>
        public bool ShowShadow { get; set; } = true;
        public bool Rounded { get; set; }
        public int RoundRadius { get; set; } = 7;
    }
}
