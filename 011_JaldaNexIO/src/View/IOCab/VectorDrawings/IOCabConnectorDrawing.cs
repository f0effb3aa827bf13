/*
 * Builds a vector drawing of the 15-pin I/O connector from a config: a title, an outline of two
 * Bézier end caps joined by two vertical lines, and for each pin a circle, its number and a label
 * taken from the config pin mapped to it. The constructor walks the drawing rows in order, asks
 * GetPinInfoAt for the mapped pin's name, mode and activity, and picks active or inactive paint
 * from that. ModeToString gives mode text that depends on the connector pin. The drawing reflects
 * the config as it was at construction.
 */
using System.Drawing;
using System.Globalization;
using JaldaNex.IO.IOCab;
using JaldaNex.IO.Properties;
using JaldaNex.IO.View.VectorGraphics;
using JaldaNex.IO.View.VectorGraphics.Common;
using JaldaNex.IO.View.VectorGraphics.Common.Primitives;
using ZenraRo.SensorConfigurator.Source.VectorGraphics.Common.Primitives;

namespace JaldaNex.IO.View.IOCab.VectorDrawings
{
    internal class IOCabConnectorDrawing : VectorDrawing
    {
        public IOCabConnectorDrawing(IIOCabConfig cfg)
        {
            // All coordinates hang off this pivot: the outline sides sit at x 620 and 780, the top
            // corners at y 110 and 130, the bottom ones at y 790 and 770.
            var pivotPoint = new PointF(700, 450);
            var leftPoint1 = new PointF(pivotPoint.X - 80, pivotPoint.Y - 340);
            var rightPoint1 = new PointF(pivotPoint.X + 80, pivotPoint.Y - 320);
            var leftPoint2 = new PointF(pivotPoint.X - 80, pivotPoint.Y + 340);
            var rightPoint2 = new PointF(pivotPoint.X + 80, pivotPoint.Y + 320);

            // The title fills the LocalStrings format placeholder with the fixed text IOcab and is
            // anchored near the top-left corner.
            AddVectorObject(new VectorText(
                                new PointF(10f, 40),
                                string.Format(LocalStrings.ConnectorDrawingTitle, "IOcab"),
                                VectorText.Alignment.Near,
                                VectorText.Alignment.Near)
                            {
                                Font = ConnectorDrawingToolbox.TitleFont
                            }
                            );

            //draw connector border
            AddVectorObject(new VectorBezier(
                                leftPoint1,
                                new PointF(leftPoint1.X, leftPoint1.Y - 80),
                                new PointF(rightPoint1.X, rightPoint1.Y - 50),
                                rightPoint1
                                )
                            {
                                Paint = ConnectorDrawingToolbox.ConnectorPaintActive
                            });

            // The bottom cap mirrors the top one, its control points pushed downward by the same
            // 80 and 50.
            AddVectorObject(new VectorBezier(
                                leftPoint2,
                                new PointF(leftPoint2.X, leftPoint2.Y + 80),
                                new PointF(rightPoint2.X, rightPoint2.Y + 50),
                                rightPoint2)
                            {
                                Paint = ConnectorDrawingToolbox.ConnectorPaintActive
                            });

            // The two vertical sides join the cap ends on each side and close the outline.
            AddVectorObject(new VectorLine(leftPoint1, leftPoint2)
            {
                Paint = ConnectorDrawingToolbox.ConnectorPaintActive
            }
                );

            AddVectorObject(new VectorLine(rightPoint1, rightPoint2)
            {
                Paint = ConnectorDrawingToolbox.ConnectorPaintActive
            }
                );

            // Drawing row i shows connector pin connectorLayout[i]; the staggered order puts pins
            // 1 to 8 in the left column and 9 to 15 in the right.
            var connectorLayout = new[] { 1, 9, 2, 10, 3, 11, 4, 12, 5, 13, 6, 14, 7, 15, 8 };

            //draw pins
            for (int i = 0; i < 15; i++)
            {
                // Even rows go left at x 660, odd rows right at x 740, and each row steps 45 down
                // from y 130; for example i = 3 is pin 10, centred at (740, 265).
                var isLeft = (i % 2) == 0;
                var pinIndex = connectorLayout[i];
                var pinCenter = new PointF(pivotPoint.X + (isLeft ? -40 : 40), pivotPoint.Y - 320 + i * 45f);
                var pinInfo = GetPinInfoAt(pinIndex, cfg);

                // Only pins that are both used and active get the active paint; all others use the
                // inactive paint.
                var drawingPaint = pinInfo.IsUsed && pinInfo.IsActive ?
                    ConnectorDrawingToolbox.ConnectorPaintActive : ConnectorDrawingToolbox.ConnectorPaintInactive;

                // A lead line runs outward from the circle edge at 15 to the label anchor at 70,
                // drawn for used pins only.
                if (pinInfo.IsUsed)
                {
                    AddVectorObject(new VectorLine(
                                        new PointF(pinCenter.X + (isLeft ? -15 : +15), pinCenter.Y),
                                        new PointF(pinCenter.X + (isLeft ? -70 : +70), pinCenter.Y))
                                    {
                                        Paint = drawingPaint
                                    }
                        );
                }

                // The circle radius of 15 matches where the lead line starts.
                AddVectorObject(new VectorCircle(pinCenter, 15f)
                {
                    Paint = drawingPaint
                });

                // Invariant culture keeps the pin number free of locale-specific formatting.
                var pinNumber = pinIndex.ToString(CultureInfo.InvariantCulture);

                // The number sits 36 below the centre, just under the circle.
                AddVectorObject(new VectorText(
                                    new PointF(pinCenter.X, pinCenter.Y + 36f),
                                    pinNumber,
                                    VectorText.Alignment.Center,
                                    VectorText.Alignment.Center)
                                {
                                    Font = ConnectorDrawingToolbox.PinNumberFont,
                                    Paint = drawingPaint
                                });

                // Labels are anchored 70 from the centre; left labels align Far so they end there
                // and extend away from the connector, right labels align Near.
                var textPos = new PointF(pinCenter.X + (isLeft ? -70 : +70), pinCenter.Y);

                var alignment = (isLeft ? VectorText.Alignment.Far : VectorText.Alignment.Near);

                var vText = new VectorText(textPos, pinInfo.DisplayString, alignment, VectorText.Alignment.Center)
                {
                    Font = ConnectorDrawingToolbox.ConnectorFont
                };

                // The label takes the pin paint only for a disabled pin; otherwise it keeps the
                // text's default paint.
                if (pinInfo.Mode == IOMode.Disabled)
                {
                    vText.Paint = drawingPaint;
                }

                AddVectorObject(vText);
            }
        }

