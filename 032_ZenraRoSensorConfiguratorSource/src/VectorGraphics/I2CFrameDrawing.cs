/*
 * Builds the picture of one I2C frame direction, read or write: a row of bit cells, the configured
 * signals laid over them, and a bit index axis below. The constructor derives the bit count and
 * the width per bit from the canvas width, then adds the title, the cells and signals, and the
 * axis, in that order, which is also their paint order. Signals that overlap another signal or run
 * past the frame end get the error paint unless a different signal is active. When an active
 * signal is given, every other signal is greyed and the active one is drawn last, on top. A frame
 * with zero bytes produces an empty drawing.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using ZenraRo.SensorConfigurator.Source.VectorGraphics.Common;
using ZenraRo.SensorConfigurator.Source.VectorGraphics.Common.Primitives;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.I2C;

namespace ZenraRo.SensorConfigurator.Source.VectorGraphics
{
    internal class I2CFrameDrawing : VectorDrawing
    {
        /// <summary>
        /// Horizontal room left of the bit cells, where the title sits; cells start at x = 90.
        /// </summary>
        private const int BorderLeft = 90;

        /// <summary>
        /// Margin after the last bit cell, subtracted together with the left room when the width
        /// per bit is computed.
        /// </summary>
        private const int BorderRight = 5;

        /// <summary>
        /// Top of the bit track: the title, cells and signals span y 8 to 88, with their labels
        /// centred at 48.
        /// </summary>
        private const int BorderTop = 8;

        /// <summary>
        /// Overall height of the picture; the bit index axis is centred at y 120, below the 80-unit
        /// track.
        /// </summary>
        private const int TotalHeight = 130;

        private const int TrackHeight = 80;

        /// <summary>
        /// The 6-unit borders are drawn before the fill, which covers their inner half, so about 3
        /// units show around each block.
        /// </summary>
        private static readonly VectorPaint ConstantFillPaint = new VectorPaint
        {
            HasBorder = true,
            BorderColor = Palette.Vector.VectorBlueDark,
            BorderWidth = 6f,
            HasFill = true,
            FillColor = Palette.Vector.VectorBlue
        };

        private static readonly VectorPaint VariableFillPaint = new VectorPaint
        {
            HasBorder = true,
            BorderColor = Palette.Vector.VectorGreenDark,
            BorderWidth = 6f,
            HasFill = true,
            FillColor = Palette.Vector.VectorGreen
        };

        private static readonly VectorPaint InactiveSignalPaint = new VectorPaint
        {
            HasBorder = true,
            BorderColor = Palette.Vector.VectorGray3,
            BorderWidth = 6f,
            HasFill = true,
            FillColor = Palette.Vector.VectorGray2
        };

        private static readonly VectorPaint BitRectPaint = new VectorPaint
        {
            HasBorder = true,
            BorderColor = Palette.Custom.DarkGray,
            BorderWidth = 6f,
            HasFill = true,
            FillColor = Palette.Vector.VectorGray4
        };

        private static readonly VectorPaint ErrorIndicatorPaint = new VectorPaint
        {
            HasBorder = true,
            BorderColor = Palette.Custom.ErrorRedDark,
            BorderWidth = 6f,
            HasFill = true,
            FillColor = Palette.Custom.ErrorRed
        };

        /// <summary>
        /// White names go on the coloured signal blocks; the grey variant below numbers uncovered
        /// bits inside their cells.
        /// </summary>
        private static readonly VectorPaint MemberTextPaint = new VectorPaint
        {
            HasFill = true,
            FillColor = Palette.Custom.White
        };

        private static readonly VectorPaint MemberTextPaint2 = new VectorPaint
        {
            HasFill = true,
            FillColor = Palette.Vector.VectorGray3
        };

        private static readonly VectorPaint BitIndexPaint = new VectorPaint
        {
            HasFill = true,
            FillColor = Palette.Vector.VectorGray4
        };

        /// <summary>
        /// Pixel-unit fonts, so labels scale with the canvas together with the shapes.
        /// </summary>
        private static readonly VectorFont LargeNameFont = new VectorFont(32f);

        private static readonly VectorFont BitIndexFont = new VectorFont(24f);

        /// <summary>
        /// Compared by reference; null means no signal is highlighted.
        /// </summary>
        private readonly I2CSignalConfig mActiveSignal;

        private readonly uint mNumBits;

        /// <summary>
        /// Canvas width shared equally by all bits after the 95 units of margins.
        /// </summary>
        private readonly float mPixelsPerBit = 1f;

        public I2CFrameDrawing(I2CFrameConfig cfg, float canvasWidth, bool isWrite, I2CSignalConfig activeSignal = null)
        {
            mActiveSignal = activeSignal;
            // Only whole bytes are counted, so a 4-byte frame gives 32 bits.
            mNumBits = (isWrite ? (cfg.NumWriteBytes * 8) : (cfg.NumReadBytes * 8));
            // Example: canvas width 1000 and 32 bits give (1000 - 95) / 32 = 28.28125 units per
            // bit. With zero bits the division yields infinity, which has no effect because
            // nothing is added afterwards.
            mPixelsPerBit = ((canvasWidth - 90f) - 5f) / mNumBits;
            List<I2CSignalConfig> frameMembers = (isWrite ? cfg.WriteFrameMembers.Signals : cfg.ReadFrameMembers.Signals);
            if (mNumBits > 0)
            {
                CreateTitle(8, isWrite ? "Write" : "Read");
                CreateFrameMembers(cfg, frameMembers, 8);
                CreateBitAxis(cfg);
            }
        }

        /// <summary>
        /// Thins the labels when bits are narrow: every fourth index below 20 units, every second
        /// below 40, otherwise every one. At 28.28 units per bit this gives 0, 2, 4 and so on, each
        /// centred under its cell.
        /// </summary>
        private void CreateBitAxis(I2CFrameConfig cfg)
        {
            int skip = 1;
            if (mPixelsPerBit < 20f)
            {
                skip = 4;
            }
            else
            {
                if (mPixelsPerBit < 40f)
                {
                    skip = 2;
                }
            }
            for (int i = 0; i < mNumBits; i++)
            {
                if (i % skip != 0)
                {
                    continue;
                }
                float x = 90f + (mPixelsPerBit / 2) + (i * mPixelsPerBit);
                float y = 120f;
                var member = new VectorText(new PointF(x, y), i.ToString(CultureInfo.InvariantCulture), VectorText.Alignment.Center, VectorText.Alignment.Center)
                {
                    Font = BitIndexFont,
                    Paint = BitIndexPaint
                };
                AddVectorObject(member);
            }
        }

        private void CreateTitle(int yOffset, string title)
        {
            var member = new VectorText(new PointF(0f, yOffset + 40), title, VectorText.Alignment.Near, VectorText.Alignment.Center)
            {
                Font = BitIndexFont,
                Paint = BitIndexPaint
            };
            AddVectorObject(member);
        }

        /// <summary>
        /// Cells are added first so that signals paint over them. A bit index is written inside a
        /// cell only when the cell is wider than 38 units and no signal covers that bit.
        /// </summary>
        private void CreateFrameMembers(I2CFrameConfig cfg, List<I2CSignalConfig> frameMembers, int yOffset)
        {
            for (int i = 0; i < mNumBits; i++)
            {
                bool isCovered = TestOverlapSingleBitVsDecoderBlocksAndSignals(cfg, i, frameMembers);
                float adjX = 90f + (i * mPixelsPerBit);
                var background = new VectorRect(new PointF(adjX, yOffset), new PointF(adjX + mPixelsPerBit, yOffset + 80))
                {
                    Paint = BitRectPaint
                };
                AddVectorObject(background);
                if (!(mPixelsPerBit > 38f) || isCovered)
                {
                    continue;
                }
                string s = i.ToString(CultureInfo.InvariantCulture);
                var member = new VectorText(new PointF(adjX + mPixelsPerBit / 2, yOffset + 40), s, VectorText.Alignment.Center, VectorText.Alignment.Center)
                {
                    Font = BitIndexFont,
                    Paint = MemberTextPaint2
                };
                AddVectorObject(member);
            }
            // Non-active signals come first; the active one is skipped here and added last, so it
            // sits above any overlapping block, but only if it belongs to this direction's list.
            foreach (I2CSignalConfig member2 in frameMembers)
            {
                if (member2 != mActiveSignal)
                {
                    DrawSignal(member2, yOffset, frameMembers, cfg);
                }
            }
            if (mActiveSignal != null && frameMembers.Contains(mActiveSignal))
            {
                DrawSignal(mActiveSignal, yOffset, frameMembers, cfg);
            }
        }

        /// <summary>
        /// Constant signals show their raw value in hex instead of the name, computed from the
        /// initial value, scaling and length. The arrow marks bit order: it points left for Msb0
        /// and right otherwise.
        /// </summary>
        private void CreateMemberText(I2CSignalConfig member, float x, float y, float maxWidth)
        {
            string name = member.Name;
            if (member.IsConstant)
            {
                int rawValue = Utils.GetSignalRawValue(member.InitialValue, member.Scaling.Factor, member.Scaling.Offset, (int)member.LengthBits, member.IsSigned);
                name = "0x" + rawValue.ToString("X", CultureInfo.InvariantCulture);
            }
            if (member.BitOrder == BitOrders.Msb0)
            {
                name = "◄ " + name;
            }
            else
            {
                name += " ►";
            }
            if(!string.IsNullOrEmpty(name))
            {
                var text = new VectorText(new PointF(x, y), name)
                {
                    Font = LargeNameFont,
                    Paint = MemberTextPaint
                };
                AddVectorObject(text);
                // The object is already in the list, so changing its Text still changes what gets
                // drawn. The measured width is in the font's pixel units and can be compared with
                // maxWidth before canvas scaling; the ellipsis itself is not measured again.
                if (text.Measure().Width > maxWidth)
                {
                    text.Text = "...";
                }
            }            
        }

        /// <summary>
        /// The block spans the signal's bits, inset by 1 unit on each side so neighbouring blocks
        /// show a gap. Example at 28.28125 units per bit, offset 8 and length 8: x = 90 + 226.25 +
        /// 1 = 317.25 and width = 226.25 - 2 = 224.25. The label is centred in the block and
        /// limited to its width.
        /// </summary>
        private void DrawSignal(I2CSignalConfig member, int yOffset, IEnumerable<I2CSignalConfig> frameMembers, I2CFrameConfig cfg)
        {
            float adjX = 90f + member.OffsetBits * mPixelsPerBit + 1f;
            float adjWidth = member.LengthBits * mPixelsPerBit - 2f;
            bool isConflicted = IsConflicted(cfg, member, frameMembers);
            var rect = new VectorRect(new PointF(adjX, yOffset), new PointF(adjX + adjWidth, yOffset + 80))
            {
                Paint = GetPaintForSignal(member, isConflicted)
            };
            AddVectorObject(rect);
            float y = yOffset + 40;
            CreateMemberText(member, adjX + adjWidth / 2f, y, adjWidth);
        }

        /// <summary>
        /// Precedence: a conflict shows the error paint only when no signal is active or for the
        /// active signal itself; otherwise, while a signal is active, every other signal is greyed;
        /// after that, constants get the blue paint and variable signals the green one.
        /// </summary>
        private VectorPaint GetPaintForSignal(I2CSignalConfig signal, bool isConflicted)
        {
            bool hasActiveSignal = mActiveSignal != null;
            bool isThisTheActiveSignal = signal == mActiveSignal;
            if (isConflicted && (!hasActiveSignal || isThisTheActiveSignal))
            {
                return ErrorIndicatorPaint;
            }
            if (hasActiveSignal && signal != mActiveSignal)
            {
                return InactiveSignalPaint;
            }
            if (signal.IsConstant)
            {
                return ConstantFillPaint;
            }
            return VariableFillPaint;
        }

        /// <summary>
        /// Checks every bit of the member against every other signal, skipping the member itself by
        /// reference. Example: bits 0 to 7 and bits 4 to 11 conflict at bit 4. A signal that ends
        /// past the frame, such as offset 28 with length 8 in 32 bits, also conflicts, and a
        /// zero-length signal never overlaps another.
        /// </summary>
        private bool IsConflicted(I2CFrameConfig cfg, I2CSignalConfig member, IEnumerable<I2CSignalConfig> allMembers)
        {
            foreach (I2CSignalConfig foreignMember in allMembers)
            {
                if (foreignMember == member)
                {
                    continue;
                }
                for (int i = (int)member.OffsetBits; i < member.OffsetBits + member.LengthBits; i++)
                {
                    if (i >= foreignMember.OffsetBits && i < foreignMember.OffsetBits + foreignMember.LengthBits)
                    {
                        return true;
                    }
                }
            }
            if (member.OffsetBits + member.LengthBits > mNumBits)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True when any signal, the active one included, covers the bit; the result only decides
        /// whether the in-cell index is hidden.
        /// </summary>
        private static bool TestOverlapSingleBitVsDecoderBlocksAndSignals(I2CFrameConfig cfg, int bitIndex, IEnumerable<I2CSignalConfig> signals)
        {
            if (signals.Any(sig => bitIndex >= sig.OffsetBits && bitIndex < sig.OffsetBits + sig.LengthBits))
            {
                return true;
            }
            return false;
        }
    }
}
