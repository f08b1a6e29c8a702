/*
 * Implements a ComboBox in which a duration is typed and stepped field by field in the bracketed
 * form "[days] hh:mm:ss.fff", or picked from a localized list of predefined ranges. The duration
 * is held twice: as a tick count in m_iResolutionInTicks and as text in m_RetainedText.
 * SetTextFromResolution turns ticks into text, and ExtractResolutionFromText turns text back into
 * ticks. Key, mouse and focus overrides move the caret between five parts, tracked in
 * m_eActiveResolutionPart, and recompute each part's offset from the current width of the day
 * digits before they index the text. A list choice is held in m_SelectedValue until the ForeColor
 * getter applies it to the visible text, and changes reach other components through the
 * ResolutionChanged, EnteredTimeOffsetControl and LeftTimeOffsetControl events.
 */
#define TRACE

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Security.Permissions;
using System.Globalization;
using System.Runtime.InteropServices;

using ElleLix.Diagnostics;
using ElleLix.HistClient.Util;

namespace ElleLix.HistClient.UI
{
    /// <summary>
    /// Summary description for aaTimeOffsetControl.
    /// </summary>
    [ComVisible(false)]
    public class aaTimeOffsetControl : ComboBox
    {
        #region Constants

        //Total number of ticks in a day 
        private const long TICKS_IN_A_DAY = 864000000000;

        //Total number of ticks in an hour 
        private const long TICKS_IN_AN_HOUR = 36000000000;

        //Total number of ticks in a minute 
        private const long TICKS_IN_A_MINUTE = 600000000;

        //Total number of ticks in a second 
        private const long TICKS_IN_A_SECOND = 10000000;

        //Total number of ticks in a millisecond
        private const long TICKS_IN_A_MILLISEC = 10000;

        //The left position (in the control) of the day portion.
        private int DAYPOSITIONLEFT;

        //The left position (in the control) of the hour portion.
        private int HOURPOSITIONLEFT;

        //The left position (in the control) of the minute portion.
        private int MINUTEPOSITIONLEFT;

        //The left position (in the control) of the second portion.
        private int SECONDPOSITIONLEFT;

        //The left position (in the control) of the millisecond portion.
        private int MILLISECONDPOSITIONLEFT;

        //Maximum value for the day portion.
        private const long DAYMAX = 10675199;

        //Maximum value for the hour portion.
        private const long HOURMAX = 23;

        //Maximum value for the minute portion.
        private const long MINUTEMAX = 59;

        //Maximum value for the second portion.
        private const long SECONDMAX = 59;

        //Maximum value for the millisecond portion.
        private const long MILLISECONDMAX = 999;
        #endregion

        #region Class Private Members

        //The current resolution in ticks.
        private long m_iResolutionInTicks;

        //The portion of the text that is currently being edited.
        private EnumActiveResolutionPart m_eActiveResolutionPart;

        //Predefined ranges shown when no date mode applies.
        private object[] m_DefaultPredefinedRanges;

        //Predefined ranges shown in absolute date mode.
        private object[] m_PredefinedRangesAbsolute;

        //Predefined ranges shown in relative date mode.
        private object[] m_PredefinedRangesRelative;

        //Time spans of all predefined ranges.
        private static Hashtable m_AllPredefinedRanges;

        //Localized descriptions of all predefined ranges.
        private static Hashtable s_durationDescriptions;

        /// <summary>
        /// The bracketed text that every editing method reads and rewrites, normally kept equal to
        /// Text. When it is null or empty, most readers rebuild it through GetFormattedText. For
        /// the seven list values that SetTextFromResolution singles out, it is updated without
        /// touching Text, so the two can differ.
        /// </summary>
        private string m_RetainedText;
        /// <summary>
        /// Caret index that HandleKeyPress stores after each accepted key and OnGotFocus restores.
        /// Zero means no index is remembered, and the caret then goes to the first day digit.
        /// </summary>
        private int m_RememberSelection;
        /// <summary>
        /// Selects which predefined list is bound. It is set by the constructor and by
        /// DateModeChangedInTimeRangePicker, and only for the Relative and Absolute modes in the
        /// latter.
        /// </summary>
        private aaDateModeEnumeration m_TimeRangePickerDateMode;
        /// <summary>
        /// True when the last KeyDown carried Alt, so that Down opens the list instead of
        /// decrementing the active part. It is cleared once the open list has been stepped.
        /// </summary>
        private bool m_AltKeyPressed;
        /// <summary>
        /// Remainder below one millisecond left by the last text build. ExtractResolutionFromText
        /// adds it back, so parsing right after SetTextFromResolution returns the same tick count.
        /// Example: 10,005 ticks show as 001 ms with 5 ticks left over.
        /// </summary>
        private long m_LeftOverTicks;
        /// <summary>
        /// List value chosen through SelectedIndexChanged, held until the ForeColor getter applies
        /// it and resets it to null. While it is set, OnLeave and the Enter key report that range
        /// instead of Custom.
        /// </summary>
        private object m_SelectedValue;
        /// <summary>
        /// True from OnEnter until the next mouse-up or leave. While it is true, a click locates
        /// the caret by measuring text widths instead of using SelectionStart.
        /// </summary>
        private bool m_bEnteredTimeOffsetControl;
        #endregion

        /// <summary>
        /// the ResolutionChanged event is fired whenever the resolution is changed in any way. 
        /// </summary>
        public event ResolutionChangedDelegate ResolutionChanged;

        /// <summary>
        /// this event is fired when we enter the time offset control. We can enter the control by having the tab in, or 
        /// then mouse click within the control.
        /// </summary>
        public event EnteredTimeOffsetControlDelegate EnteredTimeOffsetControl;

        /// <summary>
        /// this event is fired when we leave the time offset control. We can leave the control by having the tab out, or 
        /// then mouse click outside the control.
        /// </summary>
        public event LeftTimeOffsetControlDelegate LeftTimeOffsetControl;

