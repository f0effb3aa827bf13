/*
 * Draws a switch-matrix schematic for one module: four row lines, eight column lines, a grid of
 * four rows by eight columns of crosspoint switches, and four standalone switches under the right
 * half of the grid, each line with a connector and a label. The constructor builds every child and
 * subscribes to each switch's StateChanged. A toggle is written into the SwitchMatrixModel, and
 * then UpdateColors restyles all connectors, labels and switches from the model's item colors.
 * Only labels and switches are added as interactive children; connectors are added with AddChild.
 */
using System.Collections.Generic;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Modules.VT2832.Model;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Modules.VT2832.View;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Modules
{
    public class VT2832ModuleSchematic : Schematic
    {
        private const int MatrixOffsetX = 130;

        private const int MatrixOffsetY = 150;

        private const int CellSize = 60;

        private const int NumColumns = 8;

        private const int NumRows = 4;

        private readonly MatrixConnector[] mColumnConnectors;

        private readonly MatrixLabel[] mColumnLabels;

        private readonly SwitchMatrixModel mMatrixModel;

        private readonly MatrixConnector[] mRowConnectors;

        private readonly MatrixLabel[] mRowLabels;

        private readonly MatrixConnector[] mSimpleSwitchConnectors;

        private readonly MatrixLabel[] mSimpleSwitchLabels;

        private readonly MatrixSwitch[] mSimpleSwitches;

        private readonly MatrixSwitch[,] mSwitches;

        public VT2832ModuleSchematic(ModuleSchematicsConfig config)
            : base(config.ModuleInfo.Name, 0, 0)
        {
            BaseDimensions.Width = 630;
            BaseDimensions.Height = 560;

            // The model is named after the module and starts with an empty aggregation-group list.
            // The handlers below index into it using the same column and row positions as the
            // drawn switches.
            mMatrixModel = new SwitchMatrixModel(config.ModuleInfo.Name, 1, SwitchMatrixModel.ModuleConnectionTypes.ByRows, new List<AggregationGroup>());

            // This is set before any child is added, so the offset reaches every child created
            // below.
            SetAddChildOffset(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2);

            // Drawing according to my coordinate system (downwards, rightwards)
            mRowLabels = new MatrixLabel[NumRows];
            for (int i = 0; i < NumRows; i++)
            {
                // Row labels are placed at x = 50 and y = 150 + 60·i, so the third row (i = 2)
                // sits at y = 270. They are named Bottom_1 to Bottom_4.
                mRowLabels[i] = new MatrixLabel(config.ModuleInfo.Name + "::VT2832_Bottom_" + (i + 1), MatrixOffsetX - 80, MatrixOffsetY + CellSize * i);
                AddInteractiveChild(mRowLabels[i]);
            }

            mRowConnectors = new MatrixConnector[NumRows];
            for (int i = 0; i < NumRows; i++)
            {
                // Each row connector takes exactly the position of its label.
                mRowConnectors[i] = new MatrixConnector("R" + (i + 1), MatrixOffsetX - 80, MatrixOffsetY + CellSize * i);
                AddChild(mRowConnectors[i]);
            }

            mColumnLabels = new MatrixLabel[NumColumns];
            for (int i = 0; i < NumColumns; i++)
            {
                // Column labels are rotated 90 degrees at y = 90 and x = 130 + 60·i, which puts
                // each one above its grid column.
                mColumnLabels[i] = new MatrixLabel(config.ModuleInfo.Name + "::VT2832_Top_" + (i + 1), MatrixOffsetX + CellSize * i, MatrixOffsetY - 60) { Angle = 90 };
                AddInteractiveChild(mColumnLabels[i]);
            }

            mColumnConnectors = new MatrixConnector[NumColumns];
            for (int i = 0; i < NumColumns; i++)
            {
                mColumnConnectors[i] = new MatrixConnector("C" + (i + 1), MatrixOffsetX + CellSize * i, MatrixOffsetY - 60) { Angle = 90 };
                AddChild(mColumnConnectors[i]);
            }

            mSimpleSwitchLabels = new MatrixLabel[NumRows];
            for (int i = 0; i < NumRows; i++)
            {
                // Numbering carries on as Bottom_5 to Bottom_8. At x = 370 + 60·i, label i lines
                // up with grid column i + 4, since 130 + 60·4 = 370. At y = 450 these labels sit
                // below the standalone switches.
                mSimpleSwitchLabels[i] = new MatrixLabel(config.ModuleInfo.Name + "::VT2832_Bottom_" + (i + 5), MatrixOffsetX + 240 + CellSize * i, MatrixOffsetY + 300) { Angle = -90 };
                AddInteractiveChild(mSimpleSwitchLabels[i]);
            }

            mSimpleSwitchConnectors = new MatrixConnector[NumRows];
            for (int i = 0; i < NumRows; i++)
            {
                mSimpleSwitchConnectors[i] = new MatrixConnector("S" + (i + 1), MatrixOffsetX + 240 + CellSize * i, MatrixOffsetY + 300) { Angle = -90 };
                AddChild(mSimpleSwitchConnectors[i]);
            }

            // The array is indexed [column, row], matching mMatrixModel.Switches, which the
            // handlers rely on.
            mSwitches = new MatrixSwitch[NumColumns, NumRows];
            for (int row = 0; row < NumRows; row++)
            {
                for (int col = 0; col < NumColumns; col++)
                {
                    string label = config.ModuleInfo.Channels[col].Name + "::RowSwitch" + (row + 1);
                    int x = MatrixOffsetX + col * CellSize;
                    int y = MatrixOffsetY + row * CellSize;
                    // The last column (7) has no right connector. Only columns 0 to 3 of the last
                    // row lose their bottom connector, because columns 4 to 7 continue down to the
                    // standalone switches. A negative ChannelIndex leaves every switch editable.
                    // Otherwise only one column stays editable: with ChannelIndex = 2, only column
                    // 2 can be changed.
                    mSwitches[col, row] = new MatrixSwitch(label, x, y, CellSize, CellSize, config.OnlineStateProvider) { HasRightConector = col != 7, HasBottomConector = col > 3 || row < 3, ReadOnly = config.ChannelIndex >= 0 && config.ChannelIndex != col, RowIndex = row, ColIndex = col };

                    mSwitches[col, row].StateChanged += HandleMatrixSwitchStateChanged;
                    AddInteractiveChild(mSwitches[col, row]);
                }
            }

            mSimpleSwitches = new MatrixSwitch[4];
            for (int i = 0; i < 4; i++)
            {
                // On VT2832, the names of channels are wrong. Their corresponding simple switches are on Channel 5..8
                string label = config.ModuleInfo.Channels[i + 4].Name + "::DirectSwitch";
                // For i = 0, x = 130 + 4·60 = 370, under column 4. y = 390 is one cell below the
                // last grid row at y = 330.
                int x = MatrixOffsetX + (i + 4) * CellSize;
                const int y = MatrixOffsetY + 240;
                // ColIndex here is 0 to 3 and indexes mMatrixModel.SimpleSwitches, not a grid
                // column. ReadOnly shifts ChannelIndex by 4: with ChannelIndex = 5, only i = 1
                // stays editable.
                mSimpleSwitches[i] = new MatrixSwitch(label, x, y, CellSize, CellSize, config.OnlineStateProvider) { HasLeftConector = false, HasRightConector = false, ReadOnly = config.ChannelIndex >= 0 && config.ChannelIndex - 4 != i, IsSimpleSwitch = true, ColIndex = i };
                mSimpleSwitches[i].StateChanged += HandleSimpleSwitchStateChanged;
                AddInteractiveChild(mSimpleSwitches[i]);
            }
        }

        private void HandleMatrixSwitchStateChanged(object sender, bool state)
        {
            // Senders that are not a MatrixSwitch are ignored.
            MatrixSwitch sw = sender as MatrixSwitch;
            if (sw == null)
            {
                return;
            }

            // RowIndex and ColIndex were fixed when the switch was built, so they map straight to
            // the model cell.
            mMatrixModel.Switches[sw.ColIndex, sw.RowIndex].IsActive = state;
            UpdateColors();
        }

        private void HandleSimpleSwitchStateChanged(object sender, bool state)
        {
            MatrixSwitch sw = sender as MatrixSwitch;
            if (sw == null)
            {
                return;
            }

            mMatrixModel.SimpleSwitches[sw.ColIndex].IsActive = state;
            UpdateColors();
        }

        /// <summary>
        /// Connector and label styles are assigned before any switch styles. The switches'
        /// HorizontalStyle and VerticalStyle copy those label styles, so reversing the order would
        /// make the switches show the previous colors.
        /// </summary>
        private void UpdateColors()
        {
            for (int i = 0; i < NumRows; i++)
            {
                SwitchMatrixStyle style = SwitchMatrixStyles.Styles[mMatrixModel.GetItemColor(mMatrixModel.SimpleSwitchLabels[i])];
                mSimpleSwitchConnectors[i].Style = style;
                mSimpleSwitchLabels[i].Style = style;
            }

            for (int i = 0; i < NumColumns; i++)
            {
                SwitchMatrixStyle style = SwitchMatrixStyles.Styles[mMatrixModel.GetItemColor(mMatrixModel.ColumnLabels[i])];
                mColumnConnectors[i].Style = style;
                mColumnLabels[i].Style = style;
            }

            for (int i = 0; i < NumRows; i++)
            {
                SwitchMatrixStyle style = SwitchMatrixStyles.Styles[mMatrixModel.GetItemColor(mMatrixModel.RowLabels[i])];
                mRowConnectors[i].Style = style;
                mRowLabels[i].Style = style;
            }

            for (int i = 0; i < NumRows; i++)
            {
                SwitchMatrixStyle style = SwitchMatrixStyles.Styles[mMatrixModel.GetItemColor(mMatrixModel.SimpleSwitches[i])];
                mSimpleSwitches[i].MainStyle = style;
                // Standalone switch i borrows the style of column i + 4, the column drawn above
                // it.
                mSimpleSwitches[i].VerticalStyle = mColumnLabels[i + 4].Style;
            }

            for (int row = 0; row < NumRows; row++)
            {
                for (int col = 0; col < NumColumns; col++)
                {
                    SwitchMatrixStyle style = SwitchMatrixStyles.Styles[mMatrixModel.GetItemColor(mMatrixModel.Switches[col, row])];
                    mSwitches[col, row].MainStyle = style;
                    // Each crosspoint's horizontal segment follows its row's style, and its
                    // vertical segment follows its column's style.
                    mSwitches[col, row].HorizontalStyle = mRowLabels[row].Style;
                    mSwitches[col, row].VerticalStyle = mColumnLabels[col].Style;
                }
            }
        }
    }
}
