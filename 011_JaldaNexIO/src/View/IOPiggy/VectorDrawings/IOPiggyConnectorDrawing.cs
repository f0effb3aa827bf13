/*
 * Builds a fixed vector picture of the IOpiggy connector from one configuration: a title, an
 * outline made of two curves and two vertical lines, and, for each of the 15 pins, a circle, a pin
 * number, a label and (for used pins) a lead line. The constructor walks the pins in display order
 * and asks GetPinInfoAt what sits on each connector pin. GetPinInfoAt in turn asks ModeToString to
 * name that pin's mode. The configuration is read only while the constructor runs, and every
 * object it creates is handed to the base drawing through AddVectorObject.
 */
using System;
using System.Drawing;
using System.Globalization;
using JaldaNex.IO.Properties;
using JaldaNex.IO.View.VectorGraphics;
using JaldaNex.IO.View.VectorGraphics.Common;
using JaldaNex.IO.View.VectorGraphics.Common.Primitives;
using JaldaNex.IO.IOPiggy;
using VectorText = ZenraRo.SensorConfigurator.Source.VectorGraphics.Common.Primitives.VectorText;

namespace JaldaNex.IO.View.IOPiggy.VectorDrawings
{
    internal class IOPiggyConnectorDrawing : VectorDrawing
    {
        /// <summary>
        /// cfg is dereferenced right away through GetPinInfoAt, so it must be non-null and must
        /// expose at least eight DigiIOPins, four AnalogPins and a PWMPin.
        /// </summary>
        public IOPiggyConnectorDrawing(IIOPiggyConfig cfg)
        {
            // All coordinates are offsets from this point. 32 * 10 = 320 is the half-height used
            // for the outline and for the first pin row, so pin rows start at 450 - 320 = 130.
            var connectionFrameMiddle = new PointF(700f, 450f);
            //Left side (point numbering begins top)
            var p1 = new PointF(connectionFrameMiddle.X - 80, connectionFrameMiddle.Y - (32) * 10.0f - 20);
            var p2 = new PointF(p1.X, p1.Y - 80);
            var p3 = new PointF(connectionFrameMiddle.X + 80, connectionFrameMiddle.Y - (32) * 10.0f + 0);
            var p4 = new PointF(p3.X, p3.Y - 50);

            //Right side (point numbering begins bottom)
            var p5 = new PointF(connectionFrameMiddle.X - 80, connectionFrameMiddle.Y + (32) * 10.0f + 20);
            // With p5 at (620, 790), the lower points mirror the upper ones about y = 450: p6 =
            // (620, 870), p7 = (780, 770) and p8 = (780, 820).
            var p6 = new PointF(p5.X, p5.Y + 80);
            var p7 = new PointF(connectionFrameMiddle.X + 80, connectionFrameMiddle.Y + (32) * 10.0f - 0);
            var p8 = new PointF(p7.X, p7.Y + 50);

            // String.Format fills the localized title with "IOpiggy". The resource string may only
            // use the {0} placeholder, otherwise a FormatException is thrown.
            AddVectorObject(new VectorText(new PointF(10, 40), String.Format(LocalStrings.ConnectorDrawingTitle, "IOpiggy"), VectorText.Alignment.Near, VectorText.Alignment.Near)
            {
                Font = ConnectorDrawingToolbox.TitleFont,
            });

            // The two curves cap the top and the bottom of the outline, each built from one upper
            // or lower point set. They always use the active paint, whatever the pins' state.
            AddVectorObject(new VectorBezier(p1, p2, p4, p3) { Paint = ConnectorDrawingToolbox.ConnectorPaintActive });
            AddVectorObject(new VectorBezier(p5, p6, p8, p7) { Paint = ConnectorDrawingToolbox.ConnectorPaintActive });

            // The side lines run from y 110 to 790 at x = 620 and from 130 to 770 at x = 780,
            // which encloses every pin row (130 to 760).
            AddVectorObject(new VectorLine(p1, p5) { Paint = ConnectorDrawingToolbox.ConnectorPaintActive });
            AddVectorObject(new VectorLine(p3, p7) { Paint = ConnectorDrawingToolbox.ConnectorPaintActive });

            // The connector has the exact same order as the VN4630 if you exclude the VN4630's
            // SubD9-connector with both channels.
            int[] displayOrder = new[] { 1, 9, 2, 10, 3, 11, 4, 12, 5, 13, 6, 14, 7, 15, 8 };

            // The loop walks display slots, not pin numbers. displayOrder turns a slot into a
            // connector pin, so this bound must match its 15 entries. Even slots receive pins 1 to
            // 8 and odd slots pins 9 to 15, giving two staggered columns.
            for (int iPin = 0; iPin < 15; iPin++)
            {
                //Pin index begins at one
                var isLeftPinSet = (0 == (iPin % 2));
                // realPinIndex is the 1-based connector number. It drives both the configuration
                // lookup and the printed number.
                var realPinIndex = displayOrder[iPin];

                // Each slot steps 45 down and alternates between x 660 and x 740. For example,
                // slot 0 gives pin 1 at (660, 130), slot 1 gives pin 9 at (740, 175), and slot 14
                // gives pin 8 at (660, 760).
                var pin = new PointF(connectionFrameMiddle.X + (isLeftPinSet ? -40 : 40),
                    (connectionFrameMiddle.Y - (32) * 10.0f + iPin * 45));

                var pinInfo = GetPinInfoAt(realPinIndex, cfg);

                // Both flags must hold for the active paint, so a disabled signal pin is drawn
                // inactive. The ground pins are always used and active.
                VectorPaint paint = pinInfo.IsUsed && pinInfo.IsActive
                    ? ConnectorDrawingToolbox.ConnectorPaintActive
                    : ConnectorDrawingToolbox.ConnectorPaintInactive;

                //normal pin (diameter 30, starting 15 pixels behind center)
                if (pinInfo.IsUsed)
                {
                    // The lead starts at the circle edge, 15 from the centre, and runs outward to
                    // 70 from it. A left pin at x 660 gets a line from 645 to 590, a right pin at
                    // 740 one from 755 to 810. GetPinInfoAt marks every pin from 1 to 15 as used,
                    // so each drawn pin gets a lead.
                    AddVectorObject(new VectorLine(
                        new PointF(pin.X + (isLeftPinSet ? -15 : 15), pin.Y),
                        new PointF(pin.X + (isLeftPinSet ? -70 : 70), pin.Y))
                    { Paint = paint });
                }

                var pinShape = new VectorCircle(pin, 15)
                {
                    Paint = paint,
                };

                AddVectorObject(pinShape);

                //CANalyzer-IO uses index begining with 1    
                var pinNumberText = realPinIndex.ToString(CultureInfo.InvariantCulture);

                // The number sits 36 below the pin centre, centred both ways, and uses the same
                // paint as the circle.
                AddVectorObject(new VectorText(
                    new PointF(pin.X, pin.Y + 36),
                    pinNumberText,
                    VectorText.Alignment.Center,
                    VectorText.Alignment.Center)
                {
                    Font = ConnectorDrawingToolbox.PinNumberFont,
                    Paint = paint
                });

                // The label is anchored at the outer end of the lead: x 590 for the left column
                // and 810 for the right.
                var pinTextCenter = new PointF(pin.X + (isLeftPinSet ? -70 : 70), pin.Y);

                // The horizontal alignment flips with the column, while the vertical alignment
                // stays centred on the pin row.
                var alignment = (isLeftPinSet
                    ? VectorText.Alignment.Far
                    : VectorText.Alignment.Near);

                var device = new VectorText(pinTextCenter, pinInfo.DisplayString,
                    alignment, VectorText.Alignment.Center)
                {
                    Font = ConnectorDrawingToolbox.ConnectorFont
                };

                // Only disabled pins pass their paint (the inactive one) to the label. All other
                // labels keep VectorText's own paint.
                if (pinInfo.Mode == IOMode.Disabled)
                {
                    device.Paint = paint;
                }

                AddVectorObject(device);
            }
        }