        //<summary>
        //Get Pin Info for pin.
        //<param name="connectorPinIndex">Connector pin index to get the info for.</param>  
        //<param name="cfg">IoCab Cfg that holds parameters.</param>
        //</summary>
        protected PinDrawingInfo GetPinInfoAt(int connectorPinIndex, IIOCabConfig cfg)
        {
            // Maps a connector pin to its config source: pins 1 to 4 read DigiIOPins 0, 2, 4, 6,
            // pins 9 to 12 read 1, 3, 5, 7, pin 5 reads the PWM pin, pins 7, 8, 14, 15 read
            // AnalogPins 1, 3, 0, 2, and pins 6 and 13 are fixed ground labels. Any other number
            // returns this new info unchanged. The config arrays need at least 8 digital and 4
            // analog pins.
            var info = new PinDrawingInfo();

            switch (connectorPinIndex)
            {
                case 1: //DIG1
                    {
                        // Even digital indices land on the left column, odd ones on the right
                        // column at pins 9 to 12.
                        IIOPin pin = cfg.DigiIOPins[0];
                        info.IsUsed = true;
                        info.Name = pin.Name;
                        info.Mode = pin.Mode;
                        info.ModeString = ModeToString(info.Mode, connectorPinIndex);
                        // A config pin counts as active whenever its mode is anything but
                        // Disabled.
                        info.IsActive = info.Mode != IOMode.Disabled;
                        break;
                    }
                case 2: //DIG2
                    {
                        IIOPin pin = cfg.DigiIOPins[2];
                        info.IsUsed = true;
                        info.Name = pin.Name;
                        info.Mode = pin.Mode;
                        info.ModeString = ModeToString(info.Mode, connectorPinIndex);
                        info.IsActive = info.Mode != IOMode.Disabled;
                        break;
                    }
                case 3: //DIG3
                    {
                        IIOPin pin = cfg.DigiIOPins[4];
                        info.IsUsed = true;
                        info.Name = pin.Name;
                        info.Mode = pin.Mode;
                        info.ModeString = ModeToString(info.Mode, connectorPinIndex);
                        info.IsActive = info.Mode != IOMode.Disabled;
                        break;
                    }
                case 4: //DIG4
                    {
                        IIOPin pin = cfg.DigiIOPins[6];
                        info.IsUsed = true;
                        info.Name = pin.Name;
                        info.Mode = pin.Mode;
                        info.ModeString = ModeToString(info.Mode, connectorPinIndex);
                        info.IsActive = info.Mode != IOMode.Disabled;
                        break;
                    }
                case 5: //PWM-IN
                    {
                        IIOPin pin = cfg.PWMPin;
                        info.IsUsed = true;
                        info.Name = pin.Name;
                        info.Mode = pin.Mode;
                        info.ModeString = ModeToString(info.Mode, connectorPinIndex);
                        info.IsActive = info.Mode != IOMode.Disabled;
                        break;
                    }
                case 6:
                    {
                        // Ground pins have no config pin behind them, so they always show as used
                        // and active and get no mode text.
                        info.Name = LocalStrings.AGND;
                        info.IsUsed = true;
                        info.IsActive = true;
                        break;
                    }
                case 7: //RES1
                    {
                        // Analog pins also alternate: odd indices on left pins 7 and 8, even ones
                        // on right pins 14 and 15.
                        IIOPin pin = cfg.AnalogPins[1];
                        info.IsUsed = true;
                        info.Name = pin.Name;
                        info.Mode = pin.Mode;
                        info.ModeString = ModeToString(info.Mode, connectorPinIndex);
                        info.IsActive = info.Mode != IOMode.Disabled;
                        break;
                    }
                case 8: //RES3
                    {
                        IIOPin pin = cfg.AnalogPins[3];
                        info.IsUsed = true;
                        info.Name = pin.Name;
                        info.Mode = pin.Mode;
                        info.ModeString = ModeToString(info.Mode, connectorPinIndex);
                        info.IsActive = info.Mode != IOMode.Disabled;
                        break;
                    }
                case 9: //DIG5
                    {
                        IIOPin pin = cfg.DigiIOPins[1];
                        info.IsUsed = true;
                        info.Name = pin.Name;
                        info.Mode = pin.Mode;
                        info.ModeString = ModeToString(info.Mode, connectorPinIndex);
                        info.IsActive = info.Mode != IOMode.Disabled;
                        break;
                    }
                case 10: //DIG6
                    {
                        IIOPin pin = cfg.DigiIOPins[3];
                        info.IsUsed = true;
                        info.Name = pin.Name;
                        info.Mode = pin.Mode;
                        info.ModeString = ModeToString(info.Mode, connectorPinIndex);
                        info.IsActive = info.Mode != IOMode.Disabled;
                        break;
                    }
                case 11: //DIG7
                    {
                        IIOPin pin = cfg.DigiIOPins[5];
                        info.IsUsed = true;
                        info.Name = pin.Name;
                        info.Mode = pin.Mode;
                        info.ModeString = ModeToString(info.Mode, connectorPinIndex);
                        info.IsActive = info.Mode != IOMode.Disabled;
                        break;
                    }
                case 12: //DIG8
                    {
                        IIOPin pin = cfg.DigiIOPins[7];
                        info.IsUsed = true;
                        info.Name = pin.Name;
                        info.Mode = pin.Mode;
                        info.ModeString = ModeToString(info.Mode, connectorPinIndex);
                        info.IsActive = info.Mode != IOMode.Disabled;
                        break;
                    }
                case 13: //DGND
                    {
                        info.Name = LocalStrings.DGND;
                        info.IsUsed = true;
                        info.IsActive = true;
                        break;
                    }
                case 14: //RES0
                    {
                        IIOPin pin = cfg.AnalogPins[0];
                        info.IsUsed = true;
                        info.Name = pin.Name;
                        info.Mode = pin.Mode;
                        info.ModeString = ModeToString(info.Mode, connectorPinIndex);
                        info.IsActive = info.Mode != IOMode.Disabled;
                        break;
                    }
                case 15: //RES2
                    {
                        IIOPin pin = cfg.AnalogPins[2];
                        info.IsUsed = true;
                        info.Name = pin.Name;
                        info.Mode = pin.Mode;
                        info.ModeString = ModeToString(info.Mode, connectorPinIndex);
                        info.IsActive = info.Mode != IOMode.Disabled;
                        break;
                    }
            }

            return info;
        }

        //<summary>
        //Convert IOMode to displayable string.
        //</summary>
        protected string ModeToString(IOMode mode, int realPinIndex)
        {
            // The index is the connector pin number, not an array index, so one mode reads
            // differently per pin: Function1 is PWM on pin 5 and Input elsewhere, Function2 is
            // Capture on pins 5 and 3 and Output elsewhere, Function3 is always Relay.
            switch (mode)
            {
                case IOMode.Disabled:
                    return LocalStrings.IoModeDisplayName_Disabled;
                case IOMode.Function1:
                    if (realPinIndex == 5)
                    {
                        return LocalStrings.IoModeDisplayName_Pwm;
                    }
                    return LocalStrings.IoModeDisplayName_Input;
                case IOMode.Function2:
                    if ((realPinIndex == 5) || (realPinIndex == 3))
                    {
                        return LocalStrings.IoModeDisplayName_Capture;
                    }
                    return LocalStrings.IoModeDisplayName_Output;
                case IOMode.Function3:
                    return LocalStrings.IoModeDisplayName_Relay;
                // Any other mode value yields an empty string, so no mode text is shown.
                default:
                    return string.Empty;
            }
        }
    }
}
