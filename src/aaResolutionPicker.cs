/*
 * Edits a non-negative duration held as an int count of milliseconds, shown as "[DD] HH:MM:SS.mmm"
 * with the current culture's time separator. SetTextFromResolution renders the stored total into
 * that text, and ExtractResolutionFromText parses it back, so the text is the working copy and the
 * Resolution getter re-reads it on each call. One field is active at a time. Mouse clicks, arrow
 * keys and typed digits move the caret and pick that field, while the spin buttons and Up/Down
 * keys step it with wrap-around. Each step and typed digit is checked by ResolutionWithinBounds so
 * the total cannot wrap past int range. ResolutionChanged is raised after edits that change the
 * text (when FireOnTextChange is set), and on Return or on leaving the control when the text
 * differs from its value on entry.
 */
#region

using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.Windows.Forms;

#endregion

namespace ElleLix.HistClient.UI
{
    /// <summary>
    /// Derives from UpDownBase, which supplies the edit box and spin buttons; UpButton, DownButton
    /// and the text box key hooks are overridden so all editing goes through this class.
    /// </summary>
    public class aaResolutionPicker : UpDownBase
    {

        /// <summary>
        /// Milliseconds per day, hour, minute and second, used both to split the stored total into
        /// fields and to add them back up.
        /// </summary>
        private const int MILLISECONDS_IN_A_DAY = 86400000;
        private const int MILLISECONDS_IN_AN_HOUR = 3600000;
        private const int MILLISECONDS_IN_A_MINUTE = 60000;
        private const int MILLISECONDS_IN_A_SECOND = 1000;

        /// <summary>
        /// Zero-based index where each field starts in "[DD] HH:MM:SS.mmm": '[' at 0, days at 1-2,
        /// hours at 5-6, minutes at 8-9, seconds at 11-12, milliseconds at 14-16, giving a
        /// 17-character text. These offsets match the rendered text only when the culture's time
        /// separator is a single character.
        /// </summary>
        private const int DAYPOSITIONLEFT = 1;
        private const int HOURPOSITIONLEFT = 5;
        private const int MINUTEPOSITIONLEFT = 8;
        private const int SECONDPOSITIONLEFT = 11;
        private const int MILLISECONDPOSITIONLEFT = 14;

        /// <summary>
        /// Largest value each field accepts when stepped or typed. The day limit of 24 matches the
        /// most whole days an int of milliseconds can hold, since int.MaxValue is 24 days
        /// 20:31:23.647.
        /// </summary>
        private const int DAYMAX = 24;
        private const int HOURMAX = 23;
        private const int MINUTEMAX = 59;
        private const int SECONDMAX = 59;
        private const int MILLISECONDMAX = 999;

        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private Container components = null;
        /// <summary>
        /// Stored duration in milliseconds. It is refreshed from the text only when
        /// ExtractResolutionFromText runs (Resolution getter, OnLeave), so between those calls it
        /// can lag behind what is displayed.
        /// </summary>
        private int m_iResolution;
        /// <summary>
        /// Field that arrow keys, spin buttons and typed digits act on; kept in step with the caret
        /// by the key handler and FixSelectionFromMouseActivity.
        /// </summary>
        private EnumActiveResolutionPart m_eActiveResolutionPart;
        /// <summary>
        /// When false, spin and typing changes raise no event; Return and leaving the control still
        /// raise ResolutionChanged if the text differs from m_TextOnEnter.
        /// </summary>
        private bool m_bFireOnTextChange;
        /// <summary>
        /// Baseline text captured on entering the control and after each Return; comparing against
        /// it decides whether Return or leaving raises ResolutionChanged.
        /// </summary>
        private string m_TextOnEnter;

        /// <summary>
        /// Sender is always this control; args is null for spin and typing changes, but carries the
        /// key or leave event args for Return and OnLeave.
        /// </summary>
        public delegate void ResolutionChangedDelegate(object sender, EventArgs args);
        public event ResolutionChangedDelegate ResolutionChanged;

        /// <summary>
        /// Starts at zero milliseconds with the day field active; the text itself is not rendered
        /// until OnCreateControl or OnEnter.
        /// </summary>
        public aaResolutionPicker()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            m_iResolution = 0;
            m_eActiveResolutionPart = EnumActiveResolutionPart.Day;
            // Set through the property, so change events fire by default.
            FireOnTextChange = true;
            TextAlign = HorizontalAlignment.Right;
        }


