/*
 * Checks the display and input rules of the common controls: how a DateTimeControl writes and
 * reads its text in relative and absolute modes, how a NumericalControl builds its value list with
 * and without intervals, and how PathUtil shortens a path to fit a pixel width.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Vector.Common;
using Vector.Common.Forms;
using Xunit;

public class RulesTests
{
    [Fact]
    public void RelativeFullTime_ReadsDaysHoursMinutesAndSeconds()
    {
        var control = new DateTimeControl { TimeDisplayMode = TimeDisplayMode.RelativeFullTime };
        using (Ui.Show(control))
        {
            // 75.5 s is 1 min and 15.5 s, so the day and hour fields read zero and the seconds
            // keep their fraction.
            control.Offset = TimeSpan.FromSeconds(75.5);
            var box = Reflect.Get<TextBox>(control, "mTextBox");
            Assert.Equal("0d 00h 01min 15.5s", box.Text);

            // Text typed in the same day, hour, minute and second format must come back as the
            // TimeSpan 1.02:03:04.
            box.Text = "1d 02h 03min 04s";
            Ui.Raise(box, "OnLeave", EventArgs.Empty);
            Assert.Equal(new TimeSpan(1, 2, 3, 4), control.Offset);
        }
    }

    [Fact]
    public void RoundUpToMs_KeepsTheMilliseconds()
    {
        var control = new DateTimeControl { TimeDisplayMode = TimeDisplayMode.RelativeSeconds, RoundUp = RoundUpMode.ToMs };
        using (Ui.Show(control))
        {
            // 12345678 ticks are 1.2345678 s; the expected text keeps three decimals, 1.234s.
            control.Offset = new TimeSpan(12345678);
            Assert.Equal("1.234s", Reflect.Get<TextBox>(control, "mTextBox").Text);
        }
    }

    [Fact]
    public void AbsoluteTime_ReadsALowercaseAfternoonSuffix()
    {
        var control = new DateTimeControl { TimeDisplayMode = TimeDisplayMode.AbsoluteDateTime };
        using (Ui.Show(control))
        {
            var box = Reflect.Get<TextBox>(control, "mTextBox");
            box.Text = "1:30 pm";
            Ui.Raise(box, "OnLeave", EventArgs.Empty);
            Assert.Equal(new TimeSpan(13, 30, 0), control.AbsoluteDateTime.TimeOfDay);
        }
    }

    [Fact]
    public void NumericalInput_TakesIntervalsOnlyWhereSupported()
    {
        var control = new NumericalControl { IsIntervalSupported = true };
        using (Ui.Show(control))
        {
            // The semicolon is taken as a separator, the range gives both of its bounds as values,
            // and the text comes back with a comma instead.
            control.Text = "1-3; 7";
            Assert.Equal(new[] { 1.0, 3.0, 7.0 }, control.Values);
            Assert.Equal("1-3, 7", control.Text);

            control.IsIntervalSupported = false;
            // With intervals switched off, a range is not taken, so no values remain.
            control.Text = "1-3";
            Assert.Empty(control.Values);
        }
    }

    [Fact]
    public void ShortenedPath_KeepsRootAndFileName()
    {
        Font font = Control.DefaultFont;
        string path = @"C:\Data\Projects\Bus\Logging\Traces\run.asc";
        // The width is that of the expected short form plus two pixels; at 2000 pixels the whole
        // path fits and comes back unchanged.
        int width = TextRenderer.MeasureText(@"C:\Data\...\run.asc", font).Width + 2;
        string shortened = PathUtil.GetShortenedPath(path, font, width, false);
        Assert.StartsWith(@"C:\Data\", shortened);
        Assert.EndsWith(@"...\run.asc", shortened);
        Assert.Equal(path, PathUtil.GetShortenedPath(path, font, 2000, false));
    }
}
