/*
 * Provides a color picker with three tabs: a palette of 48 fixed and 16 user-editable swatches, a
 * list of the named Color values, and a list of the SystemColors values. The two lists are filled
 * once per control from static arrays that are collected by reflection and sorted by the nested
 * comparers, and one owner-draw handler draws both. Picking in any tab updates mSelectedColor and
 * raises ValueChanged; the palette raises its own SelectedColorChanged, which ColorControl passes
 * on. Setting SelectedColor works the other way and chooses the tab and item that show the given
 * color. A right-click or double-click on a custom swatch opens a ColorDialog subclass whose hook
 * closes the dialog when its add command is used, returning the typed RGB values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace JaldaNex.Panels.Common
{
    #region ColorControl

    ///<summary>
    ///control to select a color
    ///</summary>
    public class ColorControl : UserControl
    {
        /// <summary>
        /// This delegate will be called, if the selected color was changed.
        /// </summary>
        public delegate void ValueChangedDelegate(object sender, ColorEventArgs args);

        /// <summary>
        /// This event will be called, if the selected color was changed.
        /// </summary>
        public event ValueChangedDelegate ValueChanged;

        #region MemberVariables

        /// <summary>
        /// Holds the last color chosen in any tab or set through SelectedColor. The list and
        /// palette handlers overwrite it before raising ValueChanged, so subscribers that read
        /// SelectedColor already see the new value.
        /// </summary>
        private Color mSelectedColor = Color.White;
        /// <summary>
        /// A static cache that SystemColorValues fills on first use and every ColorControl shares.
        /// The constructor sorts it in place by name.
        /// </summary>
        private static object[] mSystemColorValues;
        /// <summary>
        /// Holds the public static Color properties of Color, shared by all instances and sorted in
        /// place by StandardColorComparer each time a control is built. The Transparent entry stays
        /// in this array and is only filtered out when the list box is filled.
        /// </summary>
        private static object[] mStandardColorValues; // The static colors.

        #endregion

        #region Constructor
        ///<summary>
        ///Constructor
        ///</summary>
        public ColorControl()
        {
            // Must run first: it creates the tab control, both list boxes and the palette that the
            // loops and hookups below use, and it already wires the two SelectedIndexChanged
            // handlers.
            this.InitializeComponent();
            //
            // Add system colors to the list control
            //
            // Sort colors the default way: by name
            Array.Sort(SystemColorValues, new SystemColorComparer());
            foreach (object sysColor in SystemColorValues)
            {
                // GetConstants returns boxed values, so each one is unboxed here; the list stores
                // the Color, and the draw handler casts it back.
                Color sysColorColor = (Color)sysColor;
                mSystemColorsListBox.Items.Add(sysColorColor);
            }

            //
            // Add colors to the list control
            //
            Array.Sort(StandardColorValues, new StandardColorComparer());
            // After sorting, standard colors are ordered by alpha, then hue, saturation and
            // brightness, so an alpha-0 entry such as Transparent is the first one this loop
            // meets.
            foreach (object color in StandardColorValues)
            {
                Color colorColor = (Color)color;
                // Skip the "Transparent" entry, as it crashes when the user selects this color
                if (colorColor != Color.Transparent)
                    mStandardColorsListBox.Items.Add(colorColor);
            }

            //
            // Add event handler
            //
            mColorPalette.SelectedColorChanged += new ColorPalette.ColorChangedDelegate(mColorPalette_SelectedColorChanged);
            // Both lists are set to OwnerDrawFixed in InitializeComponent, so their items appear
            // only through this shared DrawItem handler.
            mStandardColorsListBox.DrawItem += new DrawItemEventHandler(this.mListBox_DrawItem);
            mSystemColorsListBox.DrawItem += new DrawItemEventHandler(this.mListBox_DrawItem);
        }
        #endregion

        #region Properties
        /// <summary>
        /// The selected color
        /// </summary>
        public Color SelectedColor
        {
            get { return this.mSelectedColor; }
            // Only the tab and the matching item change here. Notification is left to the handlers
            // reached through the list's SelectedIndex or the palette's SelectedColor.
            set
            {
                // Stored first, so the field holds the value even when no list item matches and
                // the setter ends without selecting anything.
                this.mSelectedColor = value;
                // Init positions of controls
                if (value.IsSystemColor)
                {
                    this.mColorTabControl.SelectedTab = this.mSystemTab;
                    for (int i = 0; i < this.mSystemColorsListBox.Items.Count; i++)
                    {
                        // Color equality also compares name and known-color state, so only the
                        // same named system color matches here.
                        if (((Color)this.mSystemColorsListBox.Items[i]) == value)
                        {
                            this.mSystemColorsListBox.SelectedIndex = i;
                            return;
                        }
                    }
                }
                else if (value.IsKnownColor)
                {
                    // Known colors that are not system colors, such as Color.Red, go to the
                    // standard list. Color.Transparent is known but was never added, so it only
                    // switches the tab and leaves the list selection as it was.
                    this.mColorTabControl.SelectedTab = this.mStandardTab;
                    for (int i = 0; i < this.mStandardColorsListBox.Items.Count; i++)
                    {
                        if (((Color)this.mStandardColorsListBox.Items[i]) == value)
                        {
                            mStandardColorsListBox.SelectedIndex = i;
                            return;
                        }
                    }
                }
                else
                {
                    // Anything else ends up here, for example Color.FromArgb(255, 0, 0), even
                    // though its ARGB equals Red, because such a color is not IsKnownColor. The
                    // palette setter then looks for a swatch with the same ARGB value.
                    this.mColorTabControl.SelectedTab = this.mCustomTab;
                    this.mColorPalette.SelectedColor = value;
                }
            }
        }

        /// <summary>
        /// Userdefined colors
        /// Important: This list should contain 16 items.
        /// </summary>
        /// <value>The userdefined colors.</value>
        public List<Color> UserdefinedColors
        {
            // Builds a new list on each call from the palette's array, so changing the returned
            // list does not change the palette. With the designer's 16-entry array the list holds
            // 16 colors.
            get 
            {
                List<Color> ret = new List<Color>();
                for (int j=0; j < mColorPalette.CustomColors.Length; j++)
                {
                    ret.Add(mColorPalette.CustomColors[j]);
                }
                return ret;
            }
            // Copies into the palette's existing array in place and stops at its length: a longer
            // list is cut off, and a shorter one leaves the remaining swatches unchanged. The
            // CustomColors setter is not used, so PaintCustomColors does not run; the palette
            // shows the new values when it next paints.
            set
            {
                int j = 0;
                foreach (Color color in value)
                {
                    mColorPalette.CustomColors[j] = color;
                    j++;
                    if (j >= mColorPalette.CustomColors.Length)
                        break;
                }
            }
        }

        #endregion

        #region ListBox
        /// <summary>
        /// draw individual items in the color listboxes
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="die">Event arguments what needs to be drawn</param>
        private void mListBox_DrawItem(Object sender, DrawItemEventArgs die)
        {
            // The sender decides which of the two lists is drawn; each item is a Color stored by
            // the constructor.
            ListBox lb = (ListBox)sender;
            object item = lb.Items[die.Index];
            Font font = this.Font;
            // Set Item Height here! (Not in MeasureItem ...)
            lb.ItemHeight = lb.Font.Height;
            // Get da graphics
            Graphics g = die.Graphics;

            // Draw the default background
            die.DrawBackground();

            // Draw the small rectangle
            g.DrawRectangle(
                SystemPens.WindowText, 
                new Rectangle(die.Bounds.X + 2, die.Bounds.Y + 2, 21, die.Bounds.Height - 4 - 1)
            );
            
            Brush textBrush = new SolidBrush(die.ForeColor);
            Color color = (Color)item;
            Brush colBrush = new SolidBrush(color);

            // The outline at X+2 with width 21 covers pixels X+2 to X+23, and this fill at X+3
            // with width 20 covers X+3 to X+22, so the swatch sits just inside the frame. For a
            // 13-pixel item the frame is 8 pixels high and the fill 7, which fit the same way.
            g.FillRectangle(
                colBrush, 
                new Rectangle(die.Bounds.X + 3, die.Bounds.Y + 3, 20, die.Bounds.Height - 4 - 2)
            );
            
            // The name starts 26 pixels in, to the right of the swatch area. It uses the control's
            // font, while the item height above comes from the list's font.
            g.DrawString(
                  color.Name,
                  font,
                  textBrush,
                  die.Bounds.X + 26,
                  die.Bounds.Y
            );

            // Both brushes are created for each item drawn, so they are released here after their
            // last use.
            textBrush.Dispose();
            colBrush.Dispose();
        }
        #endregion

        #region Buttons
        /// <summary>
        /// stimulate ColorChanged event
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event parameters</param>
        private void mSystemColorsListBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // SelectedItem is cast straight to Color. The field is set before ValueChanged, so
            // subscribers that read SelectedColor see the new value.
            this.mSelectedColor = (Color)this.mSystemColorsListBox.SelectedItem;
            ColorEventArgs args = new ColorEventArgs(this.mSelectedColor);
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, args);
            }
        }

        /// <summary>
        /// stimulate ColorChanged event
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event parameters</param>
        private void mStandardColorsListBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Same sequence as the system list: store the item, then notify with a new
            // ColorEventArgs.
            this.mSelectedColor = (Color)this.mStandardColorsListBox.SelectedItem;
            ColorEventArgs args = new ColorEventArgs(this.mSelectedColor);
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, args);
            }
        }

        /// <summary>
        /// stimulate ColorChanged event
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="args">event parameters</param>
        private void mColorPalette_SelectedColorChanged(object sender, ColorEventArgs args)
        {
            // The palette's own ColorEventArgs instance is passed on unchanged to ValueChanged
            // subscribers.
            this.mSelectedColor = args.Color;
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, args);
            }
        }
        #endregion

        #region Statics
        
        /// <summary>
        /// Get predefined system or standard color values
        /// </summary>
        /// <param name="enumType">System.Drawing.SystemColors or System.Drawing-Color</param>
        /// <returns></returns>
        private static object[] GetConstants(Type enumType)
        {
            // MethodAttributes.Public equals FamANDAssem | Family, so this mask accepts only
            // getters that are both public and static.
            MethodAttributes staticAttributes =
                (MethodAttributes.FamANDAssem | MethodAttributes.Family | MethodAttributes.Static);
            // GetProperties returns public instance and static properties in no fixed order, which
            // is why the callers sort the result.
            PropertyInfo[] pi = enumType.GetProperties();
            ArrayList colorList = new ArrayList();

            for (int i = 0; i < pi.Length; i++)
            {
                PropertyInfo p = pi[i];
                // Only Color-typed properties count, so members such as R or Name are skipped.
                if (p.PropertyType == typeof(Color))
                {
                    MethodInfo m = p.GetGetMethod();
                    if (m != null)
                    {
                        if ((m.Attributes & staticAttributes) == staticAttributes)
                        {
                            object[] parameters = null;
                            // A static getter needs no target, so null is passed as the instance;
                            // each value comes back boxed.
                            colorList.Add(p.GetValue(null, parameters));
                        }
                    }
                }
            }

            // Yields an empty array if the type has no matching property.
            return colorList.ToArray();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns an Object array containing the system color values.
        /// </summary>
        private object[] SystemColorValues
        {
            get
            {
                // The first access by any instance fills the cache, and later controls reuse the
                // same array.
                if (mSystemColorValues == null)
                    // We assume that type SystemColors has only static properties.
                    mSystemColorValues = GetConstants(typeof(System.Drawing.SystemColors));
                return mSystemColorValues;
            }
        }

        /// <summary>
        /// Returns an Object array containing the color values.
        /// </summary>
        private object[] StandardColorValues
        {
            get
            {
                // Filled on first access in the same way, from the static properties of Color.
                if (mStandardColorValues == null)
                    mStandardColorValues = GetConstants(typeof(System.Drawing.Color));
                return mStandardColorValues;
            }
        }

        /// <summary>
        /// Get Index of standard color
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        private int GetIndexOfStandardColor(Color color)
        {
            // Matches by ARGB value instead of Color equality, so Color.FromArgb(255, 0, 0) finds
            // the Red entry. Where two names share a value, such as Aqua and Cyan, the one listed
            // first is returned; -1 means no entry matched.
            for (int i = 0; i < mStandardColorsListBox.Items.Count; i++)
            {
                if (((Color)mStandardColorsListBox.Items[i]).ToArgb() == color.ToArgb())
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Get Index of system color
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        private int GetIndexOfSystemColor(Color color)
        {
            // Compares the current ARGB values of the system colors, which follow the active
            // Windows color settings, so several entries can share a value and the first one in
            // the alphabetical list wins.
            for (int i = 0; i < mSystemColorsListBox.Items.Count; i++)
            {
                if (((Color)mSystemColorsListBox.Items[i]).ToArgb() == color.ToArgb())
                    return i;
            }
            return -1;
        }
        #endregion

        #region IComparer, two comparers
        #region StandardColorSorter
        /// <summary>
        /// Comparer for standard colors
        /// </summary>
        private class StandardColorComparer : IComparer
        {
            /// <summary>
            /// Orders by alpha first, so alpha-0 Transparent comes before every opaque color.
            /// Opaque colors then follow by hue in degrees, then saturation, then brightness.
            /// </summary>
            public int Compare(object x, object y)
            {
                Color c1 = (Color)x;
                Color c2 = (Color)y;
                if (c1.A < c2.A)
                    return -1;
                else
                {
                    if (c1.A > c2.A)
                        return 1;
                }

                // Example: Red (hue 0) comes before Orange (hue about 39). Grays have hue 0 and
                // saturation 0, so Black, Gray and White come before Red (saturation 1) and sort
                // among themselves by brightness, from 0 for Black to 1 for White.
                if (c1.GetHue() < c2.GetHue())
                    return -1;
                else
                {
                    if (c1.GetHue() > c2.GetHue())
                        return 1;
                }

                if (c1.GetSaturation() < c2.GetSaturation())
                    return -1;
                else
                {
                    if (c1.GetSaturation() > c2.GetSaturation())
                        return 1;
                }

                if (c1.GetBrightness() < c2.GetBrightness())
                    return -1;
                else
                {
                    if (c1.GetBrightness() > c2.GetBrightness())
                        return 1;
                }

                // Returns zero only when all four keys tie, as for Aqua and Cyan, which share one
                // ARGB value. Array.Sort is not stable, so their relative order is not fixed.
                return 0;
            }
        }
        #endregion

        #region SystemColorSorter
        /// <summary>
        /// Comparer for system colors
        /// </summary>
        private class SystemColorComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                Color c1 = (Color)x;
                Color c2 = (Color)y;
                // A case-sensitive comparison of the names under the invariant culture, so the
                // system list is alphabetical regardless of the user's locale.
                return String.Compare(c1.Name, c2.Name, false, CultureInfo.InvariantCulture);
            }
        }
        #endregion
        #endregion

        #region RStyle Code
#region Designer generated code

/// <summary>
/// Clean up any resources being used.
/// </summary>
protected override void Dispose(bool disposing)
{
    // The components container is disposed only on an explicit dispose; child controls are
    // released by base.Dispose.
    if (disposing && (components != null))
    {
        components.Dispose();
    }
    base.Dispose(disposing);
}


/// <summary> 
/// Required method for Designer support - do not modify 
/// the contents of this method with the code editor.
/// </summary>
private void InitializeComponent()
{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorControl));
            this.mColorTabControl = new System.Windows.Forms.TabControl();
            this.mCustomTab = new System.Windows.Forms.TabPage();
            this.mUserdefinedColorText = new System.Windows.Forms.Label();
            this.mColorPalette = new JaldaNex.Panels.Common.ColorControl.ColorPalette();
            this.mStandardTab = new System.Windows.Forms.TabPage();
            this.mStandardColorsListBox = new System.Windows.Forms.ListBox();
            this.mSystemTab = new System.Windows.Forms.TabPage();
            this.mSystemColorsListBox = new System.Windows.Forms.ListBox();
            this.mColorTabControl.SuspendLayout();
            this.mCustomTab.SuspendLayout();
            this.mStandardTab.SuspendLayout();
            this.mSystemTab.SuspendLayout();
            this.SuspendLayout();
            this.mColorTabControl.Controls.Add(this.mCustomTab);
            this.mColorTabControl.Controls.Add(this.mStandardTab);
            this.mColorTabControl.Controls.Add(this.mSystemTab);
            resources.ApplyResources(this.mColorTabControl, "mColorTabControl");
            this.mColorTabControl.Name = "mColorTabControl";
            this.mColorTabControl.SelectedIndex = 0;
            this.mCustomTab.BackColor = System.Drawing.SystemColors.Control;
            this.mCustomTab.Controls.Add(this.mUserdefinedColorText);
            this.mCustomTab.Controls.Add(this.mColorPalette);
            resources.ApplyResources(this.mCustomTab, "mCustomTab");
            this.mCustomTab.Name = "mCustomTab";
            resources.ApplyResources(this.mUserdefinedColorText, "mUserdefinedColorText");
            this.mUserdefinedColorText.Name = "mUserdefinedColorText";
            this.mColorPalette.CustomColors = new System.Drawing.Color[] {
        System.Drawing.Color.White, 
        System.Drawing.Color.White, 
        System.Drawing.Color.White, 
        System.Drawing.Color.White, 
        System.Drawing.Color.White, 
        System.Drawing.Color.White, 
        System.Drawing.Color.White, 
        System.Drawing.Color.White, 
        System.Drawing.Color.White, 
        System.Drawing.Color.White, 
        System.Drawing.Color.White, 
        System.Drawing.Color.White, 
        System.Drawing.Color.White, 
        System.Drawing.Color.White, 
        System.Drawing.Color.White, 
        System.Drawing.Color.White};
            resources.ApplyResources(this.mColorPalette, "mColorPalette");
            this.mColorPalette.Name = "mColorPalette";
            this.mColorPalette.SelectedColor = System.Drawing.Color.White;
            this.mStandardTab.Controls.Add(this.mStandardColorsListBox);
            resources.ApplyResources(this.mStandardTab, "mStandardTab");
            this.mStandardTab.Name = "mStandardTab";
            this.mStandardTab.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.mStandardColorsListBox, "mStandardColorsListBox");
            this.mStandardColorsListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mStandardColorsListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.mStandardColorsListBox.FormattingEnabled = true;
            this.mStandardColorsListBox.Name = "mStandardColorsListBox";
            this.mStandardColorsListBox.SelectedIndexChanged += new System.EventHandler(this.mStandardColorsListBox_SelectedIndexChanged);
            this.mSystemTab.Controls.Add(this.mSystemColorsListBox);
            resources.ApplyResources(this.mSystemTab, "mSystemTab");
            this.mSystemTab.Name = "mSystemTab";
            this.mSystemTab.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.mSystemColorsListBox, "mSystemColorsListBox");
            this.mSystemColorsListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mSystemColorsListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.mSystemColorsListBox.FormattingEnabled = true;
            this.mSystemColorsListBox.Name = "mSystemColorsListBox";
            this.mSystemColorsListBox.SelectedIndexChanged += new System.EventHandler(this.mSystemColorsListBox_SelectedIndexChanged);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.mColorTabControl);
            this.Name = "ColorControl";
            resources.ApplyResources(this, "$this");
            this.mColorTabControl.ResumeLayout(false);
            this.mCustomTab.ResumeLayout(false);
            this.mCustomTab.PerformLayout();
            this.mStandardTab.ResumeLayout(false);
            this.mSystemTab.ResumeLayout(false);
            this.ResumeLayout(false);

}
#endregion

private System.ComponentModel.IContainer components;

/// <summary>
/// Tabs are added in the order custom, standard, system, and index 0 is selected at first.
/// </summary>
private System.Windows.Forms.TabControl mColorTabControl;
private System.Windows.Forms.TabPage mCustomTab;
private System.Windows.Forms.TabPage mStandardTab;
private System.Windows.Forms.TabPage mSystemTab;
/// <summary>
/// Sits on the custom tab next to mUserdefinedColorText; ColorControl reads and writes its
/// CustomColors and SelectedColor.
/// </summary>
private ColorPalette mColorPalette;
private System.Windows.Forms.ListBox mStandardColorsListBox;
private System.Windows.Forms.ListBox mSystemColorsListBox;
private System.Windows.Forms.Label mUserdefinedColorText;
        #endregion RStyle Code

        /// <summary>
        /// Draws an 8 by 8 grid of swatches: cells 0 to 47 are fixed colors in six rows, and cells
        /// 48 to 63 are the editable custom colors in two rows below an extra gap. It keeps two
        /// positions, focus (the dotted frame that follows the mouse) and mActPosition (the solid
        /// frame of the selected cell), and raises SelectedColorChanged whenever SelectedColor is
        /// assigned.
        /// </summary>
        private class ColorPalette : Control
        {
            /// <summary>
            /// This delegate will be called, if the selected color was changed.
            /// </summary>
            public delegate void ColorChangedDelegate(object sender, ColorEventArgs args);

            /// <summary>
            /// This event will be called, if the selected color was changed.
            /// </summary>
            public event ColorChangedDelegate SelectedColorChanged;

            #region Membervariables

            /// <summary>
            /// Each cell is a 16-pixel square on a 24-pixel stride (CELLSIZE plus MARGIN), starting
            /// 8 pixels from the top-left corner.
            /// </summary>
            private const int CELLSIZE = 16;
            /// <summary>
            /// Total cell count; subtracting the 48 static entries leaves the 16 custom cells.
            /// </summary>
            private const int CELLS = 8*8;
            private const int CELLSCUSTOM = 16;
            private const int CELLSACROSS = 8;
            /// <summary>
            /// Rows 0 to 5 hold the static colors; rows from CELLSDOWN on are pushed down by
            /// CELLSSPACE pixels.
            /// </summary>
            private const int CELLSDOWN = 6;
            private const int MARGIN = 8;
            private const int CELLSCUSTOMDOWN = 2;
            /// <summary>
            /// Used both as the extra vertical pixel gap before row 6 and as the index of the first
            /// custom cell; both uses depend on its value of 48.
            /// </summary>
            private const int CELLSSPACE = 48;
            
            /// <summary>
            /// Holds 16 entries after construction. The CustomColors setter replaces the reference,
            /// and GetColorFromCell reads it at cell index minus 48.
            /// </summary>
            private Color[] mCustomColors;
            private Color[] mStaticColors;   // The static colors.
            
            /// <summary>
            /// SetFocus sets this to the custom index of any focused custom cell.
            /// </summary>
            private int mSelectedCustomColorIndex = 0;
            /// <summary>
            /// The last mouse position and button seen by the mouse handlers. OnClick,
            /// OnDoubleClick and GetDefinedColor hit-test this stored position, since they receive
            /// none.
            /// </summary>
            private int mMouseXPos = 0;
            private int mMouseYPos = 0;
            protected MouseButtons mMouseButton;
            /// <summary>
            /// The custom slot that AddCustomColor writes next. SetFocus points it at any focused
            /// custom cell, and AddCustomColor advances it afterward.
            /// </summary>
            private int mNextCustomCell = 0;

            /// <summary>
            /// 48 colors in OLE form, which the constructor converts with ColorTranslator.FromOle
            /// into the first six rows, row by row.
            /// </summary>
            private static readonly int[] mStaticCells = {0xffffff,0xc0c0ff,0xc0e0ff,0xc0ffff,0xc0ffc0,0xffffc0,0xffc0c0,0xffc0ff,0xe0e0e0,0x8080ff,0x80c0ff,0x80ffff,0x80ff80,0xffff80,0xff8080,0xff80ff,0xc0c0c0,0xff,0x80ff,0xffff,0xff00,0xffff00,0xff0000,0xff00ff,0x808080,0xc0,0x40c0,0xc0c0,0xc000,0xc0c000,0xc00000,0xc000c0,0x404040,0x80,0x4080,0x8080,0x8000,0x808000,0x800000,0x800080,0x000000,0x40,0x404080,0x4040,0x4000,0x404000,0x400000,0x400040};
            /// <summary>
            /// The cell with the solid selection frame; it moves only in the SelectedColor setter.
            /// </summary>
            private Point mActPosition = new System.Drawing.Point(0,0);

            private Color mSelectedColor = Color.White;
            /// <summary>
            /// The cell with the dotted focus frame. It starts at (0,0), and SetFocus keeps it
            /// within 0 to 7 on both axes.
            /// </summary>
            private Point focus;

            #endregion

            #region Constructor

            /// <summary>
            /// Builds the color arrays for each instance. Custom cells start white until the
            /// designer replaces the array through CustomColors.
            /// </summary>
            public ColorPalette()
            {
                // The static colors.
                this.mStaticColors = new Color[ColorControl.ColorPalette.mStaticCells.Length];
                for(int i = 0; i < ColorControl.ColorPalette.mStaticCells.Length; i++) {
                    this.mStaticColors[i] = ColorTranslator.FromOle(ColorControl.ColorPalette.mStaticCells[i]);
                }

                // 64 - 48 = 16 custom slots.
                this.mCustomColors = new Color[CELLS - mStaticCells.Length];
                for(int i = 0; i < this.mCustomColors.Length; i++) {
                    this.mCustomColors[i] = Color.White;
                }
            }

            #endregion

            #region Properties

            /// <summary>
            /// Initialice the control with the given colors
            /// </summary>
            /// <value>The userdefined colors.</value>
            public Color[] CustomColors
            {
                // Returns the live array, which is how ColorControl.UserdefinedColors writes into
                // it element by element.
                get { return this.mCustomColors; }
                set { 
                    // The new array is used as given; GetColorFromCell reads 16 entries from it
                    // for cells 48 to 63.
                    this.mCustomColors = value; 
                    PaintCustomColors();
                }
            }

            public Color SelectedColor
            {
                // Return the selected color.
                get { return this.mSelectedColor; }
                // Raises SelectedColorChanged on every assignment, even of the current color.
                // Example: assigning a color whose ARGB matches no cell moves focus, and then the
                // selection, to (0,0), while mSelectedColor keeps the assigned value.
                set
                {
                    // The old selection area is invalidated before mActPosition moves and the new
                    // one after, so both frames repaint.
                    InvalidateSelection();
                    // Store the selected color.
                    this.mSelectedColor = value;
                    // We only paint the cell if it's not already painted like this, to avoid flickers.
                    Point ptColor;
                    // Compares ARGB, so a named color and an equal FromArgb color count as the
                    // same cell.
                    if (GetColorFromCell(this.focus.X, this.focus.Y).ToArgb() != value.ToArgb())
                    {
                        ptColor = this.GetCellFromColor(value);
                        // Point.Empty is (0,0), so a match in the top-left cell and no match both
                        // end at (0,0).
                        if (ptColor != System.Drawing.Point.Empty)
                            this.SetFocus(ptColor);
                        else
                            this.SetFocus(new Point(0,0));
                    }
                    // At this point the selection frame always takes the focus position.
                    this.mActPosition = this.focus;
                    this.InvalidateSelection();
                    // Inform that the selected color was changed.
                    if (this.SelectedColorChanged != null)
                    {
                        ColorEventArgs args = new ColorEventArgs(this.mSelectedColor);
                        this.SelectedColorChanged(this, args);
                    }
                }
            }

            #endregion

            #region Modulefunctions
            private static void FillRectWithCellBounds(int across, int down, ref Rectangle rect)
            {
                // Example: cell (2, 6) gets X = 8 + 2 * 24 = 56 and Y = 8 + 6 * 24 + 48 = 200.
                rect.X = MARGIN + across*(CELLSIZE + MARGIN);
                rect.Y = MARGIN + down *(CELLSIZE + MARGIN);
                if (down >= CELLSDOWN)
                    rect.Y += CELLSSPACE;
                rect.Width = CELLSIZE;
                rect.Height = CELLSIZE;
            }

            /// <summary>
            /// A -1 in either coordinate marks a hit-test miss and passes through as -1; otherwise
            /// (2, 6) becomes 2 + 8 * 6 = 50.
            /// </summary>
            private static int Get1DFrom2D(int x, int y)
            {
                if ((x == -1) || (y == -1))
                    return -1;
                else
                    return x + CELLSACROSS*y;
            }

            /// <summary>
            /// The inverse for the 8-wide grid: 50 gives (2, 6).
            /// </summary>
            private static Point Get2DFrom1D(int cell)
            {
                int x = cell%CELLSACROSS;
                return new Point(x, cell/CELLSACROSS);
            }

            /// <summary>
            /// Reverses FillRectWithCellBounds: it divides by the 24-pixel stride, removes the
            /// 48-pixel gap for points below row 6, and rejects points in the 8-pixel margin before
            /// a cell. Example: (60, 205) becomes y 157 and cell (2, 6), with offsets 12 and 13;
            /// (50, 205) has an x offset of 2 and returns (-1, -1).
            /// </summary>
            private static Point GetCell2DFromLocationMouse(int x, int y)
            {
                int cellx = x/(MARGIN + CELLSIZE);
                if (y > CELLSDOWN*(CELLSIZE + MARGIN))
                    y -= CELLSSPACE;
                int celly = y/(MARGIN + CELLSIZE);
                
                // Rows are also limited by CELLSACROSS, which equals the 8 rows in total.
                if ((cellx >= 0) && (celly >= 0) && (cellx < CELLSACROSS) && (celly < CELLSACROSS) && (x - (MARGIN + CELLSIZE)*cellx >= MARGIN) && ( y - (MARGIN + CELLSIZE)*celly >= MARGIN))
                    return new Point(cellx, celly);
                else 
                    return new Point(-1, -1);
            }

            /// <summary>
            /// Returns the 2D coordinate of the cell given by a specific color
            /// </summary>
            /// <param name="c">Color</param>
            /// <returns>Coordinates, Point.Empty if Color was not found</returns>
            private Point GetCellFromColor(Color c)
            {
                // Scans row by row over all 64 cells and returns the first ARGB match, so a color
                // held by several cells resolves to the earliest one.
                for(int y = 0;y < CELLSACROSS;y++) {
                    for(int x = 0;x < CELLSACROSS;x++) {
                        if (GetColorFromCell(x, y).ToArgb() == c.ToArgb())
                            return new Point(x, y);
                    }
                }
                return Point.Empty;
            }

            private Color GetColorFromCell(int index)
            {
                // Indexes below 48 read the static table and the rest read mCustomColors at index
                // - 48, so index 50 returns custom color 2.
                if (index < CELLSSPACE)
                    return mStaticColors[index];
                else
                    return mCustomColors[index - CELLSSPACE];            
            }

            private Color GetColorFromCell(int across, int down)
            {
                return GetColorFromCell(Get1DFrom2D(across, down));
            }

            /// <summary>
            /// Inflated by 5 to match the focus rectangle, the largest frame OnPaint draws around a
            /// cell, so the whole old or new frame repaints.
            /// </summary>
            private void InvalidateFocus()
            {
                Rectangle rect = new Rectangle();
                FillRectWithCellBounds(focus.X, focus.Y, ref rect);                
                Invalidate(Rectangle.Inflate(rect, 5, 5));
            }

            /// <summary>
            /// Same area calculation for mActPosition; the 5-pixel inflation also covers the
            /// 3-pixel selection border.
            /// </summary>
            private void InvalidateSelection()
            {
                Rectangle rect = new Rectangle();
                FillRectWithCellBounds(mActPosition.X, mActPosition.Y, ref rect);
                Invalidate(Rectangle.Inflate(rect, 5, 5));
            }

            //handle mouse-down events
            protected override void OnMouseDown(MouseEventArgs me)
            {
                // A left press on a cell moves only the focus frame; the selection changes on
                // Click.
                base.OnMouseDown(me);
                mMouseXPos = me.X;
                mMouseYPos = me.Y;
                mMouseButton = me.Button;
          
                if (mMouseButton == MouseButtons.Left)
                {
                    Point location = GetCell2DFromLocationMouse(mMouseXPos, mMouseYPos);
                    if (location.X != -1 && location.Y != -1 && location != this.focus)
                        this.SetFocus(location);
                }
            }

            //handle mouse-move events
            protected override void OnMouseMove(MouseEventArgs me)
            {
                base.OnMouseMove(me);
                mMouseXPos = me.X;
                mMouseYPos = me.Y;
                mMouseButton = me.Button;
                
                // While the left button is held, dragging moves the focus frame from cell to cell.
                if (mMouseButton == MouseButtons.Left)
                {
                    if (this.Bounds.Contains(mMouseXPos, mMouseYPos))
                    {
                        Point location = GetCell2DFromLocationMouse(mMouseXPos, mMouseYPos);
                        if (location.X != -1 && location.Y != -1 && location != this.focus)
                            this.SetFocus(location);
                    }
                }
            }

            //handle mouse-up events
            protected override void OnMouseUp(MouseEventArgs me)
            {
                // Only records position and button for the click handlers.
                base.OnMouseUp(me);
                mMouseXPos = me.X;
                mMouseYPos = me.Y;
                mMouseButton = me.Button;
            }

            //handle single mouse clicks
            protected override void OnClick(EventArgs e)
            {
                base.OnClick(e);
                // Hit-tests the position stored by the mouse handlers, since Click carries no
                // coordinates.
                Point location = GetCell2DFromLocationMouse(mMouseXPos, mMouseYPos);
                if (location.X != -1 && location.Y != -1)
                {
                    // A left click focuses the cell and assigns its color to SelectedColor, which
                    // moves the selection frame there and raises SelectedColorChanged for
                    // ColorControl.
                    if (mMouseButton == MouseButtons.Left)
                    {
                        // Set focus
                        this.SetFocus(location);
                        // Get color from current focused cell
                        SelectedColor = GetColorFromCell(focus.X, focus.Y);
                    }
                    else if (mMouseButton == MouseButtons.Right)
                    {
                        // A right click goes to GetDefinedColor, which ignores fixed cells.
                        GetDefinedColor();
                    }
                }
            }

            //handle double mouse clicks
            protected override void OnDoubleClick(EventArgs me)
            {
                base.OnDoubleClick(me);
                // Follows the same editing path as a right click, at the last stored mouse
                // position.
                GetDefinedColor();
            }


            /// <summary>
            /// Handle colours from the dialog
            /// </summary>
            private void GetDefinedColor()
            {
                // Only custom cells 48 to 63 can be edited. SetFocus points mNextCustomCell at the
                // clicked slot before the dialog opens, so the result is written there.
                Point location = GetCell2DFromLocationMouse(mMouseXPos, mMouseYPos);
                if (location.X != -1 && location.Y != -1)
                {
                    int pos = Get1DFrom2D(location.X, location.Y);
                    if (pos >= CELLSSPACE && pos < CELLS)
                    {
                        // Select current cell
                        this.SetFocus(location);
                        // and change it by the users desire

                        using (CustomColorDialog dialog = new CustomColorDialog())
                        {
                            // Any result other than Cancel stores dialog.Color in the clicked slot
                            // through AddCustomColor; cancelling still raises SelectedColorChanged
                            // with the unchanged color.
                            if (dialog.ShowDialog() != DialogResult.Cancel)
                            {
                                // Change the color
                                Color c = dialog.Color;

                                // Invalidate the palette to refresh it after modal state.
                                Invalidate();

                                // Add the color
                                this.AddCustomColor(c);
                            }
                            else
                            {
                                if (this.SelectedColorChanged != null)
                                {
                                    ColorEventArgs args = new ColorEventArgs(this.mSelectedColor);
                                    this.SelectedColorChanged(this, args);
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Draws outside OnPaint with its own Graphics: fills the whole client area with
            /// BackColor, then draws the 16 custom swatches, without frames, at their cell bounds.
            /// </summary>
            private void PaintCustomColors()
            {
                Graphics g = this.CreateGraphics();
                g.FillRectangle(new SolidBrush(BackColor), ClientRectangle);

                Rectangle rect = new Rectangle();
                rect.Width = CELLSIZE;
                rect.Height = CELLSIZE;
                rect.X = MARGIN;
                rect.Y = MARGIN;
                for (int n = 0; n < CELLSACROSS*CELLSCUSTOMDOWN; n++)
                {
                    // n runs from 0 to 15, so this covers cells 48 to 63 in rows 6 and 7.
                    Color c = GetColorFromCell(CELLSSPACE + n);
                    Point p = Get2DFrom1D(CELLSSPACE + n);
                    FillRectWithCellBounds(p.X, p.Y, ref rect);
                    PaintValue(c, g, rect);
                }
            }

            /// <summary>
            /// Paint the focus-rect and the selected rect black.
            /// </summary>
            /// <param name="pe"></param>
            protected override void OnPaint(PaintEventArgs pe)
            {
                Graphics g = pe.Graphics;
                Graphics gdc = this.CreateGraphics();
                g.FillRectangle(new SolidBrush(BackColor), ClientRectangle);

                Rectangle rect = new Rectangle();
                rect.Width = CELLSIZE;
                rect.Height = CELLSIZE;
                rect.X = MARGIN;
                rect.Y = MARGIN;

                // CELLSIZE / 2 is 8, the grid width and height, so both loops cover all 64 cells.
                for (int y = 0; y < CELLSIZE/2; y++)
                {
                    for (int x = 0; x < CELLSIZE/2; x++)
                    {
                        Color c = GetColorFromCell(Get1DFrom2D(x, y));
                        FillRectWithCellBounds(x, y, ref rect);

                        // Selected?
                        if (this.mActPosition.X == x && this.mActPosition.Y == y)
                            ControlPaint.DrawBorder(g, System.Drawing.Rectangle.Inflate(rect, 3, 3), SystemColors.ControlText, ButtonBorderStyle.Solid);

                        // Has focus?
                        if (this.focus.X == x && this.focus.Y == y)
                            ControlPaint.DrawFocusRectangle(g, System.Drawing.Rectangle.Inflate(rect, 5, 5), SystemColors.ControlText, SystemColors.Control);

                        // Layers for each cell: the solid selection frame 3 pixels out, the dotted
                        // focus frame 5 pixels out, this 2-pixel inset frame just outside the
                        // swatch, and the swatch fill last.
                        ControlPaint.DrawBorder(
                            g,
                            System.Drawing.Rectangle.Inflate(rect, 2, 2),
                            SystemColors.Control, 
                            2, ButtonBorderStyle.Inset,
                            SystemColors.Control, 
                            2, ButtonBorderStyle.Inset,
                            SystemColors.Control, 
                            2, ButtonBorderStyle.Inset,
                            SystemColors.Control, 
                            2, ButtonBorderStyle.Inset);
                        PaintValue(c, g, rect);
                        
                    }
                }
            }

            /// <summary>
            /// Paint a color on a given location into a given rectangle
            /// </summary>
            /// <param name="color">Color to paint</param>
            /// <param name="g">graphics location</param>
            /// <param name="rect">rectangle position</param>
            private static void PaintValue(Color color, Graphics g, Rectangle rect)
            {
                // Creates a new brush for each call and fills exactly the cell rectangle.
                g.FillRectangle(new SolidBrush(color), rect);
            }

            /// <summary>
            /// Change the focus cell 
            /// </summary>
            /// <param name="newFocus"></param>
            private void SetFocus(Point newFocus)
            {
                // Clamps each axis to 0 to 7, so (9, -2) becomes (7, 0).
                if (newFocus.X < 0)
                    newFocus.X = 0;
                if (newFocus.Y < 0)
                    newFocus.Y = 0;
                if (newFocus.X >= CELLSACROSS)
                    newFocus.X = CELLSACROSS - 1;
                if (newFocus.Y >= CELLSACROSS)
                    newFocus.Y = CELLSACROSS - 1;

                // Invalidates the old focus area before the move and the new one after it.
                if (this.focus != newFocus)
                {
                    this.InvalidateFocus();
                    this.focus = newFocus;
                    this.InvalidateFocus();
                    int index = ColorControl.ColorPalette.Get1DFrom2D(newFocus.X, newFocus.Y);
                    // Focusing a custom cell makes it the target of the next AddCustomColor;
                    // focusing a fixed cell leaves both custom indexes as they were.
                    if (ColorControl.ColorPalette.CELLSSPACE <= index)
                    {
                        this.mSelectedCustomColorIndex = index - ColorControl.ColorPalette.CELLSSPACE;
                        this.mNextCustomCell = this.mSelectedCustomColorIndex;
                    }
                }
            }

            private void AddCustomColor(Color color)
            {
                // Writes the color into the current slot, focuses and repaints that slot, then
                // makes it the selection through SelectedColor.
                this.mCustomColors[this.mNextCustomCell] = color;
                // CELLS - CELLSCUSTOM equals CELLSSPACE (48), so this is the cell of the slot just
                // written.
                Point p = Get2DFrom1D(ColorControl.ColorPalette.CELLS - ColorControl.ColorPalette.CELLSCUSTOM + this.mNextCustomCell);
                this.SetFocus(p);
                this.PaintCustomColors();
                // The focused cell now holds this ARGB value, so the setter keeps focus here,
                // moves the selection frame to it and raises SelectedColorChanged.
                this.SelectedColor = color;
                Point cell = Get2DFrom1D(ColorControl.ColorPalette.CELLSSPACE + this.mNextCustomCell);

                // Advances column by column: a top-row slot moves to the slot below it (3 to 11),
                // a bottom-row slot moves to the top of the next column (11 to 4), and the last
                // slot, 15, wraps to 0.
                if (this.mNextCustomCell + ColorControl.ColorPalette.CELLSACROSS < ColorControl.ColorPalette.CELLSCUSTOM)
                    this.mNextCustomCell += ColorControl.ColorPalette.CELLSACROSS;
                else
                {
                    if (this.mNextCustomCell == ColorControl.ColorPalette.CELLSCUSTOM - 1)
                        this.mNextCustomCell = 0;
                    else
                        this.mNextCustomCell = Get2DFrom1D(ColorControl.ColorPalette.CELLSSPACE + this.mNextCustomCell).X+1;
                }
            }

            #endregion

            #region CustomColorDialog



            /// <summary>
            /// Custom color dialog with additional colors 
            /// </summary>
            private class CustomColorDialog : ColorDialog
            {
                /// <summary>
                /// Points to unmanaged memory that holds the colordlg.data resource bytes; Instance
                /// hands it to the native dialog and Dispose frees it.
                /// </summary>
                private IntPtr hInstance;
                private const int WM_INITDIALOG = 0x0110;
                private const int WM_COMMAND = 0x0111;

                /// <summary>
                /// IDs of controls inside the Win32 color dialog that HookProc addresses.
                /// </summary>
                private const int COLOR_ADD = 712;
                private const int COLOR_BLUE = 708;
                private const int COLOR_GREEN = 707;
                private const int COLOR_HUE = 703;
                private const int COLOR_LUM = 705;
                private const int COLOR_MIX = 719;
                private const int COLOR_RED = 706;
                private const int COLOR_SAT = 704;

                public CustomColorDialog()
                {	
                    // Reads the colordlg.data manifest resource scoped to the ColorEditor type and
                    // copies its bytes into a block from AllocHGlobal; each dialog instance
                    // allocates its own block.
                    System.IO.Stream tempdata = typeof(ColorEditor).Module.Assembly.GetManifestResourceStream(typeof(ColorEditor), "colordlg.data");
                    // The size is the number of bytes left from the stream's current position.
                    int dataSize = (int) (tempdata.Length - tempdata.Position);
                    byte[] dataBytes = new byte[dataSize];
                    tempdata.Read(dataBytes, 0, dataSize);
                    hInstance = System.Runtime.InteropServices.Marshal.AllocHGlobal(dataSize);
                    System.Runtime.InteropServices.Marshal.Copy(dataBytes, 0, hInstance, dataSize);
                }

                protected override void Dispose(bool disposing)
                {
                    try
                    {
                        // Zeroing the pointer after FreeHGlobal makes a second Dispose skip the
                        // free, and the finally block runs base.Dispose even if freeing throws.
                        if (hInstance != IntPtr.Zero)
                        {
                            System.Runtime.InteropServices.Marshal.FreeHGlobal(hInstance);
                            hInstance = IntPtr.Zero;
                        }
                    }
                    finally
                    {
                        base.Dispose(disposing);
                    }
                }

                protected override IntPtr HookProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam)
                {
                    switch (msg)
                    {
                        // Limits the hue, saturation, luminance and RGB edit boxes to 3
                        // characters, disables and hides the COLOR_MIX control and the OK button,
                        // and resets Color to Empty.
                        case WM_INITDIALOG:
                            // Hide controls
                            NativeMethods.SendDlgItemMessage(hwnd, COLOR_HUE, 0x00D3 /* EM_SETLIMITTEXT */, new IntPtr(3), IntPtr.Zero);
                            NativeMethods.SendDlgItemMessage(hwnd, COLOR_SAT, 0x00D3 /* EM_SETLIMITTEXT */, new IntPtr(3), IntPtr.Zero);
                            NativeMethods.SendDlgItemMessage(hwnd, COLOR_LUM, 0x00D3 /* EM_SETLIMITTEXT */, new IntPtr(3), IntPtr.Zero);
                            NativeMethods.SendDlgItemMessage(hwnd, COLOR_RED, 0x00D3 /* EM_SETLIMITTEXT */, new IntPtr(3), IntPtr.Zero);
                            NativeMethods.SendDlgItemMessage(hwnd, COLOR_GREEN, 0x00D3 /* EM_SETLIMITTEXT */, new IntPtr(3), IntPtr.Zero);
                            NativeMethods.SendDlgItemMessage(hwnd, COLOR_BLUE, 0x00D3 /* EM_SETLIMITTEXT */, new IntPtr(3), IntPtr.Zero);
                            IntPtr hwndCtrl = NativeMethods.GetDlgItem(hwnd, COLOR_MIX);
                            NativeMethods.EnableWindow(hwndCtrl, false);
                            // With only SWP_HIDEWINDOW and no SWP_NOMOVE or SWP_NOSIZE, this hides
                            // the control and also moves it to 0,0 with zero size.
                            NativeMethods.SetWindowPos(hwndCtrl, IntPtr.Zero, 0, 0, 0, 0, 0x0080 /* SWP_HIDEWINDOW */);				
                            hwndCtrl = NativeMethods.GetDlgItem(hwnd, 0x0001 /* IDOK */);
                            NativeMethods.EnableWindow(hwndCtrl, false);
                            NativeMethods.SetWindowPos(hwndCtrl, IntPtr.Zero, 0, 0, 0, 0, 0x0080 /* SWP_HIDEWINDOW */);
                            Color = Color.Empty;
                            break;
                        case WM_COMMAND:
                            // The LOWORD of wParam is the ID of the control that sent the command;
                            // only COLOR_ADD is handled.
                            if (NativeMethods.Util.LOWORD((int)wParam) == COLOR_ADD)
                            {
                                // Get values from text-boxes
                                bool[] f = new bool[1];
                                // GetDlgItemInt reads an unsigned integer, and the byte cast keeps
                                // its low 8 bits in the default unchecked context, so 300 typed
                                // into the 3-character box becomes 44.
                                byte r = (byte) NativeMethods.GetDlgItemInt(hwnd, COLOR_RED, f, false);
                                byte g = (byte) NativeMethods.GetDlgItemInt(hwnd, COLOR_GREEN, f, false);
                                byte b = (byte) NativeMethods.GetDlgItemInt(hwnd, COLOR_BLUE, f, false);
                                Color = Color.FromArgb(r, g, b);
                                // Posts an IDOK command with the OK button's handle, so the dialog
                                // closes as if the hidden OK button were pressed once this hook
                                // returns.
                                NativeMethods.PostMessage(hwnd, WM_COMMAND, new IntPtr(NativeMethods.Util.MAKELONG(0x0001 /* IDOK */, 0)), NativeMethods.GetDlgItem(hwnd, 0x0001 /* IDOK */));
                            }
                            break;
                    }
                    // Every message, handled here or not, continues to ColorDialog's own hook
                    // processing.
                    return base.HookProc(hwnd, msg, wParam, lParam);
                }

                protected override IntPtr Instance 
                {
                    // ColorDialog passes this to the native dialog as its instance handle; with
                    // the template-handle flag in Options, it is the memory block filled in the
                    // constructor.
                    get {return hInstance;}
                }

                protected override int Options
                {
                    // 0x42 sets the CHOOSECOLOR flags CC_FULLOPEN (0x2) and
                    // CC_ENABLETEMPLATEHANDLE (0x40), so the dialog opens with its custom-color
                    // section expanded and is built from the memory that Instance returns.
                    get { return 0x42 /* CC_RGBINIT | CC_ENABLEHOOK */;}
                }
            }

            /// <summary>
            /// Native methods used for the custom color dialog.
            /// </summary>
            private class NativeMethods
            {
                /// <summary>
                /// user32 imports used by the dialog hook to enable, find, read and position dialog
                /// items and to send or post messages.
                /// </summary>
                [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "EnableWindow", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
                public static extern bool EnableWindow(IntPtr hWnd, bool enable);
                [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetDlgItem", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
                public static extern IntPtr GetDlgItem(IntPtr hWnd, int nIDDlgItem);
                [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetDlgItemInt", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
                public static extern int GetDlgItemInt(IntPtr hWnd, int nIDDlgItem, bool[] err, bool signed);
                [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
                public static extern IntPtr PostMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);
                [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
                public static extern IntPtr SendDlgItemMessage(IntPtr hDlg, int nIDDlgItem, int Msg, IntPtr wParam, IntPtr lParam);
                [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SetWindowPos", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
                public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, int flags);

                /// <summary>
                /// The private constructor prevents instances; only the static members are used.
                /// </summary>
                private NativeMethods() {}

                /// <summary>
                /// Util class
                /// </summary>
                [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, 
                 Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
                public class Util
                {				
                    private Util() {}
                    /// <summary>
                    /// LOWORD Macro
                    /// </summary>
                    public static int LOWORD(int n)
                    {
                        // Keeps the low 16 bits: 0x12345678 gives 0x5678.
                        return n & 0xffff;
                    }
                    /// <summary>
                    /// MAKELONG Win32 Macro
                    /// </summary>
                    /// <param name="low">Low</param>
                    /// <param name="high">High</param>
                    /// <returns>Generated Long</returns>
                    public static int MAKELONG(int low, int high)
                    {
                        // Puts high in bits 16 to 31 and the low 16 bits of low below it, so
                        // MAKELONG(1, 0) is 1, as used to build the IDOK command.
                        return (high << 16) | (low & 0xffff);
                    }
                }
            }
            #endregion
        }
    }
    #endregion
}
