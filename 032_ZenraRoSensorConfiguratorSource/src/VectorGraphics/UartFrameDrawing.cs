/*
 * Draws a UART character frame as a row of labelled boxes across the canvas: one start bit, the
 * data bits from D0 upward, an optional parity bit and the stop bits. The constructor counts the
 * bits and splits the usable width evenly among them. It then walks left to right, calling
 * CreateBit once per box while advancing xPos and the running bit index. The stop bits share one
 * wide box.
 */
using System;
using System.Drawing;
using ZenraRo.SensorConfigurator.Source.Configuration;
using ZenraRo.SensorConfigurator.Source.Configuration.Spi;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.VectorGraphics.Common;
using ZenraRo.SensorConfigurator.Source.VectorGraphics.Common.Primitives;
using ZenraRo.SensorConfigurator.Source.Configuration.Interfaces;
using ZenraRo.SensorConfigurator.Source.Configuration.Uart;
using System.Globalization;

namespace ZenraRo.SensorConfigurator.Source.VectorGraphics
{
    /// <summary>
    /// Extended vector drawing object for UART signals
    /// </summary>
    internal class UartFrameDrawing : VectorDrawing
    {
        #region Constants
        private static readonly VectorPaint DataBitPaint = new VectorPaint
        {
            HasBorder = true,
            BorderColor = Palette.Vector.VectorBlueDark,
            BorderWidth = 6,
            HasFill = true,
            FillColor = Palette.Vector.VectorBlue
        };

        /// <summary>
        /// Used for both the start box and the stop box.
        /// </summary>
        private static readonly VectorPaint StartStopBitpaint = new VectorPaint
        {
            HasBorder = true,
            BorderColor = Palette.Vector.VectorOrangeDark,
            BorderWidth = 6,
            HasFill = true,
            FillColor = Palette.Vector.VectorOrange
        };

        private static readonly VectorPaint ParityBitPaint = new VectorPaint
        {
            HasBorder = true,
            BorderColor = Palette.Vector.VectorGreenDark,
            BorderWidth = 6,
            HasFill = true,
            FillColor = Palette.Vector.VectorGreen
        };

        private static readonly VectorPaint MemberTextPaint = new VectorPaint
        {
            HasFill = true,
            FillColor = Palette.Custom.White
        };

        private static readonly VectorPaint BitIndexPaint = new VectorPaint
        {
            HasFill = true,
            FillColor = Palette.Vector.VectorGray4
        };

        private static readonly VectorFont LargeNameFont = new VectorFont(26);
        private static readonly VectorFont BitIndexFont = new VectorFont(24);

        /// <summary>
        /// The side borders together take 40 px of the canvas width before the boxes are laid out.
        /// </summary>
        private const int BorderLeft = 20;
        private const int BorderRight = 20;
        private const int BorderTop = 8;
        private const int BitHeight = 70;
        #endregion

        #region Constructor
        public UartFrameDrawing(IUartBasedChannel cfg, float canvasWidth)
        {
            // One start bit plus the data and stop bits, plus one more when parity is enabled.
            // Example: 8 data bits, even parity and 1 stop bit give 11.
            UInt64 bitsTotal = 1 + cfg.NumDataBits + cfg.NumStopBits;
            if (cfg.Parity != UartParities.None)
            {
                bitsTotal += 1;
            }

            // Every bit gets the same width. Example: a 1040 px canvas with 10 bits gives (1040 -
            // 40) / 10 = 100 px.
            float pitch = (canvasWidth - BorderLeft - BorderRight) / bitsTotal;
            int bitIndex = 0;
            float xPos = BorderLeft;
            CreateBit(xPos, pitch, "Start", StartStopBitpaint, bitIndex.ToString(CultureInfo.InvariantCulture));
            xPos += pitch;
            bitIndex += 1;

            for (int i = 0; i < cfg.NumDataBits; i++)
            {
                CreateBit(xPos, pitch, "D" + i, DataBitPaint, bitIndex.ToString(CultureInfo.InvariantCulture));
                xPos += pitch;
                bitIndex += 1;
            }

            if (cfg.Parity != UartParities.None)
            {
                CreateBit(xPos, pitch, "Parity ", ParityBitPaint, bitIndex.ToString(CultureInfo.InvariantCulture));
                xPos += pitch;
                bitIndex += 1;
            }

            // The stop bits share one box whose width is pitch times the stop count. With two stop
            // bits the label names both indices, e.g. "9 + 10" after 8 data bits without parity,
            // and any other count shows only the first index.
            string stopBits = bitIndex.ToString(CultureInfo.InvariantCulture);
            if (cfg.NumStopBits == 2)
            {
                stopBits += " + " + (bitIndex + 1).ToString(CultureInfo.InvariantCulture);
            }
            CreateBit(xPos, pitch * cfg.NumStopBits, "Stop " , StartStopBitpaint, stopBits);
        }

        #endregion

        #region Private methods
        /// <summary>
        /// Adds the box from y 8 to 78, with the name centred at y 40 inside it and the bit index
        /// centred at y 108 below it.
        /// </summary>
        private void CreateBit(float posx, float width, string text, VectorPaint paint, string bitIndex)
        {
            //Add the rectangle
            VectorRect frameRect = new VectorRect(new PointF(posx, BorderTop), new PointF(posx + width, BorderTop + BitHeight))
            {
                Paint = paint
            };
            AddVectorObject(frameRect);

            //Add text as a separate object to keep the text objects in the end of the vector object list
            float centerX = posx + (width / 2);
            VectorText name = new VectorText(new PointF(centerX, 40), text, VectorText.Alignment.Center, VectorText.Alignment.Center)
            {
                Font = LargeNameFont,
                Paint = MemberTextPaint
            };
            AddVectorObject(name);

            //Bit index
            VectorText bitIndexText = new VectorText(new PointF(centerX, 108), bitIndex, VectorText.Alignment.Center, VectorText.Alignment.Center)
            {
                Font = BitIndexFont,
                Paint = BitIndexPaint
            };
            AddVectorObject(bitIndexText);
        }
        #endregion
    }
}