        /// <summary>
        /// Fields in display order, left to right; Day = 0 is the default active part.
        /// </summary>
        private enum EnumActiveResolutionPart
        {
            Day = 0,
            Hour,
            Minute,
            Second,
            Millisecond
        }

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            //don't allow listeners to continue to listen to this
            ResolutionChanged = null;

            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }

        #endregion

        #region Button Events

        /// <summary>
        /// Left empty so the base class never rewrites the text; rendering is done only by
        /// SetTextFromResolution and the handlers below.
        /// </summary>
        protected override void UpdateEditText()
        {
        }

        /// <summary>
        /// Steps the active field up by one. The field's digits are parsed and incremented only if
        /// ResolutionWithinBounds accepts the new total, and the field wraps to 0 once at its max.
        /// For example, hours "23" become "00", and at 24 days the hours stop at 20 because 21
        /// would push the total past int.MaxValue. The new digits are spliced back at the same
        /// offset, and the caret is parked at the field's start.
        /// </summary>
        public override void UpButton()
        {
            var s = Text;
            // Snapshot used to detect whether the step changed anything, since a rejected
            // increment leaves the text as it was.
            var old = s;
            int i = 0;

            switch (m_eActiveResolutionPart)
            {
                case EnumActiveResolutionPart.Day:
                    s = s.Substring(DAYPOSITIONLEFT, 2);
                    i = Convert.ToInt32(s);
                    // A value at or above the max, such as 24 days, skips the increment and wraps
                    // to 0.
                    if (i < DAYMAX)
                    {
                        if (ResolutionWithinBounds(i + 1, EnumActiveResolutionPart.Day))
                            ++i;
                    }
                    else
                    {
                        i = 0;
                    }
                    s = i.ToString("00");
                    // Keeps everything before the field, inserts the two new digits and keeps
                    // everything after them, so separators and other fields are untouched.
                    Text = Text.Substring(0, DAYPOSITIONLEFT) + s + Text.Substring(DAYPOSITIONLEFT + s.Length);
                    // A zero-length selection puts the caret on the field's first digit without
                    // highlighting text.
                    Select(DAYPOSITIONLEFT, 0);
                    break;

                case EnumActiveResolutionPart.Hour:
                    s = s.Substring(HOURPOSITIONLEFT, 2);
                    i = Convert.ToInt32(s);
                    if (i < HOURMAX)
                    {
                        if (ResolutionWithinBounds(i + 1, EnumActiveResolutionPart.Hour))
                            ++i;
                    }
                    else
                    {
                        i = 0;
                    }
                    s = i.ToString("00");
                    Text = Text.Substring(0, HOURPOSITIONLEFT) + s + Text.Substring(HOURPOSITIONLEFT + s.Length);
                    Select(HOURPOSITIONLEFT, 0);
                    break;

                case EnumActiveResolutionPart.Minute:
                    s = s.Substring(MINUTEPOSITIONLEFT, 2);
                    i = Convert.ToInt32(s);
                    if (i < MINUTEMAX)
                    {
                        if (ResolutionWithinBounds(i + 1, EnumActiveResolutionPart.Minute))
                            ++i;
                    }
                    else
                    {
                        i = 0;
                    }
                    s = i.ToString("00");
                    Text = Text.Substring(0, MINUTEPOSITIONLEFT) + s + Text.Substring(MINUTEPOSITIONLEFT + s.Length);
                    Select(MINUTEPOSITIONLEFT, 0);
                    break;

                case EnumActiveResolutionPart.Second:
                    s = s.Substring(SECONDPOSITIONLEFT, 2);
                    i = Convert.ToInt32(s);
                    if (i < SECONDMAX)
                    {
                        if (ResolutionWithinBounds(i + 1, EnumActiveResolutionPart.Second))
                            ++i;
                    }
                    else
                    {
                        i = 0;
                    }
                    s = i.ToString("00");
                    Text = Text.Substring(0, SECONDPOSITIONLEFT) + s + Text.Substring(SECONDPOSITIONLEFT + s.Length);
                    Select(SECONDPOSITIONLEFT, 0);
                    break;

                case EnumActiveResolutionPart.Millisecond:
                    // Milliseconds are the only three-digit field, hence length 3 and the "000"
                    // format.
                    s = s.Substring(MILLISECONDPOSITIONLEFT, 3);
                    i = Convert.ToInt32(s);
                    if (i < MILLISECONDMAX)
                    {
                        if (ResolutionWithinBounds(i + 1, EnumActiveResolutionPart.Millisecond))
                            ++i;
                    }
                    else
                    {
                        i = 0;
                    }
                    s = i.ToString("000");
                    // Milliseconds end the text, so nothing follows the three new digits.
                    Text = Text.Substring(0, MILLISECONDPOSITIONLEFT) + s;
                    Select(MILLISECONDPOSITIONLEFT, 0);
                    break;
            }
            // Raised only when enabled and the text really changed, so a rejected or no-op step
            // stays silent.
            if (m_bFireOnTextChange && Text.CompareTo(old) != 0)
                FireResolutionChanged(this, null);
        }


        /// <summary>
        /// Steps the active field down by one. A field at 0 wraps to its max only if that max keeps
        /// the total within int range; otherwise it stays at 0. For example, days "00" become "24"
        /// only when the other fields add up to no more than 20:31:23.647.
        /// </summary>
        public override void DownButton()
        {
            var s = Text;
            var old = s;
            int i = 0;

            switch (m_eActiveResolutionPart)
            {
                case EnumActiveResolutionPart.Day:
                    s = s.Substring(DAYPOSITIONLEFT, 2);
                    i = Convert.ToInt32(s);
                    if (i > 0)
                    {
                        --i;
                    }
                    else if (ResolutionWithinBounds(DAYMAX, EnumActiveResolutionPart.Day))
                    {
                        i = DAYMAX;
                    }
                    s = i.ToString("00");
                    Text = Text.Substring(0, DAYPOSITIONLEFT) + s + Text.Substring(DAYPOSITIONLEFT + s.Length);
                    Select(DAYPOSITIONLEFT, 0);
                    break;

                case EnumActiveResolutionPart.Hour:
                    s = s.Substring(HOURPOSITIONLEFT, 2);
                    i = Convert.ToInt32(s);
                    if (i > 0)
                    {
                        --i;
                    }
                    else if (ResolutionWithinBounds(HOURMAX, EnumActiveResolutionPart.Hour))
                    {
                        i = HOURMAX;
                    }
                    s = i.ToString("00");
                    Text = Text.Substring(0, HOURPOSITIONLEFT) + s + Text.Substring(HOURPOSITIONLEFT + s.Length);
                    Select(HOURPOSITIONLEFT, 0);
                    break;

                case EnumActiveResolutionPart.Minute:
                    s = s.Substring(MINUTEPOSITIONLEFT, 2);
                    i = Convert.ToInt32(s);
                    if (i > 0)
                    {
                        --i;
                    }
                    else if (ResolutionWithinBounds(MINUTEMAX, EnumActiveResolutionPart.Minute))
                    {
                        i = MINUTEMAX;
                    }
                    s = i.ToString("00");
                    Text = Text.Substring(0, MINUTEPOSITIONLEFT) + s + Text.Substring(MINUTEPOSITIONLEFT + s.Length);
                    Select(MINUTEPOSITIONLEFT, 0);
                    break;

                case EnumActiveResolutionPart.Second:
                    s = s.Substring(SECONDPOSITIONLEFT, 2);
                    i = Convert.ToInt32(s);
                    if (i > 0)
                    {
                        --i;
                    }
                    else if (ResolutionWithinBounds(SECONDMAX, EnumActiveResolutionPart.Second))
                    {
                        i = SECONDMAX;
                    }
                    s = i.ToString("00");
                    Text = Text.Substring(0, SECONDPOSITIONLEFT) + s + Text.Substring(SECONDPOSITIONLEFT + s.Length);
                    Select(SECONDPOSITIONLEFT, 0);
                    break;

                case EnumActiveResolutionPart.Millisecond:
                    s = s.Substring(MILLISECONDPOSITIONLEFT, 3);
                    i = Convert.ToInt32(s);
                    if (i > 0)
                    {
                        --i;
                    }
                    else if (ResolutionWithinBounds(MILLISECONDMAX, EnumActiveResolutionPart.Millisecond))
                    {
                        i = MILLISECONDMAX;
                    }
                    s = i.ToString("000");
                    Text = Text.Substring(0, MILLISECONDPOSITIONLEFT) + s;

                    Select(MILLISECONDPOSITIONLEFT, 0);
                    break;
            }
            if (m_bFireOnTextChange && Text.CompareTo(old) != 0)
                FireResolutionChanged(this, null);
        }

        #endregion

        /// <summary>
        /// Total duration in milliseconds.
        /// </summary>
        public int Resolution
        {
            get
            {
                // The getter re-parses the text first, so typed or spun edits are returned even
                // before the control loses focus.
                ExtractResolutionFromText();
                return m_iResolution;
            }

            set
            {
                // Negative values are ignored and leave the current duration and text unchanged.
                if (value < 0) return;
                m_iResolution = value;
                // Re-renders the text and resets the caret to the day field, as OnCreateControl
                // does.
                SetTextFromResolution();
                m_eActiveResolutionPart = EnumActiveResolutionPart.Day;
                Select(DAYPOSITIONLEFT, 0);
            }
        }

        /// <summary>
        /// Wraps m_bFireOnTextChange; Return and leaving the control raise the event whatever its
        /// value.
        /// </summary>
        public bool FireOnTextChange
        {
            get => m_bFireOnTextChange;
            set => m_bFireOnTextChange = value;
        }

        /// <summary>
        /// Returns whether the duration stays non-negative if field ePart held iPart and every
        /// other field kept its current text value. The sum uses plain int arithmetic, so a total
        /// past int.MaxValue wraps negative in the default unchecked context and is rejected. For
        /// example, 24 days plus 21 hours is 2,149,200,000, which wraps, so the result is false.
        /// </summary>
        private bool ResolutionWithinBounds(int iPart, EnumActiveResolutionPart ePart)
        {
            //collect all the values
            int iDays = Convert.ToInt32(Text.Substring(DAYPOSITIONLEFT, 2));
            int iHours = Convert.ToInt32(Text.Substring(HOURPOSITIONLEFT, 2));
            int iMinutes = Convert.ToInt32(Text.Substring(MINUTEPOSITIONLEFT, 2));
            int iSeconds = Convert.ToInt32(Text.Substring(SECONDPOSITIONLEFT, 2));
            int iMilliseconds = Convert.ToInt32(Text.Substring(MILLISECONDPOSITIONLEFT, 3));
            int i = 0;


            // Only the slot named by ePart takes iPart; the others use the values parsed from the
            // current Text.
            switch (ePart)
            {
                case EnumActiveResolutionPart.Day:
                    i = iPart * MILLISECONDS_IN_A_DAY + iHours * MILLISECONDS_IN_AN_HOUR +
                        iMinutes * MILLISECONDS_IN_A_MINUTE + iSeconds * MILLISECONDS_IN_A_SECOND + iMilliseconds;
                    break;

                case EnumActiveResolutionPart.Hour:
                    i = iDays * MILLISECONDS_IN_A_DAY + iPart * MILLISECONDS_IN_AN_HOUR +
                        iMinutes * MILLISECONDS_IN_A_MINUTE + iSeconds * MILLISECONDS_IN_A_SECOND + iMilliseconds;
                    break;

                case EnumActiveResolutionPart.Minute:
                    i = iDays * MILLISECONDS_IN_A_DAY + iHours * MILLISECONDS_IN_AN_HOUR +
                        iPart * MILLISECONDS_IN_A_MINUTE + iSeconds * MILLISECONDS_IN_A_SECOND + iMilliseconds;
                    break;

                case EnumActiveResolutionPart.Second:
                    i = iDays * MILLISECONDS_IN_A_DAY + iHours * MILLISECONDS_IN_AN_HOUR +
                        iMinutes * MILLISECONDS_IN_A_MINUTE + iPart * MILLISECONDS_IN_A_SECOND + iMilliseconds;
                    break;

                case EnumActiveResolutionPart.Millisecond:
                    i = iDays * MILLISECONDS_IN_A_DAY + iHours * MILLISECONDS_IN_AN_HOUR +
                        iMinutes * MILLISECONDS_IN_A_MINUTE + iSeconds * MILLISECONDS_IN_A_SECOND + iPart;
                    break;
            }
            return i >= 0;
        }

        /// <summary>
        /// Splits m_iResolution into fields by repeated division and remainder, then writes the
        /// full text. For example, 90,061,001 ms gives 1 day, 1 h, 1 min, 1 s and 1 ms, shown as
        /// "[01] 01:01:01.001" with a ':' separator. Any non-negative int yields at most 24 days,
        /// so the day field stays two digits.
        /// </summary>
        private void SetTextFromResolution()
        {
            int iDays;
            int iHours;
            int iMinutes;
            int iSeconds;
            var iMilliseconds = 0;

            int i = m_iResolution;

            iDays = i / MILLISECONDS_IN_A_DAY;
            i = i - iDays * MILLISECONDS_IN_A_DAY;

            iHours = i / MILLISECONDS_IN_AN_HOUR;
            i = i - iHours * MILLISECONDS_IN_AN_HOUR;

            iMinutes = i / MILLISECONDS_IN_A_MINUTE;
            i = i - iMinutes * MILLISECONDS_IN_A_MINUTE;

            iSeconds = i / MILLISECONDS_IN_A_SECOND;
            iMilliseconds = i - iSeconds * MILLISECONDS_IN_A_SECOND;
            // Read on each render, so the shown separator follows the culture current at that
            // moment.
            var sSeperator = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator;
            var sText = "[" + iDays.ToString("00") + "] " + iHours.ToString("00") + sSeperator + iMinutes.ToString("00") +
                        sSeperator + iSeconds.ToString("00") + "." + iMilliseconds.ToString("000");
            Text = sText;
        }

        /// <summary>
        /// Inverse of SetTextFromResolution: reads each field at its fixed offset and stores the
        /// millisecond total in m_iResolution. Convert.ToInt32 throws FormatException if a slice is
        /// not numeric.
        /// </summary>
        private void ExtractResolutionFromText()
        {
            //collect all the values
            int iDays = Convert.ToInt32(Text.Substring(DAYPOSITIONLEFT, 2));
            int iHours = Convert.ToInt32(Text.Substring(HOURPOSITIONLEFT, 2));
            int iMinutes = Convert.ToInt32(Text.Substring(MINUTEPOSITIONLEFT, 2));
            int iSeconds = Convert.ToInt32(Text.Substring(SECONDPOSITIONLEFT, 2));
            int iMilliseconds = Convert.ToInt32(Text.Substring(MILLISECONDPOSITIONLEFT, 3));
            m_iResolution = iDays * MILLISECONDS_IN_A_DAY + iHours * MILLISECONDS_IN_AN_HOUR +
                            iMinutes * MILLISECONDS_IN_A_MINUTE + iSeconds * MILLISECONDS_IN_A_SECOND + iMilliseconds;
        }

        /// <summary>
        /// Maps the caret position after a mouse action to the field it falls in and snaps the
        /// caret onto that field. Positions up to one past each field's start belong to that field,
        /// so a caret on the separator or bracket before a field moves to that field's first digit.
        /// For example, caret 7 (just after the hours) becomes Minute at 8, and caret 3 becomes
        /// Hour at 5.
        /// </summary>
        private void FixSelectionFromMouseActivity()
        {
            // The cast expects the focused child to be a TextBox; with no active child there is
            // nothing to adjust.
            var textBox = (TextBox) ActiveControl;
            if (textBox == null) return;

            int i = textBox.SelectionStart;
            //we're in the Day section
            if (i <= DAYPOSITIONLEFT + 1)
            {
                m_eActiveResolutionPart = EnumActiveResolutionPart.Day;

                // A click on the leading '[' snaps to the first day digit.
                if (i < DAYPOSITIONLEFT) i = DAYPOSITIONLEFT;
            }
            else if (i <= HOURPOSITIONLEFT + 1)
            {
                m_eActiveResolutionPart = EnumActiveResolutionPart.Hour;

                if (i < HOURPOSITIONLEFT) i = HOURPOSITIONLEFT;
            }
            else if (i <= MINUTEPOSITIONLEFT + 1)
            {
                m_eActiveResolutionPart = EnumActiveResolutionPart.Minute;

                if (i < MINUTEPOSITIONLEFT) i = MINUTEPOSITIONLEFT;
            }
            else if (i <= SECONDPOSITIONLEFT + 1)
            {
                m_eActiveResolutionPart = EnumActiveResolutionPart.Second;

                if (i < SECONDPOSITIONLEFT) i = SECONDPOSITIONLEFT;
            }
            else if (i <= MILLISECONDPOSITIONLEFT + 3)
            {
                m_eActiveResolutionPart = EnumActiveResolutionPart.Millisecond;

                if (i < MILLISECONDPOSITIONLEFT) i = MILLISECONDPOSITIONLEFT;
            }
            // The caret is re-placed even when unchanged, which collapses any drag selection to a
            // point.
            Select(i, 0);
        }

        ////////////////////////////////////////////////////////////////////
        // Event Handlers
        ////////////////////////////////////////////////////////////////////
        //////////////////////////////////////////////////////////////////// 
        protected override void OnTextBoxKeyDown(object source, KeyEventArgs e)
        {
            // Delete is swallowed so characters cannot be removed from the fixed layout; a press
            // of the Ctrl key itself is swallowed too.
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.ControlKey)
            {
                e.Handled = true;
                return;
            }

            //get the current selection point
            int i = ((TextBox) source).SelectionStart;

            switch (e.KeyCode)
            {
                // Return commits the edit. It raises ResolutionChanged if the text differs from
                // the baseline, regardless of FireOnTextChange, then moves the baseline so a later
                // leave does not raise the event again for the same edit.
                case Keys.Return:
                    if (Text.CompareTo(m_TextOnEnter) != 0) FireResolutionChanged(this, e);
                    m_TextOnEnter = Text;
                    e.Handled = true;
                    break;

                case Keys.Home:
                    m_eActiveResolutionPart = EnumActiveResolutionPart.Day;
                    Select(DAYPOSITIONLEFT, 0);
                    e.Handled = true;
                    break;

                case Keys.End:
                    m_eActiveResolutionPart = EnumActiveResolutionPart.Millisecond;
                    // 17 is the text length, so the caret goes after the last millisecond digit.
                    Select(17, 0);
                    e.Handled = true;
                    break;

                // Left moves the caret to the start of the current field, or from a field's start
                // to the second digit of the previous field. In milliseconds it steps one
                // character at a time, and at the start of the day field it stays put.
                case Keys.Left:
                    switch (m_eActiveResolutionPart)
                    {
                        case EnumActiveResolutionPart.Day:

                            if (i > DAYPOSITIONLEFT)
                            {
                                Select(DAYPOSITIONLEFT, 0);
                            }

                            break;

                        case EnumActiveResolutionPart.Hour:
                            if (i > HOURPOSITIONLEFT)
                            {
                                Select(HOURPOSITIONLEFT, 0);
                            }
                            else
                            {
                                m_eActiveResolutionPart = EnumActiveResolutionPart.Day;
                                // Lands on the last day digit, where Right leaves the caret just
                                // before crossing into hours.
                                Select(DAYPOSITIONLEFT + 1, 0);
                            }
                            break;

                        case EnumActiveResolutionPart.Minute:
                            if (i > MINUTEPOSITIONLEFT)
                            {
                                Select(MINUTEPOSITIONLEFT, 0);
                            }
                            else
                            {
                                m_eActiveResolutionPart = EnumActiveResolutionPart.Hour;
                                Select(HOURPOSITIONLEFT + 1, 0);
                            }
                            break;

                        case EnumActiveResolutionPart.Second:
                            if (i > SECONDPOSITIONLEFT)
                            {
                                Select(SECONDPOSITIONLEFT, 0);
                            }
                            else
                            {
                                m_eActiveResolutionPart = EnumActiveResolutionPart.Minute;
                                Select(MINUTEPOSITIONLEFT + 1, 0);
                            }
                            break;

                        case EnumActiveResolutionPart.Millisecond:
                            if (i > MILLISECONDPOSITIONLEFT)
                            {
                                Select(i - 1, 0);
                            }
                            else
                            {
                                m_eActiveResolutionPart = EnumActiveResolutionPart.Second;
                                Select(SECONDPOSITIONLEFT + 1, 0);
                            }
                            break;
                    }
                    e.Handled = true;
                    break;

                // Right mirrors Left: first to the field's second digit, then to the next field's
                // start. In milliseconds it steps one character at a time, up to position 17.
                case Keys.Right:
                    switch (m_eActiveResolutionPart)
                    {
                        case EnumActiveResolutionPart.Day:
                            if (i < DAYPOSITIONLEFT + 1)
                            {
                                Select(DAYPOSITIONLEFT + 1, 0);
                            }
                            else
                            {
                                m_eActiveResolutionPart = EnumActiveResolutionPart.Hour;
                                Select(HOURPOSITIONLEFT, 0);
                            }
                            break;

                        case EnumActiveResolutionPart.Hour:
                            if (i < HOURPOSITIONLEFT + 1)
                            {
                                Select(HOURPOSITIONLEFT + 1, 0);
                            }
                            else
                            {
                                m_eActiveResolutionPart = EnumActiveResolutionPart.Minute;
                                Select(MINUTEPOSITIONLEFT, 0);
                            }
                            break;

                        case EnumActiveResolutionPart.Minute:
                            if (i < MINUTEPOSITIONLEFT + 1)
                            {
                                Select(MINUTEPOSITIONLEFT + 1, 0);
                            }
                            else
                            {
                                m_eActiveResolutionPart = EnumActiveResolutionPart.Second;
                                Select(SECONDPOSITIONLEFT, 0);
                            }
                            break;

                        case EnumActiveResolutionPart.Second:
                            if (i < SECONDPOSITIONLEFT + 1)
                            {
                                Select(SECONDPOSITIONLEFT + 1, 0);
                            }
                            else
                            {
                                m_eActiveResolutionPart = EnumActiveResolutionPart.Millisecond;
                                Select(MILLISECONDPOSITIONLEFT, 0);
                            }
                            break;

                        case EnumActiveResolutionPart.Millisecond:
                            if (i < 17)
                            {
                                Select(i + 1, 0);
                            }
                            break;
                    }
                    e.Handled = true;
                    break;

                // Up and Down reuse the spin-button logic, so keyboard and mouse stepping behave
                // the same.
                case Keys.Up:
                    UpButton();
                    e.Handled = true;
                    break;

                case Keys.Down:
                    DownButton();
                    e.Handled = true;
                    break;
            }
        }


        /// <summary>
        /// Implements overwrite typing. Every key press is marked handled so the text box never
        /// inserts it, and only digits are applied here. The digit replaces the character under the
        /// caret in a copy of the text, and the copy becomes Text only if the active field's new
        /// value is within its max and passes ResolutionWithinBounds. The caret advances either
        /// way.
        /// </summary>
        protected override void OnTextBoxKeyPress(object source, KeyPressEventArgs e)
        {
            // Marked handled up front, so returning early for non-digits, Backspace included,
            // discards them.
            e.Handled = true;
            var textBox = (TextBox) source;
            var c = e.KeyChar;
            //just ignore certain keys
            if (!char.IsDigit(c))
            {
                return;
            }
            var i = textBox.SelectionStart;
            // With the caret at the end there is no character to overwrite.
            if (i >= Text.Length)
                return;
            var text = Text;
            var old = text;
            int iPartValue = 0;
            //remove the character at the cursor
            text = text.Remove(i, 1);
            //replace it with the character being typed
            var cs = c.ToString();
            text = text.Substring(0, i) + cs + text.Substring(i);

            // The bound keeps the advanced caret within the 17-character text.
            if (i < MILLISECONDPOSITIONLEFT + 3)
            {
                i = i + 1;
            }
            switch (m_eActiveResolutionPart)
            {
                case EnumActiveResolutionPart.Day:
                    iPartValue = Convert.ToInt32(text.Substring(DAYPOSITIONLEFT, 2));
                    // A rejected digit, such as 3 in the tens place giving 30 days, leaves Text
                    // unchanged. ResolutionWithinBounds reads the other fields from the current
                    // Text, which matches the copy outside this field.
                    if (iPartValue <= DAYMAX && ResolutionWithinBounds(iPartValue, EnumActiveResolutionPart.Day))
                    {
                        Text = text;
                    }

                    // Once the caret passes the field's second digit, the next field becomes
                    // active and the caret jumps over the separator to its start. For example,
                    // typing 1 then 2 at position 1 makes days 12 and moves the caret to the hours
                    // at 5.
                    if (i > DAYPOSITIONLEFT + 1)
                    {
                        m_eActiveResolutionPart = EnumActiveResolutionPart.Hour;
                    }
                    else
                    {
                        break;
                    }

                    i = HOURPOSITIONLEFT;
                    break;

                case EnumActiveResolutionPart.Hour:
                    iPartValue = Convert.ToInt32(text.Substring(HOURPOSITIONLEFT, 2));
                    if (iPartValue <= HOURMAX && ResolutionWithinBounds(iPartValue, EnumActiveResolutionPart.Hour))
                    {
                        Text = text;
                    }

                    if (i > HOURPOSITIONLEFT + 1)
                    {
                        m_eActiveResolutionPart = EnumActiveResolutionPart.Minute;
                    }
                    else
                    {
                        break;
                    }

                    i = MINUTEPOSITIONLEFT;
                    break;

                case EnumActiveResolutionPart.Minute:
                    iPartValue = Convert.ToInt32(text.Substring(MINUTEPOSITIONLEFT, 2));
                    if (iPartValue <= MINUTEMAX && ResolutionWithinBounds(iPartValue, EnumActiveResolutionPart.Minute))
                    {
                        Text = text;
                    }
                    if (i > MINUTEPOSITIONLEFT + 1)
                    {
                        m_eActiveResolutionPart = EnumActiveResolutionPart.Second;
                    }
                    else
                    {
                        break;
                    }
                    i = SECONDPOSITIONLEFT;
                    break;

                case EnumActiveResolutionPart.Second:
                    iPartValue = Convert.ToInt32(text.Substring(SECONDPOSITIONLEFT, 2));
                    if (iPartValue <= SECONDMAX && ResolutionWithinBounds(iPartValue, EnumActiveResolutionPart.Second))
                    {
                        Text = text;
                    }
                    if (i > SECONDPOSITIONLEFT + 1)
                    {
                        m_eActiveResolutionPart = EnumActiveResolutionPart.Millisecond;
                    }
                    else
                    {
                        break;
                    }
                    i = MILLISECONDPOSITIONLEFT;
                    break;

                // Milliseconds are the last field, so there is no next field; the caret just
                // advances.
                case EnumActiveResolutionPart.Millisecond:
                    iPartValue = Convert.ToInt32(text.Substring(MILLISECONDPOSITIONLEFT, 3));
                    if (iPartValue <= MILLISECONDMAX &&
                        ResolutionWithinBounds(iPartValue, EnumActiveResolutionPart.Millisecond))
                    {
                        Text = text;
                    }
                    break;
            }
            Select(i, 0);
            // Raised only when enabled and a digit was accepted, since a rejected digit leaves
            // Text equal to the snapshot.
            if (m_bFireOnTextChange && Text.CompareTo(old) != 0) FireResolutionChanged(this, null);
        }


        /// <summary>
        /// On focus entry the text is re-rendered from the stored total and recorded as the
        /// baseline for Return and OnLeave.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            SetTextFromResolution();
            m_TextOnEnter = Text;
            base.OnEnter(e);
        }


        protected override void OnLeave(EventArgs e)
        {
            // Parses the text so m_iResolution holds the edited value before listeners are told.
            // The comparison that follows ignores FireOnTextChange, so leaving raises the event
            // even when that flag is off.
            ExtractResolutionFromText();
            //save this off so that if people were using the control and then
            //tabbed away to the next the event gets fired.
            if (string.Compare(Text, m_TextOnEnter, StringComparison.OrdinalIgnoreCase) != 0)
                FireResolutionChanged(this, e);
            base.OnLeave(e);
        }

        /// <summary>
        /// Code access security attributes: the UI permission for all windows is asserted and the
        /// "Execution" permission set is demanded for this handler.
        /// </summary>
        [UIPermissionAttribute(SecurityAction.Assert, Window = UIPermissionWindow.AllWindows)]
        [PermissionSet(SecurityAction.Demand, Name = "Execution")]
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A right click takes focus explicitly before the caret is snapped.
            if (e.Button == MouseButtons.Right) Focus();
            // Runs on both press and release so the active field follows wherever the caret ends
            // up.
            FixSelectionFromMouseActivity();
            base.OnMouseDown(e);
        }


        protected override void OnMouseUp(MouseEventArgs e)
        {
            FixSelectionFromMouseActivity();
            base.OnMouseUp(e);
        }

        protected override void OnCreateControl()
        {
            // First render of the text from the stored total, with the day field active.
            SetTextFromResolution();
            m_eActiveResolutionPart = EnumActiveResolutionPart.Day;
            //don't add a context menu
            Select(DAYPOSITIONLEFT, 0);
            ContextMenu = new ContextMenu();
            base.OnCreateControl();
        }

        #region fireevents

        /// <summary>
        /// The null-conditional invoke makes raising with no subscribers a no-op; because Dispose
        /// clears the event, nothing fires after disposal.
        /// </summary>
        private void FireResolutionChanged(object sender, EventArgs e)
        {
            ResolutionChanged?.Invoke(sender, e);
        }

        #endregion
    }
}