        /// <summary>
        /// class constructor
        /// </summary>
        public aaTimeOffsetControl(aaDateModeEnumeration timeRangePickerDateMode)
            : base()
        {

            // The designer stub is empty; the statements that follow build the lists, bind one of
            // them and format the initial text.
            InitializeComponent();

            // Sixteen fixed durations, from one minute to three months. Each item pairs a
            // localized label with its enumeration value, which becomes SelectedValue.
            m_DefaultPredefinedRanges = new aaStringObjectPair[]
            {
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_1_minute"), aaTimeRangeEnumeration.OneMinute),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_5_minutes"), aaTimeRangeEnumeration.FiveMinutes),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_10_minutes"), aaTimeRangeEnumeration.TenMinutes),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_15_minutes"), aaTimeRangeEnumeration.FifteenMinutes),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_30_minutes"), aaTimeRangeEnumeration.ThirtyMinutes),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_1_hour"), aaTimeRangeEnumeration.OneHour),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_2_hours"), aaTimeRangeEnumeration.TwoHours),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_4_hours"), aaTimeRangeEnumeration.FourHours),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_8_hours"), aaTimeRangeEnumeration.EightHours),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_12_hours"), aaTimeRangeEnumeration.TwelveHours),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_24_hours"), aaTimeRangeEnumeration.TwentyFourHours),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_2_days"), aaTimeRangeEnumeration.TwoDays),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_1_week"), aaTimeRangeEnumeration.OneWeek),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_2_weeks"), aaTimeRangeEnumeration.TwoWeeks),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_1_month"), aaTimeRangeEnumeration.OneMonth),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_3_months"), aaTimeRangeEnumeration.ThreeMonths)
            };

            // The same sixteen items plus Yesterday, CurrentDay, PreviousHour and CurrentHour,
            // whose table spans are zero.
            m_PredefinedRangesAbsolute = new aaStringObjectPair[]
            {
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_1_minute"), aaTimeRangeEnumeration.OneMinute),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_5_minutes"), aaTimeRangeEnumeration.FiveMinutes),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_10_minutes"), aaTimeRangeEnumeration.TenMinutes),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_15_minutes"), aaTimeRangeEnumeration.FifteenMinutes),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_30_minutes"), aaTimeRangeEnumeration.ThirtyMinutes),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_1_hour"), aaTimeRangeEnumeration.OneHour),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_2_hours"), aaTimeRangeEnumeration.TwoHours),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_4_hours"), aaTimeRangeEnumeration.FourHours),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_8_hours"), aaTimeRangeEnumeration.EightHours),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_12_hours"), aaTimeRangeEnumeration.TwelveHours),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_24_hours"), aaTimeRangeEnumeration.TwentyFourHours),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_2_days"), aaTimeRangeEnumeration.TwoDays),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_1_week"), aaTimeRangeEnumeration.OneWeek),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_2_weeks"), aaTimeRangeEnumeration.TwoWeeks),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_1_month"), aaTimeRangeEnumeration.OneMonth),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_3_months"), aaTimeRangeEnumeration.ThreeMonths),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_Yesterday"), aaTimeRangeEnumeration.Yesterday),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_CurrentDay"), aaTimeRangeEnumeration.CurrentDay),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_PreviousHour"), aaTimeRangeEnumeration.PreviousHour),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_CurrentHour"), aaTimeRangeEnumeration.CurrentHour)
            };

            // The same sixteen items plus FullPeriod, whose table span is also zero.
            m_PredefinedRangesRelative = new aaStringObjectPair[]
            {
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_1_minute"), aaTimeRangeEnumeration.OneMinute),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_5_minutes"), aaTimeRangeEnumeration.FiveMinutes),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_10_minutes"), aaTimeRangeEnumeration.TenMinutes),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_15_minutes"), aaTimeRangeEnumeration.FifteenMinutes),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_30_minutes"), aaTimeRangeEnumeration.ThirtyMinutes),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_1_hour"), aaTimeRangeEnumeration.OneHour),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_2_hours"), aaTimeRangeEnumeration.TwoHours),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_4_hours"), aaTimeRangeEnumeration.FourHours),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_8_hours"), aaTimeRangeEnumeration.EightHours),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_12_hours"), aaTimeRangeEnumeration.TwelveHours),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_24_hours"), aaTimeRangeEnumeration.TwentyFourHours),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_2_days"), aaTimeRangeEnumeration.TwoDays),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_1_week"), aaTimeRangeEnumeration.OneWeek),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_2_weeks"), aaTimeRangeEnumeration.TwoWeeks),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_1_month"), aaTimeRangeEnumeration.OneMonth),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_3_months"), aaTimeRangeEnumeration.ThreeMonths),
                new aaStringObjectPair(s_localizer.GetString("aaTimeRangePicker_FullPeriod"), aaTimeRangeEnumeration.FullPeriod)
            };

            // The mode is stored before binding so that the list chosen below matches it.
            m_TimeRangePickerDateMode = timeRangePickerDateMode;
            // by default resolution is 5 minutes
            m_iResolutionInTicks = 3000000000;
            // The caret part starts at the days; OnCreateControl and the Resolution setter reset
            // it in the same way.
            m_eActiveResolutionPart = EnumActiveResolutionPart.Day;

            //based on the aaDateModeEnumeration we need to make sure the time span portion is assigned the corret values.
            if (m_TimeRangePickerDateMode == aaDateModeEnumeration.Absolute)
            {
                // Binding happens before the handlers below are attached, so the initial binding
                // cannot call cbo_SelectedIndexChanged or raise ResolutionChanged.
                DataSource = m_PredefinedRangesAbsolute;
            }
            else if (m_TimeRangePickerDateMode == aaDateModeEnumeration.Relative)
            {
                DataSource = m_PredefinedRangesRelative;
            }
            else
            {
                // Any mode other than Absolute or Relative gets the sixteen-item default list.
                DataSource = m_DefaultPredefinedRanges;
            }
            // list settings
            DisplayMember = "DisplayString";
            // The list shows each pair's DisplayString, and SelectedValue yields its Object, which
            // the handlers unbox as aaTimeRangeEnumeration.
            ValueMember = "Object";

            //register callbacks for SelectedIndexChanged, KeyPress and TextChanged (keys down come through OnKeyDown)
            SelectedIndexChanged += new System.EventHandler(this.cbo_SelectedIndexChanged);
            KeyPress += new KeyPressEventHandler(this.cbo_KeyPress);
            // TextChanged only moves the caret while a list choice is pending; see
            // aaTimeOffsetControl_TextChanged.
            TextChanged += new System.EventHandler(this.aaTimeOffsetControl_TextChanged);

            // Nothing is pending at start, so SetTextFromResolution below assigns Text as well as
            // m_RetainedText.
            m_SelectedValue = null;
            m_RetainedText = "";
            // These offsets fit a two-digit day field with one-character separators, as in "[00]
            // 00:05:00.000": '[' at 0, days at 1-2, hours at 5, minutes at 8, seconds at 11 and
            // milliseconds at 14. SetTextFromResolution recomputes them from the real day width.
            DAYPOSITIONLEFT = 1;
            HOURPOSITIONLEFT = 5;
            MINUTEPOSITIONLEFT = 8;
            SECONDPOSITIONLEFT = 11;
            MILLISECONDPOSITIONLEFT = 14;
            // Focus lands on the first day digit until a key press stores another caret index.
            m_RememberSelection = DAYPOSITIONLEFT;

            //now set the text in the control based on the current resolution
            SetTextFromResolution();
            // Cleared so that the first plain Down press steps the value instead of opening the
            // list.
            m_AltKeyPressed = false;
        }
        /// <summary>
        /// Creating localizer
        /// </summary>
        static aaLocalizer s_localizer = aaLocalizer.GetLocalizer("ElleLix.HistClient.UI.Localization");

        /// <summary>
        /// constructor for trend viewer control
        /// </summary>
        public aaTimeOffsetControl()
        {
        }

        /// <summary>
        /// static constructor
        /// </summary>
        static aaTimeOffsetControl()
        {
            // Builds the span table shared by all instances. Custom, LastMonth, Last3Months,
            // OneMonth, ThreeMonths, the day and hour ranges and FullPeriod all map to zero, so a
            // zero span cannot tell them apart.
            if (m_AllPredefinedRanges == null)
            {
                m_AllPredefinedRanges = new Hashtable();
                // GetPredefinedDurationForTimeSpan returns Custom when no span matches.
                m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.Custom, new TimeSpan(0));
                m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.LastMinute, new TimeSpan(0, 1, 0));
                m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.Last5Minutes, new TimeSpan(0, 5, 0));
                m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.Last10Minutes, new TimeSpan(0, 10, 0));
                m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.Last15Minutes, new TimeSpan(0, 15, 0));
                m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.Last30Minutes, new TimeSpan(0, 30, 0));
                m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.LastHour, new TimeSpan(1, 0, 0));
                m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.Last2Hours, new TimeSpan(2, 0, 0));
                m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.Last4Hours, new TimeSpan(4, 0, 0));
                m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.Last8Hours, new TimeSpan(8, 0, 0));
                m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.Last12Hours, new TimeSpan(12, 0, 0));
                m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.Last24Hours, new TimeSpan(24, 0, 0));
                // The five-argument constructor takes days, hours, minutes, seconds and
                // milliseconds, giving 2, 7 and 14 days here.
                m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.Last2Days, new TimeSpan(2, 0, 0, 0, 0));
                m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.LastWeek, new TimeSpan(7, 0, 0, 0, 0));
                m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.Last2Weeks, new TimeSpan(14, 0, 0, 0, 0));
                // A zero span makes GetTextForDropDownItems produce "[00] 00:00:00.000" for these
                // ranges.
                m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.LastMonth, new TimeSpan(0));
                m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.Last3Months, new TimeSpan(0));
                // The plain ranges repeat the lengths of the "Last" ranges; for example, LastHour
                // and OneHour are both one hour. A reverse lookup by span can therefore return
                // either one.
                m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.OneMinute, new TimeSpan(0, 1, 0));
                m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.FiveMinutes, new TimeSpan(0, 5, 0));
                m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.TenMinutes, new TimeSpan(0, 10, 0));
                m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.FifteenMinutes, new TimeSpan(0, 15, 0));
                m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.ThirtyMinutes, new TimeSpan(0, 30, 0));
                m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.OneHour, new TimeSpan(1, 0, 0));
                m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.TwoHours, new TimeSpan(2, 0, 0));
                m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.FourHours, new TimeSpan(4, 0, 0));
                m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.EightHours, new TimeSpan(8, 0, 0));
                m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.TwelveHours, new TimeSpan(12, 0, 0));
                m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.TwentyFourHours, new TimeSpan(24, 0, 0));
                m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.TwoDays, new TimeSpan(2, 0, 0, 0, 0));
                m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.OneWeek, new TimeSpan(7, 0, 0, 0, 0));
                m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.TwoWeeks, new TimeSpan(14, 0, 0, 0, 0));
                m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.OneMonth, new TimeSpan(0));
                m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.ThreeMonths, new TimeSpan(0));
                m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.Yesterday, new TimeSpan(0));
                m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.CurrentDay, new TimeSpan(0));
                m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.PreviousHour, new TimeSpan(0));
                m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.CurrentHour, new TimeSpan(0));
                m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.FullPeriod, new TimeSpan(0));
            }
        }

        /// <summary>
        /// Overrides the Dispose method by cleaning up resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Subscribers are dropped on both the disposing and the finalizer paths, so the Fire
            // methods find no listeners during teardown.
            ResolutionChanged = null;
            EnteredTimeOffsetControl = null;
            LeftTimeOffsetControl = null;
            if (disposing)
            {
                // Unhooks the handlers the constructor attached; removing a handler that is not
                // attached has no effect.
                KeyPress -= new KeyPressEventHandler(this.cbo_KeyPress);
                TextChanged -= new System.EventHandler(this.aaTimeOffsetControl_TextChanged);
                SelectedIndexChanged -= new System.EventHandler(this.cbo_SelectedIndexChanged);
                TextChanged -= new System.EventHandler(this.aaTimeOffsetControl_TextChanged);
                m_PredefinedRangesAbsolute = null;
                m_DefaultPredefinedRanges = null;
                m_PredefinedRangesRelative = null;
                // Unbinding releases the pair arrays from the ComboBox before base disposal.
                DataSource = null;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // call the base implementation.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// This method is required for Windows Forms designer support - do not modify the contents of this method with
        /// the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }

        /// <summary>
        /// resolution is an integer value indicating the resolution in milliseconds 
        /// </summary>
        public long Resolution
        {
            // The getter parses the current text first, so it returns what has been typed even
            // before Enter or Leave. Example: "[1] 02:30:00.250" parses to 954,002,500,000 ticks
            // and is returned as 95,400,250 ms.
            get
            {
                ExtractResolutionFromText();
                return (m_iResolutionInTicks / TICKS_IN_A_MILLISEC);
            }
            set
            {
                // A negative value is ignored, leaving the ticks, the text and the caret
                // unchanged.
                if (value < 0)
                {
                    return;
                }

                // Converts milliseconds to ticks. Example: 90,061,001 ms becomes 900,610,010,000
                // ticks, which SetTextFromResolution shows as "[1] 01:01:01.001".
                m_iResolutionInTicks = value * TICKS_IN_A_MILLISEC;
                SetTextFromResolution();
                // After an outside assignment the caret returns to the first day digit.
                m_eActiveResolutionPart = EnumActiveResolutionPart.Day;
                Select(DAYPOSITIONLEFT, 0);
            }
        }

        /// <summary>
        /// resolution as a time span
        /// </summary>
        public TimeSpan ResolutionInTimeSpan
        {
            get
            {
                // Returns the stored ticks without parsing the text, so unlike Resolution it
                // leaves out edits made since the last parse.
                return new TimeSpan(m_iResolutionInTicks);
            }
            set
            {
                // Takes the ticks as given, with no check. The part below one millisecond is kept
                // only in m_LeftOverTicks, and the caret is not moved.
                m_iResolutionInTicks = value.Ticks;
                SetTextFromResolution();
            }
        }

        protected override void OnCreateControl()
        {
            // The caret is placed at the days before the native control exists; OnGotFocus places
            // it again on each focus.
            m_eActiveResolutionPart = EnumActiveResolutionPart.Day;
            Select(DAYPOSITIONLEFT, 0);

            // trend viewer no longer needs a context menu on this control. But to make sure the handle on the underlying native combo is created we
            // set a context menu. Eventually we can remove this
            // line of code, but the probability of crashes go up.
            ContextMenu = new ContextMenu();
            // The base call runs last, after the context menu is assigned.
            base.OnCreateControl();
        }

        public override Color ForeColor
        {
            get
            {
                // Reading this property has side effects: it is where a pending list choice
                // becomes bracket text. Every read, with or without a pending value, also resets
                // Text from m_RetainedText.
                if (m_SelectedValue != null)
                {
                    // For every value except the seven listed, the text is rebuilt from the span
                    // table; for example, TwoHours gives "[00] 02:00:00.000". For the seven
                    // listed, whose spans are zero, m_RetainedText is shown as it stands.
                    if ((aaTimeRangeEnumeration)m_SelectedValue != aaTimeRangeEnumeration.Yesterday &&
                        (aaTimeRangeEnumeration)m_SelectedValue != aaTimeRangeEnumeration.CurrentDay &&
                        (aaTimeRangeEnumeration)m_SelectedValue != aaTimeRangeEnumeration.PreviousHour &&
                        (aaTimeRangeEnumeration)m_SelectedValue != aaTimeRangeEnumeration.CurrentHour &&
                        (aaTimeRangeEnumeration)m_SelectedValue != aaTimeRangeEnumeration.FullPeriod &&
                        (aaTimeRangeEnumeration)m_SelectedValue != aaTimeRangeEnumeration.OneMonth &&
                        (aaTimeRangeEnumeration)m_SelectedValue != aaTimeRangeEnumeration.ThreeMonths)
                    {
                        m_RetainedText = GetTextForDropDownItems((aaTimeRangeEnumeration)m_SelectedValue);
                        Text = m_RetainedText;
                    }
                    else
                    {
                        Text = m_RetainedText;
                    }
                    // The caret part returns to the days and the pending value is consumed, so a
                    // second read only re-applies m_RetainedText.
                    m_eActiveResolutionPart = EnumActiveResolutionPart.Day;
                    m_SelectedValue = null;
                }
                else
                {
                    // With nothing pending, Text is still overwritten with m_RetainedText on each
                    // read.
                    Text = m_RetainedText;
                }
                return base.ForeColor;
            }
            set
            {
                // The setter passes the color through unchanged.
                base.ForeColor = value;
            }
        }

        /// <summary>
        /// OnMouseUp implementation
        /// </summary>
        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            // The caret is mapped first and the entered flag cleared afterwards, so only the
            // clicks before the first mouse-up after entering use width measurement.
            FixSelectionFromMouseActivity(e);
            m_bEnteredTimeOffsetControl = false;
            base.OnMouseUp(e);
        }

        /// <summary>
        /// OnMouseDown implementation
        /// </summary>
        [PermissionSet(SecurityAction.Demand, Name = "Execution"),
         UIPermission(SecurityAction.Assert, Window = UIPermissionWindow.AllWindows)]
        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            // A null argument skips both the caret mapping and the base handler.
            if (e != null)
            {
                // A right click moves focus here before the caret is mapped to a part.
                if (e.Button == MouseButtons.Right)
                {
                    Focus();
                }
                FixSelectionFromMouseActivity(e);
                base.OnMouseDown(e);
            }
        }

        protected override void OnLeave(System.EventArgs e)
        {
            // Ticks are compared before and after parsing, so ResolutionChanged fires only when
            // the text on leaving holds a different value from the one last stored.
            long previousResolutionInTicks = m_iResolutionInTicks;
            ExtractResolutionFromText();

            // When the value changed, LeftTimeOffsetControl listeners receive true followed by
            // false; otherwise they receive only false. ResolutionChanged carries fireEvent false
            // on this path.
            if (previousResolutionInTicks != m_iResolutionInTicks)
            {
                // A pending list value is reported as itself; otherwise the edit is reported as
                // Custom.
                if (m_SelectedValue != null)
                {
                    aaTimeRangeEnumeration predefDuration = (aaTimeRangeEnumeration)m_SelectedValue;
                    FireResolutionChanged(predefDuration, false);
                }
                else
                {
                    FireResolutionChanged(aaTimeRangeEnumeration.Custom, false);
                }

                //fixing bug #266127
                FireLeftTimeOffsetControl(true);
            }

            //fixing bug #266127
            FireLeftTimeOffsetControl(false);

            // Cleared here as well as on mouse-up, so the flag does not outlast focus when no
            // click follows.
            m_bEnteredTimeOffsetControl = false;
            base.OnLeave(e);
        }

        protected override void OnEnter(System.EventArgs e)
        {
            // The flag makes the next mouse-down and mouse-up locate the caret by measuring the
            // click position.
            m_bEnteredTimeOffsetControl = true;

            //some other components are interested to know of this event of entering timeRangePicker offset control. This event is used to tell that to
            //those other components.
            FireEnteredTimeOffsetControl();
            // Rebuilds the text from the stored ticks so that text and ticks agree at the start of
            // each visit. For the seven special list values, only m_RetainedText is replaced.
            SetTextFromResolution();
            base.OnEnter(e);
        }

        protected override void OnGotFocus(System.EventArgs e)
        {
            // Zero means no caret was remembered, so the first day digit is used instead.
            if (m_RememberSelection != 0)
            {
                Select(m_RememberSelection, 0);
            }
            else
            {
                Select(DAYPOSITIONLEFT, 0);
            }
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
        }

        /// <summary>
        /// Builds the localized label table on the first call and returns the label for the given
        /// range. A range missing from the table yields null. GetFormattedText reads the same table
        /// to map a label back to its range.
        /// </summary>
        public static string GetDescription(aaTimeRangeEnumeration duration)
        {
            if (s_durationDescriptions == null)
            {
                s_durationDescriptions = new Hashtable();
                s_durationDescriptions.Add(aaTimeRangeEnumeration.Custom, s_localizer.GetString("aaTimeRangePicker_Custom"));
                s_durationDescriptions.Add(aaTimeRangeEnumeration.LastMinute, s_localizer.GetString("aaTimeRangePicker_Last_minute"));
                s_durationDescriptions.Add(aaTimeRangeEnumeration.Last5Minutes, s_localizer.GetString("aaTimeRangePicker_Last_5_minutes"));
                s_durationDescriptions.Add(aaTimeRangeEnumeration.Last10Minutes, s_localizer.GetString("aaTimeRangePicker_Last_10_minutes"));
                s_durationDescriptions.Add(aaTimeRangeEnumeration.Last15Minutes, s_localizer.GetString("aaTimeRangePicker_Last_15_minutes"));
                s_durationDescriptions.Add(aaTimeRangeEnumeration.Last30Minutes, s_localizer.GetString("aaTimeRangePicker_Last_30_minutes"));
                s_durationDescriptions.Add(aaTimeRangeEnumeration.LastHour, s_localizer.GetString("aaTimeRangePicker_Last_hour"));
                s_durationDescriptions.Add(aaTimeRangeEnumeration.Last2Hours, s_localizer.GetString("aaTimeRangePicker_Last_2_hours"));
                s_durationDescriptions.Add(aaTimeRangeEnumeration.Last4Hours, s_localizer.GetString("aaTimeRangePicker_Last_4_hours"));
                s_durationDescriptions.Add(aaTimeRangeEnumeration.Last8Hours, s_localizer.GetString("aaTimeRangePicker_Last_8_hours"));
                s_durationDescriptions.Add(aaTimeRangeEnumeration.Last12Hours, s_localizer.GetString("aaTimeRangePicker_Last_12_hours"));
                s_durationDescriptions.Add(aaTimeRangeEnumeration.Last24Hours, s_localizer.GetString("aaTimeRangePicker_Last_24_hours"));
                s_durationDescriptions.Add(aaTimeRangeEnumeration.Last2Days, s_localizer.GetString("aaTimeRangePicker_Last_2_days"));
                s_durationDescriptions.Add(aaTimeRangeEnumeration.LastWeek, s_localizer.GetString("aaTimeRangePicker_Last_week"));
                s_durationDescriptions.Add(aaTimeRangeEnumeration.Last2Weeks, s_localizer.GetString("aaTimeRangePicker_Last_2_weeks"));
                s_durationDescriptions.Add(aaTimeRangeEnumeration.LastMonth, s_localizer.GetString("aaTimeRangePicker_Last_month"));
                s_durationDescriptions.Add(aaTimeRangeEnumeration.Last3Months, s_localizer.GetString("aaTimeRangePicker_Last_3_months"));
                s_durationDescriptions.Add(aaTimeRangeEnumeration.OneMinute, s_localizer.GetString("aaTimeRangePicker_1_minute"));
                s_durationDescriptions.Add(aaTimeRangeEnumeration.FiveMinutes, s_localizer.GetString("aaTimeRangePicker_5_minutes"));
                s_durationDescriptions.Add(aaTimeRangeEnumeration.TenMinutes, s_localizer.GetString("aaTimeRangePicker_10_minutes"));
                s_durationDescriptions.Add(aaTimeRangeEnumeration.FifteenMinutes, s_localizer.GetString("aaTimeRangePicker_15_minutes"));
                s_durationDescriptions.Add(aaTimeRangeEnumeration.ThirtyMinutes, s_localizer.GetString("aaTimeRangePicker_30_minutes"));
                s_durationDescriptions.Add(aaTimeRangeEnumeration.OneHour, s_localizer.GetString("aaTimeRangePicker_1_hour"));
                s_durationDescriptions.Add(aaTimeRangeEnumeration.TwoHours, s_localizer.GetString("aaTimeRangePicker_2_hours"));
                s_durationDescriptions.Add(aaTimeRangeEnumeration.FourHours, s_localizer.GetString("aaTimeRangePicker_4_hours"));
                s_durationDescriptions.Add(aaTimeRangeEnumeration.EightHours, s_localizer.GetString("aaTimeRangePicker_8_hours"));
                s_durationDescriptions.Add(aaTimeRangeEnumeration.TwelveHours, s_localizer.GetString("aaTimeRangePicker_12_hours"));
                s_durationDescriptions.Add(aaTimeRangeEnumeration.TwentyFourHours, s_localizer.GetString("aaTimeRangePicker_24_hours"));
                s_durationDescriptions.Add(aaTimeRangeEnumeration.TwoDays, s_localizer.GetString("aaTimeRangePicker_2_days"));
                s_durationDescriptions.Add(aaTimeRangeEnumeration.OneWeek, s_localizer.GetString("aaTimeRangePicker_1_week"));
                s_durationDescriptions.Add(aaTimeRangeEnumeration.TwoWeeks, s_localizer.GetString("aaTimeRangePicker_2_weeks"));
                s_durationDescriptions.Add(aaTimeRangeEnumeration.OneMonth, s_localizer.GetString("aaTimeRangePicker_1_month"));
                s_durationDescriptions.Add(aaTimeRangeEnumeration.ThreeMonths, s_localizer.GetString("aaTimeRangePicker_3_months"));
                s_durationDescriptions.Add(aaTimeRangeEnumeration.Yesterday, s_localizer.GetString("aaTimeRangePicker_Yesterday"));
                s_durationDescriptions.Add(aaTimeRangeEnumeration.CurrentDay, s_localizer.GetString("aaTimeRangePicker_CurrentDay"));
                s_durationDescriptions.Add(aaTimeRangeEnumeration.PreviousHour, s_localizer.GetString("aaTimeRangePicker_PreviousHour"));
                s_durationDescriptions.Add(aaTimeRangeEnumeration.CurrentHour, s_localizer.GetString("aaTimeRangePicker_CurrentHour"));
                s_durationDescriptions.Add(aaTimeRangeEnumeration.FullPeriod, s_localizer.GetString("aaTimeRangePicker_FullPeriod"));
            }

            return (String)s_durationDescriptions[duration];
        }

        public static TimeSpan TimeSpan(aaTimeRangeEnumeration duration)
        {
            // Unboxes the table entry; a range missing from the table makes the unboxing cast
            // throw.
            return (TimeSpan)m_AllPredefinedRanges[duration];
        }
        #region Class Private Methods

        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            // Handles navigation, stepping, Delete and list movement. Each key that sets Handled
            // is kept from the ComboBox by OnKeyDown.
            int nSelStart;
            int nDayDigits;

            // The caret index is read before any change, so every branch works from the position
            // at which the key was pressed.
            nSelStart = ((ComboBox)sender).SelectionStart;

            // don't process this key and don't send it to the base class as well
            if (e.KeyCode == Keys.ControlKey)
            {
                e.Handled = true;
                return;
            }

            // only a key pressed with Alt held (Alt+Down) opens the list
            m_AltKeyPressed = e.Alt;

            // Keys left unhandled reach the ComboBox. These include the Select, Print, Execute,
            // Snapshot and Insert group, Escape while the list is closed, and any unlisted key.
            switch (e.KeyCode)
            {
                case Keys.Enter:

                    // Enter commits either the typed value or the open list's highlighted item,
                    // and is never passed on.
                    HelperFunctionToHandleEnterKey();

                    //we don't want any base class processing to happen in any case, so set the Handled
                    //property to true.
                    e.Handled = true;
                    break;

                case Keys.Home:

                    // Home and End jump to the first day digit or to MILLISECONDPOSITIONLEFT + 3,
                    // the index just past the last millisecond digit.
                    m_eActiveResolutionPart = EnumActiveResolutionPart.Day;
                    Select(DAYPOSITIONLEFT, 0);
                    e.Handled = true;
                    break;

                case Keys.End:

                    m_eActiveResolutionPart = EnumActiveResolutionPart.Millisecond;
                    Select(MILLISECONDPOSITIONLEFT + 3, 0);
                    e.Handled = true;
                    break;

                case Keys.Delete:

                    // Delete edits only the day part. In the other parts it is swallowed without
                    // any change.
                    nDayDigits = NumberOfCharsInDayPortion();

                    if (m_eActiveResolutionPart == EnumActiveResolutionPart.Day)
                    {//we are in the day portion

                        string rt;
                        string temp;

                        rt = string.Empty;

                        // An empty retained text is rebuilt from the current Text before editing.
                        if (m_RetainedText != "" && m_RetainedText != null)
                        {
                            rt = m_RetainedText;
                        }
                        else
                        {
                            rt = m_RetainedText = GetFormattedText();
                        }

                        temp = rt;

                        // With the caret past the first day digit, nothing is removed at or past
                        // the end, at the closing bracket, or when the day field is empty. These
                        // early breaks skip e.Handled, so the key then reaches the ComboBox.
                        if (nSelStart > DAYPOSITIONLEFT)
                        {
                            if (nSelStart >= rt.Length)
                            {
                                break;
                            }

                            int nIndexClosingBracket = rt.IndexOf(']');

                            if (nSelStart == nIndexClosingBracket)
                            {
                                break;
                            }

                            if (NumberOfCharsInDayPortion() == 0)
                            {
                                break;
                            }

                            temp = rt.Substring(0, nSelStart) + rt.Substring(nSelStart + 1);
                        }
                        else if (NumberOfCharsInDayPortion() > 0)
                        {
                            // At the first day digit, the character under the caret is removed
                            // when any digits exist; for example, "[12]" with the caret at 1
                            // becomes "[2]".
                            temp = rt.Substring(0, nSelStart) + rt.Substring(nSelStart + 1);
                        }

                        // The caret stays at the same index, now before the digit that moved into
                        // place.
                        Text = m_RetainedText = temp;
                        Select(nSelStart, 0);
                    }

                    e.Handled = true;
                    break;

                case Keys.Left:

                    // Offsets are recomputed from the current day width before moving, because
                    // typing and stepping can change that width. One, two or three day digits put
                    // the hours at 4, 5 or 6.
                    nDayDigits = NumberOfCharsInDayPortion();
                    HOURPOSITIONLEFT = DAYPOSITIONLEFT + (nDayDigits - 1) + 3;
                    MINUTEPOSITIONLEFT = HOURPOSITIONLEFT + 3;
                    SECONDPOSITIONLEFT = MINUTEPOSITIONLEFT + 3;
                    MILLISECONDPOSITIONLEFT = SECONDPOSITIONLEFT + 3;

                    switch (m_eActiveResolutionPart)
                    {
                        // Within the days, the caret steps one character left and stops at the
                        // first digit.
                        case EnumActiveResolutionPart.Day:
                            if (nSelStart > DAYPOSITIONLEFT)
                            {
                                Select(nSelStart - 1, 0);
                            }
                            break;

                        // The hour, minute and second parts each have two caret stops, before the
                        // first digit and before the second. From the first stop, Left crosses
                        // into the previous part. From the hours it lands at HOURPOSITIONLEFT - 2,
                        // the closing bracket's index, just after the last day digit.
                        case EnumActiveResolutionPart.Hour:
                            if (nSelStart > HOURPOSITIONLEFT)
                            {
                                Select(HOURPOSITIONLEFT, 0);
                            }
                            else
                            {
                                m_eActiveResolutionPart = EnumActiveResolutionPart.Day;
                                Select(HOURPOSITIONLEFT - 2, 0);
                            }
                            break;

                        case EnumActiveResolutionPart.Minute:
                            if (nSelStart > MINUTEPOSITIONLEFT)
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
                            if (nSelStart > SECONDPOSITIONLEFT)
                            {
                                Select(SECONDPOSITIONLEFT, 0);
                            }
                            else
                            {
                                m_eActiveResolutionPart = EnumActiveResolutionPart.Minute;
                                Select(MINUTEPOSITIONLEFT + 1, 0);
                            }
                            break;

                        // Milliseconds step one character at a time down to their first digit,
                        // then move to the second stop of the seconds.
                        case EnumActiveResolutionPart.Millisecond:
                            if (nSelStart > MILLISECONDPOSITIONLEFT)
                            {
                                Select(nSelStart - 1, 0);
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

                case Keys.Right:

                    nDayDigits = NumberOfCharsInDayPortion();
                    HOURPOSITIONLEFT = DAYPOSITIONLEFT + (nDayDigits - 1) + 3;
                    MINUTEPOSITIONLEFT = HOURPOSITIONLEFT + 3;
                    SECONDPOSITIONLEFT = MINUTEPOSITIONLEFT + 3;
                    MILLISECONDPOSITIONLEFT = SECONDPOSITIONLEFT + 3;

                    switch (m_eActiveResolutionPart)
                    {
                        // Right moves through the day digits up to the last one, then jumps to the
                        // hour start. With two digits the caret goes 1, 2 and then 5, so Right
                        // never leaves it after the last day digit.
                        case EnumActiveResolutionPart.Day:
                            if (nSelStart < DAYPOSITIONLEFT + nDayDigits - 1)
                            {
                                Select(nSelStart + 1, 0);
                            }
                            else
                            {
                                m_eActiveResolutionPart = EnumActiveResolutionPart.Hour;
                                Select(HOURPOSITIONLEFT, 0);
                            }
                            break;

                        // A caret at the first stop moves to the second; from the second stop it
                        // moves to the first stop of the next part.
                        case EnumActiveResolutionPart.Hour:
                            if (nSelStart < HOURPOSITIONLEFT + 1)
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
                            if (nSelStart < MINUTEPOSITIONLEFT + 1)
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
                            if (nSelStart < SECONDPOSITIONLEFT + 1)
                            {
                                Select(SECONDPOSITIONLEFT + 1, 0);
                            }
                            else
                            {
                                m_eActiveResolutionPart = EnumActiveResolutionPart.Millisecond;
                                Select(MILLISECONDPOSITIONLEFT, 0);
                            }
                            break;

                        // Milliseconds advance up to MILLISECONDPOSITIONLEFT + 3, the end of the
                        // text, and stop there.
                        case EnumActiveResolutionPart.Millisecond:
                            if (nSelStart < MILLISECONDPOSITIONLEFT + 3)
                            {
                                Select(nSelStart + 1, 0);
                            }
                            break;
                    }
                    e.Handled = true;
                    break;

                case Keys.Up:
                    // Upper pressed
                    if (!DroppedDown)
                    {
                        // when the control has focus but is not opened we want to
                        // just shift the value of the combo field
                        // until the combo isn't dropped down
                        HandleUpButton(sender, e);
                        e.Handled = true;
                    }
                    else
                    {
                        // handled by the combo, but we are going to 
                        // make sure it just selects upper elements in the list
                        if (SelectedIndex != -1)
                        {
                            // The handler is detached while the index changes, so moving through
                            // the open list neither applies the item nor fires ResolutionChanged.
                            // Only Enter commits the highlighted item.
                            SelectedIndexChanged -= new System.EventHandler(this.cbo_SelectedIndexChanged);
                            SelectedIndex = SelectedIndex - 1;
                            SelectedIndexChanged += new System.EventHandler(this.cbo_SelectedIndexChanged);
                        }
                        e.Handled = true;
                    }
                    break;

                case Keys.Down:

                    // Lower pressed
                    if ((!m_AltKeyPressed) && (!DroppedDown))
                    {
                        // when the control has focus but is not opened we want to
                        // just shift the value of the combo field
                        // until the combo isn't dropped down
                        HandleDownButton(sender, e);
                        e.Handled = true;
                    }
                    else
                    {
                        // handled by the combo, but we are going to 
                        // make sure it just selects bottom elements in the list
                        DroppedDown = true;
                        // Alt+Down, or Down while the list is open, opens the list if needed and
                        // moves the highlight one item down. It wraps from the last item to the
                        // first, with the selection handler detached as for Up.
                        SelectedIndexChanged -= new System.EventHandler(this.cbo_SelectedIndexChanged);
                        if ((SelectedIndex + 1) < Items.Count)
                        {
                            SelectedIndex = SelectedIndex + 1;
                        }
                        else
                        {
                            SelectedIndex = 0;
                        }
                        SelectedIndexChanged += new System.EventHandler(this.cbo_SelectedIndexChanged);
                        // The Alt flag is cleared so the next plain Down press decrements again.
                        m_AltKeyPressed = false;
                        e.Handled = true;
                    }
                    break;

                case Keys.Escape:

                    // close any open dropdown boxes
                    if (DroppedDown)
                    {
                        // Escape counts as handled only when it closes the list; otherwise it
                        // reaches the ComboBox.
                        DroppedDown = false;
                        e.Handled = true;
                    }
                    break;

                case Keys.Select:
                case Keys.Print:
                case Keys.Execute:
                case Keys.Snapshot:
                case Keys.Insert:
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Returns the count of characters between the first '[' and the first ']' of
        /// m_RetainedText: "[00] ..." gives 2, "[123] ..." gives 3 and "[] ..." gives 0. When
        /// m_RetainedText is empty it is filled from GetFormattedText first, so callers that read
        /// it afterwards see the filled text.
        /// </summary>
        private int NumberOfCharsInDayPortion()
        {
            string rt = null;

            if (m_RetainedText != "" && m_RetainedText != null)
            {
                rt = m_RetainedText;
            }
            else
            {
                rt = m_RetainedText = GetFormattedText();
            }

            int nOpeningBracketPos;
            int nClosingBracketPos;
            int nNumerals;

            nOpeningBracketPos = rt.IndexOf('[');
            nClosingBracketPos = rt.IndexOf(']');
            nNumerals = nClosingBracketPos - nOpeningBracketPos - 1;

            return nNumerals;
        }

        /// <summary>
        /// Edits m_RetainedText character by character. Digits overwrite in place, a digit at the
        /// day field's closing bracket is inserted, and Backspace deletes within the days. The
        /// edited text becomes Text only when the affected part stays in range. The caret then
        /// advances and may cross into the next part.
        /// </summary>
        private void HandleKeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // we do not want the base class to handle any keypresses
                // hence this flag is set to true.
                e.Handled = true;

                string rt = null;
                ComboBox ctlComboBox = (ComboBox)sender;
                char chIncoming = e.KeyChar;

                if (m_RetainedText != "" && m_RetainedText != null)
                {
                    rt = m_RetainedText;
                }
                else
                {
                    rt = m_RetainedText = GetFormattedText();
                }

                // Letters, other control characters, and Backspace outside the day part are
                // dropped. Handled is already true, so nothing is inserted.
                if (!(char.IsDigit(chIncoming)) && (!(
                    (m_eActiveResolutionPart == EnumActiveResolutionPart.Day && chIncoming.ToString().Equals("\b")))))
                {
                    return;
                }

                // A caret at or past the end has no character to overwrite.
                int nSelStart = ctlComboBox.SelectionStart;
                if (nSelStart >= rt.Length)
                {
                    return;
                }

                long tempValue = 0;
                int nClosingBracketPosition = rt.IndexOf(']');
                String strValue = chIncoming.ToString();

                // At the day field's closing bracket, Backspace removes the digit before the
                // caret, and a digit is inserted, widening the field: "[12]" plus '3' gives
                // "[123]".
                if ((m_eActiveResolutionPart == EnumActiveResolutionPart.Day) && (nSelStart == nClosingBracketPosition))
                {
                    if (strValue.Equals("\b"))
                    {
                        if (NumberOfCharsInDayPortion() == 0)
                        {
                            return;
                        }

                        rt = rt.Substring(0, nSelStart - 1) + rt.Substring(nClosingBracketPosition);
                    }
                    else if (nClosingBracketPosition == 1)
                    {
                        rt = rt.Substring(0, nSelStart) + strValue + rt.Substring(nClosingBracketPosition);
                        m_RetainedText = rt;
                    }
                    else
                    {
                        rt = rt.Substring(0, nSelStart) + strValue + rt.Substring(nClosingBracketPosition);
                    }
                }
                else if ((strValue.Equals("\b")))
                {
                    // Backspace elsewhere in the days removes the character before the caret. At
                    // the first digit, index 1, the prefix before it is empty and nothing happens.
                    if (String.IsNullOrEmpty(rt.Substring(0, nSelStart - 1)))
                    {
                        return;
                    }

                    rt = rt.Substring(0, nSelStart - 1) + rt.Substring(SelectionStart);
                }
                else
                {
                    // Overtype replaces the character at the caret: hours "05", caret before '0',
                    // key '1' gives "15".
                    rt = rt.Remove(nSelStart, 1);
                    rt = rt.Substring(0, nSelStart) + strValue + rt.Substring(nSelStart);
                }

                // Offsets follow the edited text, which can have one day digit more or fewer than
                // before.
                int nNumberOfDayDigits = rt.IndexOf(']') - rt.IndexOf('[') - 1;
                HOURPOSITIONLEFT = DAYPOSITIONLEFT + (nNumberOfDayDigits - 1) + 3;
                MINUTEPOSITIONLEFT = HOURPOSITIONLEFT + 3;
                SECONDPOSITIONLEFT = MINUTEPOSITIONLEFT + 3;
                MILLISECONDPOSITIONLEFT = SECONDPOSITIONLEFT + 3;

                // A ninth day digit is refused: the edit is not committed and the caret moves to
                // the hours.
                if (nNumberOfDayDigits > 8)
                {
                    m_eActiveResolutionPart = EnumActiveResolutionPart.Hour;
                    Select(HOURPOSITIONLEFT, 0);
                    return;
                }

                // The caret moves past the edited character unless it is already at the end of the
                // milliseconds.
                if (nSelStart < MILLISECONDPOSITIONLEFT + 3)
                {
                    nSelStart++;
                }

                switch (m_eActiveResolutionPart)
                {
                    case EnumActiveResolutionPart.Day:

                        // An empty day field left by Backspace counts as zero days; any other
                        // content is parsed as a number.
                        if (String.IsNullOrEmpty(rt.Substring(DAYPOSITIONLEFT, nNumberOfDayDigits)) && chIncoming.ToString().Equals("\b"))
                        {
                            tempValue = 0;
                        }
                        else
                        {
                            tempValue = Convert.ToInt64(rt.Substring(DAYPOSITIONLEFT, nNumberOfDayDigits));
                        }

                        // Days within DAYMAX whose total does not overflow are committed.
                        // Otherwise the offsets are recomputed from the unchanged m_RetainedText,
                        // the caret jumps to the hours and the digit is lost.
                        if ((tempValue <= DAYMAX) && (ResolutionWithinBounds(tempValue, EnumActiveResolutionPart.Day)))
                        {
                            Text = m_RetainedText = rt;
                        }
                        else
                        {
                            int nDayDigits = NumberOfCharsInDayPortion();
                            HOURPOSITIONLEFT = DAYPOSITIONLEFT + (nDayDigits - 1) + 3;
                            MINUTEPOSITIONLEFT = HOURPOSITIONLEFT + 3;
                            SECONDPOSITIONLEFT = MINUTEPOSITIONLEFT + 3;
                            MILLISECONDPOSITIONLEFT = SECONDPOSITIONLEFT + 3;
                            m_eActiveResolutionPart = EnumActiveResolutionPart.Hour;
                            nSelStart = HOURPOSITIONLEFT;
                        }
                        break;

                    case EnumActiveResolutionPart.Hour:
                        // Hours above 23 are not committed, yet the caret still advances: '3' over
                        // the first digit of "05" gives "35", which is dropped. Typing '1' then
                        // '2' into "05" commits "15", then "12", and carries the caret to
                        // MINUTEPOSITIONLEFT.
                        tempValue = Convert.ToInt64(rt.Substring(HOURPOSITIONLEFT, 2));
                        if ((tempValue <= HOURMAX) && (ResolutionWithinBounds(tempValue, EnumActiveResolutionPart.Hour)))
                        {
                            Text = m_RetainedText = rt;
                        }
                        if (nSelStart > HOURPOSITIONLEFT + 1)
                        {
                            m_eActiveResolutionPart = EnumActiveResolutionPart.Minute;
                            nSelStart = MINUTEPOSITIONLEFT;
                        }
                        break;

                    case EnumActiveResolutionPart.Minute:
                        // Minutes follow the hour rule with a limit of 59, and so do seconds
                        // below.
                        tempValue = Convert.ToInt64(rt.Substring(MINUTEPOSITIONLEFT, 2));
                        if ((tempValue <= MINUTEMAX) && (ResolutionWithinBounds(tempValue, EnumActiveResolutionPart.Minute)))
                        {
                            Text = m_RetainedText = rt;
                        }
                        if (nSelStart > MINUTEPOSITIONLEFT + 1)
                        {
                            m_eActiveResolutionPart = EnumActiveResolutionPart.Second;
                            nSelStart = SECONDPOSITIONLEFT;
                        }
                        break;

                    case EnumActiveResolutionPart.Second:
                        tempValue = Convert.ToInt64(rt.Substring(SECONDPOSITIONLEFT, 2));
                        if ((tempValue <= SECONDMAX) && (ResolutionWithinBounds(tempValue, EnumActiveResolutionPart.Second)))
                        {
                            Text = m_RetainedText = rt;
                        }
                        if (nSelStart > SECONDPOSITIONLEFT + 1)
                        {
                            m_eActiveResolutionPart = EnumActiveResolutionPart.Millisecond;
                            nSelStart = MILLISECONDPOSITIONLEFT;
                        }
                        break;

                    case EnumActiveResolutionPart.Millisecond:
                        // Milliseconds take three digits up to 999, and the caret never leaves
                        // this part here.
                        tempValue = Convert.ToInt64(rt.Substring(MILLISECONDPOSITIONLEFT, 3));
                        if ((tempValue <= MILLISECONDMAX) && (ResolutionWithinBounds(tempValue, EnumActiveResolutionPart.Millisecond)))
                        {
                            Text = m_RetainedText = rt;
                        }
                        break;
                }

                // After Backspace, nSelStart has been advanced by one while the text shrank by one
                // before it, so the caret steps back two. Deleting '2' from "[12]" at index 3
                // leaves the caret at 2, after the '1'.
                if (strValue.Equals("\b"))
                {
                    m_RememberSelection = nSelStart - 2;
                    Select(nSelStart - 2, 0);
                }
                else
                {
                    m_RememberSelection = nSelStart;
                    Select(nSelStart, 0);
                }
            }

            catch (Exception ex)
            {
                // A failed parse or substring is logged as a warning, and the key stays swallowed.
                Logger.LogWarning(s_localizer.Format("UI_TimeOffSetControl_HndKeyPress", ex.Message));
            }
        }

        private void HandleUpButton(object sender, KeyEventArgs e)
        {
            // Adds one to the active part, writes it back into both m_RetainedText and Text, and
            // leaves the caret at the start of that part.
            string rt = null;

            if (m_RetainedText != "" && m_RetainedText != null)
            {
                rt = m_RetainedText;
            }
            else
            {
                rt = m_RetainedText = GetFormattedText();
            }

            long iVal = 0;
            int nDayDigits = NumberOfCharsInDayPortion();
            HOURPOSITIONLEFT = DAYPOSITIONLEFT + (nDayDigits - 1) + 3;
            MINUTEPOSITIONLEFT = HOURPOSITIONLEFT + 3;
            SECONDPOSITIONLEFT = MINUTEPOSITIONLEFT + 3;
            MILLISECONDPOSITIONLEFT = SECONDPOSITIONLEFT + 3;

            switch (m_eActiveResolutionPart)
            {
                case EnumActiveResolutionPart.Day:
                    rt = rt.Substring(DAYPOSITIONLEFT, nDayDigits);
                    iVal = Convert.ToInt64(rt);

                    // Days below DAYMAX grow by one unless the total would overflow; at DAYMAX
                    // they wrap to 0. The "0" format has no padding, so "[00]" becomes "[1]" and
                    // the field narrows to one digit.
                    if (iVal < DAYMAX)
                    {
                        if (ResolutionWithinBounds(iVal + 1, EnumActiveResolutionPart.Day)) iVal++;
                    }
                    else
                    {
                        iVal = 0;
                    }

                    rt = iVal.ToString("0");
                    Text = m_RetainedText = m_RetainedText.Substring(0, DAYPOSITIONLEFT) + rt + m_RetainedText.Substring(DAYPOSITIONLEFT + nDayDigits);
                    Select(DAYPOSITIONLEFT, 0);
                    break;

                case EnumActiveResolutionPart.Hour:
                    rt = rt.Substring(HOURPOSITIONLEFT, 2);
                    iVal = Convert.ToInt64(rt);

                    // Hours below 23 grow by one and 23 wraps to 00. Minutes and seconds wrap 59
                    // to 00, and milliseconds wrap 999 to 000.
                    if (iVal < HOURMAX)
                    {
                        if (ResolutionWithinBounds(iVal + 1, EnumActiveResolutionPart.Hour)) iVal++;
                    }
                    else
                    {
                        iVal = 0;
                    }

                    rt = iVal.ToString("00");
                    Text = m_RetainedText = m_RetainedText.Substring(0, HOURPOSITIONLEFT) + rt + m_RetainedText.Substring(HOURPOSITIONLEFT + 2);
                    Select(HOURPOSITIONLEFT, 0);
                    break;

                case EnumActiveResolutionPart.Minute:
                    rt = rt.Substring(MINUTEPOSITIONLEFT, 2);
                    iVal = Convert.ToInt64(rt);

                    if (iVal < MINUTEMAX)
                    {
                        if (ResolutionWithinBounds(iVal + 1, EnumActiveResolutionPart.Minute)) iVal++;
                    }
                    else
                    {
                        iVal = 0;
                    }

                    rt = iVal.ToString("00");
                    Text = m_RetainedText = m_RetainedText.Substring(0, MINUTEPOSITIONLEFT) + rt + m_RetainedText.Substring(MINUTEPOSITIONLEFT + 2);
                    Select(MINUTEPOSITIONLEFT, 0);
                    break;

                case EnumActiveResolutionPart.Second:
                    rt = rt.Substring(SECONDPOSITIONLEFT, 2);
                    iVal = Convert.ToInt64(rt);

                    if (iVal < SECONDMAX)
                    {
                        if (ResolutionWithinBounds(iVal + 1, EnumActiveResolutionPart.Second)) iVal++;
                    }
                    else
                    {
                        iVal = 0;
                    }

                    rt = iVal.ToString("00");
                    Text = m_RetainedText = m_RetainedText.Substring(0, SECONDPOSITIONLEFT) + rt + m_RetainedText.Substring(SECONDPOSITIONLEFT + 2);
                    Select(SECONDPOSITIONLEFT, 0);
                    break;

                case EnumActiveResolutionPart.Millisecond:
                    rt = rt.Substring(MILLISECONDPOSITIONLEFT, 3);
                    iVal = Convert.ToInt64(rt);

                    if (iVal < MILLISECONDMAX)
                    {
                        if (ResolutionWithinBounds(iVal + 1, EnumActiveResolutionPart.Millisecond)) iVal++;
                    }
                    else
                    {
                        iVal = 0;
                    }

                    rt = iVal.ToString("000");
                    // Milliseconds are the tail of the text, so everything from
                    // MILLISECONDPOSITIONLEFT onward is replaced.
                    Text = m_RetainedText = m_RetainedText.Substring(0, MILLISECONDPOSITIONLEFT) + rt;
                    Select(MILLISECONDPOSITIONLEFT, 0);
                    break;
                default:
                    break;
            }
        }

        private void HandleDownButton(object sender, KeyEventArgs e)
        {
            // Subtracts one from the active part and writes it back as HandleUpButton does. Only a
            // null m_RetainedText is rebuilt here; an empty one is used as is.
            string rt = null;

            if (m_RetainedText != null)
            {
                rt = m_RetainedText;
            }
            else
            {
                rt = m_RetainedText = GetFormattedText();
            }

            long iVal = 0;
            int nDayDigits = NumberOfCharsInDayPortion();
            HOURPOSITIONLEFT = DAYPOSITIONLEFT + (nDayDigits - 1) + 3;
            MINUTEPOSITIONLEFT = HOURPOSITIONLEFT + 3;
            SECONDPOSITIONLEFT = MINUTEPOSITIONLEFT + 3;
            MILLISECONDPOSITIONLEFT = SECONDPOSITIONLEFT + 3;

            switch (m_eActiveResolutionPart)
            {
                case EnumActiveResolutionPart.Day:
                    rt = rt.Substring(DAYPOSITIONLEFT, nDayDigits);
                    iVal = Convert.ToInt64(rt);

                    // Days stop at zero instead of wrapping, and are written with at least two
                    // digits, so "[1]" goes to "[00]".
                    if (iVal > 0)
                    {
                        iVal--;
                    }

                    rt = iVal.ToString("00");
                    Text = m_RetainedText = m_RetainedText.Substring(0, DAYPOSITIONLEFT) + rt + m_RetainedText.Substring(DAYPOSITIONLEFT + nDayDigits);
                    Select(DAYPOSITIONLEFT, 0);
                    break;

                case EnumActiveResolutionPart.Hour:
                    rt = rt.Substring(HOURPOSITIONLEFT, 2);
                    iVal = Convert.ToInt64(rt);

                    // Hours at 00 wrap to 23 when that total fits. Minutes and seconds wrap to 59,
                    // and milliseconds wrap to 999, in the same way.
                    if (iVal > 0)
                    {
                        iVal--;
                    }
                    else
                    {
                        if (ResolutionWithinBounds(HOURMAX, EnumActiveResolutionPart.Hour)) iVal = HOURMAX;
                    }

                    rt = iVal.ToString("00");
                    Text = m_RetainedText = m_RetainedText.Substring(0, HOURPOSITIONLEFT) + rt + m_RetainedText.Substring(HOURPOSITIONLEFT + 2);
                    Select(HOURPOSITIONLEFT, 0);
                    break;

                case EnumActiveResolutionPart.Minute:
                    rt = rt.Substring(MINUTEPOSITIONLEFT, 2);
                    iVal = Convert.ToInt64(rt);

                    if (iVal > 0)
                    {
                        iVal--;
                    }
                    else
                    {
                        if (ResolutionWithinBounds(MINUTEMAX, EnumActiveResolutionPart.Minute)) iVal = MINUTEMAX;
                    }

                    rt = iVal.ToString("00");
                    Text = m_RetainedText = m_RetainedText.Substring(0, MINUTEPOSITIONLEFT) + rt + m_RetainedText.Substring(MINUTEPOSITIONLEFT + 2);
                    Select(MINUTEPOSITIONLEFT, 0);
                    break;

                case EnumActiveResolutionPart.Second:
                    rt = rt.Substring(SECONDPOSITIONLEFT, 2);
                    iVal = Convert.ToInt64(rt);

                    if (iVal > 0)
                    {
                        iVal--;
                    }
                    else
                    {
                        if (ResolutionWithinBounds(SECONDMAX, EnumActiveResolutionPart.Second)) iVal = SECONDMAX;
                    }

                    rt = iVal.ToString("00");
                    Text = m_RetainedText = m_RetainedText.Substring(0, SECONDPOSITIONLEFT) + rt + m_RetainedText.Substring(SECONDPOSITIONLEFT + 2);
                    Select(SECONDPOSITIONLEFT, 0);
                    break;

                case EnumActiveResolutionPart.Millisecond:
                    rt = rt.Substring(MILLISECONDPOSITIONLEFT, 3);
                    iVal = Convert.ToInt64(rt);

                    if (iVal > 0)
                    {
                        iVal--;
                    }
                    else
                    {
                        if (ResolutionWithinBounds(MILLISECONDMAX, EnumActiveResolutionPart.Millisecond)) iVal = MILLISECONDMAX;
                    }

                    rt = iVal.ToString("000");
                    Text = m_RetainedText = m_RetainedText.Substring(0, MILLISECONDPOSITIONLEFT) + rt;
                    Select(MILLISECONDPOSITIONLEFT, 0);
                    break;
                default:
                    break;
            }
        }

        private string GetTextForDropDownItems(aaTimeRangeEnumeration selectedItem)
        {
            // Splits a range's table span into parts by successive division; TwoDays gives "[02]
            // 00:00:00.000". Days here get at least two digits, unlike in SetTextFromResolution.
            // The remainder below a millisecond replaces m_LeftOverTicks.
            long ticksToConvert;
            long days;
            long hours;
            long minutes;
            long seconds;
            long milliSecs;

            ticksToConvert = ((TimeSpan)m_AllPredefinedRanges[selectedItem]).Ticks;

            days = ticksToConvert / TICKS_IN_A_DAY;
            ticksToConvert -= days * TICKS_IN_A_DAY;

            hours = ticksToConvert / TICKS_IN_AN_HOUR;
            ticksToConvert -= hours * TICKS_IN_AN_HOUR;

            minutes = ticksToConvert / TICKS_IN_A_MINUTE;
            ticksToConvert -= minutes * TICKS_IN_A_MINUTE;

            seconds = ticksToConvert / TICKS_IN_A_SECOND;
            ticksToConvert -= seconds * TICKS_IN_A_SECOND;

            milliSecs = ticksToConvert / TICKS_IN_A_MILLISEC;
            ticksToConvert -= milliSecs * TICKS_IN_A_MILLISEC;
            m_LeftOverTicks = ticksToConvert;

            // The separators come from the application culture. The part offsets used elsewhere
            // assume that each separator is one character.
            String timeSeparator = System.Windows.Forms.Application.CurrentCulture.DateTimeFormat.TimeSeparator;
            String decimalSeparator = System.Windows.Forms.Application.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            return "[" + days.ToString("00") + "] " + hours.ToString("00") + timeSeparator + minutes.ToString("00") + timeSeparator + seconds.ToString("00") + decimalSeparator + milliSecs.ToString("000");
        }

        private void ExtractResolutionFromText()
        {
            // Parses the five parts of m_RetainedText at the recomputed offsets, or of
            // GetFormattedText's result when it is empty. It stores their tick total plus
            // m_LeftOverTicks. A non-digit part makes Convert throw to the caller.
            string rt = null;

            if (m_RetainedText != "" && m_RetainedText != null)
            {
                rt = m_RetainedText;
            }
            else
            {
                rt = GetFormattedText();
            }

            int nDayDigits = NumberOfCharsInDayPortion();
            HOURPOSITIONLEFT = DAYPOSITIONLEFT + (nDayDigits - 1) + 3;
            MINUTEPOSITIONLEFT = HOURPOSITIONLEFT + 3;
            SECONDPOSITIONLEFT = MINUTEPOSITIONLEFT + 3;
            MILLISECONDPOSITIONLEFT = SECONDPOSITIONLEFT + 3;

            string sTemp = rt.Substring(DAYPOSITIONLEFT, nDayDigits);
            long days = 0;

            // An empty day field, as left after deleting every day digit, counts as zero days.
            if (!string.IsNullOrEmpty(sTemp))
            {
                days = Convert.ToInt64(sTemp);
            }

            sTemp = rt.Substring(HOURPOSITIONLEFT, 2);
            long hours = Convert.ToInt64(sTemp);

            sTemp = rt.Substring(MINUTEPOSITIONLEFT, 2);
            long minutes = Convert.ToInt64(sTemp);

            sTemp = rt.Substring(SECONDPOSITIONLEFT, 2);
            long secs = Convert.ToInt64(sTemp);

            sTemp = rt.Substring(MILLISECONDPOSITIONLEFT, 3);
            long milliseconds = Convert.ToInt64(sTemp);

            // Example: "[1] 02:30:00.250" gives 864,000,000,000 + 72,000,000,000 + 18,000,000,000
            // + 2,500,000 = 954,002,500,000 ticks, plus any leftover.
            m_iResolutionInTicks = (days * TICKS_IN_A_DAY) + (hours * TICKS_IN_AN_HOUR) +
                (minutes * TICKS_IN_A_MINUTE) + (secs * TICKS_IN_A_SECOND)
                + (milliseconds * TICKS_IN_A_MILLISEC) + m_LeftOverTicks;
        }

        private void SetTextFromResolution()
        {
            long ticksToConvert;
            long days;
            long hours;
            long minutes;
            long seconds;
            long milliSecs;

            // Example: the default 3,000,000,000 ticks give 0 days, 0 hours, 5 minutes and no
            // remainder, which becomes "[00] 00:05:00.000".
            ticksToConvert = m_iResolutionInTicks;

            days = ticksToConvert / TICKS_IN_A_DAY;
            ticksToConvert -= days * TICKS_IN_A_DAY;

            hours = ticksToConvert / TICKS_IN_AN_HOUR;
            ticksToConvert -= hours * TICKS_IN_AN_HOUR;

            minutes = ticksToConvert / TICKS_IN_A_MINUTE;
            ticksToConvert -= minutes * TICKS_IN_A_MINUTE;

            seconds = ticksToConvert / TICKS_IN_A_SECOND;
            ticksToConvert -= seconds * TICKS_IN_A_SECOND;

            milliSecs = ticksToConvert / TICKS_IN_A_MILLISEC;
            ticksToConvert -= milliSecs * TICKS_IN_A_MILLISEC;
            m_LeftOverTicks = ticksToConvert;

            String timeSeparator = System.Windows.Forms.Application.CurrentCulture.DateTimeFormat.TimeSeparator;
            String decimalSeparator = System.Windows.Forms.Application.CurrentCulture.NumberFormat.NumberDecimalSeparator;

            string sDays = string.Empty;
            // Days of 0 or above 9 use "00", so 0 shows as "00", 12 as "12" and 123 as "123". Days
            // from 1 to 9 show as one digit.
            if (days > 9 || days < 1)
            {
                sDays = days.ToString("00");
            }
            else
            {
                sDays = days.ToString(CultureInfo.CurrentCulture);
            }
            // Offsets are set from the width just chosen, before the text is assigned, so the
            // TextChanged handler and later keys see matching offsets.
            HOURPOSITIONLEFT = DAYPOSITIONLEFT + (sDays.Length - 1) + 3;
            MINUTEPOSITIONLEFT = HOURPOSITIONLEFT + 3;
            SECONDPOSITIONLEFT = MINUTEPOSITIONLEFT + 3;
            MILLISECONDPOSITIONLEFT = SECONDPOSITIONLEFT + 3;

            string tempRetainedText = "[" + sDays + "] " + hours.ToString("00") + timeSeparator + minutes.ToString("00") + timeSeparator + seconds.ToString("00") + decimalSeparator + milliSecs.ToString("000");

            // For the seven listed pending values, only m_RetainedText is replaced and Text keeps
            // what it shows. In every other case Text is set too.
            if (m_SelectedValue != null)
            {
                if ((aaTimeRangeEnumeration)m_SelectedValue == aaTimeRangeEnumeration.Yesterday ||
                    (aaTimeRangeEnumeration)m_SelectedValue == aaTimeRangeEnumeration.CurrentDay ||
                    (aaTimeRangeEnumeration)m_SelectedValue == aaTimeRangeEnumeration.PreviousHour ||
                    (aaTimeRangeEnumeration)m_SelectedValue == aaTimeRangeEnumeration.CurrentHour ||
                    (aaTimeRangeEnumeration)m_SelectedValue == aaTimeRangeEnumeration.FullPeriod ||
                    (aaTimeRangeEnumeration)m_SelectedValue == aaTimeRangeEnumeration.OneMonth ||
                    (aaTimeRangeEnumeration)m_SelectedValue == aaTimeRangeEnumeration.ThreeMonths)
                {
                    m_RetainedText = tempRetainedText;
                    return;
                }
            }
            Text = m_RetainedText = tempRetainedText;
        }

        private string GetFormattedText()
        {
            // When Text is one of the localized list labels, as after a list item is chosen,
            // returns that item's bracket text; otherwise returns Text unchanged. It reads
            // s_durationDescriptions, which only GetDescription creates.
            string formattedText = Text;

            if (s_durationDescriptions.ContainsValue(Text))
            {
                IDictionaryEnumerator idicEnum = s_durationDescriptions.GetEnumerator();
                while (idicEnum.MoveNext())
                {
                    if ((string)idicEnum.Value == Text)
                    {
                        aaTimeRangeEnumeration dur = (aaTimeRangeEnumeration)idicEnum.Key;
                        formattedText = GetTextForDropDownItems(dur);
                        break;
                    }
                }
            }
            return formattedText;
        }

        private bool ResolutionWithinBounds(Int64 iPart, EnumActiveResolutionPart ePart)
        {
            // Checks whether the total stays non-negative when one part is replaced by a candidate
            // value and the other parts are read from the current text.
            string rt = null;

            if (m_RetainedText != "")
            {
                rt = m_RetainedText;
            }
            else
            {
                rt = GetFormattedText();
            }

            // Offsets are recomputed here too, so the slices below fit the text's current day
            // width.
            int nDayDigits = NumberOfCharsInDayPortion();

            HOURPOSITIONLEFT = DAYPOSITIONLEFT + (nDayDigits - 1) + 3;
            MINUTEPOSITIONLEFT = HOURPOSITIONLEFT + 3;
            SECONDPOSITIONLEFT = MINUTEPOSITIONLEFT + 3;
            MILLISECONDPOSITIONLEFT = SECONDPOSITIONLEFT + 3;

            Int64 iDay = Convert.ToInt64(rt.Substring(DAYPOSITIONLEFT, nDayDigits));
            Int64 iHour = Convert.ToInt64(rt.Substring(HOURPOSITIONLEFT, 2));
            Int64 iMinute = Convert.ToInt64(rt.Substring(MINUTEPOSITIONLEFT, 2));
            Int64 iSecond = Convert.ToInt64(rt.Substring(SECONDPOSITIONLEFT, 2));
            Int64 iMillisec = Convert.ToInt64(rt.Substring(MILLISECONDPOSITIONLEFT, 3));
            Int64 iResolution = 0;

            // Only the part named by ePart takes iPart; the other four keep their parsed values.
            // Leftover sub-millisecond ticks are not included.
            switch (ePart)
            {
                case EnumActiveResolutionPart.Day:
                    iResolution = (iPart * TICKS_IN_A_DAY) + (iHour * TICKS_IN_AN_HOUR) + (iMinute * TICKS_IN_A_MINUTE)
                         + (iSecond * TICKS_IN_A_SECOND) + (iMillisec * TICKS_IN_A_MILLISEC);
                    break;
                case EnumActiveResolutionPart.Hour:
                    iResolution = (iDay * TICKS_IN_A_DAY) + (iPart * TICKS_IN_AN_HOUR) + (iMinute * TICKS_IN_A_MINUTE)
                         + (iSecond * TICKS_IN_A_SECOND) + (iMillisec * TICKS_IN_A_MILLISEC);
                    break;
                case EnumActiveResolutionPart.Minute:
                    iResolution = (iDay * TICKS_IN_A_DAY) + (iHour * TICKS_IN_AN_HOUR) + (iPart * TICKS_IN_A_MINUTE)
                        + (iSecond * TICKS_IN_A_SECOND) + (iMillisec * TICKS_IN_A_MILLISEC);
                    break;
                case EnumActiveResolutionPart.Second:
                    iResolution = (iDay * TICKS_IN_A_DAY) + (iHour * TICKS_IN_AN_HOUR) + (iMinute * TICKS_IN_A_MINUTE)
                        + (iPart * TICKS_IN_A_SECOND) + (iMillisec * TICKS_IN_A_MILLISEC);
                    break;
                case EnumActiveResolutionPart.Millisecond:
                    iResolution = (iDay * TICKS_IN_A_DAY) + (iHour * TICKS_IN_AN_HOUR) + (iMinute * TICKS_IN_A_MINUTE)
                        + (iSecond * TICKS_IN_A_SECOND) + (iPart * TICKS_IN_A_MILLISEC);
                    break;
            }

            // With digit-only parts every term is non-negative, so false arises only when the sum
            // overflows long and wraps negative.
            return (iResolution >= 0);
        }

        private int GetCharacterPositionOfMouseCursor(MouseEventArgs e)
        {
            // Measures ever-longer prefixes of m_RetainedText in the control's font and returns
            // one past the index of the first character whose right edge reaches the click's X. A
            // click beyond the text returns the text length, and any failure is logged and returns
            // 0.
            int n = 0;

            try
            {
                Font font = Font;
                Graphics g = CreateGraphics();
                int i = 0;
                string sTemp = "";

                SizeF size;
                float width = 0;
                float prevWidth = 0;
                bool found = false;

                for (; i < m_RetainedText.Length; i++)
                {
                    sTemp += m_RetainedText.Substring(i, 1);
                    size = g.MeasureString(sTemp, font);
                    width = size.Width;

                    // Example: if "[", "[0" and "[00" measure 5, 12 and 19 pixels, a click at X =
                    // 15 first fits the third prefix (i = 2) and returns 3, just after the second
                    // day digit.
                    if (e.X >= prevWidth && e.X <= width)
                    {
                        found = true;
                        break;
                    }
                    else
                    {
                        prevWidth = width;
                    }
                }
                g.Dispose();

                if (found)
                {
                    n = (i + 1);
                }
                else
                {
                    n = i;
                }
            }

            catch (Exception ex)
            {
                Logger.LogError(ex.ToString());
            }

            return n;
        }

        private void FixSelectionFromMouseActivity(MouseEventArgs e)
        {
            // Maps a caret index to its part and snaps an index in a separator gap forward to that
            // part's start. With two day digits: 0-2 select days (0 becomes 1), 3-6 hours (3 and 4
            // become 5), 7-9 minutes, 10-12 seconds and 13-17 milliseconds (13 becomes 14). Larger
            // indexes keep the previous part.
            int selPt = 0;

            // The measured position is used only while the entered flag is set; otherwise the
            // ComboBox's own SelectionStart is used.
            if (m_bEnteredTimeOffsetControl)
            {
                selPt = GetCharacterPositionOfMouseCursor(e);
            }
            else
            {
                selPt = SelectionStart;
            }

            int nDayDigits = NumberOfCharsInDayPortion();
            HOURPOSITIONLEFT = DAYPOSITIONLEFT + (nDayDigits - 1) + 3;
            MINUTEPOSITIONLEFT = HOURPOSITIONLEFT + 3;
            SECONDPOSITIONLEFT = MINUTEPOSITIONLEFT + 3;
            MILLISECONDPOSITIONLEFT = SECONDPOSITIONLEFT + 3;

            if (selPt <= DAYPOSITIONLEFT + 1)
            {
                m_eActiveResolutionPart = EnumActiveResolutionPart.Day;
                if (selPt < DAYPOSITIONLEFT)
                {
                    selPt = DAYPOSITIONLEFT;
                }
            }
            else if (selPt <= HOURPOSITIONLEFT + 1)
            {
                m_eActiveResolutionPart = EnumActiveResolutionPart.Hour;
                if (selPt < HOURPOSITIONLEFT)
                {
                    selPt = HOURPOSITIONLEFT;
                }
            }
            else if (selPt <= MINUTEPOSITIONLEFT + 1)
            {
                m_eActiveResolutionPart = EnumActiveResolutionPart.Minute;
                if (selPt < MINUTEPOSITIONLEFT)
                {
                    selPt = MINUTEPOSITIONLEFT;
                }
            }
            else if (selPt <= SECONDPOSITIONLEFT + 1)
            {
                m_eActiveResolutionPart = EnumActiveResolutionPart.Second;
                if (selPt < SECONDPOSITIONLEFT)
                {
                    selPt = SECONDPOSITIONLEFT;
                }
            }
            else if (selPt <= MILLISECONDPOSITIONLEFT + 3)
            {
                m_eActiveResolutionPart = EnumActiveResolutionPart.Millisecond;
                if (selPt < MILLISECONDPOSITIONLEFT)
                {
                    selPt = MILLISECONDPOSITIONLEFT;
                }
            }
            Select(selPt, 0);
        }

        private void FireResolutionChanged(aaTimeRangeEnumeration timeRange, bool fireEvent)
        {
            // Passes fireEvent through unchanged: false from OnLeave, true from the Enter key and
            // from list selection.
            if (ResolutionChanged != null)
            {
                ResolutionChanged(timeRange, fireEvent);
            }
        }

        private void FireEnteredTimeOffsetControl()
        {
            if (EnteredTimeOffsetControl != null)
            {
                // Raised from OnEnter before the text is rebuilt from the stored ticks.
                EnteredTimeOffsetControl();
            }
        }

        private void FireLeftTimeOffsetControl(bool valueChanged)
        {
            if (LeftTimeOffsetControl != null)
            {
                // Raised from OnLeave, with true only when the parsed value changed.
                LeftTimeOffsetControl(valueChanged);
            }
        }
        #endregion

        #region Other Public Methods
        /// <summary>
        /// this function is called when one change the date mode on the dateTimePicker
        /// </summary>
        public void DateModeChangedInTimeRangePicker(aaDateModeEnumeration timeRangePickerDateMode)
        {
            // Rebinds the list for Relative or Absolute with cbo_SelectedIndexChanged detached, so
            // rebinding neither applies an item nor raises ResolutionChanged. Any other mode
            // leaves both the list and the stored mode unchanged.
            if (timeRangePickerDateMode == aaDateModeEnumeration.Relative)
            {
                m_TimeRangePickerDateMode = timeRangePickerDateMode;
                SelectedIndexChanged -= new System.EventHandler(this.cbo_SelectedIndexChanged);
                DataSource = m_PredefinedRangesRelative;
                SelectedIndexChanged += new System.EventHandler(this.cbo_SelectedIndexChanged);
            }
            else if (timeRangePickerDateMode == aaDateModeEnumeration.Absolute)
            {
                m_TimeRangePickerDateMode = timeRangePickerDateMode;
                SelectedIndexChanged -= new System.EventHandler(this.cbo_SelectedIndexChanged);
                DataSource = m_PredefinedRangesAbsolute;
                SelectedIndexChanged += new System.EventHandler(this.cbo_SelectedIndexChanged);
            }
        }

        public aaTimeRangeEnumeration GetPredefinedDurationForTimeSpan(TimeSpan timeSpanShownInOffsetControl)
        {
            // Returns the first range with an equal span in Hashtable enumeration order, which is
            // not insertion order. Several ranges share a span, such as one hour for LastHour and
            // OneHour, or zero for Custom and others, so which one comes back depends on that
            // order. No match gives Custom.
            IDictionaryEnumerator idicEnum = m_AllPredefinedRanges.GetEnumerator();

            while (idicEnum.MoveNext())
            {
                if ((TimeSpan)idicEnum.Value == timeSpanShownInOffsetControl)
                {
                    return (aaTimeRangeEnumeration)idicEnum.Key;
                }
            }
            return aaTimeRangeEnumeration.Custom;
        }

        public TimeSpan GetPredefinedTimeSpanForDuration(aaTimeRangeEnumeration enumDuration)
        {
            // A scan with the same result as indexing the table, except that an unknown range
            // gives a zero span instead of the exception the static TimeSpan method raises.
            IDictionaryEnumerator idicEnum = m_AllPredefinedRanges.GetEnumerator();
            while (idicEnum.MoveNext())
            {
                if ((aaTimeRangeEnumeration)idicEnum.Key == enumDuration)
                {
                    return (TimeSpan)idicEnum.Value;
                }
            }
            return new TimeSpan(0);
        }

        public void GetPartsOfTimeOffsetControl(out string dd, out string hours, out string mi, out string seconds, out string ms)
        {
              // Slices the parts at the offset fields as they stand, without recomputing them, so
              // those fields must already match m_RetainedText's day width. Only the day slice
              // length comes live from NumberOfCharsInDayPortion.
              dd= m_RetainedText.Substring(DAYPOSITIONLEFT, NumberOfCharsInDayPortion());
              hours= m_RetainedText.Substring(HOURPOSITIONLEFT, 2);
              mi = m_RetainedText.Substring(MINUTEPOSITIONLEFT, 2);
              seconds = m_RetainedText.Substring(SECONDPOSITIONLEFT, 2);
              ms = m_RetainedText.Substring(MILLISECONDPOSITIONLEFT, 3);
        }

        /// <summary>
        /// When the enter key is pressed we handle it in a separate function as we need to handle it from the code.
        /// </summary>
        public void HelperFunctionToHandleEnterKey()
        {
            // With the list closed, parses the text and reports either the pending list value or
            // Custom, with fireEvent true.
            if (!DroppedDown)
            {
                ExtractResolutionFromText();

                if (m_SelectedValue != null)
                {
                    aaTimeRangeEnumeration predefDuration = (aaTimeRangeEnumeration)m_SelectedValue;
                    FireResolutionChanged(predefDuration, true);
                }
                else
                {
                    FireResolutionChanged(aaTimeRangeEnumeration.Custom, true);
                }
            }
            else if (SelectedIndex != -1)
            {
                // With the list open and an item highlighted, that item's text replaces the edit
                // text, the list closes, the ticks are parsed from the new text and the range is
                // reported. This path does not set m_SelectedValue itself.
                aaTimeRangeEnumeration timeRange = (aaTimeRangeEnumeration)SelectedValue;
                Text = m_RetainedText = GetTextForDropDownItems(timeRange);
                Select(DAYPOSITIONLEFT, 0);
                DroppedDown = false;

                ExtractResolutionFromText();
                FireResolutionChanged(timeRange, true);
            }
        }
        #endregion

        private void cbo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Applies a list choice: it stores the choice as pending, sets the ticks from the
                // table, builds the bracket text into m_RetainedText and reports the range with
                // fireEvent true. A null SelectedValue makes the unboxing cast throw, and the
                // exception is logged.
                m_SelectedValue = SelectedValue;
                TimeSpan predefinedRange = (TimeSpan)m_AllPredefinedRanges[((aaTimeRangeEnumeration)m_SelectedValue)];
                // The ticks come straight from the table, so the seven special values and Custom
                // set zero ticks.
                m_iResolutionInTicks = predefinedRange.Ticks;
                // we do not want to extract the resolution here from the drop down values
                // because the user may have decided to use the drop down only to populate
                // the values for the offsetControl. Later the user can do some editing.
                m_RetainedText = GetTextForDropDownItems((aaTimeRangeEnumeration)m_SelectedValue);
                // Offsets follow the new text at once, before Text shows it, so keys handled right
                // after the choice index the right characters.
                int nDayDigits = NumberOfCharsInDayPortion();
                HOURPOSITIONLEFT = DAYPOSITIONLEFT + (nDayDigits - 1) + 3;
                MINUTEPOSITIONLEFT = HOURPOSITIONLEFT + 3;
                SECONDPOSITIONLEFT = MINUTEPOSITIONLEFT + 3;
                MILLISECONDPOSITIONLEFT = SECONDPOSITIONLEFT + 3;
                // if we have a proper duration from the dropdown of predefined stuff
                // then we should let trend viwer know to make corresponding changes
                // such as switching the time range picker to the appropriate mode.
                // these predefined stuff usually require the trend viewer to be in a full moving mode.
                aaTimeRangeEnumeration predefDuration = (aaTimeRangeEnumeration)m_SelectedValue;
                FireResolutionChanged(predefDuration, true);
                // the ForeColor getter shows the offset text and forgets the selection: Windows reads it when it paints the box, Mono only for the open list
                Color foreColor = ForeColor;
            }
            catch (Exception ex)
            {
                Logger.LogError(ex.ToString());
            }
        }

        // a key handled here must not reach the ComboBox's own key handling: Mono's (a KeyDown handler) would move the open list's selection again
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // HandleKeyDown runs first, with this control as the sender, and decides whether the
            // ComboBox sees the key.
            HandleKeyDown(this, e);
            if (!e.Handled)
            {
                base.OnKeyDown(e);
            }
        }

        private void cbo_KeyPress(Object sender, KeyPressEventArgs e)
        {
            // Every character goes through HandleKeyPress, which marks it handled so the ComboBox
            // inserts nothing itself.
            HandleKeyPress(sender, e);
        }

        private void aaTimeOffsetControl_TextChanged(object sender, System.EventArgs e)
        {
            // While a list choice is pending, each text change puts the caret at the first day
            // digit. The handler is detached around Select so it cannot run again from within
            // itself.
            if (m_SelectedValue != null)
            {
                TextChanged -= new System.EventHandler(this.aaTimeOffsetControl_TextChanged);
                Select(DAYPOSITIONLEFT, 0);
                TextChanged += new System.EventHandler(this.aaTimeOffsetControl_TextChanged);
            }
        }

        /// <summary>
        /// delegate for the EnteredTimeOffsetControl event
        /// </summary>
        public delegate void EnteredTimeOffsetControlDelegate();

        /// <summary>
        /// the portions of the time offset text
        /// </summary>
        private enum EnumActiveResolutionPart : int
        {
            /// <summary>
            /// The parts are listed in their left-to-right order in the text; HandleKeyDown and
            /// FixSelectionFromMouseActivity move between them in this order.
            /// </summary>
            Day = 0,
            Hour = 1,
            Minute = 2,
            Second = 3,
            Millisecond = 4,
        }

        /// <summary>
        /// delegate for the LeftTimeOffsetControl event
        /// </summary>
        public delegate void LeftTimeOffsetControlDelegate(bool valueChanged);

        /// <summary>
        /// delegate for the ResolutionChanged event
        /// </summary>
        public delegate void ResolutionChangedDelegate(aaTimeRangeEnumeration flag, bool fireEvent);
    }
}
