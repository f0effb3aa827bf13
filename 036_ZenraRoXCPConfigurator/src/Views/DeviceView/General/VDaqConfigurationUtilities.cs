/*
 * Holds one shared set of sample-unit items, one for each unit from 1 ps to 1 s plus a not-cyclic
 * entry, and sets up the DAQ event grid and the DAQ list grid. The items are created on the first
 * InitControlsLayout call, and until then every static accessor returns null.
 * VDaqEventPresenter.Unit therefore depends on that call having happened. Presenters and the unit
 * combo box share the same instances, so the Unit value of a presenter is the same object that the
 * combo box lists.
 */
using System.Diagnostics.CodeAnalysis;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Vector.McModule;

namespace ZenraRo.XCPConfigurator.Views.DeviceView.General
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    internal class VDAQConfigurationUtilities
    {
        #region Static Member
        
        /// <summary>
        /// Static fields, so the same instances are shared by every dialog and presenter in the
        /// process.
        /// </summary>
        private static VDaqEventUnitItem mDaqEventUnit1ps;
        private static VDaqEventUnitItem mDaqEventUnit10ps;
        private static VDaqEventUnitItem mDaqEventUnit100ps;
        private static VDaqEventUnitItem mDaqEventUnit1ns;
        private static VDaqEventUnitItem mDaqEventUnit10ns;
        private static VDaqEventUnitItem mDaqEventUnit100ns;
        private static VDaqEventUnitItem mDaqEventUnit1us;
        private static VDaqEventUnitItem mDaqEventUnit10us;
        private static VDaqEventUnitItem mDaqEventUnit100us;
        private static VDaqEventUnitItem mDaqEventUnit1ms;
        private static VDaqEventUnitItem mDaqEventUnit10ms;
        private static VDaqEventUnitItem mDaqEventUnit100ms;
        private static VDaqEventUnitItem mDaqEventUnit1s;
        private static VDaqEventUnitItem mDaqEventUnitNotCyclic;

        /// <summary>
        /// Called only from InitControlsLayout, guarded by a null check on mDaqEventUnit1ps.
        /// Calling it again would replace every instance.
        /// </summary>
        private static void CreateDaqEventUnitItems()
        {
            mDaqEventUnit1ps = new VDaqEventUnitItem(EnumSampleUnit.SU_PICOSECOND);
            mDaqEventUnit10ps = new VDaqEventUnitItem(EnumSampleUnit.SU_10PICOSECOND);
            mDaqEventUnit100ps = new VDaqEventUnitItem(EnumSampleUnit.SU_100PICOSECOND);
            mDaqEventUnit1ns = new VDaqEventUnitItem(EnumSampleUnit.SU_NANOSECOND);
            mDaqEventUnit10ns = new VDaqEventUnitItem(EnumSampleUnit.SU_10NANOSECOND);
            mDaqEventUnit100ns = new VDaqEventUnitItem(EnumSampleUnit.SU_100NANOSECOND);
            mDaqEventUnit1us = new VDaqEventUnitItem(EnumSampleUnit.SU_MICROSECOND);
            mDaqEventUnit10us = new VDaqEventUnitItem(EnumSampleUnit.SU_10MICROSECOND);
            mDaqEventUnit100us = new VDaqEventUnitItem(EnumSampleUnit.SU_100MICROSECOND);
            mDaqEventUnit1ms = new VDaqEventUnitItem(EnumSampleUnit.SU_MILLISECOND);
            mDaqEventUnit10ms = new VDaqEventUnitItem(EnumSampleUnit.SU_10MILLISECOND);
            mDaqEventUnit100ms = new VDaqEventUnitItem(EnumSampleUnit.SU_100MILLISECOND);
            mDaqEventUnit1s = new VDaqEventUnitItem(EnumSampleUnit.SU_SECOND);

            // Used for displaying "not cyclic"
            mDaqEventUnitNotCyclic = new VDaqEventUnitItem(EnumSampleUnit.SU_MILLISECOND, true);
        }

        /// <summary>
        /// Each accessor returns null until CreateDaqEventUnitItems has run.
        /// </summary>
        public static VDaqEventUnitItem DaqEventUnit1ps => mDaqEventUnit1ps;
        public static VDaqEventUnitItem DaqEventUnit10ps => mDaqEventUnit10ps;
        public static VDaqEventUnitItem DaqEventUnit100ps => mDaqEventUnit100ps;
        public static VDaqEventUnitItem DaqEventUnit1ns => mDaqEventUnit1ns;
        public static VDaqEventUnitItem DaqEventUnit10ns => mDaqEventUnit10ns;
        public static VDaqEventUnitItem DaqEventUnit100ns => mDaqEventUnit100ns;
        public static VDaqEventUnitItem DaqEventUnit1us => mDaqEventUnit1us;
        public static VDaqEventUnitItem DaqEventUnit10us => mDaqEventUnit10us;
        public static VDaqEventUnitItem DaqEventUnit100us => mDaqEventUnit100us;
        public static VDaqEventUnitItem DaqEventUnit1ms => mDaqEventUnit1ms;
        public static VDaqEventUnitItem DaqEventUnit10ms => mDaqEventUnit10ms;
        public static VDaqEventUnitItem DaqEventUnit100ms => mDaqEventUnit100ms;
        public static VDaqEventUnitItem DaqEventUnit1s => mDaqEventUnit1s;
        public static VDaqEventUnitItem DaqEventUnitNotcyclic => mDaqEventUnitNotCyclic;

        #endregion

        /// <summary>
        /// Gives both grids the same appearance: their own flat XP theme instead of the default
        /// look, buttons always visible and even rows styled. It then fills the unit combo box.
        /// </summary>
        public static void InitControlsLayout(GridControl daqEventGridControl, GridView daqEventGridView,
            GridControl daqListGridControl, GridView daqListGridView, RepositoryItemComboBox comboBoxUnit)
        {
            // Turning off the default look and feel lets the XP theme and the flat style below
            // take effect.
            daqEventGridControl.LookAndFeel.UseDefaultLookAndFeel = false;
            daqEventGridControl.LookAndFeel.UseWindowsXPTheme = true;
            daqEventGridControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            daqEventGridView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            daqEventGridView.OptionsView.EnableAppearanceEvenRow = true;

            daqListGridControl.LookAndFeel.UseDefaultLookAndFeel = false;
            daqListGridControl.LookAndFeel.UseWindowsXPTheme = true;
            daqListGridControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            daqListGridView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            daqListGridView.OptionsView.EnableAppearanceEvenRow = true;

            // Init units combo box 
            if (mDaqEventUnit1ps == null)
                CreateDaqEventUnitItems();
            // This order sets the drop-down order, smallest unit first and not cyclic last. Each
            // call appends, so a combo box set up twice lists every entry twice.
            comboBoxUnit.Items.Add(DaqEventUnit1ps);
            comboBoxUnit.Items.Add(DaqEventUnit10ps);
            comboBoxUnit.Items.Add(DaqEventUnit100ps);
            comboBoxUnit.Items.Add(DaqEventUnit1ns);
            comboBoxUnit.Items.Add(DaqEventUnit10ns);
            comboBoxUnit.Items.Add(DaqEventUnit100ns);
            comboBoxUnit.Items.Add(DaqEventUnit1us);
            comboBoxUnit.Items.Add(DaqEventUnit10us);
            comboBoxUnit.Items.Add(DaqEventUnit100us);
            comboBoxUnit.Items.Add(DaqEventUnit1ms);
            comboBoxUnit.Items.Add(DaqEventUnit10ms);
            comboBoxUnit.Items.Add(DaqEventUnit100ms);
            comboBoxUnit.Items.Add(DaqEventUnit1s);
            comboBoxUnit.Items.Add(DaqEventUnitNotcyclic);
        }
    }
}
