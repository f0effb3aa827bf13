/*
 * Builds a vector drawing of one SPI frame as two horizontal tracks, MOSI above MISO, with one
 * cell per frame bit and a bit-number axis underneath. The constructor derives a single pixel
 * width per bit from the canvas width and frame length. It then calls CreateFrameMembers once for
 * each track and CreateBitAxis last, and every position is computed from mPixelsPerBit and the
 * layout constants. Each track gets gray bit cells first, then decoder address blocks when the
 * parent is in decoder mode, then the signal boxes, with the selected signal added last. Overlap
 * tests between bits, signals and decoder blocks decide colours, box heights and which labels
 * appear.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using ZenraRo.SensorConfigurator.Source.Configuration;
using ZenraRo.SensorConfigurator.Source.Configuration.Spi;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.VectorGraphics.Common;
using ZenraRo.SensorConfigurator.Source.VectorGraphics.Common.Primitives;
using System.Globalization;
using BitUtils = ZenraRo.SensorConfigurator.Source.Common.BitAnalyzer;
using FrameMembers = System.Collections.Generic.List<ZenraRo.SensorConfigurator.Source.Configuration.Spi.SpiSignalConfig>;

namespace ZenraRo.SensorConfigurator.Source.VectorGraphics
{
    /// <summary>
    /// Extended vector drawing object for SPI frames
    /// </summary>
    internal class SpiFrameDrawing : VectorDrawing
    {
        #region Constants
        /// <summary>
        /// Fill for signals whose IsConstant is set; GetPaintForSignal picks it only when no
        /// conflict or selection rule applies first.
        /// </summary>
        private static readonly VectorPaint ConstantFillPaint = new VectorPaint
        {
            HasBorder = true,
            BorderColor = Palette.Vector.VectorBlueDark,
            BorderWidth = 6,
            HasFill = true,
            FillColor = Palette.Vector.VectorBlue
        };

        /// <summary>
        /// Fill for non-constant signals, the final fallback in GetPaintForSignal.
        /// </summary>
        private static readonly VectorPaint VariableFillPaint = new VectorPaint
        {
            HasBorder = true,
            BorderColor = Palette.Vector.VectorGreenDark,
            BorderWidth = 6,
            HasFill = true,
            FillColor = Palette.Vector.VectorGreen
        };

        /// <summary>
        /// Grays out every signal except the active one whenever a signal is selected.
        /// </summary>
        private static readonly VectorPaint InactiveSignalPaint = new VectorPaint
        {
            HasBorder = true,
            BorderColor = Palette.Vector.VectorGray3,
            BorderWidth = 6,
            HasFill = true,
            FillColor = Palette.Vector.VectorGray2
        };

        /// <summary>
        /// Background cell drawn for every bit of a track before anything else is added.
        /// </summary>
        private static readonly VectorPaint BitRectPaint = new VectorPaint
            {
                HasBorder = true,
                BorderColor = Palette.Custom.DarkGray,
                BorderWidth = 6,
                HasFill = true,
                FillColor = Palette.Vector.VectorGray4
            };

        /// <summary>
        /// Marks conflicting signals, and every decoder block of a track when the decoder mask has
        /// more than 7 set bits.
        /// </summary>
        private static readonly VectorPaint ErrorIndicatorPaint = new VectorPaint
        {
            HasBorder = true,
            BorderColor = Palette.Custom.ErrorRedDark,
            BorderWidth = 6,
            HasFill = true,
            FillColor = Palette.Custom.ErrorRed
        };

        /// <summary>
        /// Fill for decoder address blocks when the mask has 7 or fewer set bits.
        /// </summary>
        private static readonly VectorPaint BitRectPaintAddress = new VectorPaint
        {
            HasBorder = true,
            BorderColor = Palette.Vector.VectorOrangeDark,
            BorderWidth = 6,
            HasFill = true,
            FillColor = Palette.Vector.VectorOrange
        };

        private static readonly VectorPaint MemberTextPaint = new VectorPaint
        {
            HasFill = true,
            FillColor = Palette.Custom.White
        };

        /// <summary>
        /// Bit number drawn inside a cell that no signal or decoder bit covers.
        /// </summary>
        private static readonly VectorPaint MemberTextPaint2 = new VectorPaint
        {
            HasFill = true,
            FillColor = Palette.Vector.VectorGray3
        };

        /// <summary>
        /// Used for the track titles and for the axis labels below the tracks.
        /// </summary>
        private static readonly VectorPaint BitIndexPaint = new VectorPaint
        {
            HasFill = true,
            FillColor = Palette.Vector.VectorGray4
        };

        private static readonly VectorFont LargeNameFont = new VectorFont(32);
        private static readonly VectorFont BitIndexFont = new VectorFont(24);

        /// <summary>
        /// Bit cells start this far from the left edge, and the MOSI/MISO title is drawn at x 0
        /// inside that margin.
        /// </summary>
        private const int BorderLeft = 90;
        private const int BorderRight = 5;
        private const int BorderTop = 8;

        /// <summary>
        /// Axis labels are centred 20 px above this height, at y 220.
        /// </summary>
        private const int TotalHeight = 240;
        private const int MosiOffsetY = 0;
        /// <summary>
        /// The MISO track starts at 8 + 100 = 108, which is 20 px below the 80 px high MOSI track
        /// that starts at 8.
        /// </summary>
        private const int MisoOffsetY = 100;
        private const int TrackHeight = 80;
        #endregion

        #region Members
        /// <summary>
        /// Width of one bit in pixels, shared by both tracks and the axis.
        /// </summary>
        readonly float mPixelsPerBit = 1;
        /// <summary>
        /// Selected signal, or null when none is selected; when it is set, every other signal is
        /// painted gray and this one is added after the rest of its track.
        /// </summary>
        readonly SpiSignalConfig mActiveSignal;
        #endregion

        #region Constructor
        public SpiFrameDrawing(SpiFrameConfig cfg, float canvasWidth, SpiSignalConfig activeSignal = null)
        {
            mActiveSignal = activeSignal;
            // Both borders are subtracted before dividing. Example: a 1000 px canvas and a 16 bit
            // frame give (1000 - 90 - 5) / 16 = 56.5625 px per bit.
            mPixelsPerBit = (canvasWidth - (float)BorderLeft - (float)BorderRight) / cfg.LengthBits;
            // Only the MOSI track receives the parent's decoder mask. MISO gets 0, so no MISO bit
            // counts as a decoder bit in TestOverlapSingleBitVsDecoderBlocksAndSignals.
            CreateFrameMembers(cfg, cfg.MosiFrameMembers.Signals, 8, (int)cfg.Parent.DecoderMask, "MOSI");
            CreateFrameMembers(cfg, cfg.MisoFrameMembers.Signals, 8 + MisoOffsetY, 0, "MISO");
            CreateBitAxis(cfg);
        }
        #endregion

        #region Private methods
        private void CreateBitAxis(SpiFrameConfig cfg)
        {
            // Narrow bits get sparser labels so the numbers do not crowd. Below 20 px only every
            // 4th bit is labelled, below 40 px every 2nd, and otherwise each bit. Example: 16 px
            // per bit labels 0, 4, 8 and 12.
            int increment = 1;
            if (mPixelsPerBit < 20)
            {
                increment = 4;
            }
            else if (mPixelsPerBit < 40)
            {
                increment = 2;
            }

            for (int i = 0; i < cfg.LengthBits; i++)
            {
                if (i % increment == 0)
	            {
                    // Centre of the bit's cell, so the label sits under the middle of the cell.
                    float centerX = BorderLeft + mPixelsPerBit / 2 + (i * mPixelsPerBit);
		            VectorText axissText = new VectorText(
                        new PointF(centerX, TotalHeight - 20),
                        i.ToString(CultureInfo.InvariantCulture),
                        VectorText.Alignment.Center,
                        VectorText.Alignment.Center)
                    {
                        Font = BitIndexFont,
                        Paint = BitIndexPaint
                    };
                    AddVectorObject(axissText);
	            }
            }
        }

        private void CreateDecoderBlockText(int value, float x, float y, float maxWidth)
        {
            // The value is shown as upper-case hex with no padding, so 10 becomes 0xA.
            string address = "0x" + value.ToString("X", CultureInfo.InvariantCulture);
            if (!string.IsNullOrEmpty(address))
            {
                VectorText vecAddress = new VectorText(
                    new PointF(x, y),
                    address,
                    VectorText.Alignment.Center,
                    VectorText.Alignment.Center)
                {
                    Font = LargeNameFont,
                    Paint = MemberTextPaint
                };
                // A label wider than its block is dropped entirely rather than shortened.
                if (vecAddress.Measure().Width <= maxWidth)
                {
                    AddVectorObject(vecAddress);
                }
            }
        }

        /// <summary>
        /// Draws one track at the given y offset, with bit 0 at the left. Decoder blocks are built
        /// before the signals so that the block list can tell DrawSignal which signals share bits
        /// with a block.
        /// </summary>
        private void CreateFrameMembers(SpiFrameConfig cfg, FrameMembers frameMembers, int yOffset, int decoderMask, string title)
        {
            //Draw the track rects for all the bits
            VectorText trackTitle = new VectorText(new PointF(0, yOffset + 40), title, VectorText.Alignment.Near, VectorText.Alignment.Center)
            {
                Font = BitIndexFont,
                Paint = BitIndexPaint
            };
            AddVectorObject(trackTitle);

            for (int bitIndex = 0; bitIndex < cfg.LengthBits; bitIndex++)
            {
                // A bit covered by a signal or by a set decoder bit gets no number, because a box
                // or block is drawn over it.
                bool conflicted = TestOverlapSingleBitVsDecoderBlocksAndSignals(cfg, bitIndex, decoderMask, frameMembers);
                float x = BorderLeft + bitIndex * mPixelsPerBit;
                VectorRect member = new VectorRect(new PointF(x, yOffset), new PointF(x + mPixelsPerBit, yOffset + TrackHeight))
                {
                    Paint = BitRectPaint
                };
                AddVectorObject(member);

                // Numbers inside cells need wide cells, more than 38 px per bit.
                if (mPixelsPerBit > 38 && !conflicted)
                {
                    string bitIndexStr = bitIndex.ToString(CultureInfo.InvariantCulture);
                    VectorText bitIndexText = new VectorText(new PointF(x + (mPixelsPerBit / 2), yOffset + 40), bitIndexStr, VectorText.Alignment.Center, VectorText.Alignment.Center)
                    {
                        Font = BitIndexFont,
                        Paint = MemberTextPaint2
                    };
                    AddVectorObject(bitIndexText);
                }
            }

            // Stays empty outside decoder mode, so DrawSignal then finds no overlap and draws
            // full-height boxes.
            List<BitUtils.BitBlock> decoderBlocks = new List<BitUtils.BitBlock>();
            if (cfg.Parent.OperationMode == SpiOperationModes.Decoder)
            {
                // More than 7 set mask bits paints every decoder block of this track as an error.
                bool errors = BitUtils.CountBits((uint)(decoderMask)) > 7;
                // Counts the value bits already used by earlier blocks.
                int decoderOffsetBits = 0;

                //Draw address blocks
                decoderBlocks = BitUtils.FindSetBitBlocks(decoderMask);
                foreach (BitUtils.BitBlock block in decoderBlocks)
                {
                    //Block rect
                    float boxX = BorderLeft + block.FirstBitIndex * mPixelsPerBit;
                    float boxWidth = block.LengthBits * mPixelsPerBit;
                    // A block that shares bits with any signal shrinks to the lower half of the
                    // track, from yOffset + 40. This leaves the upper part for the signal box,
                    // which DrawSignal shortens to 36 px.
                    bool overlap = TestOverlapDecoderBlockVsSignals(block, frameMembers);
                    float boxY = overlap ? yOffset + 40 : yOffset;
                    VectorRect decoderBlock = new VectorRect(new PointF(boxX, boxY), new PointF(boxX + boxWidth, yOffset + TrackHeight))
                    {
                        Paint = errors ? ErrorIndicatorPaint : BitRectPaintAddress
                    };
                    AddVectorObject(decoderBlock);

                    //Block text
                    float textY = overlap ? yOffset + TrackHeight - 20 : yOffset + 40; 
                    // The mapped decoder value is split across the blocks in list order, low bits
                    // first, and each block takes the next LengthBits bits. Example: blocks of 3
                    // and 2 bits with value 22 (binary 10110) show 0x6 and then 0x2.
                    int mask = (1 << block.LengthBits) - 1;
                    int value = ((int)cfg.MappedDecoderValue >> decoderOffsetBits) & mask;
                    decoderOffsetBits += block.LengthBits;
                    // Text is centred in the block, at yOffset + 60 in the lower half when the
                    // block overlaps a signal, and the block width limits the label.
                    CreateDecoderBlockText(value, boxX + boxWidth / 2, textY, boxWidth);
                }
            }

            //Draw spi signal blocks
            foreach (SpiSignalConfig member in frameMembers)
            {
                // The active signal is skipped here and added below, after every other signal of
                // the track.
                if (member != mActiveSignal)
                {
                    DrawSignal(member, yOffset, frameMembers, decoderMask, decoderBlocks, cfg);
                }
            }
            // Contains keeps a signal selected on the other track from being drawn on this one.
            if (mActiveSignal != null && frameMembers.Contains(mActiveSignal))
            {
                DrawSignal(mActiveSignal, yOffset, frameMembers, decoderMask, decoderBlocks, cfg);
            }
        }

        private void CreateMemberText(SpiSignalConfig member, float x, float y, float maxWidth)
        {
            // Constant signals show their raw value in hex instead of their name.
            // Utils.GetSignalRawValue computes it from the initial value, scaling, length and
            // signedness.
            string name = member.Name;
            if (member.IsConstant)
            {
                int value = Utils.GetSignalRawValue(member.InitialValue, member.Scaling.Factor, member.Scaling.Offset, (int)member.LengthBits, member.IsSigned);
                name = "0x" + value.ToString("X", CultureInfo.InvariantCulture);
            }

            //Add LSB0 and MSB0 arrow to the signal title text to indicate how the signal is defined in bit numbering
            if (member.BitOrder == BitOrders.Msb0)
            {
                // Msb0 signals get a left arrow before the label, and all others get a right arrow
                // after it.
                name = "◄ " + name;
            }
            else
            {
                name += " ►";
            }

            if (!string.IsNullOrEmpty(name))
            {
                VectorText vecName = new VectorText(new PointF(x, y), name, VectorText.Alignment.Center, VectorText.Alignment.Center)
                {
                    Font = LargeNameFont,
                    Paint = MemberTextPaint
                };
                AddVectorObject(vecName);
                // The text object has already been added, so when it is wider than the box its
                // text is replaced by three dots instead of being removed.
                if (vecName.Measure().Width > maxWidth)
                {
                    vecName.Text = "...";
                }
            }
        }

        /// <summary>
        /// Draws one signal box over the bit cells, together with its label. The decoder-overlap
        /// and conflict results choose the box height and paint.
        /// </summary>
        private void DrawSignal(SpiSignalConfig member, int yOffset, IEnumerable<SpiSignalConfig> frameMembers, int decoderMask, IEnumerable<BitUtils.BitBlock> decoderMaskBitBlocks, SpiFrameConfig cfg)
        {
            //Box
            float boxX = BorderLeft + member.OffsetBits * mPixelsPerBit + 1;
            // The box is inset 1 px on each side so that neighbouring boxes stay apart. Example:
            // offset 4 and length 8 at 50 px per bit give x = 291 and width 398.
            float boxWidth = member.LengthBits * mPixelsPerBit - 2;
            bool overlap = TestOverlapSignalsVsDecoderBlocks(member, decoderMaskBitBlocks);
            bool conflicted = IsConflicted(cfg, member, frameMembers);
            // Over a decoder block the box keeps only the upper 36 px, above the block that starts
            // at yOffset + 40, and its text moves up to yOffset + 20.
            float boxHeight = overlap ? 36 : TrackHeight;
            VectorRect memberGraphics = new VectorRect(new PointF(boxX, yOffset), new PointF(boxX + boxWidth, yOffset + boxHeight))
            {
                Paint = GetPaintForSignal(member, conflicted)
            };
            AddVectorObject(memberGraphics);

            //Text
            float textY = overlap ? yOffset + 20 : yOffset + 40;
            CreateMemberText(member, boxX + boxWidth / 2, textY, boxWidth);
        }

        /// <summary>
        /// Rules are checked in order. A conflict shows red only when nothing or this signal is
        /// selected. Otherwise any unselected signal turns gray while another is selected, then
        /// constant signals are blue and variable ones green. Example: a conflicting signal is
        /// gray, not red, while another signal is selected.
        /// </summary>
        private VectorPaint GetPaintForSignal(SpiSignalConfig signal, bool isConflicted)
        {
            bool signalSelected = mActiveSignal != null;
            bool thisSignalSelected = signal == mActiveSignal;

            if (isConflicted)
            {
                if(!signalSelected || thisSignalSelected)
                {
                    return ErrorIndicatorPaint;
                }
            }
            if (signalSelected && signal != mActiveSignal)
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
        /// A signal conflicts when any of its bits lies inside another signal of the same list, or
        /// when it ends past the frame length. Signals are told apart by reference, and a
        /// zero-length signal never overlaps another.
        /// </summary>
        private static bool IsConflicted(SpiFrameConfig cfg, SpiSignalConfig member, IEnumerable<SpiSignalConfig> allMembers)
        {
            //Test if signal overlaps other signal
            foreach (SpiSignalConfig other in allMembers)
            {
                if (other != member)
                {
                    for (int i = (int)member.OffsetBits; i < member.OffsetBits + member.LengthBits; i++)
                    {
                        if (i >= other.OffsetBits && i < other.OffsetBits + other.LengthBits)
                        {
                            return true;
                        }
                    }
                }
            }

            //Test if signal is outside the frame boundaries
            if (member.OffsetBits + member.LengthBits > cfg.LengthBits)
            {
                // Example: offset 12 and length 8 in a 16 bit frame end at 20, which is past 16.
                return true;
            }

            return false;
        }

        /// <summary>
        /// True when any bit of the block falls inside the half-open range of any signal, from
        /// OffsetBits up to OffsetBits + LengthBits.
        /// </summary>
        private static bool TestOverlapDecoderBlockVsSignals(BitUtils.BitBlock block, IEnumerable<SpiSignalConfig> signals)
        {
            foreach (SpiSignalConfig signal in signals)
            {
                for (int i = 0; i < block.LengthBits; i++)
                {
                    int bitIndex = block.FirstBitIndex + i;
                    if (bitIndex >= signal.OffsetBits && bitIndex < (signal.OffsetBits + signal.LengthBits))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The converse test, one signal against all blocks; here the block's LastBitIndex is
        /// included in the range.
        /// </summary>
        private static bool TestOverlapSignalsVsDecoderBlocks(SpiSignalConfig signal, IEnumerable<BitUtils.BitBlock> blocks)
        {
            foreach (BitUtils.BitBlock block in blocks)
            {
                for (int i = 0; i < signal.LengthBits; i++)
                {
                    int bitIndex = (int)signal.OffsetBits + i;
                    if (bitIndex >= block.FirstBitIndex && bitIndex <= block.LastBitIndex)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// A bit is occupied if it is set in decoderMask while in decoder mode, or if any signal
        /// covers it.
        /// </summary>
        private static bool TestOverlapSingleBitVsDecoderBlocksAndSignals(SpiFrameConfig cfg, int bitIndex, int decoderMask, IEnumerable<SpiSignalConfig> signals)
        {
            if (cfg.Parent.OperationMode == SpiOperationModes.Decoder && ((decoderMask >> bitIndex) & 1) == 1)
            {
                return true;
            }
            if (signals.Any(sig => bitIndex >= sig.OffsetBits && bitIndex < (sig.OffsetBits + sig.LengthBits)))
            {
                return true;
            }
            return false;
        }
        #endregion Private methods
    }
}
