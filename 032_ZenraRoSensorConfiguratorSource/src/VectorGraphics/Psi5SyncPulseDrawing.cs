/*
 * Draws a small vector diagram of a PSI5 sync pulse from an ECU configuration by adding lines, a
 * path and text labels to the base drawing, all from the constructor. Asynchronous channel mode
 * gets a flat line with a notice and the supply voltage. Synchronous mode with no positive timing
 * value gets a bare flat line. Otherwise the rise, plateau and fall are drawn as a trapezoid. The
 * three durations are scaled to share a fixed 90-unit width, so the shape shows their proportions
 * rather than absolute times.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using JaldaNex.Sensor.Interfaces;
using ZenraRo.SensorConfigurator.Source.Configuration.Psi5;
using ZenraRo.SensorConfigurator.Source.VectorGraphics.Common;
using ZenraRo.SensorConfigurator.Source.VectorGraphics.Common.Primitives;

namespace ZenraRo.SensorConfigurator.Source.VectorGraphics
{
    class Psi5SyncPulseDrawing : VectorDrawing
    {
        /// <summary>
        /// Only scales SyncHighVoltageV into a 20-unit pulse height; nothing here limits values
        /// above it.
        /// </summary>
        private const float MaxVoltage = 8.0f; // max 8V sync pulse voltage
        static readonly Color SyncPulseColor = Palette.Vector.VectorOrange;
        static readonly Color VoltageColor = Palette.Vector.VectorOrange;
        static readonly Color TimeColor = Palette.Custom.Black;

        /// <summary>
        /// The channel-mode check runs first, so in asynchronous mode the timing values are never
        /// checked or drawn.
        /// </summary>
        public Psi5SyncPulseDrawing(Psi5EcuConfig ecuCfg)
        {
            // in asynchronous mode, create a straight line
            if(ecuCfg.Parent.ChannelMode == Psi5ChannelModes.Asynchronous)
            {
                CreateAsyncSyncPulse(ecuCfg);
                return;
            }

            // in synchronous mode check whether the value are valid (only in this case display the sync pulse)
            // otherwise create a straight line
            if(AreSettingsValid(ecuCfg))
            {
                CreateSyncPulse(ecuCfg);
            }
            else
            {
                CreateInvalidSyncPulse();
            }
        }

        private static bool AreSettingsValid(Psi5EcuConfig ecuCfg)
        {
            // True when at least one timing value is positive, even if the others are zero or
            // negative. CreateSyncPulse checks the sum again for that reason.
            return (ecuCfg.SyncRiseTimeUs > 0 || ecuCfg.SyncFallTimeUs > 0 || ecuCfg.SyncShortDurationUs > 0);
        }

        private void CreateAsyncSyncPulse(Psi5EcuConfig ecuCfg)
        {
            var linePaint = new VectorPaint
            {
                BorderColor = SyncPulseColor,
                HasBorder = true,
                BorderWidth = 2
            };

            // Flat line across the full 150-unit width at y=90, marking the absence of a pulse.
            var line = new VectorLine(new PointF(0, 90), new PointF(150, 90)) { Paint = linePaint };
            AddVectorObject(line);

            // Notice centered at x=75 (half the width), well above the line.
            var text = new VectorText(new PointF(75, 50),
                Resources.Strings.LocalizedStrings.NoSyncPulseInAsyncMode,
                VectorText.Alignment.Center,
                VectorText.Alignment.Center);
            var textFont = new VectorFont(9);
            // The notice reuses the line's paint, while the voltage label below uses a
            // fill-colored paint of its own.
            text.Paint = linePaint;
            text.Font = textFont;
            AddVectorObject(text);

            var textPaint = new VectorPaint
            {
                FillColor = VoltageColor,
            };
            // Right-aligned at the right edge, 8 units above the flat line; the synchronous
            // drawing uses the same offset from its baseline.
            var textSupplyVoltage = new VectorText(new PointF(150, 82),
                ecuCfg.SupplyVoltageV + "V",
                VectorText.Alignment.Far,
                VectorText.Alignment.Center);
            textSupplyVoltage.Paint = textPaint;
            textSupplyVoltage.Font = textFont;
            AddVectorObject(textSupplyVoltage);
        }

        private void CreateInvalidSyncPulse()
        {
            var linePaint = new VectorPaint
            {
                BorderColor = SyncPulseColor,
                HasBorder = true,
                BorderWidth = 2
            };
            var line = new VectorLine(new PointF(0, 90), new PointF(150, 90)) { Paint = linePaint };
            AddVectorObject(line);
        }

        private void CreateSyncPulse(Psi5EcuConfig ecuCfg)
        {
            // sanity check
            var totalLength = (float)(ecuCfg.SyncRiseTimeUs + ecuCfg.SyncShortDurationUs + ecuCfg.SyncFallTimeUs);
            // A zero or negative sum returns with nothing added to the drawing, and also keeps the
            // divisions below from dividing by zero.
            if(totalLength <= 0)
            {
                return;
            }

            var pulsePaint = new VectorPaint
            {
                BorderColor = SyncPulseColor,
                HasBorder = true,
                BorderWidth = 2
            };
            var helpLinesPaint = new VectorPaint
            {
                BorderColor = SyncPulseColor,
                HasBorder = true,
                BorderWidth = 1,
                IsDashed = true
            };

            // draw sync pulse
            // compute pixel coordinates
            var riseTimePx = (float)ecuCfg.SyncRiseTimeUs / totalLength * 90;
            // X offset where the plateau ends. Example: rise 2, short 6, fall 2 gives total 10, so
            // riseTimePx = 18 and actualTimePx = 72. The fall then ends at 10 + 90 = 100.
            var actualTimePx = (float)(ecuCfg.SyncRiseTimeUs + ecuCfg.SyncShortDurationUs) / totalLength * 90;
            // Smaller y is higher on screen, so 0 V maps to y=35 and 8 V to y=15. For example, 4 V
            // gives 35 - 0.5 * 20 = 25.
            var voltagePx = 35 - (float)ecuCfg.SyncHighVoltageV / MaxVoltage * 20;  // relative to max Voltage (8V)
            // draw sync pulse
            var points = new List<PointF>
            {
                new PointF(0, 87),
                new PointF(10, 87),
                new PointF(10 + riseTimePx, voltagePx),
                new PointF(10 + actualTimePx, voltagePx),
                new PointF(100, 87),
                new PointF(150, 87)
            };
            // The path runs along baseline y=87 to x=10, rises to the plateau, falls back to the
            // baseline at x=100 and continues flat to x=150.
            var syncPulse = new VectorPath(points) { Paint = pulsePaint };
            AddVectorObject(syncPulse);

            // draw help lines
            if(ecuCfg.SyncRiseTimeUs > 0)
            {
                // Dashed vertical from the end of the rise down to the baseline. It is only drawn
                // when the rise has a duration.
                var linePulse = new VectorLine(new PointF(10 + riseTimePx, voltagePx), new PointF(10 + riseTimePx, 87))
                {
                    Paint = helpLinesPaint
                };
                AddVectorObject(linePulse);
            }
            if(ecuCfg.SyncFallTimeUs > 0)
            {
                // Dashed vertical from the end of the plateau down to the baseline, only when a
                // fall time is set.
                var linePulse = new VectorLine(new PointF(10 + actualTimePx, voltagePx), new PointF(10 + actualTimePx, 87))
                {
                    Paint = helpLinesPaint
                };
                AddVectorObject(linePulse);
            }

            // add text annotations
            var textPaint = new VectorPaint
            {
                FillColor = TimeColor,
            };
            var textFont = new VectorFont(9);

            // time 1
            var time1 = 10 + riseTimePx + (actualTimePx - riseTimePx) / 2;
            // add text if necessary
            if (ecuCfg.SyncRiseTimeUs > 0)
            {
                // Centers the rise-time label under the rise segment, e.g. 10 + 18 / 2 = 19.
                var positionX1 = 10 + riseTimePx / 2;
                var textValue1 = new VectorText(new PointF(positionX1, 95),
                    ecuCfg.SyncRiseTimeUs + "µs",
                    VectorText.Alignment.Center,
                    VectorText.Alignment.Center);
                textValue1.Paint = textPaint;
                textValue1.Font = textFont;
                AddVectorObject(textValue1);
            }

            // time 2
            if (ecuCfg.SyncFallTimeUs > 0)
            {
                // X position of the fall-time label, to the right of the plateau's end on the same
                // row (y=95) as the other time labels.
                var positionX2 = 10 + actualTimePx + (100 - actualTimePx) / 2;
                var textValue2 = new VectorText(new PointF(positionX2, 95),
                    ecuCfg.SyncFallTimeUs + "µs",
                    VectorText.Alignment.Center,
                    VectorText.Alignment.Center);
                textValue2.Paint = textPaint;
                textValue2.Font = textFont;
                AddVectorObject(textValue2);
            }

            // sync time
            if (ecuCfg.SyncShortDurationUs > 0)
            {
                // The plateau duration label sits under the plateau midpoint.
                var textValue3 = new VectorText(new PointF(time1, 95),
                    ecuCfg.SyncShortDurationUs + "µs",
                    VectorText.Alignment.Center,
                    VectorText.Alignment.Center);
                textValue3.Paint = textPaint;
                textValue3.Font = textFont;
                AddVectorObject(textValue3);
            }

            // add voltage values
            var textPaint2 = new VectorPaint
            {
                FillColor = VoltageColor,
            };

            // Placed 8 units above the plateau. It shows supply plus sync high voltage, e.g.
            // supply 5 and high 4 give "9V".
            var textSyncHighVoltage = new VectorText(new PointF(time1, voltagePx - 8),
                (ecuCfg.SupplyVoltageV + ecuCfg.SyncHighVoltageV) + "V",
                VectorText.Alignment.Center,
                VectorText.Alignment.Center);
            textSyncHighVoltage.Paint = textPaint2;
            textSyncHighVoltage.Font = textFont;
            AddVectorObject(textSyncHighVoltage);

            // Right-aligned at the right edge, 8 units above the pulse baseline at y=87.
            var textSupplyVoltage = new VectorText(new PointF(150, 79),
                ecuCfg.SupplyVoltageV + "V",
                VectorText.Alignment.Far,
                VectorText.Alignment.Center);
            textSupplyVoltage.Paint = textPaint2;
            textSupplyVoltage.Font = textFont;
            AddVectorObject(textSupplyVoltage);
        }
    }
}
