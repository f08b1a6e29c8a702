/*
 * Hosts a two-tab Windows Forms control for choosing how historical data is retrieved and
 * transformed. The settings cover retrieval mode, cycle count or resolution, deadbands, row limit,
 * history version, timestamp and quality rules, state settings, and analog and phantom filters,
 * and each choice is exposed as a typed property. The combo boxes get their lists from
 * aaPopulationServer in PopulateControls, so enum selections can only land after that call has
 * bound the lists. Most control changes go through ControlSelectionChanged, which reruns
 * EnableControls to grey out settings the current mode and server version do not use, then raises
 * SelectionChanged. m_bPopulating suppresses both while lists are being rebound. The analog filter
 * travels as a text expression in invariant number format and is converted to and from the current
 * culture's separators for display.
 */
namespace ElleLix.HistClient.UI {
  using ElleLix.Diagnostics;
  using ElleLix.HistClient.Database;
  using ElleLix.HistClient.Util;
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Diagnostics;
  using System.Drawing;
  using System.Text.RegularExpressions;
  using System.Windows.Forms;
  using Globalization = System.Globalization;

  /// <summary>
  /// This is used to configure the parameters specifying retrieve and data transformation when 
  /// returning historical data.
  /// </summary>
  public class aaRetrievalTabControl : UserControl {
    #region Private Members
    /// <summary>
    /// String constant for Decimal Symbol.
    /// </summary>
    private const string DECIMAL_SYSMBOL  = ".";

    /// <summary>
    /// String constant for List Separator.
    /// </summary>
    private const string LIST_SEPRATOR    = ",";

    /// <summary>
    /// Localizer used to lookup localized strings.
    /// </summary>
    private static aaLocalizer s_localizer = aaLocalizer.GetLocalizer("ElleLix.HistClient.UI.Localization");

    /// <summary>
    /// The controls declared from here are created in InitializeComponent. Nothing may touch them
    /// before that call, which is why the constructor runs it first.
    /// </summary>
    private TabControl tabControlRetrieval;
    private TabPage tabPagePrimaryOptions;
    private GroupBox grpRetrievalMode;
    private ComboBox cboRetrievalMode;
    private GroupBox grpHistoryVersion;
    private RadioButton rdoOriginal;
    private RadioButton rdoLatest;
    private GroupBox grpRules;
    private Label label2;
    private Label label1;
    private ComboBox cboQualityRule;
    private ComboBox cboTimeStampRule;
    private TabPage tabPageOtherOptions;
    private GroupBox grpCyclicAttributes;
    private NumericUpDown numCycleCount;
    private RadioButton rdoResolution;
    private RadioButton rdoCycleCount;
    private CheckBox chkManualCycles;
    private ComboBox cboInterpolationType;
    private Label label3;
    private GroupBox grpRowLimit;
    private Label label6;
    private NumericUpDown numRowLimit;
    private Label label5;
    private GroupBox grpDeadbands;
    private Label label8;
    private NumericUpDown numValueDeadband;
    private Label label7;
    private Label label4;
    private NumericUpDown numTimeDeadband;
    private Label label11;
    private GroupBox grpState;
    private ComboBox cboStateCalculation;
    private CheckBox chkUseState;
    private TextBox txtState;
    private NumericUpDown numPredictiveOpacity;
    private Label lblFilterThirdParam;
    private System.ComponentModel.Container components;
    /// <summary>
    /// Server connection whose version flags (IsVersion9OrHigher, IsVersion10Pt2OrHigher,
    /// ServerVersion) decide which lists are loaded and which controls are enabled. When it is
    /// null, the full v9 mode handling is used and the 10.2-only filters stay disabled.
    /// </summary>
    private IServerBase m_Server;
    /// <summary>
    /// True only while PopulateControls rebinds the combo boxes. Both EnableControls and
    /// FireSelectionChanged return early while it is set, so binding a DataSource does not cascade
    /// into enablement passes or notifications.
    /// </summary>
    private bool m_bPopulating;
    /// <summary>
    /// When set, the quality-rule combo is disabled for RoundTrip and ObtainableValues modes. It is
    /// read only by EnableControls, so a change shows after the next enablement pass.
    /// </summary>
    private bool m_bWideFormat;
    private bool m_bUserCanToggleAutoCycles;
    private bool m_bUseStringHistory;
    private Label lblCycleCount;
    private Label lblStateCalculation;
    /// <summary>
    /// Set through SpecialStyleConfigMode. EnableControls then locks the retrieval mode group and
    /// enables the rest, skipping all mode-specific logic.
    /// </summary>
    private bool m_bSpecialStyleConfigMode;
    private Label lblState;
    private aaResolutionPicker rpResolution;
    /// <summary>
    /// When false, the use-state checkbox is replaced by a fixed label and UseState always reads
    /// true.
    /// </summary>
    private bool m_bUserCanToggleStateUsage;
    /// <summary>
    /// Application-level mode that EnableControls uses in place of AttributeWiseConfiguration. It
    /// starts as UseClosestRetrieval and can never hold AttributeWiseConfiguration itself.
    /// </summary>
    private aaRetrievalMode m_AppRetrievalMode;
    /// <summary>
    /// The fields ending in OnEnter hold each spinner's text as last reported. Leave compares
    /// against them so that an unchanged value raises no notification.
    /// </summary>
    private string m_RowLimitOnEnter;
    private string m_CycleCountOnEnter;
    private string m_FilterPredictiveOpacityOnEnter;
    private string m_TimeDeadbandOnEnter;
    private string m_ValueDeadbandOnEnter;
    private GroupBox grpAnalogFilter;
    private Label lblSecParam;
    private TextBox textDiscreteCutOffVal;
    private Label lblDiscreteValues;
    private ComboBox cboAnalogFilters;
    private ComboBox cboDiscreteOperator;
    private TextBox txtSecFilterParam;
    /// <summary>
    /// Mirrors the FireApplyEvent property, which also hooks or unhooks the spinners' TextChanged
    /// handlers whenever it is assigned.
    /// </summary>
    private bool m_bFireApplyEvent;
    /// <summary>
    /// Item-level flag passed to the aaPopulationServer list calls for analog filters, and in some
    /// paths for quality rules and state calculations. It is distinct from the bItemLevel argument
    /// given to PopulateControls.
    /// </summary>
    private bool m_trendItemLevelSelected;
    /// <summary>
    /// When true, EnableControls hides the filter groups and rebinds the quality-rule and
    /// state-calculation lists on every pass.
    /// </summary>
    private bool m_UserDefinedConfigMode;
    private GroupBox grpPhantomFilter;
    private CheckBox chkPhantomCycle;
    private Label lblDiscreteLabel2;
    private Label lblFilterFirstParam;
    private TextBox textFilterSecondParam;
    private Label lblFilterSecParam;
    private TextBox textFilterFirstParam;
    #endregion Private Members

    /// <summary>
    /// Both delegates match the EventHandler shape. The second carries ResolutionControlEventArgs
    /// so listeners can tell the picker gaining focus from losing it.
    /// </summary>
    public delegate void SelectionChangedDelegate    (object sender, EventArgs args);
    public delegate void ResolutionPickerEventDelegate   (object sender, ResolutionControlEventArgs args);

    /// <summary>
    /// Raised through FireSelectionChanged after a setting changes, and never while m_bPopulating
    /// is set.
    /// </summary>
    public event SelectionChangedDelegate   SelectionChanged;
    /// <summary>
    /// Raised with true when the resolution picker gains focus and with false when it loses focus.
    /// </summary>
    public event ResolutionPickerEventDelegate   ResolutionControlEvent;