        /// <summary>
        /// Maps a 1-based connector pin to its configuration entry. Read in display order, the
        /// digital pins come out as DigiIOPins 0 to 7, followed by PWMPin, DGND, AGND and
        /// AnalogPins 0 to 3. A number outside 1 to 15 matches no case, so the fresh PinDrawingInfo
        /// is returned as created.
        /// </summary>
        protected PinDrawingInfo GetPinInfoAt(int connectorPinIndex, IIOPiggyConfig cfg)
        {
            var result = new PinDrawingInfo();

            //CANalyzer-IO uses index begining with 1
            switch (connectorPinIndex)
            {
                // Pins 1 to 4 take the even DigiIOPins entries (0, 2, 4, 6) and pins 9 to 12 the
                // odd ones. In every signal case IsActive is true unless the mode is Disabled.
                case 1:
                    {
                        var digiPin = cfg.DigiIOPins[0];
                        result.IsUsed = true;
                        result.Name = digiPin.Name;
                        result.Mode = digiPin.Mode;
                        result.ModeString = ModeToString(result.Mode, connectorPinIndex);
                        result.IsActive = (result.Mode == IOMode.Disabled) == false;
                        break;
                    }

                case 2:
                    {
                        var digiPin = cfg.DigiIOPins[2];
                        result.IsUsed = true;
                        result.Name = digiPin.Name;
                        result.Mode = digiPin.Mode;
                        result.ModeString = ModeToString(result.Mode, connectorPinIndex);
                        result.IsActive = (result.Mode == IOMode.Disabled) == false;
                        break;
                    }

                case 3:
                    {
                        var digiPin = cfg.DigiIOPins[4];
                        result.IsUsed = true;
                        result.Name = digiPin.Name;
                        result.Mode = digiPin.Mode;
                        result.ModeString = ModeToString(result.Mode, connectorPinIndex);
                        result.IsActive = (result.Mode == IOMode.Disabled) == false;
                        break;
                    }

                case 4:
                    {
                        var digiPin = cfg.DigiIOPins[6];
                        result.IsUsed = true;
                        result.Name = digiPin.Name;
                        result.Mode = digiPin.Mode;
                        result.ModeString = ModeToString(result.Mode, connectorPinIndex);
                        result.IsActive = (result.Mode == IOMode.Disabled) == false;
                        break;
                    }

                case 5:
                    {
                        // Pin 5 is the only pin backed by PWMPin, which is why ModeToString names
                        // pin 5's modes separately.
                        var digiPin = cfg.PWMPin;
                        result.IsUsed = true;
                        result.Name = digiPin.Name;
                        result.Mode = digiPin.Mode;
                        result.ModeString = ModeToString(result.Mode, connectorPinIndex);
                        result.IsActive = (result.Mode == IOMode.Disabled) == false;
                        break;
                    }

                case 6:
                    {
                        // The ground pins, 6 here and 13 below, only set a name. Mode and
                        // ModeString keep their defaults, and both pins count as used and active.
                        result.Name = LocalStrings.AGND;
                        result.IsUsed = true;
                        result.IsActive = true;
                        break;
                    }

                case 7:
                    {
                        // The analog pins map as 14, 7, 15, 8 to AnalogPins 0, 1, 2, 3.
                        var analogPin = cfg.AnalogPins[1];
                        result.IsUsed = true;
                        result.Name = analogPin.Name;
                        result.Mode = analogPin.Mode;
                        result.ModeString = ModeToString(result.Mode, connectorPinIndex);
                        result.IsActive = (result.Mode == IOMode.Disabled) == false;
                        break;
                    }

                case 8:
                    {
                        var analogPin = cfg.AnalogPins[3];
                        result.IsUsed = true;
                        result.Name = analogPin.Name;
                        result.Mode = analogPin.Mode;
                        result.ModeString = ModeToString(result.Mode, connectorPinIndex);
                        result.IsActive = (result.Mode == IOMode.Disabled) == false;
                        break;
                    }

                case 9:
                    {
                        var digiPin = cfg.DigiIOPins[1];
                        result.IsUsed = true;
                        result.Name = digiPin.Name;
                        result.Mode = digiPin.Mode;
                        result.ModeString = ModeToString(result.Mode, connectorPinIndex);
                        result.IsActive = (result.Mode == IOMode.Disabled) == false;
                        break;
                    }

                case 10:
                    {
                        var digiPin = cfg.DigiIOPins[3];
                        result.IsUsed = true;
                        result.Name = digiPin.Name;
                        result.Mode = digiPin.Mode;
                        result.ModeString = ModeToString(result.Mode, connectorPinIndex);
                        result.IsActive = (result.Mode == IOMode.Disabled) == false;
                        break;
                    }

                case 11:
                    {
                        var digiPin = cfg.DigiIOPins[5];
                        result.IsUsed = true;
                        result.Name = digiPin.Name;
                        result.Mode = digiPin.Mode;
                        result.ModeString = ModeToString(result.Mode, connectorPinIndex);
                        result.IsActive = (result.Mode == IOMode.Disabled) == false;
                        break;
                    }

                case 12:
                    {
                        var digiPin = cfg.DigiIOPins[7];
                        result.IsUsed = true;
                        result.Name = digiPin.Name;
                        result.Mode = digiPin.Mode;
                        result.ModeString = ModeToString(result.Mode, connectorPinIndex);
                        result.IsActive = (result.Mode == IOMode.Disabled) == false;
                        break;
                    }

                case 13:
                    {
                        result.Name = LocalStrings.DGND;
                        result.IsUsed = true;
                        result.IsActive = true;
                        break;
                    }

                case 14:
                    {
                        var analogPin = cfg.AnalogPins[0];
                        result.IsUsed = true;
                        result.Name = analogPin.Name;
                        result.Mode = analogPin.Mode;
                        result.ModeString = ModeToString(result.Mode, connectorPinIndex);
                        result.IsActive = (result.Mode == IOMode.Disabled) == false;
                        break;
                    }

                case 15:
                    {
                        var analogPin = cfg.AnalogPins[2];
                        result.IsUsed = true;
                        result.Name = analogPin.Name;
                        result.Mode = analogPin.Mode;
                        result.ModeString = ModeToString(result.Mode, connectorPinIndex);
                        result.IsActive = (result.Mode == IOMode.Disabled) == false;
                        break;
                    }
            }

            return result;
        }

