/*
 * Tests two duration controls that show time as "[dd] hh:mm:ss.fff", using the current culture's
 * time separator: aaResolutionPicker and aaTimeOffsetControl. KeyedPicker and KeyedOffset subclass
 * them so the tests can call their protected key handlers as the controls' own input would. Arrow
 * keys and typed digits change the part under the caret, and each change raises ResolutionChanged.
 * The offset control also lists predefined ranges, which differ by date mode. Picking a range
 * raises its enum value, while committing a typed value raises Custom.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using ElleLix.HistClient.Util;
using Xunit;

namespace ElleLix.HistClient.UI.Tests
{
    public class TimeControlsTests
    {
        /// <summary>The picker with its key handlers reachable, as its inner text box calls them.</summary>
        class KeyedPicker : aaResolutionPicker
        {
            /// <summary>
            /// The picker's edit is taken as its first TextBox child.
            /// </summary>
            TextBox Box => Controls.OfType<TextBox>().First();
            /// <summary>
            /// Calls the protected handler with the inner box as sender, as that box's KeyDown
            /// would.
            /// </summary>
            public void Key(Keys key) => OnTextBoxKeyDown(Box, new KeyEventArgs(key));
            public void Type(char c) => OnTextBoxKeyPress(Box, new KeyPressEventArgs(c));
        }

        /// <summary>The offset control with its key messages and events reachable.</summary>
        class KeyedOffset : aaTimeOffsetControl
        {
            public KeyedOffset(aaDateModeEnumeration mode) : base(mode) { }
            /// <summary>
            /// The key goes through WndProc as a WM_KEYDOWN message so that the control's
            /// message-level key handling runs.
            /// </summary>
            public void Key(Keys key) { var m = Message.Create(Handle, 0x100, (IntPtr)key, IntPtr.Zero); WndProc(ref m); }   // WM_KEYDOWN
            public void Type(char c) => OnKeyPress(new KeyPressEventArgs(c));
            public void Enter() => OnEnter(EventArgs.Empty);
        }

        [Fact]
        public void ResolutionPicker_ShowsDurationAndKeysChangeThePartUnderTheCaret()
        {
            // The separator is read from the current culture, so the expected text matches under
            // any culture.
            string sep = CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator;
            using (var form = new Form())
            {
                var picker = new KeyedPicker();
                form.Controls.Add(picker);
                form.Show();
                // 90061001 ms is 1 day (86400000) + 1 hour (3600000) + 1 minute (60000) + 1 second
                // (1000) + 1 ms, shown as "[01] 01:01:01.001".
                picker.Resolution = 90061001;
                Assert.Equal("[01] 01" + sep + "01" + sep + "01.001", picker.Text);

                int changed = 0;
                picker.ResolutionChanged += delegate { changed++; };
                picker.Key(Keys.Up);        // day 1 -> 2
                picker.Key(Keys.Right);
                picker.Key(Keys.Right);     // caret to the hours
                picker.Type('1');
                picker.Type('2');           // hours 01 -> 11 -> 12, caret moves on to the minutes
                picker.Key(Keys.Down);      // minutes 1 -> 0
                Assert.Equal("[02] 12" + sep + "00" + sep + "01.001", picker.Text);
                // 2 days and 12 hours is 60 hours. Adding 1 s and 1 ms gives ((60 × 3600) + 1) ×
                // 1000 + 1 = 216001001 ms.
                Assert.Equal(((2 * 24 + 12) * 60 * 60 + 1) * 1000 + 1, picker.Resolution);
                // Four changes: Up, each of the two digits, and Down. The Right presses only move
                // the caret.
                Assert.Equal(4, changed);
            }
        }

        [Fact]
        public void TimeOffset_ListsRangesPerDateModeAndTakesChosenOrTypedOffset()
        {
            string sep = CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator;
            foreach (var mode in new[] { aaDateModeEnumeration.Absolute, aaDateModeEnumeration.Relative })
            {
                using (var form = new Form())
                {
                    var offset = new KeyedOffset(mode);
                    form.Controls.Add(offset);
                    form.Show();
                    // Reads the display text of each listed range.
                    var shown = offset.Items.Cast<aaStringObjectPair>().Select(p => p.DisplayString).ToList();
                    Assert.Contains("1 hour", shown);
                    Assert.Equal(mode == aaDateModeEnumeration.Absolute ? "Current hour" : "Full period", shown.Last());
                    Assert.Equal(mode == aaDateModeEnumeration.Absolute, shown.Contains("Yesterday"));

                    var raised = new List<aaTimeRangeEnumeration>();
                    offset.ResolutionChanged += (range, fire) => raised.Add(range);
                    offset.SelectedIndex = shown.IndexOf("2 hours");
                    // Choosing a list row by index raises exactly one event, carrying that row's
                    // range.
                    Assert.Equal(aaTimeRangeEnumeration.TwoHours, Assert.Single(raised));
                    Assert.Equal(TimeSpan.FromHours(2), offset.ResolutionInTimeSpan);
                    // Resolution is in milliseconds: 2 × 3600000.
                    Assert.Equal(2 * 3600000, offset.Resolution);
                    Assert.Equal("[00] 02" + sep + "00" + sep + "00.000", offset.Text);   // the offset text, not the range's name

                    // Entering the control puts the caret on the days part.
                    offset.Enter();                            // caret on the days
                    offset.Key(Keys.Right);
                    offset.Key(Keys.Right);                    // caret to the hours
                    offset.Type('1');
                    offset.Type('3');                          // hours 02 -> 12 -> 13
                    offset.Key(Keys.Enter);
                    // Enter commits the typed 13 hours, which is not a listed range, so Custom is
                    // raised.
                    Assert.Equal(new[] { aaTimeRangeEnumeration.TwoHours, aaTimeRangeEnumeration.Custom }, raised.ToArray());
                    Assert.Equal(TimeSpan.FromHours(13), offset.ResolutionInTimeSpan);

                    // With the list dropped down, keys move the list selection instead of editing
                    // the text. The test expects that row to be FourHours.
                    offset.DroppedDown = true;                 // on the open list one Down moves one row and Enter takes it
                    offset.Key(Keys.Down);
                    offset.Key(Keys.Enter);
                    Assert.Equal(aaTimeRangeEnumeration.FourHours, raised.Last());
                    Assert.Equal(4 * 3600000, offset.Resolution);

                    // A one-digit day count keeps the parts in place however often it is set.
                    offset.ResolutionInTimeSpan = new TimeSpan(3, 4, 5, 6, 7);
                    // Setting the same value a second time checks that the parts stay in place
                    // when the value is set again.
                    offset.ResolutionInTimeSpan = new TimeSpan(3, 4, 5, 6, 7);
                    string dd, hh, mi, ss, ms;
                    offset.GetPartsOfTimeOffsetControl(out dd, out hh, out mi, out ss, out ms);
                    // The day count is unpadded ("3"), while hours, minutes and seconds have two
                    // digits and milliseconds three.
                    Assert.Equal(new[] { "3", "04", "05", "06", "007" }, new[] { dd, hh, mi, ss, ms });
                }
            }
        }
    }
}