    /// <summary>
    /// Default constructor.
    /// </summary>
    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "Execution")]
    public aaRetrievalTabControl() {
      // This must run first: every field assignment below dereferences designer-created controls.
      InitializeComponent();

      // FireResolutionEventOnTextChange is a pass-through to rpResolution, so it can only be set
      // after InitializeComponent.
      Server = null;
      m_bPopulating = false;
      FireResolutionEventOnTextChange = true;
      m_bWideFormat = false;
      m_bUserCanToggleAutoCycles = true;
      m_bUseStringHistory = false;
      m_bSpecialStyleConfigMode = false;
      m_bUserCanToggleStateUsage = true;
      m_bFireApplyEvent = false;

      // These ranges bind the typed properties. Assigning TimeDeadband, RowLimit or CycleCount
      // outside 0 to int.MaxValue, or ValueDeadband or PredictiveOpacity outside 0 to 100, makes
      // NumericUpDown throw ArgumentOutOfRangeException.
      numTimeDeadband.Minimum = 0;       
      numTimeDeadband.Maximum = int.MaxValue;
      m_TimeDeadbandOnEnter = "";

      numValueDeadband.Minimum = 0;
      numValueDeadband.Maximum = 100;
      m_ValueDeadbandOnEnter = "";

      numRowLimit.Minimum = 0;
      numRowLimit.Maximum = int.MaxValue;
      m_RowLimitOnEnter = "";

      numCycleCount.Minimum = 0;
      numCycleCount.Maximum = int.MaxValue;
      m_CycleCountOnEnter = "";

      // The opacity spinner starts at 70, and its snapshot is seeded to the same text so that
      // leaving the spinner without editing raises no notification.
      numPredictiveOpacity.Minimum = 0;
      numPredictiveOpacity.Maximum = 100;
      // If this changes the spinner's value, ValueChanged runs ControlSelectionChanged. That is
      // harmless here because Server is still null and no SelectionChanged subscribers exist yet.
      numPredictiveOpacity.Value = 70;
      m_FilterPredictiveOpacityOnEnter = "70";

      // The label sits 33 pixels right of the checkbox on the same row, so when EnableControls
      // swaps them it appears where the checkbox text was.
      lblState.Location = new Point(this.chkUseState.Location.X + 33, this.chkUseState.Location.Y);
      lblState.Visible = false;
      chkUseState.Visible = true;

      // Until a host calls AppRetrievalMode, an AttributeWiseConfiguration selection is treated as
      // closest-value retrieval.
      m_AppRetrievalMode = aaRetrievalMode.UseClosestRetrieval;
      grpAnalogFilter.Visible = true;
      grpPhantomFilter.Visible = true;
      // Phantom cycles start selected, and SetDefaults selects them again.
      chkPhantomCycle.Checked = true;

      // Key filtering and rollback on bad input are attached here rather than in the designer, and
      // they share one handler for all four filter parameter boxes.
      this.textDiscreteCutOffVal.KeyPress   += new KeyPressEventHandler(this.KeyPress_Validation);
      this.txtSecFilterParam.KeyPress       += new KeyPressEventHandler(this.KeyPress_Validation);
      this.textFilterFirstParam.KeyPress    += new KeyPressEventHandler(this.KeyPress_Validation);
      this.textFilterSecondParam.KeyPress   += new KeyPressEventHandler(this.KeyPress_Validation);

      // Validated runs after focus leaves a box and its text passes validation.
      // AnalogFilterParam_Validated then records the text as last valid, or restores the previous
      // text if it does not parse.
      this.textDiscreteCutOffVal.Validated += new EventHandler(this.AnalogFilterParam_Validated);
      this.txtSecFilterParam.Validated     += new EventHandler(this.AnalogFilterParam_Validated);
      this.textFilterFirstParam.Validated  += new EventHandler(this.AnalogFilterParam_Validated);
      this.textFilterSecondParam.Validated += new EventHandler(this.AnalogFilterParam_Validated);

      // The AddIn value enables the 10.2-specific branches in PopulateControls, EnableControls and
      // the mode-change handler. A host that needs another UI kind must reassign it before
      // PopulateControls.
      UIForAddIn = ExpectedUI.AddIn;
    }

    /// <summary>
    /// Validates the string value provided by the user for AnalogFilter Parameters.
    /// Only valid double value is stored in the variable to be re-used if the user
    /// enters an invalid double value in the given control next time.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">A System.EventArgs that contains event data.</param>
    private void AnalogFilterParam_Validated(object sender, EventArgs e) {
      // The sender is always one of the four filter text boxes attached in the constructor, so the
      // cast holds.
      TextBox lTextBox = (TextBox)sender;

      try {
        // A SnapTo base-value box takes several numbers separated by the culture's list separator,
        // and each piece is parsed. For example, with list separator ',' the text "0.2,0.35"
        // parses as 0.2 and 0.35. Every other box must hold one number, parsed with the current
        // culture. The parsed values are discarded; only success matters.
        if (cboAnalogFilters.SelectedValue.ToString().Equals(aaAnalogFilter.SnapTo.ToString()) && this.textFilterSecondParam.Name.Equals(lTextBox.Name)) {
          // To explicitly create an array using TextInfo's ListSeparator
          string[] lListSeprator = new string[] { Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator };
          // Splitting with StringSplitOptions.None keeps empty pieces. A trailing separator such
          // as "0.2," yields an empty string, which fails to parse and sends control to the
          // rollback branch.
          foreach (string lSingleValue in lTextBox.Text.Split(lListSeprator, StringSplitOptions.None)) {
            double.Parse(lSingleValue);
          }
        } else {
          double.Parse(lTextBox.Text);
        }

        // Only text that parsed reaches here. It becomes the value restored on the next failure,
        // and which slot it goes into depends on the currently selected filter and, for SnapTo, on
        // which box sent the event.
        if (cboAnalogFilters.SelectedValue.ToString().Equals(aaAnalogFilter.SigmaFilter.ToString())) {
          sLastValidStdDeviation = lTextBox.Text;
        } else if (cboAnalogFilters.SelectedValue.ToString().Equals(aaAnalogFilter.DiscreteFilter.ToString())) {
          sLastValidCutOff = lTextBox.Text;
        } else if (cboAnalogFilters.SelectedValue.ToString().Equals(aaAnalogFilter.SnapTo.ToString())) {
          if (lTextBox.Name.Equals(textFilterFirstParam.Name)) {
            sLastValidTolerance = lTextBox.Text;
          } else if (lTextBox.Name.Equals(textFilterSecondParam.Name)) {
            sLastValidBaseValues = lTextBox.Text;
          }
        }
      } catch (Exception e1) {
        // On a parse failure the trace is logged and the box text is overwritten with the last
        // valid text for the selected filter. For SnapTo, the box name picks between tolerance and
        // base values.
        Logger.LogTrace(e1.ToString());

        if (cboAnalogFilters.SelectedValue.ToString().Equals(aaAnalogFilter.SigmaFilter.ToString())) {
          lTextBox.Text = sLastValidStdDeviation;
        } else if (cboAnalogFilters.SelectedValue.ToString().Equals(aaAnalogFilter.DiscreteFilter.ToString())) {
          lTextBox.Text = sLastValidCutOff;
        } else if (cboAnalogFilters.SelectedValue.ToString().Equals(aaAnalogFilter.SnapTo.ToString())) {
          if (lTextBox.Name.Equals(textFilterFirstParam.Name)) {
            lTextBox.Text = sLastValidTolerance;
          } else if (lTextBox.Name.Equals(textFilterSecondParam.Name)) {
            lTextBox.Text = sLastValidBaseValues;
          }
        }
      }
    }

    /// <summary>
    /// Method validates the text entered in the Analog Filter fields and prevents the user from entering 
    /// anything other than one valid double value in the textbox.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">A System.EventArgs that contains event data.</param>
    private void KeyPress_Validation(Object sender, KeyPressEventArgs e) {
      // The sender is one of the filter parameter boxes hooked in the constructor.
      TextBox lTextBox = (TextBox)sender;

      // Retrieving the locale-specific formatting information.
      Globalization.NumberFormatInfo nfi = Globalization.CultureInfo.CurrentCulture.NumberFormat;

      // Decimal symbol for the current locale.
      string lDecimalSymbol = nfi.NumberDecimalSeparator;
      string lNegativeSign = nfi.NegativeSign;
      string lPositiveSign = nfi.PositiveSign;

      string lTypedKey = e.KeyChar.ToString();

      // Digits always pass. Other keys pass only if they are e or E for exponents, part of the
      // culture's decimal separator, the sign strings, backspace or space. Anything else is
      // dropped unless the SnapTo exception below applies.
      if (!Char.IsDigit(e.KeyChar)) {
        if (!e.KeyChar.Equals('e') && !e.KeyChar.Equals('E') && !lDecimalSymbol.Contains(lTypedKey) &&
            !lTypedKey.Equals(lNegativeSign) && !lTypedKey.Equals(lPositiveSign) && 
            e.KeyChar != (char)Keys.Back && e.KeyChar != (char)Keys.Space) {
          // Snap To Base values text box takes multiple numeric values separated by ListSeprarator.
          //  e.g., (0.20,0.35) is a valid input in snap to base values text box. So need to validate 
          // that in KeyPress_Event.
          if (!cboAnalogFilters.SelectedValue.ToString().Equals(aaAnalogFilter.SnapTo.ToString()) ||
              !textFilterSecondParam.Name.Equals(lTextBox.Name) ||
              !Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator.Contains(lTypedKey)) {
            // The list separator is accepted only in the SnapTo base-values box while SnapTo is
            // selected. For example, typing ',' in the tolerance box is swallowed here.
            e.Handled = true;
          }
        }
      }
    }

    /// <summary>
    /// <see cref="System.Windows.Forms.UserControl.Dispose"/> 
    /// </summary>
    protected override void Dispose(bool disposing) {
      // Clearing both events drops references to host handlers before teardown, so no notification
      // reaches a subscriber while child controls are being disposed.
      SelectionChanged         = null;
      ResolutionControlEvent   = null;

      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(aaRetrievalTabControl));
      this.tabControlRetrieval = new System.Windows.Forms.TabControl();
      this.tabPagePrimaryOptions = new System.Windows.Forms.TabPage();
      this.grpDeadbands = new System.Windows.Forms.GroupBox();
      this.label8 = new System.Windows.Forms.Label();
      this.numValueDeadband = new System.Windows.Forms.NumericUpDown();
      this.label7 = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.numTimeDeadband = new System.Windows.Forms.NumericUpDown();
      this.label11 = new System.Windows.Forms.Label();
      this.grpRowLimit = new System.Windows.Forms.GroupBox();
      this.label6 = new System.Windows.Forms.Label();
      this.numRowLimit = new System.Windows.Forms.NumericUpDown();
      this.label5 = new System.Windows.Forms.Label();
      this.grpCyclicAttributes = new System.Windows.Forms.GroupBox();
      this.rpResolution = new ElleLix.HistClient.UI.aaResolutionPicker();
      this.lblCycleCount = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.cboInterpolationType = new System.Windows.Forms.ComboBox();
      this.numCycleCount = new System.Windows.Forms.NumericUpDown();
      this.rdoResolution = new System.Windows.Forms.RadioButton();
      this.rdoCycleCount = new System.Windows.Forms.RadioButton();
      this.chkManualCycles = new System.Windows.Forms.CheckBox();
      this.grpRetrievalMode = new System.Windows.Forms.GroupBox();
      this.cboRetrievalMode = new System.Windows.Forms.ComboBox();
      this.tabPageOtherOptions = new System.Windows.Forms.TabPage();
      this.grpPhantomFilter = new System.Windows.Forms.GroupBox();
      this.chkPhantomCycle = new System.Windows.Forms.CheckBox();
      this.grpAnalogFilter = new System.Windows.Forms.GroupBox();
      this.numPredictiveOpacity = new System.Windows.Forms.NumericUpDown();
      this.lblFilterThirdParam = new System.Windows.Forms.Label();
      this.textFilterSecondParam = new System.Windows.Forms.TextBox();
      this.lblDiscreteLabel2 = new System.Windows.Forms.Label();
      this.lblFilterFirstParam = new System.Windows.Forms.Label();
      this.lblFilterSecParam = new System.Windows.Forms.Label();
      this.textFilterFirstParam = new System.Windows.Forms.TextBox();
      this.cboDiscreteOperator = new System.Windows.Forms.ComboBox();
      this.txtSecFilterParam = new System.Windows.Forms.TextBox();
      this.lblSecParam = new System.Windows.Forms.Label();
      this.textDiscreteCutOffVal = new System.Windows.Forms.TextBox();
      this.lblDiscreteValues = new System.Windows.Forms.Label();
      this.cboAnalogFilters = new System.Windows.Forms.ComboBox();
      this.grpState = new System.Windows.Forms.GroupBox();
      this.txtState = new System.Windows.Forms.TextBox();
      this.chkUseState = new System.Windows.Forms.CheckBox();
      this.lblState = new System.Windows.Forms.Label();
      this.lblStateCalculation = new System.Windows.Forms.Label();
      this.cboStateCalculation = new System.Windows.Forms.ComboBox();
      this.grpRules = new System.Windows.Forms.GroupBox();
      this.label2 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.cboQualityRule = new System.Windows.Forms.ComboBox();
      this.cboTimeStampRule = new System.Windows.Forms.ComboBox();
      this.grpHistoryVersion = new System.Windows.Forms.GroupBox();
      this.rdoOriginal = new System.Windows.Forms.RadioButton();
      this.rdoLatest = new System.Windows.Forms.RadioButton();
      this.tabControlRetrieval.SuspendLayout();
      this.tabPagePrimaryOptions.SuspendLayout();
      this.grpDeadbands.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numValueDeadband)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numTimeDeadband)).BeginInit();
      this.grpRowLimit.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numRowLimit)).BeginInit();
      this.grpCyclicAttributes.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numCycleCount)).BeginInit();
      this.grpRetrievalMode.SuspendLayout();
      this.tabPageOtherOptions.SuspendLayout();
      this.grpPhantomFilter.SuspendLayout();
      this.grpAnalogFilter.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numPredictiveOpacity)).BeginInit();
      this.grpState.SuspendLayout();
      this.grpRules.SuspendLayout();
      this.grpHistoryVersion.SuspendLayout();
      this.SuspendLayout();
      // 
      // tabControlRetrieval
      // 
      this.tabControlRetrieval.Controls.Add(this.tabPagePrimaryOptions);
      this.tabControlRetrieval.Controls.Add(this.tabPageOtherOptions);
      resources.ApplyResources(this.tabControlRetrieval, "tabControlRetrieval");
      this.tabControlRetrieval.Name = "tabControlRetrieval";
      this.tabControlRetrieval.SelectedIndex = 0;
      // 
      // tabPagePrimaryOptions
      // 
      this.tabPagePrimaryOptions.BackColor = System.Drawing.Color.Transparent;
      this.tabPagePrimaryOptions.Controls.Add(this.grpDeadbands);
      this.tabPagePrimaryOptions.Controls.Add(this.grpRowLimit);
      this.tabPagePrimaryOptions.Controls.Add(this.grpCyclicAttributes);
      this.tabPagePrimaryOptions.Controls.Add(this.grpRetrievalMode);
      resources.ApplyResources(this.tabPagePrimaryOptions, "tabPagePrimaryOptions");
      this.tabPagePrimaryOptions.Name = "tabPagePrimaryOptions";
      this.tabPagePrimaryOptions.UseVisualStyleBackColor = true;
      // 
      // grpDeadbands
      // 
      this.grpDeadbands.Controls.Add(this.label8);
      this.grpDeadbands.Controls.Add(this.numValueDeadband);
      this.grpDeadbands.Controls.Add(this.label7);
      this.grpDeadbands.Controls.Add(this.label4);
      this.grpDeadbands.Controls.Add(this.numTimeDeadband);
      this.grpDeadbands.Controls.Add(this.label11);
      resources.ApplyResources(this.grpDeadbands, "grpDeadbands");
      this.grpDeadbands.Name = "grpDeadbands";
      this.grpDeadbands.TabStop = false;
      // 
      // label8
      // 
      resources.ApplyResources(this.label8, "label8");
      this.label8.Name = "label8";
      // 
      // numValueDeadband
      // 
      this.numValueDeadband.DecimalPlaces = 2;
      resources.ApplyResources(this.numValueDeadband, "numValueDeadband");
      this.numValueDeadband.Name = "numValueDeadband";
      this.numValueDeadband.ValueChanged += new System.EventHandler(this.numValueDeadband_ValueChanged);
      this.numValueDeadband.Enter += new System.EventHandler(this.numValueDeadband_Enter);
      this.numValueDeadband.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numValueDeadband_KeyDown);
      this.numValueDeadband.Leave += new System.EventHandler(this.numValueDeadband_Leave);
      // 
      // label7
      // 
      resources.ApplyResources(this.label7, "label7");
      this.label7.Name = "label7";
      // 
      // label4
      // 
      resources.ApplyResources(this.label4, "label4");
      this.label4.Name = "label4";
      // 
      // numTimeDeadband
      // 
      resources.ApplyResources(this.numTimeDeadband, "numTimeDeadband");
      this.numTimeDeadband.Name = "numTimeDeadband";
      this.numTimeDeadband.ValueChanged += new System.EventHandler(this.numTimeDeadband_ValueChanged);
      this.numTimeDeadband.Enter += new System.EventHandler(this.numTimeDeadband_Enter);
      this.numTimeDeadband.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numTimeDeadband_KeyDown);
      this.numTimeDeadband.Leave += new System.EventHandler(this.numTimeDeadband_Leave);
      // 
      // label11
      // 
      resources.ApplyResources(this.label11, "label11");
      this.label11.Name = "label11";
      // 
      // grpRowLimit
      // 
      this.grpRowLimit.Controls.Add(this.label6);
      this.grpRowLimit.Controls.Add(this.numRowLimit);
      this.grpRowLimit.Controls.Add(this.label5);
      resources.ApplyResources(this.grpRowLimit, "grpRowLimit");
      this.grpRowLimit.Name = "grpRowLimit";
      this.grpRowLimit.TabStop = false;
      // 
      // label6
      // 
      resources.ApplyResources(this.label6, "label6");
      this.label6.Name = "label6";
      // 
      // numRowLimit
      // 
      resources.ApplyResources(this.numRowLimit, "numRowLimit");
      this.numRowLimit.Name = "numRowLimit";
      this.numRowLimit.ValueChanged += new System.EventHandler(this.numRowLimit_ValueChanged);
      this.numRowLimit.Enter += new System.EventHandler(this.numRowLimit_Enter);
      this.numRowLimit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numRowLimit_KeyDown);
      this.numRowLimit.Leave += new System.EventHandler(this.numRowLimit_Leave);
      // 
      // label5
      // 
      resources.ApplyResources(this.label5, "label5");
      this.label5.Name = "label5";
      // 
      // grpCyclicAttributes
      // 
      this.grpCyclicAttributes.Controls.Add(this.rpResolution);
      this.grpCyclicAttributes.Controls.Add(this.lblCycleCount);
      this.grpCyclicAttributes.Controls.Add(this.label3);
      this.grpCyclicAttributes.Controls.Add(this.cboInterpolationType);
      this.grpCyclicAttributes.Controls.Add(this.numCycleCount);
      this.grpCyclicAttributes.Controls.Add(this.rdoResolution);
      this.grpCyclicAttributes.Controls.Add(this.rdoCycleCount);
      this.grpCyclicAttributes.Controls.Add(this.chkManualCycles);
      resources.ApplyResources(this.grpCyclicAttributes, "grpCyclicAttributes");
      this.grpCyclicAttributes.Name = "grpCyclicAttributes";
      this.grpCyclicAttributes.TabStop = false;
      // 
      // rpResolution
      // 
      this.rpResolution.FireOnTextChange = true;
      resources.ApplyResources(this.rpResolution, "rpResolution");
      this.rpResolution.Name = "rpResolution";
      this.rpResolution.Resolution = 0;
      this.rpResolution.ResolutionChanged += new ElleLix.HistClient.UI.aaResolutionPicker.ResolutionChangedDelegate(this.rpResolution_ResolutionChanged);
      this.rpResolution.Enter += new System.EventHandler(this.rpResolution_Enter);
      this.rpResolution.Leave += new System.EventHandler(this.rpResolution_Leave);
      // 
      // lblCycleCount
      // 
      resources.ApplyResources(this.lblCycleCount, "lblCycleCount");
      this.lblCycleCount.Name = "lblCycleCount";
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.Name = "label3";
      // 
      // cboInterpolationType
      // 
      this.cboInterpolationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      resources.ApplyResources(this.cboInterpolationType, "cboInterpolationType");
      this.cboInterpolationType.Name = "cboInterpolationType";
      this.cboInterpolationType.SelectedIndexChanged += new System.EventHandler(this.ControlSelectionChanged);
      // 
      // numCycleCount
      // 
      resources.ApplyResources(this.numCycleCount, "numCycleCount");
      this.numCycleCount.Name = "numCycleCount";
      this.numCycleCount.ValueChanged += new System.EventHandler(this.numCycleCount_ValueChanged);
      this.numCycleCount.Enter += new System.EventHandler(this.numCycleCount_Enter);
      this.numCycleCount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numCycleCount_KeyDown);
      this.numCycleCount.Leave += new System.EventHandler(this.numCycleCount_Leave);
      // 
      // rdoResolution
      // 
      resources.ApplyResources(this.rdoResolution, "rdoResolution");
      this.rdoResolution.Name = "rdoResolution";
      // 
      // rdoCycleCount
      // 
      resources.ApplyResources(this.rdoCycleCount, "rdoCycleCount");
      this.rdoCycleCount.Name = "rdoCycleCount";
      this.rdoCycleCount.CheckedChanged += new System.EventHandler(this.ControlSelectionChanged);
      // 
      // chkManualCycles
      // 
      resources.ApplyResources(this.chkManualCycles, "chkManualCycles");
      this.chkManualCycles.Name = "chkManualCycles";
      this.chkManualCycles.CheckedChanged += new System.EventHandler(this.ControlSelectionChanged);
      // 
      // grpRetrievalMode
      // 
      this.grpRetrievalMode.Controls.Add(this.cboRetrievalMode);
      resources.ApplyResources(this.grpRetrievalMode, "grpRetrievalMode");
      this.grpRetrievalMode.Name = "grpRetrievalMode";
      this.grpRetrievalMode.TabStop = false;
      // 
      // cboRetrievalMode
      // 
      this.cboRetrievalMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      resources.ApplyResources(this.cboRetrievalMode, "cboRetrievalMode");
      this.cboRetrievalMode.Name = "cboRetrievalMode";
      this.cboRetrievalMode.SelectedIndexChanged += new System.EventHandler(this.cboRetrievalMode_SelectedIndexChanged);
      // 
      // tabPageOtherOptions
      // 
      this.tabPageOtherOptions.BackColor = System.Drawing.Color.Transparent;
      this.tabPageOtherOptions.Controls.Add(this.grpPhantomFilter);
      this.tabPageOtherOptions.Controls.Add(this.grpAnalogFilter);
      this.tabPageOtherOptions.Controls.Add(this.grpState);
      this.tabPageOtherOptions.Controls.Add(this.grpRules);
      this.tabPageOtherOptions.Controls.Add(this.grpHistoryVersion);
      resources.ApplyResources(this.tabPageOtherOptions, "tabPageOtherOptions");
      this.tabPageOtherOptions.Name = "tabPageOtherOptions";
      this.tabPageOtherOptions.UseVisualStyleBackColor = true;
      this.tabPageOtherOptions.Click += new System.EventHandler(this.tabPageOtherOptions_Click);
      // 
      // grpPhantomFilter
      // 
      this.grpPhantomFilter.Controls.Add(this.chkPhantomCycle);
      resources.ApplyResources(this.grpPhantomFilter, "grpPhantomFilter");
      this.grpPhantomFilter.Name = "grpPhantomFilter";
      this.grpPhantomFilter.TabStop = false;
      // 
      // chkPhantomCycle
      // 
      resources.ApplyResources(this.chkPhantomCycle, "chkPhantomCycle");
      this.chkPhantomCycle.Name = "chkPhantomCycle";
      this.chkPhantomCycle.UseVisualStyleBackColor = true;
      this.chkPhantomCycle.CheckedChanged += new System.EventHandler(this.ControlSelectionChanged);
      // 
      // grpAnalogFilter
      // 
      this.grpAnalogFilter.Controls.Add(this.numPredictiveOpacity);
      this.grpAnalogFilter.Controls.Add(this.lblFilterThirdParam);
      this.grpAnalogFilter.Controls.Add(this.textFilterSecondParam);
      this.grpAnalogFilter.Controls.Add(this.lblDiscreteLabel2);
      this.grpAnalogFilter.Controls.Add(this.lblFilterFirstParam);
      this.grpAnalogFilter.Controls.Add(this.lblFilterSecParam);
      this.grpAnalogFilter.Controls.Add(this.textFilterFirstParam);
      this.grpAnalogFilter.Controls.Add(this.cboDiscreteOperator);
      this.grpAnalogFilter.Controls.Add(this.txtSecFilterParam);
      this.grpAnalogFilter.Controls.Add(this.lblSecParam);
      this.grpAnalogFilter.Controls.Add(this.textDiscreteCutOffVal);
      this.grpAnalogFilter.Controls.Add(this.lblDiscreteValues);
      this.grpAnalogFilter.Controls.Add(this.cboAnalogFilters);
      resources.ApplyResources(this.grpAnalogFilter, "grpAnalogFilter");
      this.grpAnalogFilter.Name = "grpAnalogFilter";
      this.grpAnalogFilter.TabStop = false;
      // 
      // numPredictiveOpacity
      // 
      resources.ApplyResources(this.numPredictiveOpacity, "numPredictiveOpacity");
      this.numPredictiveOpacity.Name = "numPredictiveOpacity";
      this.numPredictiveOpacity.ValueChanged += new System.EventHandler(this.numPredictiveOpacity_ValueChanged);
      this.numPredictiveOpacity.Enter += new System.EventHandler(this.numPredictiveOpacity_Enter);
      this.numPredictiveOpacity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numPredictiveOpacity_KeyDown);
      this.numPredictiveOpacity.Leave += new System.EventHandler(this.numPredictiveOpacity_Leave);
      // 
      // lblFilterThirdParam
      // 
      resources.ApplyResources(this.lblFilterThirdParam, "lblFilterThirdParam");
      this.lblFilterThirdParam.Name = "lblFilterThirdParam";
      // 
      // textFilterSecondParam
      // 
      resources.ApplyResources(this.textFilterSecondParam, "textFilterSecondParam");
      this.textFilterSecondParam.Name = "textFilterSecondParam";
      this.textFilterSecondParam.TextChanged += new System.EventHandler(this.textFilterSecondParam_TextChanged);
      this.textFilterSecondParam.Enter += new System.EventHandler(this.textFilterSecondParam_Enter);
      // 
      // lblDiscreteLabel2
      // 
      resources.ApplyResources(this.lblDiscreteLabel2, "lblDiscreteLabel2");
      this.lblDiscreteLabel2.Name = "lblDiscreteLabel2";
      // 
      // lblFilterFirstParam
      // 
      resources.ApplyResources(this.lblFilterFirstParam, "lblFilterFirstParam");
      this.lblFilterFirstParam.Name = "lblFilterFirstParam";
      // 
      // lblFilterSecParam
      // 
      resources.ApplyResources(this.lblFilterSecParam, "lblFilterSecParam");
      this.lblFilterSecParam.Name = "lblFilterSecParam";
      // 
      // textFilterFirstParam
      // 
      resources.ApplyResources(this.textFilterFirstParam, "textFilterFirstParam");
      this.textFilterFirstParam.Name = "textFilterFirstParam";
      this.textFilterFirstParam.TextChanged += new System.EventHandler(this.textFilterFirstParam_TextChanged);
      // 
      // cboDiscreteOperator
      // 
      this.cboDiscreteOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboDiscreteOperator.FormattingEnabled = true;
      this.cboDiscreteOperator.Items.AddRange(new object[] {
            resources.GetString("cboDiscreteOperator.Items"),
            resources.GetString("cboDiscreteOperator.Items1"),
            resources.GetString("cboDiscreteOperator.Items2"),
            resources.GetString("cboDiscreteOperator.Items3")});
      resources.ApplyResources(this.cboDiscreteOperator, "cboDiscreteOperator");
      this.cboDiscreteOperator.Name = "cboDiscreteOperator";
      this.cboDiscreteOperator.SelectedIndexChanged += new System.EventHandler(this.cboDiscreteOperator_SelectedIndexChanged);
      // 
      // txtSecFilterParam
      // 
      resources.ApplyResources(this.txtSecFilterParam, "txtSecFilterParam");
      this.txtSecFilterParam.Name = "txtSecFilterParam";
      this.txtSecFilterParam.TextChanged += new System.EventHandler(this.txtSecFilterParam_TextChanged);
      // 
      // lblSecParam
      // 
      resources.ApplyResources(this.lblSecParam, "lblSecParam");
      this.lblSecParam.Name = "lblSecParam";
      // 
      // textDiscreteCutOffVal
      // 
      resources.ApplyResources(this.textDiscreteCutOffVal, "textDiscreteCutOffVal");
      this.textDiscreteCutOffVal.Name = "textDiscreteCutOffVal";
      this.textDiscreteCutOffVal.TextChanged += new System.EventHandler(this.textDiscreteCutOffVal_TextChanged);
      // 
      // lblDiscreteValues
      // 
      resources.ApplyResources(this.lblDiscreteValues, "lblDiscreteValues");
      this.lblDiscreteValues.Name = "lblDiscreteValues";
      // 
      // cboAnalogFilters
      // 
      this.cboAnalogFilters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboAnalogFilters.FormattingEnabled = true;
      resources.ApplyResources(this.cboAnalogFilters, "cboAnalogFilters");
      this.cboAnalogFilters.Name = "cboAnalogFilters";
      this.cboAnalogFilters.SelectedIndexChanged += new System.EventHandler(this.cboAnalogFilters_SelectedIndexChanged);
      // 
      // grpState
      // 
      this.grpState.Controls.Add(this.txtState);
      this.grpState.Controls.Add(this.chkUseState);
      this.grpState.Controls.Add(this.lblState);
      this.grpState.Controls.Add(this.lblStateCalculation);
      this.grpState.Controls.Add(this.cboStateCalculation);
      resources.ApplyResources(this.grpState, "grpState");
      this.grpState.Name = "grpState";
      this.grpState.TabStop = false;
      // 
      // txtState
      // 
      resources.ApplyResources(this.txtState, "txtState");
      this.txtState.Name = "txtState";
      this.txtState.TextChanged += new System.EventHandler(this.ControlSelectionChanged);
      // 
      // chkUseState
      // 
      resources.ApplyResources(this.chkUseState, "chkUseState");
      this.chkUseState.Name = "chkUseState";
      this.chkUseState.CheckedChanged += new System.EventHandler(this.ControlSelectionChanged);
      // 
      // lblState
      // 
      resources.ApplyResources(this.lblState, "lblState");
      this.lblState.Name = "lblState";
      // 
      // lblStateCalculation
      // 
      resources.ApplyResources(this.lblStateCalculation, "lblStateCalculation");
      this.lblStateCalculation.Name = "lblStateCalculation";
      // 
      // cboStateCalculation
      // 
      this.cboStateCalculation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      resources.ApplyResources(this.cboStateCalculation, "cboStateCalculation");
      this.cboStateCalculation.Name = "cboStateCalculation";
      this.cboStateCalculation.SelectedIndexChanged += new System.EventHandler(this.ControlSelectionChanged);
      // 
      // grpRules
      // 
      this.grpRules.Controls.Add(this.label2);
      this.grpRules.Controls.Add(this.label1);
      this.grpRules.Controls.Add(this.cboQualityRule);
      this.grpRules.Controls.Add(this.cboTimeStampRule);
      resources.ApplyResources(this.grpRules, "grpRules");
      this.grpRules.Name = "grpRules";
      this.grpRules.TabStop = false;
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // cboQualityRule
      // 
      this.cboQualityRule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboQualityRule.DropDownWidth = 165;
      resources.ApplyResources(this.cboQualityRule, "cboQualityRule");
      this.cboQualityRule.Name = "cboQualityRule";
      this.cboQualityRule.SelectedIndexChanged += new System.EventHandler(this.ControlSelectionChanged);
      // 
      // cboTimeStampRule
      // 
      this.cboTimeStampRule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      resources.ApplyResources(this.cboTimeStampRule, "cboTimeStampRule");
      this.cboTimeStampRule.Name = "cboTimeStampRule";
      this.cboTimeStampRule.SelectedIndexChanged += new System.EventHandler(this.ControlSelectionChanged);
      // 
      // grpHistoryVersion
      // 
      this.grpHistoryVersion.Controls.Add(this.rdoOriginal);
      this.grpHistoryVersion.Controls.Add(this.rdoLatest);
      resources.ApplyResources(this.grpHistoryVersion, "grpHistoryVersion");
      this.grpHistoryVersion.Name = "grpHistoryVersion";
      this.grpHistoryVersion.TabStop = false;
      // 
      // rdoOriginal
      // 
      resources.ApplyResources(this.rdoOriginal, "rdoOriginal");
      this.rdoOriginal.Name = "rdoOriginal";
      // 
      // rdoLatest
      // 
      resources.ApplyResources(this.rdoLatest, "rdoLatest");
      this.rdoLatest.Name = "rdoLatest";
      this.rdoLatest.CheckedChanged += new System.EventHandler(this.ControlSelectionChanged);
      // 
      // aaRetrievalTabControl
      // 
      this.Controls.Add(this.tabControlRetrieval);
      this.Name = "aaRetrievalTabControl";
      resources.ApplyResources(this, "$this");
      this.tabControlRetrieval.ResumeLayout(false);
      this.tabPagePrimaryOptions.ResumeLayout(false);
      this.grpDeadbands.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.numValueDeadband)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numTimeDeadband)).EndInit();
      this.grpRowLimit.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.numRowLimit)).EndInit();
      this.grpCyclicAttributes.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.numCycleCount)).EndInit();
      this.grpRetrievalMode.ResumeLayout(false);
      this.tabPageOtherOptions.ResumeLayout(false);
      this.grpPhantomFilter.ResumeLayout(false);
      this.grpAnalogFilter.ResumeLayout(false);
      this.grpAnalogFilter.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numPredictiveOpacity)).EndInit();
      this.grpState.ResumeLayout(false);
      this.grpState.PerformLayout();
      this.grpRules.ResumeLayout(false);
      this.grpHistoryVersion.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion

    /// <summary>
    /// Populates all of the combo boxes in the control with the available values.
    /// </summary>
    /// <param name="bItemLevel">flag that indicates whether the retrieval needs to be done at item level</param>
    public void PopulateControls(bool bItemLevel) {
      // The try makes a failure in any list lookup log a warning instead of reaching the caller.
      // Lists after the failing one keep their previous DataSource.
      try {
        // Binding a DataSource raises SelectedIndexChanged on each combo. With this flag set,
        // those events run no EnableControls pass and raise no SelectionChanged until binding is
        // done.
        m_bPopulating = true;
        bool bServerVersion10pt2orHigher = false;
        if (Server != null) {
          bServerVersion10pt2orHigher = Server.IsVersion10Pt2OrHigher;
        }

        // DisplayMember and ValueMember are set after DataSource, so SelectedValue yields the
        // item's Object member, which the typed properties cast to their enums.
        cboRetrievalMode.DataSource = aaPopulationServer.GetRetrievalModes(Server, bItemLevel, UseStringHistory, UIForAddIn);
        cboRetrievalMode.DisplayMember = "DisplayString";
        cboRetrievalMode.ValueMember = "Object";

        // The mode is tested through the text of its selected value. On a 10.2 or later server, a
        // mode whose name contains RoundTrip or ValueState gets a state-calculation list tailored
        // to round-trip or not, but only in the AddIn UI.
        if ((bServerVersion10pt2orHigher == true) && (cboRetrievalMode.SelectedValue.ToString().Contains("RoundTrip") || cboRetrievalMode.SelectedValue.ToString().Contains("ValueState"))) {
          if (this.UIForAddIn == ExpectedUI.AddIn) {
            bool bIsRoundTrip = false;
            if (cboRetrievalMode.SelectedValue.ToString().Contains("RoundTrip")) {
              bIsRoundTrip = true;
            } else if (cboRetrievalMode.SelectedValue.ToString().Contains("ValueState")) {
              bIsRoundTrip = false;
            }
            // The second argument is true only for RoundTrip. Other modes in this branch get the
            // non-round-trip list.
            cboStateCalculation.DataSource = aaPopulationServer.GetStateCalculations(bItemLevel, bIsRoundTrip);
          } else {
            cboStateCalculation.DataSource = aaPopulationServer.GetStateCalculations(bItemLevel);
          }
        } else {
          cboStateCalculation.DataSource = aaPopulationServer.GetStateCalculations(bItemLevel);
        }
        cboStateCalculation.DisplayMember = "DisplayString";
        cboStateCalculation.ValueMember = "Object";

        // Timestamp rules depend only on the item-level flag, never on server or mode.
        cboTimeStampRule.DataSource = aaPopulationServer.GetTimeStampRules(bItemLevel);
        cboTimeStampRule.DisplayMember = "DisplayString";
        cboTimeStampRule.ValueMember = "Object";

        // The extended quality rules and the analog filter list are loaded only for a 10.2 or
        // later server in the AddIn UI. Otherwise the analog filter list is left as it was and the
        // plain quality rules are bound.
        if ((bServerVersion10pt2orHigher == true) && (this.UIForAddIn == ExpectedUI.AddIn)) {
          bool bCounterIndicator = false;
          if (cboRetrievalMode.SelectedValue.ToString().Contains("Counter") || cboRetrievalMode.SelectedValue.ToString().Contains("Integral")) {
            bCounterIndicator = true;
          }
          // Counter and Integral modes ask for the counter-specific quality rules. The last
          // argument uses >= against apolloR2Version, while the filter choice below uses a strict
          // >, so a server reporting exactly that version gets the extended quality list but the
          // reduced filter list.
          cboQualityRule.DataSource = aaPopulationServer.GetQualityRules(bItemLevel, true, bCounterIndicator, this.Server.ServerVersion >= apolloR2Version);
          // The extended analog filter set is offered only for BestFit, Delta or Full modes on a
          // server newer than apolloR2Version. Other modes get the basic set.
          if (this.Server.ServerVersion > apolloR2Version &&
              (cboRetrievalMode.SelectedValue.ToString().Contains("BestFit") || cboRetrievalMode.SelectedValue.ToString().Contains("Delta") ||
               cboRetrievalMode.SelectedValue.ToString().Contains("Full"))) {
            cboAnalogFilters.DataSource = aaPopulationServer.GetAnalogFilters(this.TrendItemLevelSelected, true);
          } else {
            cboAnalogFilters.DataSource = aaPopulationServer.GetAnalogFilters(this.TrendItemLevelSelected, false);
          }
          cboAnalogFilters.DisplayMember = "DisplayString";
          cboAnalogFilters.ValueMember = "Object";
        } else {
          cboQualityRule.DataSource = aaPopulationServer.GetQualityRules(bItemLevel);
        }
        cboQualityRule.DisplayMember = "DisplayString";
        cboQualityRule.ValueMember = "Object";

        cboInterpolationType.DataSource = aaPopulationServer.GetInterpolationTypes(bItemLevel);
        cboInterpolationType.DisplayMember = "DisplayString";
        cboInterpolationType.ValueMember = "Object";

        // Reset on both the normal and the exception path, so a failed population never leaves
        // events suppressed. This method does not call EnableControls itself.
        m_bPopulating = false;
      } catch (Exception e) {
        Logger.LogWarning(string.Format("Error in PopualteControls : {0}", e.Message));
        // Without this reset, a failed population would silence every later SelectionChanged and
        // enablement pass.
        m_bPopulating = false;
      }
    }

    /// <summary>
    /// This will populate the Transformation combobox data based on the Retrieval Mode selected.
    /// </summary>
    /// <param name="itemLevel"></param>
    public void LoadTransformationData(bool itemLevel, bool isSuportedSLR) {
      // Item-level retrieval with BestFit, Delta or Full, or with isSuportedSLR set, may get the
      // extended filter list. Every other case gets the basic list.
      if (itemLevel) {        
        if (cboRetrievalMode.SelectedValue.ToString().Contains("BestFit") || 
            cboRetrievalMode.SelectedValue.ToString().Contains("Delta") || 
            cboRetrievalMode.SelectedValue.ToString().Contains("Full") || isSuportedSLR) {
          // With no server the list is left unchanged, because no version is available to compare
          // against apolloR2Version.
          if (this.Server != null) {
            if (Server.ServerVersion > apolloR2Version) {
              cboAnalogFilters.DataSource = aaPopulationServer.GetAnalogFilters(this.TrendItemLevelSelected, true);
            } else {
              cboAnalogFilters.DataSource = aaPopulationServer.GetAnalogFilters(this.TrendItemLevelSelected, false);
            }
          }
        } else {          
          cboAnalogFilters.DataSource = aaPopulationServer.GetAnalogFilters(this.TrendItemLevelSelected, false);
        }
      } else {        
        cboAnalogFilters.DataSource = aaPopulationServer.GetAnalogFilters(this.TrendItemLevelSelected, false);
      }
    }

    /// <summary>
    /// This will populate the Transformation combobox data based on the Retrieval Mode selected.
    /// </summary>
    /// <param name="itemLevel"></param>
    public void LoadTransformationDataforCustomStyle(bool itemLevel, bool isSuportedSLR) {
      // Server must be set when itemLevel is true, because its version is read here without a null
      // check. Unlike LoadTransformationData, only the mode decides whether the extended list is
      // offered.
      if (itemLevel) {

        if (Server.ServerVersion > apolloR2Version &&
            (cboRetrievalMode.SelectedValue.ToString().Contains("BestFit") || cboRetrievalMode.SelectedValue.ToString().Contains("Delta") || cboRetrievalMode.SelectedValue.ToString().Contains("Full"))) {
          cboAnalogFilters.DataSource = aaPopulationServer.GetAnalogFilters(this.TrendItemLevelSelected, true);
        } else {
          cboAnalogFilters.DataSource = aaPopulationServer.GetAnalogFilters(this.TrendItemLevelSelected, false);
        }
      } else {
        cboAnalogFilters.DataSource = aaPopulationServer.GetAnalogFilters(this.TrendItemLevelSelected, false);
      }
    }

    /// <summary>
    /// Sets the controls values to the default values.
    /// </summary>
    public void SetDefaults() {
      // Each assignment can raise its control's change event and so run ControlSelectionChanged,
      // which means one call may produce several enablement passes and SelectionChanged
      // notifications. The enum selections only take effect once PopulateControls has bound lists
      // that contain those values.
      cboRetrievalMode.SelectedValue      = aaRetrievalMode.UseClosestRetrieval;
      cboStateCalculation.SelectedValue   = aaStateCalculation.State_US_US;
      chkUseState.Checked                 = false;
      numTimeDeadband.Value               = 0;
      numValueDeadband.Value              = 0;
      rdoLatest.Checked                   = true;
      numRowLimit.Value                   = 0;
      cboTimeStampRule.SelectedValue      = aaTimeStampRules.Start;
      cboQualityRule.SelectedValue        = aaQualityRules.Good;
      rdoCycleCount.Checked               = true;
      numCycleCount.Value                 = 100;
      rpResolution.Resolution             = 1000;
      numPredictiveOpacity.Value          = 70;
      cboInterpolationType.SelectedValue  = aaInterpolationType.Enhanced;
      chkManualCycles.Checked             = true;
      chkPhantomCycle.Checked             = true;
    }

    /// <summary>
    /// Given the current state of the control, it enables/disables different fields and different 
    /// fields within the control.
    /// </summary>
    public void EnableControls() {
      // The quality-rule combo is re-enabled at the start of every call, so the wide-format
      // disabling further down applies only while a RoundTrip or ObtainableValues mode is current.
      bool bServerVersion10pt2orHigher = false;
      cboQualityRule.Enabled = true;

      if (Server != null) {
        bServerVersion10pt2orHigher = Server.IsVersion10Pt2OrHigher;
      }

      // Skipped while lists are being bound. The quality combo has already been enabled by then.
      if (m_bPopulating) {
        return;
      }

      // The checkbox and the fixed label occupy the same spot. Exactly one of them is visible,
      // depending on whether the user may toggle state usage.
      if (UserCanToggleStateUsage) {
        chkUseState.BringToFront();
        this.lblState.Visible = false;
        this.chkUseState.Visible = true;
      } else {
        lblState.BringToFront();
        this.chkUseState.Visible = false;
        this.lblState.Visible = true;
      }

      // Special style mode locks the mode choice, enables everything else, and returns before any
      // mode, server-version or filter logic runs.
      if (m_bSpecialStyleConfigMode) {
        grpRetrievalMode.Enabled      = false;
        grpRowLimit.Enabled           = true;
        grpCyclicAttributes.Enabled   = true;
        cboInterpolationType.Enabled  = true;
        grpDeadbands.Enabled          = true;
        grpHistoryVersion.Enabled     = true;
        cboTimeStampRule.Enabled      = true;
        grpState.Enabled              = true;
        txtState.Enabled              = true;
        return;
      }

      // With no server the code assumes version 9 or later, which also selects the full mode
      // switch below.
      bool bServerVersion9OrHigher = true;
      if (m_Server != null) {
        bServerVersion9OrHigher = m_Server.IsVersion9OrHigher;
      }

      grpRetrievalMode.Enabled    = cboRetrievalMode.Enabled = true;
      // AttributeWiseConfiguration has no layout of its own, so the application-level mode stands
      // in for it. A pre-9 server supports only closest-value and raw retrieval. For example, an
      // application mode of Delta against such a server is treated as UseClosestRetrieval.
      aaRetrievalMode eMode       = RetrievalMode;
      if (eMode == aaRetrievalMode.AttributeWiseConfiguration) {
        eMode = m_AppRetrievalMode;
        if (!bServerVersion9OrHigher && 
            eMode != aaRetrievalMode.UseClosestRetrieval  && 
            eMode != aaRetrievalMode.Raw) {
          eMode = aaRetrievalMode.UseClosestRetrieval ;
        }
      }

      bool bEnableFlag = true;
      grpHistoryVersion.Enabled = bEnableFlag;
      grpRowLimit.Enabled = bEnableFlag;

      // State settings apply only to RoundTrip and ObtainableValues. The state text box is
      // editable only when the group is enabled and state is in use, either because it is checked
      // or because it cannot be toggled.
      bEnableFlag = (eMode == aaRetrievalMode.RoundTrip || eMode == aaRetrievalMode.ObtainableValues);
      grpState.Enabled = bEnableFlag;
      // When the user cannot toggle state usage, state counts as always on, matching the UseState
      // getter.
      bool bUseState = (chkUseState.Checked || !UserCanToggleStateUsage);
      txtState.Enabled = bEnableFlag ? bUseState : false;
        
      chkManualCycles.Visible = UserCanToggleAutoCycles;

      // Deadbands default to disabled for every mode except Delta. The switch below may enable
      // them again.
      bEnableFlag = (eMode == aaRetrievalMode.Delta);
      grpDeadbands.Enabled = bEnableFlag;

      // Modes with no case in this switch, such as Raw, leave the timestamp rule, cyclic group and
      // interpolation combo exactly as the previous pass set them.
      if (m_Server == null || bServerVersion9OrHigher) {
        switch (eMode) {
          // The cyclic block repeated in several cases works like this. With manual cycles, both
          // radio buttons are enabled and exactly one of the cycle-count spinner or resolution
          // picker follows the checked radio. With auto cycles, all four are disabled.
          // Closest-value retrieval uses the timestamp rule but no interpolation type.
          case aaRetrievalMode.UseClosestRetrieval: {
            cboTimeStampRule.Enabled = true;
            grpCyclicAttributes.Enabled = true;
            chkManualCycles.Enabled = UserCanToggleAutoCycles;
            if (!UseAutoCycles) {
              rdoCycleCount.Enabled = true;
              rdoResolution.Enabled = true;
              if (rdoCycleCount.Checked) {
                numCycleCount.Enabled = true;
                rpResolution.Enabled = false;
              } else {
                numCycleCount.Enabled = false;
                rpResolution.Enabled = true;
              }
            } else {
              rdoCycleCount.Enabled = false;
              rdoResolution.Enabled = false;
              numCycleCount.Enabled = false;
              rpResolution.Enabled = false;
            }
            cboInterpolationType.Enabled = false;
            break;
          }
          // Delta has neither cycles nor a timestamp rule, only deadbands.
          case aaRetrievalMode.Delta: {
            grpDeadbands.Enabled = true;
            cboTimeStampRule.Enabled = false;
            grpCyclicAttributes.Enabled = false;
            break;
          }
          case aaRetrievalMode.Snapshot: {
            cboTimeStampRule.Enabled = false;
            grpCyclicAttributes.Enabled = false;
            break;
          }
          // These modes use cycles, the timestamp rule and the interpolation type.
          case aaRetrievalMode.BestFit:
          case aaRetrievalMode.Full:
          case aaRetrievalMode.Interpolated: {
            cboTimeStampRule.Enabled = true;
            grpCyclicAttributes.Enabled = true;
            chkManualCycles.Enabled = UserCanToggleAutoCycles;
            if (!UseAutoCycles) {
              rdoCycleCount.Enabled = true;
              rdoResolution.Enabled = true;
              if (rdoCycleCount.Checked) {
                numCycleCount.Enabled = true;
                rpResolution.Enabled = false;
              } else {
                numCycleCount.Enabled = false;
                rpResolution.Enabled = true;
              }
            } else {
              rdoCycleCount.Enabled = false;
              rdoResolution.Enabled = false;
              numCycleCount.Enabled = false;
              rpResolution.Enabled = false;
            }
            cboInterpolationType.Enabled = true;
            break;
          }
          // Minimum keeps interpolation but has no timestamp rule. Maximum and Average, below,
          // have neither.
          case aaRetrievalMode.Minimum: {
            cboTimeStampRule.Enabled = false;
            grpCyclicAttributes.Enabled = true;
            chkManualCycles.Enabled = UserCanToggleAutoCycles;
            if (!UseAutoCycles) {
              rdoCycleCount.Enabled = true;
              rdoResolution.Enabled = true;
              if (rdoCycleCount.Checked) {
                numCycleCount.Enabled = true;
                rpResolution.Enabled = false;
              } else {
                numCycleCount.Enabled = false;
                rpResolution.Enabled = true;
              }
            } else {
              rdoCycleCount.Enabled = false;
              rdoResolution.Enabled = false;
              numCycleCount.Enabled = false;
              rpResolution.Enabled = false;
            }
            cboInterpolationType.Enabled = true;
            break;
          }
          // Aggregates by cycle without a timestamp rule or interpolation.
          case aaRetrievalMode.Maximum:
          case aaRetrievalMode.Average: {
            cboTimeStampRule.Enabled = false;
            grpCyclicAttributes.Enabled = true;
            chkManualCycles.Enabled = UserCanToggleAutoCycles;
            if (!UseAutoCycles) {
              rdoCycleCount.Enabled = true;
              rdoResolution.Enabled = true;
              if (rdoCycleCount.Checked) {
                numCycleCount.Enabled = true;
                rpResolution.Enabled = false;
              } else {
                numCycleCount.Enabled = false;
                rpResolution.Enabled = true;
              }
            } else {
              rdoCycleCount.Enabled = false;
              rdoResolution.Enabled = false;
              numCycleCount.Enabled = false;
              rpResolution.Enabled = false;
            }
            cboInterpolationType.Enabled = false;
            break;
          }
          case aaRetrievalMode.StdDev: {
            cboTimeStampRule.Enabled = false;
            grpCyclicAttributes.Enabled = false;
            break;
          }
          // Counter uses cycles and the timestamp rule but no interpolation.
          case aaRetrievalMode.Counter: {
            cboTimeStampRule.Enabled = true;
            grpCyclicAttributes.Enabled = true;
            chkManualCycles.Enabled = UserCanToggleAutoCycles;
            if (!UseAutoCycles) {
              rdoCycleCount.Enabled = true;
              rdoResolution.Enabled = true;
              if (rdoCycleCount.Checked) {
                numCycleCount.Enabled = true;
                rpResolution.Enabled = false;
              } else {
                numCycleCount.Enabled = false;
                rpResolution.Enabled = true;
              }
            } else {
              rdoCycleCount.Enabled = false;
              rdoResolution.Enabled = false;
              numCycleCount.Enabled = false;
              rpResolution.Enabled = false;
            }
            cboInterpolationType.Enabled = false;
            break;
          }
          case aaRetrievalMode.RoundTrip:
          case aaRetrievalMode.ObtainableValues: {
            grpState.Enabled = true;
            cboTimeStampRule.Enabled = true;
            // In wide format the quality-rule choice is locked for these modes. Every other mode
            // keeps the enablement set at the top of the method.
            cboQualityRule.Enabled = !m_bWideFormat;
            grpCyclicAttributes.Enabled = true;
            chkManualCycles.Enabled = UserCanToggleAutoCycles;
            if (!UseAutoCycles) {
              rdoCycleCount.Enabled = true;
              rdoResolution.Enabled = true;
              if (rdoCycleCount.Checked) {
                numCycleCount.Enabled = true;
                rpResolution.Enabled = false;
              } else {
                numCycleCount.Enabled = false;
                rpResolution.Enabled = true;
              }
            } else {
              rdoCycleCount.Enabled = false;
              rdoResolution.Enabled = false;
              numCycleCount.Enabled = false;
              rpResolution.Enabled = false;
            }
            cboInterpolationType.Enabled = false;
            break;
          }
        }
      } else {
        // Pre-9 servers never use interpolation or the timestamp rule, and only the two modes the
        // earlier fallback allows are handled.
        cboInterpolationType.Enabled = false;
        cboTimeStampRule.Enabled = false;
        switch (eMode) {
          case aaRetrievalMode.UseClosestRetrieval: {
            grpCyclicAttributes.Enabled   = true;
            chkManualCycles.Enabled       = UserCanToggleAutoCycles;
            if (!UseAutoCycles) {
              rdoCycleCount.Enabled = true;
              rdoResolution.Enabled = true;
              if (rdoCycleCount.Checked) {
                numCycleCount.Enabled = true;
                rpResolution.Enabled = false;
              } else {
                numCycleCount.Enabled = false;
                rpResolution.Enabled = true;
              }
            } else {
              rdoCycleCount.Enabled = false;
              rdoResolution.Enabled = false;
              numCycleCount.Enabled = false;
              rpResolution.Enabled = false;
            }
            break;
          }
          case aaRetrievalMode.Delta: {
            grpDeadbands.Enabled        = true;
            grpCyclicAttributes.Enabled = false;
            break;
          }
        }
      }

      // The filter groups are shown and enabled only for a 10.2 or later server in the AddIn UI.
      // Otherwise they are disabled but their visibility is left unchanged. This overrides any
      // value set through EnableAnalogFilter or EnablePhantomCycle.
      if (bServerVersion10pt2orHigher == true && this.UIForAddIn == ExpectedUI.AddIn) {
        grpAnalogFilter.Visible           = true;
        grpPhantomFilter.Visible          = true;
        grpAnalogFilter.Enabled           = true;
        grpPhantomFilter.Enabled          = true;
      } else {
        grpAnalogFilter.Enabled           = false;
        grpPhantomFilter.Enabled          = false;
      }

      // User-defined mode comes last so it overrides the mode-based layout: interpolation is off,
      // most groups are on, and the filter groups are hidden. The previous quality-rule and
      // state-calculation selections are not reapplied after the lists are rebound.
      if (m_UserDefinedConfigMode) {
        cboInterpolationType.Enabled  = false;
        grpDeadbands.Enabled          = true;
        grpState.Enabled              = true;
        txtState.Visible               = true;
        txtState.Enabled               = true;
        grpCyclicAttributes.Enabled   = true;
        grpHistoryVersion.Enabled     = true;
        cboTimeStampRule.Enabled      = true;
        grpAnalogFilter.Visible       = false;
        grpPhantomFilter.Visible      = false;
        // Server is dereferenced only in this branch, where the 10.2 flag implies a server is set.
        if (bServerVersion10pt2orHigher == true && this.UIForAddIn == ExpectedUI.AddIn) {
          cboQualityRule.DataSource = aaPopulationServer.GetQualityRules(this.TrendItemLevelSelected, true, true, Server.ServerVersion >= apolloR2Version);
          cboStateCalculation.DataSource = aaPopulationServer.GetStateCalculations(this.TrendItemLevelSelected, false);
        } else {
          cboQualityRule.DataSource = aaPopulationServer.GetQualityRules(this.TrendItemLevelSelected);
          cboStateCalculation.DataSource = aaPopulationServer.GetStateCalculations(this.TrendItemLevelSelected);
        }
      }
    }

    /// <summary>
    /// indicates whether the analog filter are to be enabled or disabled
    /// </summary>
    public bool EnableAnalogFilter {
      // A value set here lasts only until the next EnableControls pass outside special style mode,
      // which reassigns the group's Enabled from the server version and UI kind.
      set { grpAnalogFilter.Enabled = value; }
      get { return grpAnalogFilter.Enabled; }
    }

    /// <summary>
    /// indicates whether the analog filter controls are to be visible or hidden
    /// </summary>
    public bool ShowAnalogFilter {
      // EnableControls can reassign this visibility in the 10.2 AddIn case and in user-defined
      // mode, as can the UserDefinedConfigMode setter.
      set { grpAnalogFilter.Visible = value; }
      get { return grpAnalogFilter.Visible; }
    }

    /// <summary>
    /// indicates whether the phantom filter controls are to be shown or hidden
    /// </summary>
    public bool ShowPhantomFilter {
      // Subject to the same reassignment by EnableControls and UserDefinedConfigMode as
      // ShowAnalogFilter.
      set { grpPhantomFilter.Visible = value; }
      get { return grpPhantomFilter.Visible; }
    }

    #region Private event handlers
    /// <summary>
    /// Single exit point for SelectionChanged. It is silent while m_bPopulating is set so that list
    /// binding does not look like a user edit.
    /// </summary>
    private void FireSelectionChanged(object sender, EventArgs e) {
      if (m_bPopulating) {
        return;
      }

      if (SelectionChanged != null) {
        SelectionChanged(sender, e);
      }
    }

    /// <summary>
    /// This method is called whenever the selection of a fields changes.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ControlSelectionChanged(object sender, EventArgs e) {
      // Enablement is recomputed before listeners are told, so a handler that reads properties
      // sees controls already enabled for the new state.
      try {
        EnableControls();
        FireSelectionChanged(sender, e);
      } catch (Exception oEx) {
        // Exceptions are logged and swallowed so a failure during enablement or in a host handler
        // never propagates out of a WinForms event.
        Logger.LogWarning("Exception in ControlSelectionChanged : " + oEx.Message);
      }
    }

    /// <summary>
    /// called when the row limit value is entered
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void numRowLimit_Enter(object sender, EventArgs e) {
      // Snapshot taken on focus entry, compared against in numRowLimit_Leave.
      m_RowLimitOnEnter = numRowLimit.Text;
    }

    /// <summary>
    /// called when row limit text box is left
    /// </summary>   
    private void numRowLimit_Leave(object sender, EventArgs e) {
      // Leave notifies only when the value text differs from the last reported text. An edit
      // already reported by ValueChanged or the Enter key updated the snapshot and is not reported
      // twice.
      if (numRowLimit.Value.ToString().CompareTo(m_RowLimitOnEnter) != 0) {
        ControlSelectionChanged(sender, e);
      }
    }

    /// <summary>
    /// Called when the row limit text changes.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void numRowLimit_TextChanged(object sender, EventArgs e) {
      // This handler is attached only while FireApplyEvent is true, so each keystroke notifies.
      // The check here repeats that condition.
      if (FireApplyEvent) {
        m_RowLimitOnEnter = numRowLimit.Text;
        ControlSelectionChanged(sender, e);
      }
    }

    /// <summary>
    /// called when key is pressed 
    /// </summary>   
    private void numRowLimit_KeyDown(object sender, KeyEventArgs e) {
      // Pressing Enter reports the current text immediately and records it, so a later Leave with
      // the same text stays silent.
      if (e.KeyCode == Keys.Enter) {
        m_RowLimitOnEnter = numRowLimit.Text;
        ControlSelectionChanged(sender, e);
      }
    }

    /// <summary>
    /// Called when the Row Limit value is changed.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void numRowLimit_ValueChanged(object sender, EventArgs e) {
      // Each value change records the text and notifies. This includes changes made through the
      // RowLimit property and SetDefaults.
      m_RowLimitOnEnter = numRowLimit.Text;
      ControlSelectionChanged(sender, e);
    }

    /// <summary>
    /// called when cycle count control is entered
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void numCycleCount_Enter(object sender, EventArgs e) {
      m_CycleCountOnEnter = numCycleCount.Text;
    }

    /// <summary>
    /// called when cycle count is left
    /// </summary>   
    private void numCycleCount_Leave(object sender, EventArgs e) {
      if (numCycleCount.Value.ToString().CompareTo(m_CycleCountOnEnter) != 0) {
        ControlSelectionChanged(sender, e);
      }
    }

    /// <summary>
    /// Called when numCycleCount text changes.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void numCycleCount_TextChanged(object sender, EventArgs e) {
      if (FireApplyEvent) {
        m_CycleCountOnEnter = numCycleCount.Text;
        ControlSelectionChanged(sender, e);
      }
    }

    /// <summary>
    /// called when any key on the cycle count is pressed
    /// </summary> 
    private void numCycleCount_KeyDown(object sender, KeyEventArgs e) {
      if (e.KeyCode == Keys.Enter) {
        m_CycleCountOnEnter = numCycleCount.Text;
        ControlSelectionChanged(sender, e);
      }
    }

    /// <summary>
    /// called when the cycle count is changed
    /// </summary>   
    private void numCycleCount_ValueChanged(object sender, EventArgs e) {
      m_CycleCountOnEnter = numCycleCount.Text;
      ControlSelectionChanged(sender, e);
    }

    /// <summary>
    /// called when the opacity is changed
    /// </summary>
    private void numPredictiveOpacity_ValueChanged(object sender, EventArgs e) {
      // Unlike the other spinners, this snapshot is taken from Value.ToString(), the same form
      // that numPredictiveOpacity_Leave compares against.
      m_FilterPredictiveOpacityOnEnter = numPredictiveOpacity.Value.ToString();
      ControlSelectionChanged(sender, e);
    }

    /// <summary>
    /// called when a key is pressed on the predictive opacity control
    /// </summary>
    private void numPredictiveOpacity_KeyDown(object sender, KeyEventArgs e) {
      if (e.KeyCode == Keys.Enter) {
        m_FilterPredictiveOpacityOnEnter = numPredictiveOpacity.Value.ToString();
        ControlSelectionChanged(sender, e);
      }
    }

    /// <summary>
    /// Called when the Predictive Opacity text changes.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void numPredictiveOpacity_TextChanged(object sender, EventArgs e) {
      if (FireApplyEvent) {
        m_FilterPredictiveOpacityOnEnter = numPredictiveOpacity.Value.ToString();
        ControlSelectionChanged(sender, e);
      }
    }

    /// <summary>
    /// called when predictive opacity is left
    /// </summary>
    private void numPredictiveOpacity_Leave(object sender, EventArgs e) {
      // No notification when the value still matches the snapshot taken on entry or at the last
      // reported change.
      if (numPredictiveOpacity.Value.ToString().CompareTo(m_FilterPredictiveOpacityOnEnter) != 0) {
        ControlSelectionChanged(sender, e);
      }
    }

    /// <summary>
    /// called when predictive opacity is entered
    /// </summary>
    private void numPredictiveOpacity_Enter(object sender, EventArgs e) {
      // Seeds the comparison for numPredictiveOpacity_Leave.
      m_FilterPredictiveOpacityOnEnter = numPredictiveOpacity.Value.ToString();
    }

    /// <summary>
    /// called when the time deadband value is entered
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void numTimeDeadband_Enter(object sender, EventArgs e) {
      m_TimeDeadbandOnEnter = numTimeDeadband.Text;     
    }

    /// <summary>
    /// called when time deadband text box is left
    /// </summary>   
    private void numTimeDeadband_Leave(object sender, EventArgs e) {
      if (numTimeDeadband.Value.ToString().CompareTo(m_TimeDeadbandOnEnter) != 0) {        
        ControlSelectionChanged(sender, e);
      }
    }

    /// <summary>
    /// Called when the TimeDeadband text changes.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void numTimeDeadband_TextChanged(object sender, EventArgs e) {
      if (FireApplyEvent) {
        m_TimeDeadbandOnEnter = numTimeDeadband.Text;
        ControlSelectionChanged(sender, e);
      }
    }

    /// <summary>
    /// called when key is pressed 
    /// </summary>   
    private void numTimeDeadband_KeyDown(object sender, KeyEventArgs e) {
      if (e.KeyCode == Keys.Enter) {
        m_TimeDeadbandOnEnter = numTimeDeadband.Text;
        ControlSelectionChanged(sender, e);
      }
    }

    /// <summary>
    /// Called when the value for TimeDeadband textbox is changed.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void numTimeDeadband_ValueChanged(object sender, EventArgs e) {
      m_TimeDeadbandOnEnter = numTimeDeadband.Text;
      ControlSelectionChanged(sender, e);
    }

    /// <summary>
    /// called when the value deadband value is entered
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void numValueDeadband_Enter(object sender, EventArgs e) {
      m_ValueDeadbandOnEnter = numValueDeadband.Text;
    }

    /// <summary>
    /// called when the valuedeadband is left
    /// </summary>   
    private void numValueDeadband_Leave(object sender, EventArgs e) {
      if (numValueDeadband.Value.ToString().CompareTo(m_ValueDeadbandOnEnter) != 0) {
        ControlSelectionChanged(sender, e);
      }
    }

    /// <summary>
    /// Called when the ValueDeadband text changes.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void numValueDeadband_TextChanged(object sender, EventArgs e) {
      if (FireApplyEvent) {
        m_ValueDeadbandOnEnter = numValueDeadband.Text;
        ControlSelectionChanged(sender, e);
      }
    }

    /// <summary>
    /// called when valuedeadband control is "keydown"ed
    /// </summary>   
    private void numValueDeadband_KeyDown(object sender, KeyEventArgs e) {
      if (e.KeyCode == Keys.Enter) {
        m_ValueDeadbandOnEnter = numValueDeadband.Text;
        ControlSelectionChanged(sender, e);
      }
    }

    /// <summary>
    /// called when numvalueDeadband_value is changed.
    /// </summary>   
    private void numValueDeadband_ValueChanged(object sender, EventArgs e) {
      m_ValueDeadbandOnEnter = numValueDeadband.Text;
      ControlSelectionChanged(sender, e);
    }

    /// <summary>
    /// This method is called whenever the resolution picker field changes
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    private void rpResolution_ResolutionChanged(object sender, EventArgs args) {
      // A resolution change only notifies. Unlike the spinners, it runs no EnableControls pass,
      // because picking a resolution cannot change which controls apply.
      FireSelectionChanged(sender, args);
    }

    /// <summary>
    /// Called when Resolution Picker Gets Focus
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void rpResolution_Enter(object sender, EventArgs e) {
      // Reports focus entering the picker with a true flag. Nothing is raised when there are no
      // subscribers.
      if (ResolutionControlEvent != null) {
        ResolutionControlEventArgs args = new ResolutionControlEventArgs(true);
        ResolutionControlEvent(sender, args);
      }
    }

    /// <summary>
    /// Called when the resolution picker control loses focus
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void rpResolution_Leave(object sender, EventArgs e) {
      if (ResolutionControlEvent != null) {
        ResolutionControlEventArgs args = new ResolutionControlEventArgs(false);
        ResolutionControlEvent(sender, args);
      }
    }
    #endregion Private event handlers

    /// <summary>
    /// Gets or sets the Server for the Retrieval Tab Control.
    /// </summary>
    public IServerBase Server {
      // A plain field pass-through. Assigning a server neither reloads lists nor refreshes
      // enablement, so callers follow it with PopulateControls and EnableControls.
      get { return m_Server; }
      set { m_Server = value; }
    }

    /// <summary>
    /// Indicates whether String history is being used in this session.
    /// </summary>
    public bool UseStringHistory {
      get { return m_bUseStringHistory; }
      set { m_bUseStringHistory = value; }
    }

    /// <summary>
    /// Sets whether this control is in special style config mode or not
    /// </summary>
    public bool SpecialStyleConfigMode {
      set {
        // Hides the mode combo, cycle controls and state-calculation controls, then reruns
        // EnableControls so the locked layout takes effect at once. The property is write-only.
        m_bSpecialStyleConfigMode = value;
        cboRetrievalMode.Visible = !m_bSpecialStyleConfigMode;
        chkManualCycles.Visible = !m_bSpecialStyleConfigMode;
        rdoCycleCount.Visible = !m_bSpecialStyleConfigMode;
        numCycleCount.Visible = !m_bSpecialStyleConfigMode;
        lblCycleCount.Visible = !m_bSpecialStyleConfigMode;
        rdoResolution.Visible = !m_bSpecialStyleConfigMode;
        rpResolution.Visible = !m_bSpecialStyleConfigMode;
        lblStateCalculation.Visible = !m_bSpecialStyleConfigMode;
        cboStateCalculation.Visible = !m_bSpecialStyleConfigMode;
        EnableControls();    // Reenable controls because previous one they disabled the controls
      }
    }

    /// <summary>
    /// returns true is control is in user defined configmode
    /// </summary>
    public bool UserDefinedConfigMode {
      get { return m_UserDefinedConfigMode; }
      set {
        // Hides the filter, row limit and retrieval mode groups. The EnableControls pass that
        // follows applies the remaining user-defined overrides.
        m_UserDefinedConfigMode = value;
        grpAnalogFilter.Visible = !m_UserDefinedConfigMode;
        grpPhantomFilter.Visible = !m_UserDefinedConfigMode;
        grpRowLimit.Visible = !m_UserDefinedConfigMode;
        grpRetrievalMode.Visible = !m_UserDefinedConfigMode;
        EnableControls();    // Reenable controls because previous one they disabled the controls
      }
    }

    /// <summary>
    /// Sets whether the control should be in wide format or not
    /// </summary>
    public bool WideFormat {
      // Write-only. It takes effect at the next EnableControls pass.
      set { m_bWideFormat = value; }
    }

    /// <summary>
    /// Gets or sets whether we should be using auto cycles or not.
    /// </summary>
    public bool UseAutoCycles {
      // The checkbox means manual cycles, so auto cycles is its inverse. Setting true first checks
      // it and then unchecks it. For example, from unchecked this raises CheckedChanged twice, and
      // each time runs ControlSelectionChanged.
      set {
        chkManualCycles.Checked = true;
        if (value) {
          chkManualCycles.Checked = false;
        }
      }
      // Auto cycles are on exactly when the manual-cycles box is unchecked.
      get { return !chkManualCycles.Checked; }
    }

    /// <summary>
    /// Gets or sets whether the user should be able to toggle whether they are using auto cycles or not
    /// </summary>
    public bool UserCanToggleAutoCycles {
        get { return m_bUserCanToggleAutoCycles; }
        set { m_bUserCanToggleAutoCycles = value; }        
    }

    /// <summary>
    /// Gets or sets whether the resolution picker should fire the on change event when the text changes
    /// </summary>
    public bool FireResolutionEventOnTextChange {
      get { return rpResolution.FireOnTextChange; }
      set { rpResolution.FireOnTextChange = value; }
    }

    #region Properties
    /// <summary>
    /// Gets or sets the current retrieval mode chosen by the user in the
    /// control.
    /// </summary>
    public aaRetrievalMode RetrievalMode {
      get { 
        // With no selection, for example before PopulateControls, the getter reports closest-value
        // retrieval instead of casting a null.
        if (cboRetrievalMode.SelectedItem == null) {
          return aaRetrievalMode.UseClosestRetrieval;
        }

        return (aaRetrievalMode)cboRetrievalMode.SelectedValue; 
      }

      set {
        aaRetrievalMode eOldMode = this.RetrievalMode;
        try {
          // If assigning the new mode throws, the previous mode is restored.
          cboRetrievalMode.SelectedValue = value;
        } catch(Exception ex) {
          Logger.LogError(ex.ToString());
          cboRetrievalMode.SelectedValue = eOldMode;
        }

        // A value absent from the bound list leaves the combo with no selection. The old mode is
        // then put back so that a mode always stays selected.
        if (cboRetrievalMode.SelectedValue == null) {
          cboRetrievalMode.SelectedValue = eOldMode;
        }
      }
    }

    /// <summary>
    /// Sets the current retrieval mode at the application level
    /// </summary>
    public aaRetrievalMode AppRetrievalMode {
      set {
        // AttributeWiseConfiguration is ignored because EnableControls replaces that mode with
        // this field. Storing it would leave no concrete mode to lay out.
        if (value != aaRetrievalMode.AttributeWiseConfiguration) {
          m_AppRetrievalMode = value;
        }
      }
    }

    /// <summary>
    /// Gets or sets the current state calculation chosen by the user in the
    /// control.
    /// </summary>
    public aaStateCalculation StateCalculation {
      get { 
        // The state calculation, timestamp rule, quality rule and interpolation type properties
        // all follow this pattern: they report a fixed default when nothing is selected, and their
        // setters restore the previous value if assignment throws.
        if (cboStateCalculation.SelectedItem == null) {
          return aaStateCalculation.State_US_US;
        }

        return (aaStateCalculation)cboStateCalculation.SelectedValue; 
      }
      set {
        aaStateCalculation eOldState = this.StateCalculation;
        try {
          cboStateCalculation.SelectedValue = value;
        } catch (Exception ex) {
          Logger.LogError(ex.ToString());
          cboStateCalculation.SelectedValue = eOldState;
        }
      }
    }

    /// <summary>
    /// Gets or sets whether the PhantomCycle control is to be enabled/disabled
    /// </summary>
    public bool EnablePhantomCycle {
      get { return grpPhantomFilter.Enabled; }
      set { grpPhantomFilter.Enabled = value; }
    }

    /// <summary>
    /// Gets or sets the current phantomcycle value chosen by the user in the
    /// control.
    /// </summary>
    public bool PhantomCycleSelected {
      // Reports false whenever the phantom group is disabled, even if the checkbox is still
      // checked. Disabling the group therefore turns phantom cycles off without losing the user's
      // tick.
      get { return grpPhantomFilter.Enabled && chkPhantomCycle.Checked; }
      set { chkPhantomCycle.Checked = value; }
    }

    /// <summary>
    /// Gets or sets the current use state chosen by the user in the
    /// control.
    /// </summary>
    public bool UseState {
      get {
        // When the user cannot toggle state usage, state is always in use.
        if (!UserCanToggleStateUsage) {
          return true;
        }

        return chkUseState.Checked;
      }
      set {
        bool bOldUseState = chkUseState.Checked;
        bool bNewUseState = value;

        // The same rule applies on set: a false value is turned into true while toggling is not
        // allowed.
        if (!UserCanToggleStateUsage) {
          bNewUseState = true;
        }

        try {
          chkUseState.Checked = bNewUseState;
        } catch (Exception e) {
          Logger.LogError(e.ToString());
          chkUseState.Checked = bOldUseState;
        }
      }
    }

    /// <summary>
    /// Gets or sets whether the user should be able to toggle whether they are using or not using
    /// state during a best fit retrieval.
    /// </summary>
    public bool UserCanToggleStateUsage {
      set { m_bUserCanToggleStateUsage = value; }
      get { return m_bUserCanToggleStateUsage; }
    }

    /// <summary>
    /// Gets or sets the current state chosen by the user in the
    /// control.
    /// </summary>
    public string State {
      set {
        string sOldState = txtState.Text;
        try {
          // Setting the text raises TextChanged, which runs ControlSelectionChanged.
          txtState.Text = value;
        } catch (Exception ex) {
          Logger.LogError(ex.ToString());
          txtState.Text = sOldState;
        }
      }

      get { return this.txtState.Text; }
    }

    /// <summary>
    /// Gets or sets the current timestamp rule chosen by the user in the
    /// control.
    /// </summary>
    public aaTimeStampRules TimeStampRule {
      get { 
        // Defaults to Start when no rule is selected.
        if (cboTimeStampRule.SelectedItem == null) {
          return aaTimeStampRules.Start;
        }

        return (aaTimeStampRules)cboTimeStampRule.SelectedValue; 
      }
      set {
        aaTimeStampRules eOldRule = this.TimeStampRule;
        try {
          cboTimeStampRule.SelectedValue = value;
        } catch (Exception e) {
          Logger.LogError(e.ToString());
          cboTimeStampRule.SelectedValue = eOldRule;
        }
      }
    }

    /// <summary>
    /// Gets or sets the current quality rule chosen by the user in the
    /// control.
    /// </summary>
    public aaQualityRules QualityRule {
      get { 
        // Defaults to Good when no rule is selected.
        if (cboQualityRule.SelectedItem == null) {
          return aaQualityRules.Good;
        }

        return (aaQualityRules)cboQualityRule.SelectedValue; 
      }
      set {
        aaQualityRules eOldRule = this.QualityRule;
        try {
          cboQualityRule.SelectedValue = value;
        } catch (Exception e) {
          Logger.LogError(e.ToString());
          cboQualityRule.SelectedValue = eOldRule;
        }
      }
    }

    /// <summary>
    /// Gets or sets the current time deadband chosen by the user in the
    /// control.
    /// </summary>
    public int TimeDeadband {
      // The decimal value is truncated to int. The range 0 to int.MaxValue set in the constructor
      // guarantees the cast fits.
      get { return (int)numTimeDeadband.Value; }
      set { numTimeDeadband.Value = value; }
    }

    /// <summary>
    /// Gets or sets the current value deadband chosen by the user in the
    /// control.
    /// </summary>
    public double ValueDeadband {
      // Conversions go through decimal in both directions. Only values from 0 to 100 are accepted,
      // and two decimal places are shown.
      get { return (double) numValueDeadband.Value; }
      set { numValueDeadband.Value = (decimal)value; }
    }

    /// <summary>
    /// Gets or sets the current history version chosen by the user in the
    /// control.
    /// </summary>
    public aaRetrievalVersion HistoryVersion {
      get { 
      // Any state other than the latest radio being checked reads as all available versions.
      if (rdoLatest.Checked) {
        return aaRetrievalVersion.LatestOnly;
      }
      return aaRetrievalVersion.AllTheAvailableVersions;
      }

      set { 
      // Any value other than AllTheAvailableVersions selects the latest-only radio.
      if (value == aaRetrievalVersion.AllTheAvailableVersions) {
        rdoOriginal.Checked = true;
        rdoLatest.Checked = false;
      }
      else {
        rdoOriginal.Checked = false;
        rdoLatest.Checked = true;
      }
      }
    }

    /// <summary>
    /// Gets or sets whether the user wishes to use the resolution time picker or
    /// specified cycle counts when returning binned data.
    /// </summary>
    public bool UseResolution {
      get { return rdoResolution.Checked; }
      set { 
        // Both radios are set explicitly rather than relying on radio grouping, so the pair never
        // ends up both checked or both clear.
        if (value) {
          rdoResolution.Checked = true;
          rdoCycleCount.Checked = false;
        }
        else {
          rdoResolution.Checked = false;
          rdoCycleCount.Checked = true;
        }
      }
    }

    /// <summary>
    /// Gets or sets the current cycle count chosen by the user in the
    /// control.  Only valid when UseResolution is false.
    /// </summary>
    public int CycleCount {
      get { return (int) numCycleCount.Value; }
      // Values below 0 are rejected by the spinner.
      set { numCycleCount.Value = System.Convert.ToDecimal(value); }
    }

    /// <summary>
    /// Gets or sets the current predictive opacity chosen by the user in the
    /// control.
    /// </summary>
    public int PredictiveOpacity {
      // Accepted range is 0 to 100, as set in the constructor.
      get { return (int) numPredictiveOpacity.Value; }
      set { numPredictiveOpacity.Value = System.Convert.ToDecimal(value); }
    }

    /// <summary>
    /// Gets or sets the current resolution chosen by the user in the
    /// control.  Only valid when UseResolution is true.
    /// </summary>
    public int Resolution {
      get { return rpResolution.Resolution; }
      set { rpResolution.Resolution = value; }
    }

    /// <summary>
    /// Gets or sets the Interpolation Type. 
    /// </summary>
    public aaInterpolationType InterpolationType {
      get {
        // Defaults to Enhanced when no type is selected.
        if (cboInterpolationType.SelectedItem == null) {
          return aaInterpolationType.Enhanced;
        }

        return (aaInterpolationType)cboInterpolationType.SelectedValue;
      }
      set {
        aaInterpolationType eOldType = this.InterpolationType;
        try {
          cboInterpolationType.SelectedValue = value;
        }
        catch (Exception e) {
          Logger.LogError(e.ToString());
          cboInterpolationType.SelectedValue = eOldType;
        }
      }
    }

    /// <summary>
    /// Gets or sets the row limit
    /// </summary>
    public int RowLimit {
      get { return (int) numRowLimit.Value; }
      // Zero is allowed, and the spinner's minimum is 0.
      set { numRowLimit.Value = System.Convert.ToDecimal(value); }
    }

    /// <summary>
    /// Gets or sets whether this control will Fire the apply event so that the client can fire the
    /// appropriate apply event.
    /// </summary>
    public bool FireApplyEvent {
      get { return m_bFireApplyEvent; }
      set {
        // Handlers are removed before the flag changes and added after it, so each spinner holds
        // at most one TextChanged subscription. For example, true then true removes and re-adds;
        // true then false removes; false then true adds.
        if (m_bFireApplyEvent) {
          numRowLimit.TextChanged -= new EventHandler(this.numRowLimit_TextChanged);
          numCycleCount.TextChanged -= new EventHandler(this.numCycleCount_TextChanged);
          numTimeDeadband.TextChanged -= new EventHandler(this.numTimeDeadband_TextChanged);
          numValueDeadband.TextChanged -= new EventHandler(this.numValueDeadband_TextChanged);
          numPredictiveOpacity.TextChanged -= new EventHandler(this.numPredictiveOpacity_TextChanged);
        }

        m_bFireApplyEvent = value;

        // Delegates compare equal by target and method, so the removal above detaches exactly the
        // handler added here.
        if (m_bFireApplyEvent) {
          numRowLimit.TextChanged += new EventHandler(this.numRowLimit_TextChanged);
          numCycleCount.TextChanged += new EventHandler(this.numCycleCount_TextChanged);
          numTimeDeadband.TextChanged += new EventHandler(this.numTimeDeadband_TextChanged);
          numValueDeadband.TextChanged += new EventHandler(this.numValueDeadband_TextChanged);
          numPredictiveOpacity.TextChanged += new EventHandler(this.numPredictiveOpacity_TextChanged);
        }
      }
    }

    /// <summary>
    /// Gets or sets whether the retrieval has been performed at item level.
    /// </summary>
    public bool TrendItemLevelSelected {
      get { return m_trendItemLevelSelected; }
      set { m_trendItemLevelSelected = value; }
    }

    /// <summary>
    /// Gets or sets the current AnalogFilter chosen by the user in the
    /// control.
    /// </summary>
    public string AnalogFilter {
      get {
        // The cached string is cleared on every read. When the filter combo is disabled or has no
        // selection, the result is an empty string, and that empty string is also what the setter
        // later uses as its rollback value.
        m_AnalogFilter = string.Empty;
        string lDecimalSymbol = Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        string lListSeprator = Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;

        // Filter names are compared case-insensitively with the enum names. Each expression is
        // built in invariant form, with "." as the decimal point and "," between arguments.
        if ((cboAnalogFilters != null) && (cboAnalogFilters.SelectedValue != null) && cboAnalogFilters.Enabled) {
          string analogFilter   = string.Empty;
          string firstParamText = string.Empty;
          string secParamText   = string.Empty;

          // Example: with decimal separator ',', the text "2,5" gives "SigmaFilter(2.5)". An empty
          // box gives "SigmaFilter()".
          if (cboAnalogFilters.SelectedValue.ToString().Equals(aaAnalogFilter.SigmaFilter.ToString(), StringComparison.OrdinalIgnoreCase)) {
            analogFilter = aaAnalogFilter.SigmaFilter.ToString() + "(";
            if (!string.IsNullOrEmpty(textFilterFirstParam.Text.Trim())) {
              // Only the culture's decimal separator is replaced, so text in any other form passes
              // through as typed.
              firstParamText = textFilterFirstParam.Text.Replace(lDecimalSymbol, DECIMAL_SYSMBOL);
              analogFilter += firstParamText.Trim();
            }   
            analogFilter += ")";
          } else if (cboAnalogFilters.SelectedValue.ToString().Equals(aaAnalogFilter.DiscreteFilter.ToString(), StringComparison.OrdinalIgnoreCase)) {
            analogFilter = aaAnalogFilter.DiscreteFilter.ToString() + "(";
            if (!string.IsNullOrEmpty(textDiscreteCutOffVal.Text.Trim())) {
              firstParamText = textDiscreteCutOffVal.Text.Replace(lDecimalSymbol, DECIMAL_SYSMBOL);
              analogFilter += firstParamText.Trim();
            }   
            // The operator is appended after a comma. For example, cut-off "0,5" and operator text
            // op give "DiscreteFilter(0.5,op)".
            if (!string.IsNullOrEmpty(cboDiscreteOperator.Text.Trim())) {
              analogFilter += LIST_SEPRATOR + cboDiscreteOperator.Text.Trim();
            }
            analogFilter += ")";
          } else if (cboAnalogFilters.SelectedValue.ToString().Equals(aaAnalogFilter.SnapTo.ToString(), StringComparison.OrdinalIgnoreCase)) {
            analogFilter = aaAnalogFilter.SnapTo.ToString() + "(";
            if (!string.IsNullOrEmpty(textFilterFirstParam.Text.Trim())) {
              firstParamText = textFilterFirstParam.Text.Replace(lDecimalSymbol, DECIMAL_SYSMBOL);
              analogFilter += firstParamText.Trim();
            }
            if (!string.IsNullOrEmpty(textFilterSecondParam.Text.Trim())) {
              // The decimal separator is replaced before the list separator. With decimal ',' and
              // list ';', the text "0,2;0,35" becomes "0.2;0.35" and then "0.2,0.35", so the
              // result reads "SnapTo(0.01,0.2,0.35)".
              secParamText = textFilterSecondParam.Text.Replace(lDecimalSymbol, DECIMAL_SYSMBOL).Replace(lListSeprator, LIST_SEPRATOR);
              analogFilter += LIST_SEPRATOR + secParamText.Trim();
            }
            analogFilter += ")";
          } else if (cboAnalogFilters.SelectedValue.ToString().Equals(aaAnalogFilter.RangeFilter.ToString(), StringComparison.OrdinalIgnoreCase)) {
            // RangeFilter takes no arguments and is written without parentheses.
            analogFilter = aaAnalogFilter.RangeFilter.ToString();
          } else if (cboAnalogFilters.SelectedValue.ToString().Equals(aaAnalogFilter.PredictiveFilter.ToString(), StringComparison.OrdinalIgnoreCase)) {
            // The opacity spinner value is not part of the expression; the expression is always
            // "PredictiveFilter()".
            analogFilter = aaAnalogFilter.PredictiveFilter.ToString() + "()";
          } else {
            analogFilter = aaAnalogFilter.None.ToString();
          }

          // Cached so the setter has an expression to fall back to if parsing a new value fails.
          m_AnalogFilter = analogFilter;
        }

        return m_AnalogFilter;
      }

      set {
        string sOldAnalogFilter = m_AnalogFilter;
        string firstParam, secParam = string.Empty;

        try {
          // Filters are matched by substring in a fixed order, and the first name contained in the
          // value wins. Selecting the filter raises cboAnalogFilters_SelectedIndexChanged, which
          // fills in default parameters. The parsed parameters are written afterwards, so they
          // replace those defaults.
          if (value.Contains(aaAnalogFilter.None.ToString())) {
            cboAnalogFilters.SelectedValue = aaAnalogFilter.None;
          } else if (value.Contains(aaAnalogFilter.SigmaFilter.ToString())) {
            cboAnalogFilters.SelectedValue = aaAnalogFilter.SigmaFilter;

            // The greedy prefix makes the group start after the last "(" that is followed by ")".
            // For "SigmaFilter(2.5)" the group is "2.5", shown as "2,5" when the culture's decimal
            // separator is ','.
            Regex objReg = new Regex(@".+\((.*).*\)");
            Match objMatch = objReg.Match(value);
            if (objMatch.Success) {
              firstParam = Convert.ToString(objMatch.Groups[1]);
              textFilterFirstParam.Text = firstParam.Replace(DECIMAL_SYSMBOL, Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            }            
          } else if (value.Contains(aaAnalogFilter.DiscreteFilter.ToString())) {
            cboAnalogFilters.SelectedValue = aaAnalogFilter.DiscreteFilter;

            // Group 1 is the cut-off and group 2 is an operator character from [>,<], optionally
            // followed by "=". For "DiscreteFilter(0.5,>=)" the groups are "0.5" and ">=".
            Regex objReg = new Regex(@".+\((.*).*,([>,<]=?)\)");
            Match objMatch = objReg.Match(value);
            if (objMatch.Success) {
              firstParam = Convert.ToString(objMatch.Groups[1]);
              textDiscreteCutOffVal.Text = firstParam.Replace(DECIMAL_SYSMBOL, Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
              cboDiscreteOperator.SelectedItem =  Convert.ToString(objMatch.Groups[2]);
            } 
          } else if (value.Contains(aaAnalogFilter.SnapTo.ToString())) {
            cboAnalogFilters.SelectedValue = aaAnalogFilter.SnapTo;

            // This code block will split the AnalogFilter string (without paranthesis) into two parts.
            // 1st group will contain anything and everything before the first instance of comma(,) or in case of
            // a single filter value, will match till the last instance of ')'.
            // 2nd group will contain just one value, if comma(,) was used to split the filter, otherwise it will 
            // be empty.
            Regex objReg = new Regex(@".+\(([^,,)]*),?([^)]+)?");
            // For "SnapTo(0.01,0.2,0.35)", group 1 is "0.01" and group 2 is "0.2,0.35".
            Match objMatch = objReg.Match(value);
            if (objMatch.Success) {
              firstParam = Convert.ToString(objMatch.Groups[1]);
              textFilterFirstParam.Text = firstParam.Replace(DECIMAL_SYSMBOL, Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
              // The list separator is replaced before the decimal point, so commas that stand for
              // decimal points are not mistaken for separators. With list ';' and decimal ',',
              // "0.2,0.35" becomes "0.2;0.35" and then "0,2;0,35".
              secParam = Convert.ToString(objMatch.Groups[2]).Replace(LIST_SEPRATOR, Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator).Replace(DECIMAL_SYSMBOL, Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
              textFilterSecondParam.Text = secParam;
            }
          } else if (value.Contains(aaAnalogFilter.RangeFilter.ToString())) {
            cboAnalogFilters.SelectedValue = aaAnalogFilter.RangeFilter;
          } else if (value.Contains(aaAnalogFilter.PredictiveFilter.ToString())) {
            cboAnalogFilters.SelectedValue = aaAnalogFilter.PredictiveFilter;
          }
        } catch(Exception e) {
          // On failure the filter type is restored from the last getter result using the same
          // substring order. Parameter boxes keep whatever text had already been written.
          Logger.LogInfo(s_localizer.Format("UI_RetrTab_Cntrl_Err",e.ToString()));
          if (sOldAnalogFilter.Contains(aaAnalogFilter.None.ToString())) {
            cboAnalogFilters.SelectedValue = aaAnalogFilter.None;
          } else if (sOldAnalogFilter.Contains(aaAnalogFilter.SigmaFilter.ToString())) {
            cboAnalogFilters.SelectedValue = aaAnalogFilter.SigmaFilter;
          } else if (sOldAnalogFilter.Contains(aaAnalogFilter.DiscreteFilter.ToString())) {
            cboAnalogFilters.SelectedValue = aaAnalogFilter.DiscreteFilter;
          } else if (sOldAnalogFilter.Contains(aaAnalogFilter.SnapTo.ToString())) {
            cboAnalogFilters.SelectedValue = aaAnalogFilter.SnapTo;
          } else if (sOldAnalogFilter.Contains(aaAnalogFilter.RangeFilter.ToString())) {
            cboAnalogFilters.SelectedValue = aaAnalogFilter.RangeFilter;
          }
        }
        // If no filter ended up selected, the enum name before the first "(" of the old expression
        // is parsed and selected. For example, "SnapTo(0.01,0.2)" selects SnapTo.
        if (cboAnalogFilters.SelectedValue == null) {
          cboAnalogFilters.SelectedValue = Enum.Parse(typeof(aaAnalogFilter), sOldAnalogFilter.Split('(')[0]);
        }
      }
    }

    /// <summary>
    /// Gets or sets whether the control is to be used in Addin or AppAdapter UI
    /// </summary>
    public ExpectedUI UIForAddIn { get; set; }
    #endregion Properties

    /// <summary>
    /// This method is called whenever a user clicks on the other options tab
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void tabPageOtherOptions_Click(object sender, EventArgs e) {

    }
   
    /// <summary>
    /// Called when the analog filter is changed
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">A System.EventArgs that contains event data.</param>
    private void cboAnalogFilters_SelectedIndexChanged(object sender, EventArgs e) {
     
      // No value is selected while the list is being rebound. That case is ignored and raises no
      // notification.
      if(cboAnalogFilters.SelectedValue == null) {
        return;
      }

      // Each filter branch shows only its own parameter controls and seeds default text using the
      // culture's decimal separator. It also records that text as the last valid value, so the
      // Validated rollback has something to restore.
      if (cboAnalogFilters.SelectedValue.ToString().Contains(aaAnalogFilter.None.ToString())) {
        lblDiscreteValues.Visible = false;
        lblDiscreteLabel2.Visible=false;
        lblFilterFirstParam.Visible = false;
        lblFilterSecParam.Visible = false;
        cboDiscreteOperator.Visible = false;
        textDiscreteCutOffVal.Visible = false;
        textFilterFirstParam.Visible = false;
        textFilterSecondParam.Visible = false;
        lblFilterThirdParam.Visible = false;
        numPredictiveOpacity.Visible = false;

      } else if (cboAnalogFilters.SelectedValue.ToString().Contains(aaAnalogFilter.SigmaFilter.ToString())) {
        lblDiscreteValues.Visible = false;
        lblDiscreteLabel2.Visible = false;
        lblFilterFirstParam.Visible = true;
        lblFilterSecParam.Visible = false;
        cboDiscreteOperator.Visible = false;
        textDiscreteCutOffVal.Visible = false;        
        lblFilterThirdParam.Visible = false;
        numPredictiveOpacity.Visible = false;
        textFilterFirstParam.Visible = true;
        textFilterSecondParam.Visible = false;
        lblFilterFirstParam.Text = s_localizer.GetString("aaAnalogFilter.SigmaFilter.StandardDeviations");
        // With decimal separator '.', this is "2.0"; with ',', "2,0". The text change itself may
        // raise SelectionChanged through textFilterFirstParam_TextChanged.
        textFilterFirstParam.Text = "2" + Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator + "0";
        sLastValidStdDeviation = textFilterFirstParam.Text;

      } else if (cboAnalogFilters.SelectedValue.ToString().Contains(aaAnalogFilter.DiscreteFilter.ToString())) {
        lblDiscreteValues.Visible = true;
        lblDiscreteLabel2.Visible = true;
        lblFilterFirstParam.Visible = false;
        lblFilterSecParam.Visible = false;
        cboDiscreteOperator.Visible = true;
        textDiscreteCutOffVal.Visible = true;
        textFilterFirstParam.Visible = false;
        textFilterSecondParam.Visible = false;        
        lblFilterThirdParam.Visible = false;
        numPredictiveOpacity.Visible = false;
        // The cut-off defaults to zero and the operator to the first item loaded from resources.
        textDiscreteCutOffVal.Text = "0" + Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator + "0";
        cboDiscreteOperator.SelectedIndex = 0;
        sLastValidCutOff = textDiscreteCutOffVal.Text;
      } else if (cboAnalogFilters.SelectedValue.ToString().Contains(aaAnalogFilter.SnapTo.ToString())) {
        lblDiscreteValues.Visible = false;
        lblDiscreteLabel2.Visible = false;
        lblFilterFirstParam.Visible = true;
        lblFilterSecParam.Visible = true;
        cboDiscreteOperator.Visible = false;
        textDiscreteCutOffVal.Visible = false;
        lblFilterThirdParam.Visible = false;
        numPredictiveOpacity.Visible = false;
        textFilterFirstParam.Visible = true;
        textFilterSecondParam.Visible = true;
        lblFilterFirstParam.Text = s_localizer.GetString("aaAnalogFilter.SnapTo.Tolerance");
        lblFilterSecParam.Text = s_localizer.GetString("aaAnalogFilter.SnapTo.BaseValue");
        // The tolerance defaults to "0.01" and the base value to "0.0", written with the culture's
        // decimal separator.
        textFilterFirstParam.Text = "0" + Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator + "01";
        textFilterSecondParam.Text = "0" + Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator + "0";
        sLastValidTolerance = textFilterFirstParam.Text;
        sLastValidBaseValues =  textFilterSecondParam.Text;
      } else if (cboAnalogFilters.SelectedValue.ToString().Contains(aaAnalogFilter.PredictiveFilter.ToString())) {
        lblDiscreteValues.Visible = false;
        lblDiscreteLabel2.Visible = false;
        lblFilterFirstParam.Visible = false;
        lblFilterSecParam.Visible = false;
        cboDiscreteOperator.Visible = false;
        textDiscreteCutOffVal.Visible = false;
        textFilterFirstParam.Visible = false;
        textFilterSecondParam.Visible = false;
        // Predictive filtering takes only the opacity spinner, which keeps its current value.
        lblFilterThirdParam.Visible = true;
        numPredictiveOpacity.Visible = true;
      } else {
        // For RangeFilter and any other value, all parameter boxes are hidden. The opacity spinner
        // and its label keep the visibility set by the previous branch.
        lblDiscreteValues.Visible = false;
        lblDiscreteLabel2.Visible = false;
        lblFilterFirstParam.Visible = false;
        lblFilterSecParam.Visible = false;
        cboDiscreteOperator.Visible = false;
        textDiscreteCutOffVal.Visible = false;
        textFilterFirstParam.Visible = false;
        textFilterSecondParam.Visible = false;        
      }
      // A filter change notifies without an EnableControls pass, because it does not affect which
      // other controls apply.
      FireSelectionChanged(sender, e);
    }  

    /// <summary>
    /// Called when the discrete filter operator is changed
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">A System.EventArgs that contains event data.</param>
    private void cboDiscreteOperator_SelectedIndexChanged(object sender, EventArgs e) {
      FireSelectionChanged(sender, e);
    }

    /// <summary>
    /// Called when DiscreteCutOffValue is changed
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">A System.EventArgs that contains event data.</param>
    private void textDiscreteCutOffVal_TextChanged(object sender, EventArgs e) {
      // A notification is raised only while the text parses as numbers. Partial input such as "-"
      // or an empty box stays silent until it becomes valid.
      if (CheckBaseValue(textDiscreteCutOffVal.Text)) {
        FireSelectionChanged(sender, e);
      }
    }

    /// <summary>
    /// Called when FirstParamFilter is changed
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">A System.EventArgs that contains event data.</param>
    private void textFilterFirstParam_TextChanged(object sender, EventArgs e) {
      if (CheckBaseValue(textFilterFirstParam.Text)) {
        FireSelectionChanged(sender, e);
      }
    }

    /// <summary>
    /// Called when SecondParamFilter is changed
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">A System.EventArgs that contains event data.</param>
    private void txtSecFilterParam_TextChanged(object sender, EventArgs e) {
      // This box notifies on every change without checking the text.
      FireSelectionChanged(sender, e);
    }

    /// <summary>
    /// Called when Basevalue of "SnapTo" filter is changed.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">A System.EventArgs that contains event data.</param>
    private void textFilterSecondParam_TextChanged(object sender, System.EventArgs e) {
      if (CheckBaseValue(textFilterSecondParam.Text)) {
        FireSelectionChanged(sender, e);
      }
    }

    /// <summary>
    /// Validates the string value provided that can be one or more double values separated by comma(,).
    /// </summary>
    /// <param name="text">string value.</param>
    /// <returns>true if every value can be parsed as a double; otherwise false</returns>
    private static bool CheckBaseValue(string text) {
      // The text is split on the characters of the culture's list separator, each piece is
      // normalised to "." and parsed with the invariant culture. For example, "0.2,0.35" with list
      // separator ',' passes. An empty string splits into one empty piece, which fails to parse
      // and returns false.
      bool isValidBaseValue = true;      

      try {        
        // Explicitly creating an array using TextInfo's ListSeparator
        char[] lListSeprator = Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator.ToCharArray();

        // A lone value works as a one-element list, which is why the cut-off and tolerance boxes
        // can share this check.
        foreach (string strDoubleVal in text.Split(lListSeprator)) {
          // Only the three exceptions caught below turn into false.
          double.Parse(strDoubleVal.Replace(Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, DECIMAL_SYSMBOL), System.Globalization.CultureInfo.InvariantCulture);
        }
      } catch (ArgumentNullException) {
        isValidBaseValue = false;        
      } catch (FormatException) {
        isValidBaseValue = false;
      } catch (OverflowException) {
        isValidBaseValue = false;
      } 
      return isValidBaseValue;
    }

    /// <summary>
    /// This method is called when the retrieval mode is changed
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void cboRetrievalMode_SelectedIndexChanged(object sender, EventArgs e) {
      try {
        // List rebinding happens only when a mode is selected and a server is known.
        // ControlSelectionChanged still runs in every case without an exception.
        if (cboRetrievalMode.SelectedIndex >= 0) {
          bool bServerVersion10pt2orHigher = false;

          if (Server != null) {
            bServerVersion10pt2orHigher = Server.IsVersion10Pt2OrHigher;

            // The old quality and state selections are saved before rebinding, because assigning a
            // new DataSource resets each combo's selection.
            if (cboRetrievalMode.SelectedValue != null) {
              object oldQualitySelect = cboQualityRule.SelectedValue;
              object oldStateCalculation = cboStateCalculation.SelectedValue;

              // Same extended-filter rule as in PopulateControls: BestFit, Delta or Full on a
              // server newer than apolloR2Version.
              if (Server.ServerVersion > apolloR2Version && (cboRetrievalMode.SelectedValue.ToString().Contains("BestFit") ||
                   cboRetrievalMode.SelectedValue.ToString().Contains("Delta") || cboRetrievalMode.SelectedValue.ToString().Contains("Full"))) {
                cboAnalogFilters.DataSource = aaPopulationServer.GetAnalogFilters(this.TrendItemLevelSelected, true);
              } else {
                cboAnalogFilters.DataSource = aaPopulationServer.GetAnalogFilters(this.TrendItemLevelSelected, false);
              }

              // Nothing is rebound unless both combos had a selection, so the first mode change
              // before any lists exist leaves them alone.
              if (oldQualitySelect != null && oldStateCalculation != null) {
                // The tailored state list applies only to RoundTrip or ObtainableValues on a 10.2
                // or later server in the AddIn UI.
                if (bServerVersion10pt2orHigher == true && (cboRetrievalMode.SelectedValue.ToString().Contains(aaRetrievalMode.RoundTrip.ToString()) || cboRetrievalMode.SelectedValue.ToString().Contains(aaRetrievalMode.ObtainableValues.ToString())) && this.UIForAddIn == ExpectedUI.AddIn) {
                  bool bIsRoundTrip = false;
                  if (cboRetrievalMode.SelectedValue.ToString().Contains(aaRetrievalMode.RoundTrip.ToString())) {
                    bIsRoundTrip = true;
                  } else if (cboRetrievalMode.SelectedValue.ToString().Contains(aaRetrievalMode.ObtainableValues.ToString())) {
                    bIsRoundTrip = false;
                  }
                  cboStateCalculation.DataSource = aaPopulationServer.GetStateCalculations(false, bIsRoundTrip);
                  // RoundTrip keeps the old state calculation only if it is one of the ES
                  // variants; otherwise it switches to State_US_ES. ObtainableValues simply
                  // restores the old choice.
                  if (bIsRoundTrip) {
                    if (oldStateCalculation.ToString().Contains(aaStateCalculation.State_ES_US.ToString()) ||
                      (oldStateCalculation.ToString().Contains(aaStateCalculation.State_ES_ES.ToString())) ||
                      (oldStateCalculation.ToString().Contains(aaStateCalculation.State_US_ES.ToString()))) {
                      cboStateCalculation.SelectedValue = oldStateCalculation;
                    } else {
                      cboStateCalculation.SelectedValue = aaStateCalculation.State_US_ES;
                    }
                  } else {
                    cboStateCalculation.SelectedValue = oldStateCalculation;
                  }
                } else {
                  // Any other mode gets the plain list, and an ES variant falls back to
                  // State_US_US. For example, leaving RoundTrip with State_ES_US selected for
                  // Delta yields State_US_US.
                  cboStateCalculation.DataSource = aaPopulationServer.GetStateCalculations(false);

                  if (oldStateCalculation.ToString().Contains(aaStateCalculation.State_ES_US.ToString()) ||
                    (oldStateCalculation.ToString().Contains(aaStateCalculation.State_ES_ES.ToString()) ||
                    (oldStateCalculation.ToString().Contains(aaStateCalculation.State_US_ES.ToString())))) {
                    cboStateCalculation.SelectedValue = aaStateCalculation.State_US_US;
                  } else {
                    cboStateCalculation.SelectedValue = oldStateCalculation;
                  }
                }

                // Counter and Integral modes get the counter-aware quality list. Other modes get
                // the extended list from apolloR2Version onward, or the basic list before it. In
                // the basic list case a Counter rule falls back to Good.
                if (cboRetrievalMode.SelectedValue.ToString().Contains("Counter") || cboRetrievalMode.SelectedValue.ToString().Contains("Integral") ) {
                  cboQualityRule.DataSource = aaPopulationServer.GetQualityRules(this.TrendItemLevelSelected, (bServerVersion10pt2orHigher && this.UIForAddIn == ExpectedUI.AddIn), true, false);
                  cboQualityRule.SelectedValue = oldQualitySelect;
                } else if (this.Server.ServerVersion >= apolloR2Version) {
                  cboQualityRule.DataSource = aaPopulationServer.GetQualityRules(this.TrendItemLevelSelected, (bServerVersion10pt2orHigher && this.UIForAddIn == ExpectedUI.AddIn), true, true);
                  cboQualityRule.SelectedValue = oldQualitySelect;
                } else {
                  cboQualityRule.DataSource = aaPopulationServer.GetQualityRules(this.TrendItemLevelSelected, (bServerVersion10pt2orHigher && this.UIForAddIn == ExpectedUI.AddIn), false, false);
                  if (oldQualitySelect.ToString().Contains(aaQualityRules.Counter.ToString())) {
                    cboQualityRule.SelectedValue = aaQualityRules.Good;
                  } else {
                    cboQualityRule.SelectedValue = oldQualitySelect;
                  }
                }
              }
            }
          }
        }
        // The enablement pass and SelectionChanged run after rebinding, so listeners see the
        // adjusted selections.
        ControlSelectionChanged(sender, e);
      } catch (Exception ex) {
        // If rebinding fails, a localized warning is logged and neither enablement nor
        // notification runs for this change.
        Logger.LogWarning(s_localizer.Format("UI_RetrTab_Cntrl_Retr_Err", ex.Message));
      }
    }

    #region Utilities

    /// <summary>
    /// Apply the Quality rule filter and returns the value of selected item 
    /// </summary>
    /// <param name="bServerVersion10pt2orHigher">true - connected server version is 10.2 or later</param>
    /// <param name="oldSelectedValue">the old qualityrule before callling applyqualityrule</param>
    /// <returns>true - successfully applied the qualityrule on current selected retrievalmode</returns>
    public bool ApplyQualityRule(bool bServerVersion10pt2orHigher, object oldSelectedValue) {
      // Public form of the quality-rule rebinding from the mode-change handler. It always passes
      // false for item level, and it needs a server for modes other than Counter and Integral.
      bool isQualityRuleApplied = false;

      try {
        // The lists chosen match cboRetrievalMode_SelectedIndexChanged, except that the
        // pre-apolloR2Version branch calls the one-argument GetQualityRules.
        if (cboRetrievalMode.SelectedValue.ToString().Contains("Counter") || cboRetrievalMode.SelectedValue.ToString().Contains("Integral")) {
          cboQualityRule.DataSource = aaPopulationServer.GetQualityRules(false, (bServerVersion10pt2orHigher && this.UIForAddIn == ExpectedUI.AddIn), true, false);
          cboQualityRule.SelectedValue = oldSelectedValue;
        } else if (this.Server.ServerVersion >= apolloR2Version) {
          cboQualityRule.DataSource = aaPopulationServer.GetQualityRules(false, (bServerVersion10pt2orHigher && this.UIForAddIn == ExpectedUI.AddIn), true, true);
          cboQualityRule.SelectedValue = oldSelectedValue;
        } else {
          // The basic list has no Counter rule, so an old Counter selection becomes Good.
          cboQualityRule.DataSource = aaPopulationServer.GetQualityRules(false);
          if (oldSelectedValue.ToString().Contains(aaQualityRules.Counter.ToString())) {
            cboQualityRule.SelectedValue = aaQualityRules.Good;
          } else {
            cboQualityRule.SelectedValue = oldSelectedValue;
          }
        }

        // Reached only if rebinding and reselection did not throw. Any exception is logged and the
        // method returns false instead.
        isQualityRuleApplied = true;
      } catch (Exception ex) {
        Logger.LogWarning(s_localizer.Format("UI_RetrTab_Cntrl_QR_Err", ex.Message));
      }

      return isQualityRuleApplied;
    }

    /// <summary>
    /// Displays a base value tooltip, when the mouse hovers over the control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">A System.EventArgs that contains event data.</param>
    private void textFilterSecondParam_Enter(object sender, System.EventArgs e){
      // A single ToolTip is created lazily and reused on later entries. Its text is the localized
      // template filled with the culture's list separator, so the hint shows the separator the box
      // actually accepts.
      if (toolTip == null) toolTip = new ToolTip();
      toolTip.SetToolTip(this.textFilterSecondParam, string.Format(Globalization.CultureInfo.CurrentCulture,
                                                       s_localizer.GetString("aaSnapToBaseValueTooltip"),
                                                       Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator
                                                       ));
    }
    #endregion

    #region private Members 
    /// <summary>
    /// Holds the last expression the AnalogFilter getter produced, or "None" initially. The setter
    /// restores from it when parsing a new value fails.
    /// </summary>
    private string m_AnalogFilter = aaAnalogFilter.None.ToString();
    /// <summary>
    /// Name of the running process, captured when the control is constructed.
    /// </summary>
    private string m_ProcessName = Process.GetCurrentProcess().ProcessName;

    /// <summary>
    /// Server is running the Apollo service pack or the rebelR2 hotfix 
    /// if the value is equal or more than 11.6.8000   
    /// </summary>
    private readonly Version apolloR2Version = new Version(11,6,8000,0);

    /// <summary>
    /// The last parameter texts that parsed for the Sigma, Discrete and SnapTo filters. They are
    /// seeded when a filter is selected and written back by AnalogFilterParam_Validated when new
    /// text does not parse. They stay empty until a filter has been selected.
    /// </summary>
    string sLastValidStdDeviation = string.Empty;
    string sLastValidCutOff       = string.Empty;   
    string sLastValidTolerance    = string.Empty;
    string sLastValidBaseValues   = string.Empty;
    /// <summary>
    /// Created on first entry to the SnapTo base-values box.
    /// </summary>
    ToolTip toolTip;

    #endregion
  }
}