        /// <summary>
        /// The same IOMode names a different function depending on the connector pin. For example,
        /// Function2 gives Capture on pin 5, Output on the analog pins 7, 8, 14 and 15, Relay on
        /// pins 3, 4, 11 and 12 (DigiIOPins 4 to 7), and IoModeDisplayName_OutputPp on the
        /// remaining digital pins 1, 2, 9 and 10.
        /// </summary>
        protected string ModeToString(IOMode mode, int realPinIndex)
        {
            switch (mode)
            {
                case IOMode.Disabled:
                    {
                        return LocalStrings.IoModeDisplayName_Disabled;
                    }

                case IOMode.Function1:
                    {
                        // Function1 reads as PWM only on pin 5 and as Input on every other pin.
                        if (realPinIndex == 5)
                        {
                            return LocalStrings.IoModeDisplayName_Pwm;
                        }
                        return LocalStrings.IoModeDisplayName_Input;
                    }

                case IOMode.Function2:
                    {
                        if (realPinIndex == 5)
                        {
                            return LocalStrings.IoModeDisplayName_Capture;
                        }

                        if (realPinIndex == 7
                            || realPinIndex == 8
                            || realPinIndex == 14
                            || realPinIndex == 15)
                        {
                            return LocalStrings.IoModeDisplayName_Output;
                        }

                        if (realPinIndex == 3
                            || realPinIndex == 11
                            || realPinIndex == 4
                            || realPinIndex == 12)
                        {
                            return LocalStrings.IoModeDisplayName_Relay;
                        }

                        return LocalStrings.IoModeDisplayName_OutputPp;
                    }

                // Function3 is named the same way for every pin.
                case IOMode.Function3:
                    {
                        return LocalStrings.IoModeDisplayName_OutputOc;
                    }

                case IOMode.Function4:
                    {
                        // Pin 1 holds DigiIOPins[0], and Function4 reads as PWM only there. Every
                        // other pin gets IoModeDisplayName_OutputHold.
                        if (realPinIndex == 1)
                        {
                            return LocalStrings.IoModeDisplayName_Pwm;
                        }
                        return LocalStrings.IoModeDisplayName_OutputHold;
                    }

                default:
                    {
                        // Any mode not listed yields an empty string, so no mode name is produced.
                        return string.Empty;
                    }
            }

        }
    }
}
