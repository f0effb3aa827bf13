/*
 * A dialog for editing a user-defined signal generator as a curve of time/value points, plus
 * settings for sampling, interpolation, automatic start and a repeat delay. The graphical editor,
 * the point table, the toolbar and the chart controller all share one DataPointsManager, so an
 * edit in any of them shows in the others. Callers construct the dialog with a generator, call
 * InitializeInfoAndPoints before showing it, and after OK read back GetPoints and GetConfigInfo.
 * Points can be loaded from a semicolon-separated .sig file or from a log file and saved to .sig.
 * Import clamps and rounds every value to the symbol's type and shifts the first timestamp to
 * zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using JaldaNex.GraphicalEditor;
using JaldaNex.GraphicalEditor.ControlPanels;
using JaldaNex.GraphicalEditor.Model;
using JaldaNex.GraphicalEditor.ModelTable;
using JaldaNex.GraphicalEditor.Model.ModelEvents;
using JaldaNex.SignalGenerators;
using ZenraRo.SignalGenerators.Model;
using ZenraRo.SignalGenerators.Properties;
using InterpolationType = JaldaNex.SignalGenerators.InterpolationType;

namespace ZenraRo.SignalGenerators.GUI
{
	public partial class UserDefinedConfig : Form
	{
		#region Message constants

		/// <summary>
		/// Labels and keywords of the .sig text format, written by ExportToSigFile and matched
		/// without regard to case by ImportFromSigFile.
		/// </summary>
		private const String kSigInterpolationConstant = "Constant";
		private const String kSigInterpolationLinear = "Linear";
		private const String kSigInterpolationUndefined = "Undefined";
		private const String kSigSampleLabel = "Sample rate [ms]";
		private const String kSigInterpolationLabel = "Interpolation";
		private const String kSigTimeLabel = "Time [ms]";
		private const String kSigDelayLabel = "Delay [ms]";

		/// <summary>
		/// Separates a label from its value in the header lines, and a time from its value in point
		/// lines, of a .sig file.
		/// </summary>
		private const String kDelimiter = ";";
		#endregion

		#region constants

		private const long kMinCycleTime = 1;
		/// <summary>
		/// The x-axis step in point mode, which has no sampling. Imported timestamps are rounded to
		/// multiples of it.
		/// </summary>
		private const double kMinXFactorWithoutSampling = 0.1;
		
		private const long kSamplingTimeDef = 100;
		private const double kXGridWithoutSamplingDef = 100;

		/// <summary>
		/// CycleTime is stored in these units, so 1 ms is 1000000. A 25 ms sampling time is stored
		/// as 25000000, and dividing by this constant gives the millisecond value shown in the text
		/// box.
		/// </summary>
		private const long kCycleFactor = 1000000;   // 1 ms
		/// <summary>
		/// The largest number of points ImportFromSigFile keeps; reading stops once one more would
		/// be added.
		/// </summary>
		private const long kMaxPointsNumber = 512;

		private const uint kDelayDef = 100;
		private const uint kMinDelay = 1;

		/// <summary>
		/// Serialize clamps values to these bounds, so an infinity is written as the largest or
		/// smallest finite double.
		/// </summary>
		private const double MaxDoubleForParse = Double.MaxValue;
		private const double MinDoubleForParse = Double.MinValue;
		#endregion

		#region properties

		// Properties

		public SignalGenerator Generator
		{
			get { return mGenerator; }
			set { mGenerator = value; }
		}

		/// <summary>
		/// Upper limit in milliseconds for both the sampling time and the delay, and the x-axis
		/// maximum passed to the data source.
		/// </summary>
		private double kMaxTime = 9 * Math.Pow(10, 12);

		/// <summary>
		/// The symbol info after InitializeInfoAndPoints has clamped its range and snapped its
		/// initial value.
		/// </summary>
		public SymbolDBInfo SigDBInfo
		{
			get { return mDBInfo; }
		}

		#endregion

		private SignalGenerator mGenerator;
		private SymbolDBInfo mDBInfo;
		private UserDefinedConfigInfo mConfigInfo;

		/// <summary>
		/// Set just before code changes mChkBoxSampling.Checked, so the CheckedChanged handler
		/// skips ChangeSampling (and its confirmation prompt) once and then clears the flag.
		/// </summary>
		private bool mChangedInCode;

		/// <summary>
		/// Last folders used by the file dialogs, kept so the next dialog opens in the same place.
		/// </summary>
		private string mLastPathSigImportExport;
		private string mLastPathLogImport;

		#region Construction/Destruction

		/// <summary>
		/// Fills in default symbol and configuration info. InitializeInfoAndPoints later replaces
		/// them with the caller's real data.
		/// </summary>
		public UserDefinedConfig(SignalGenerator gen)
		{
			InitializeComponent();
			InitializeGUI();

			mGenerator = gen;

			// initialize SigDBInfo
			mDBInfo.Type = SymbolValueType.SIG_VALTYPE_SIGNED_INT64;
			// Default range is -100 to 100 within a type range of -128 to 127, matching the data
			// source initialization below.
			mDBInfo.MinMaxType = RangeMinMaxType.SIG_MIN_MAX_TYPE;
			mDBInfo.RangeMin = -100;
			mDBInfo.RangeMax = kXGridWithoutSamplingDef;
			mDBInfo.TypeMin = -128;
			mDBInfo.TypeMax = 127;
			mDBInfo.InitValue = 0;
			mDBInfo.Factor = 1;
			mDBInfo.Unit = "";
			mDBInfo.IsCyclic = true;
			mDBInfo.CircleTime = 10;

			mDataSource.Initialize(0, 1000000, -128, 127, -100, kXGridWithoutSamplingDef, 0, 10, 0, 0, true);
			// Removed again in Dispose. It enables or disables the settings and import/export
			// controls when the data source reports valid or invalid points.
			mDataSource.ConfigurationChanged += new ConfigurationChangedEventHandler(mDataSource_ConfigurationChanged);

			mGraphicalEditor.SetChartLabels("", Resources.MillisecondAbbr, "");

			// initialize SigConfigInfo
			mConfigInfo.Sampling = true;
			mConfigInfo.Interpolation = InterpolationType.SIG_INTERPOLATION_TYPE_LINEAR;
			// False means the next InitializeInfoAndPoints picks defaults from the symbol rather
			// than from saved settings. mBtnOK_Click sets it to true.
			mConfigInfo.ConfDlgInitialized = false;

			mChangedInCode = false;

			mLastPathSigImportExport = "";
			mLastPathLogImport = "";
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The ConfigurationChanged handler is removed only on a disposing call, before the
			// designer components are released.
			if (disposing && components != null)
			{
				mDataSource.ConfigurationChanged -=new ConfigurationChangedEventHandler(mDataSource_ConfigurationChanged);
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeGUI()
		{
			mToolTip.SetToolTip(mChkBoxSampling, Resources.UserDefinedToolTipSampling);
			mToolTip.SetToolTip(mTxtBoxSamplingTime, Resources.UserDefinedToolTipSamplingTime);
			mToolTip.SetToolTip(mTxtBoxDelay, Resources.UserDefinedToolTipDelay);
		}

		#endregion

		#region BuildConfGUI, GetConfigInfo

		/// <summary>
		/// The caller's configInfo must be stored before the GetInit helpers run, because they all
		/// read mConfigInfo. The data source must be initialized before SetPoints, so the points
		/// are checked against the new type limits and factors.
		/// </summary>
		public void InitializeInfoAndPoints(SymbolDBInfo dbInfo, UserDefinedConfigInfo configInfo, IList<EditPoint> points)
		{
			// initialize DBInfo
			mDBInfo = dbInfo;
			// Narrows the value range to the type range. For a type of -128 to 127 and a range of
			// -200 to 50, the result is -128 to 50. A range of 200 to 300 becomes 200 to 127,
			// which is inverted and so falls back to the full type range.
			mDBInfo.RangeMin = Math.Max(mDBInfo.TypeMin, mDBInfo.RangeMin);
			mDBInfo.RangeMax = Math.Min(mDBInfo.TypeMax, mDBInfo.RangeMax);
			if (mDBInfo.RangeMin > mDBInfo.RangeMax)
			{
				mDBInfo.RangeMin = mDBInfo.TypeMin;
				mDBInfo.RangeMax = mDBInfo.TypeMax;
			}
			
			// Snaps the initial value to the type's limits and resolution, like every point value.
			mDBInfo.InitValue = GetTypeValue(mDBInfo.InitValue);

			// initialize conf Info;
			mConfigInfo = configInfo;

			// initialize chart
			Boolean initSampling = GetInitSampling();
			mDataSource.Initialize(0, kMaxTime, mDBInfo.TypeMin, mDBInfo.TypeMax, mDBInfo.RangeMin, mDBInfo.RangeMax, mDBInfo.InitValue, GetInitXFactor(), GetInitYFactor(), mDBInfo.Offset, initSampling);
			
			
			Boolean adjusted;
			// adjusted is true if any stored point had to be clamped or rounded to fit the current
			// type.
			this.SetPoints(points, out adjusted);
		
			mGraphicalEditor.SetGrid(GetInitXGrid(), GetInitYGrid(), true);
			// A saved view is restored only if the stored points were unchanged. Otherwise the
			// view is fitted to the changed points; on a first opening with no change the editor
			// keeps its default page.
			if (mConfigInfo.ConfDlgInitialized && !adjusted)
				mGraphicalEditor.SetPage(mConfigInfo.XStart, mConfigInfo.XEnd, mConfigInfo.YStart, mConfigInfo.YEnd);
			else if (adjusted)
				mGraphicalEditor.FitPoints();

			this.DisplaySymbolInfo(mDBInfo.RangeMin, mDBInfo.RangeMax);

			// Message about adjusted points
			if (adjusted && mConfigInfo.ConfDlgInitialized)
				SignalGeneratorMessages.ShowInfoMessage(Resources.PointsAdjustedAfterDBChanges);
		}

		/// <summary>
		/// Puts the symbol info and the current settings into the controls. It also makes
		/// mConfigInfo and the generator agree with what is shown, filling in a default sampling
		/// time and delay where needed.
		/// </summary>
		private void DisplaySymbolInfo(double min, double max)
		{
			// Signal Information group
			mTxtBoxName.Text = mGenerator.Symbol.GetDisplayName();
			mTxtBoxMin.Text = min.ToString();
			mTxtBoxMax.Text = max.ToString();

			if (mGenerator.Symbol.Type == JaldaNex.SignalGenerators.SymbolType.SIG_SYMBOL_TYPE_SIGNAL)
				mTxtBoxCycleTime.Text = mDBInfo.CircleTime.ToString();
			else
				mTxtBoxCycleTime.Text = "-";

			// Sampling time
			this.mConfigInfo.Sampling = this.GetInitSampling();
			// The guard is needed because CheckedChanged fires only when the value really changes.
			// Setting mChangedInCode without a change would leave it set and make the user's next
			// click skip ChangeSampling.
			if (this.mChkBoxSampling.Checked != this.mConfigInfo.Sampling)
			{
				this.mChangedInCode = true;
				this.mChkBoxSampling.Checked = this.mConfigInfo.Sampling;
			}
			// For symbols of signal type the sampling checkbox cannot be changed by the user.
			mChkBoxSampling.Enabled = (mGenerator.Symbol.Type != JaldaNex.SignalGenerators.SymbolType.SIG_SYMBOL_TYPE_SIGNAL);
			// This must run before SelectedIndex is set below, because it rebuilds the item list,
			// and index 1 (linear) exists only in sampling mode.
			this.UpdateInterpolationsTypeItems(this.mConfigInfo.Sampling);

            // Interpolation
            if ((this.mConfigInfo.ConfDlgInitialized && this.mConfigInfo.Interpolation == InterpolationType.SIG_INTERPOLATION_TYPE_CONSTANT)
                || (!this.mConfigInfo.Sampling))
            {
                // Constant is forced when sampling is off. Otherwise constant is used only if a
                // saved configuration chose it, so a first opening in sampling mode defaults to
                // linear.
                this.mComboBoxInterpolation.SelectedIndex = 0;
                this.mConfigInfo.Interpolation = InterpolationType.SIG_INTERPOLATION_TYPE_CONSTANT;
            }
            else
            {
                this.mComboBoxInterpolation.SelectedIndex = 1;
                this.mConfigInfo.Interpolation = InterpolationType.SIG_INTERPOLATION_TYPE_LINEAR;
            }

			if (this.mConfigInfo.Sampling)
			{
				// A saved non-zero CycleTime is kept; otherwise it is derived from the symbol
				// cycle time, so 10 ms gives 10000000.
				if (!mConfigInfo.ConfDlgInitialized || mGenerator.CycleTime == 0)
					mGenerator.CycleTime = GetInitSamplingTime() * kCycleFactor;
				mTxtBoxSamplingTime.Text = (mGenerator.CycleTime / kCycleFactor).ToString();
			}
			else
			{
				mTxtBoxSamplingTime.Text = String.Empty;
			}
			mTxtBoxSamplingTime.Enabled = mChkBoxSampling.Checked;

			// Delay
			this.mChkBoxAutomatic.Checked = this.mGenerator.AutomaticStart;
			this.mChkBoxRepetitive.Checked = this.mGenerator.Repetitive;
			// The delay box can be edited only for repetitive generators. The delay shown is
			// recomputed so that it is a whole multiple of the sampling time.
			if (this.mGenerator.Repetitive)
			{
				this.mTxtBoxDelay.ReadOnly = false;
				this.mTxtBoxDelay.Enabled = true;
				this.mConfigInfo.Delay = GetInitDelay();
				this.mTxtBoxDelay.Text = this.mConfigInfo.Delay.ToString();
			}
			else
			{
				this.mTxtBoxDelay.ReadOnly = true;
				this.mTxtBoxDelay.Enabled = false;
				this.mTxtBoxDelay.Text = string.Empty;
			}
		}

		/// <summary>
		/// Passes the point limit straight to the data source used by the editor and table.
		/// </summary>
		public void SetMaximalPointsNumber(Int32 number)
		{
			mDataSource.SetMaximalPointsNumber(number);
		}

		/// <summary>
		/// Converts caller points to data points, snapping each Y with GetTypeValue. A null or
		/// empty list leaves the current points untouched and adjusted false.
		/// </summary>
		public void SetPoints(IList<EditPoint> points, out bool adjusted)
		{
			adjusted = false;
			if (points == null || points.Count == 0)
				return;

			List<DataPoint> dataPoints = new List<DataPoint>();
			foreach (EditPoint point in points)
			{
				double y = this.GetTypeValue(point.Y);
				// A difference above 1e-8 counts as a real change. This keeps small floating-point
				// noise from flagging a point as adjusted.
				if (Math.Abs(point.Y - y) > 0.00000001)
					adjusted = true;
				DataPoint dataPoint = new DataPoint(point.X, y);
				dataPoints.Add(dataPoint);
			}

			mDataSource.DeleteAllPoints();
			mDataSource.AddPoints(dataPoints);
		}

		/// <summary>
		/// Returns a new list that the caller may change. An empty list, never null, is returned
		/// when there are no points.
		/// </summary>
		public List<EditPoint> GetPoints()
		{
			List<EditPoint> return_value = new List<EditPoint>();
			List<DataPoint> points = mDataSource.GetClientPointsList();
			if (points == null || points.Count == 0)
				return return_value;

			// EditPoint is a value type, because its fields are assigned without construction, so
			// each Add stores a separate copy.
			EditPoint one_point;
			foreach (DataPoint point in points)
			{
				one_point.X = point.X;
				one_point.Y = point.Y;
				return_value.Add(one_point);
			}
			return return_value;
		}

		/// <summary>
		/// Captures the editor's current grid and visible page into the stored configuration, so a
		/// later InitializeInfoAndPoints with ConfDlgInitialized set can restore the same view.
		/// </summary>
		public UserDefinedConfigInfo GetConfigInfo()
		{
			this.mConfigInfo.XGrid = this.mGraphicalEditor.GetXGrid();
			this.mConfigInfo.YGrid = this.mGraphicalEditor.GetYGrid();
			this.mConfigInfo.XStart = this.mGraphicalEditor.GetXPageBegin();
			this.mConfigInfo.YStart = this.mGraphicalEditor.GetYPageBegin();
			this.mConfigInfo.XEnd = this.mGraphicalEditor.GetXPageEnd();
			this.mConfigInfo.YEnd = this.mGraphicalEditor.GetYPageEnd();

			return this.mConfigInfo;
		}
		
		#endregion

		#region GUI Initialization Helper

		/// <summary>
		/// In sampling mode the x step is the sampling time in ms, at least 1; 20000000 gives 20.
		/// Non-signal symbols without saved sampling use the 0.1 point step. Signal symbols without
		/// a saved setting use the symbol cycle time.
		/// </summary>
		private double GetInitXFactor()
		{
			double xFactor;
			
			if (mConfigInfo.ConfDlgInitialized && mConfigInfo.Sampling)
				xFactor = Math.Max(mGenerator.CycleTime / kCycleFactor, kMinCycleTime);
			else if (mGenerator.Symbol.Type != JaldaNex.SignalGenerators.SymbolType.SIG_SYMBOL_TYPE_SIGNAL)
				xFactor = kMinXFactorWithoutSampling;
			else
				xFactor = GetInitSamplingTime();

			return xFactor;
		}

		private Int64 GetInitSamplingTime()
		{
			// A symbol cycle time of 0 gives the 100 ms default; any other value is used, but
			// never below 1 ms.
			return (mDBInfo.CircleTime == 0) ? kSamplingTimeDef : Math.Max((long)mDBInfo.CircleTime, kMinCycleTime);
		}

		/// <summary>
		/// Without a saved configuration, sampling is on for signal-type symbols and off for all
		/// others.
		/// </summary>
		private Boolean GetInitSampling()
		{
			if (mConfigInfo.ConfDlgInitialized)
				return mConfigInfo.Sampling;
			else return (mGenerator.Symbol.Type == JaldaNex.SignalGenerators.SymbolType.SIG_SYMBOL_TYPE_SIGNAL);
		}

		private double GetInitYFactor()
		{
			// Integer types step in units of the symbol factor. Floating types use a fine step of
			// 1e-6.
			double yFactor = 0.000001;
			if (this.IsInt() || this.IsLong())
				yFactor = mDBInfo.Factor;
			return yFactor;

		}

		private double GetInitXGrid()
		{
			if (mConfigInfo.ConfDlgInitialized)
				return mConfigInfo.XGrid;
			else if (mGenerator.Symbol.Type == JaldaNex.SignalGenerators.SymbolType.SIG_SYMBOL_TYPE_SIGNAL)
				return GetInitSamplingTime();
			return kXGridWithoutSamplingDef;
		}

		private double GetInitYGrid()
		{
			if (mConfigInfo.ConfDlgInitialized)
				return mConfigInfo.YGrid;
			else return mGraphicalEditor.GetYGrid();
		}

		/// <summary>
		/// Uses the saved delay if it is at least 1, else 100 ms. With sampling checked it is
		/// rounded to the nearest multiple of the sampling time: 100 with a 30 ms step gives
		/// round(3.33)*30 = 90. With a 300 ms step the rounding gives 0, so the delay is raised to
		/// one step, 300.
		/// </summary>
		private Int64 GetInitDelay()
		{
			Int64 delay = kMinDelay;
			if (mConfigInfo.ConfDlgInitialized && mConfigInfo.Delay >= kMinDelay)
				delay = mConfigInfo.Delay;
			else
				delay = kSamplingTimeDef;

			if (this.mChkBoxSampling.Checked)
			{
				long sampleTime = this.mGenerator.CycleTime / kCycleFactor;
				delay = (long)(Math.Round((double)delay / (double)sampleTime) * sampleTime);
				if (delay < kMinDelay)
					delay = (long)(Math.Ceiling((double)kMinDelay / sampleTime) * sampleTime);
			}

			return delay;
		}

		#endregion

		/// <summary>
		/// Integer and 64-bit types share the rounding by factor and offset in GetTypeValue and
		/// GetInitYFactor.
		/// </summary>
		private Boolean IsInt()
		{
			return mDBInfo.Type == SymbolValueType.SIG_VALTYPE_SIGNED_INT
					|| mDBInfo.Type == SymbolValueType.SIG_VALTYPE_UNSIGNED_INT;
		}

		private Boolean IsLong()
		{
			return mDBInfo.Type == SymbolValueType.SIG_VALTYPE_SIGNED_INT64
					|| mDBInfo.Type == SymbolValueType.SIG_VALTYPE_UNSIGNED_INT64;
		}

		private Boolean IsFloat()
		{
			return (mDBInfo.Type == SymbolValueType.SIG_VALTYPE_FLOAT);
		}

		private Boolean IsDouble()
		{
			return mDBInfo.Type == SymbolValueType.SIG_VALTYPE_DOUBLE
					|| mDBInfo.Type == SymbolValueType.SIG_VALTYPE_FLOAT64
					|| mDBInfo.Type == SymbolValueType.SIG_VALTYPE_NO_VAL_TYPE;
		}

		#region import/export points implementation

		// ///////////////// Import/Export points implementation

		private void SigExport()
		{
			// Returns an empty name when the user cancels. CheckSigName rejects that, as well as
			// any name not ending in .sig.
			String fileName = SignalGeneratorDialogs.SelectSIGForExportDialog(this.mLastPathSigImportExport);

			// Export operation may be cancelled by user and so it is allowed to enter empty val
			if (CheckSigName(fileName))
			{
				this.mLastPathSigImportExport = Path.GetDirectoryName(fileName);
				this.ExportToSigFile(fileName);
			}
		}

		/// <summary>
		/// Writes four header lines ("Interpolation;Linear", "Sample rate [ms];&lt;ms&gt;", "Delay
		/// [ms];&lt;ms&gt;", "Time [ms];&lt;symbol name&gt;"), then one "time;value" line for each
		/// point sorted by time, using '.' as the decimal separator.
		/// </summary>
		private void ExportToSigFile(String fileName)
		{
			StreamWriter streamWriter = null;
			try
			{
				// The writer is opened outside the using block, so an open failure is shown as an
				// error and the method returns without writing anything.
				streamWriter = new StreamWriter(fileName);
			}
			catch (Exception ex)
			{
				SignalGeneratorMessages.ShowErrorMessage(ex.Message);
				return;
			}			
			
			using (streamWriter)
			{
				StringBuilder builder = new StringBuilder();
				// write interpolation
				builder.Append(kSigInterpolationLabel);
				builder.Append(kDelimiter);

				JaldaNex.GraphicalEditor.Model.InterpolationType interpolation = mDataSource.GetInterpolationType();
				if (interpolation == JaldaNex.GraphicalEditor.Model.InterpolationType.STEP_INTERPOLATION_TYPE)
					builder.Append(kSigInterpolationConstant);
				else if (interpolation == JaldaNex.GraphicalEditor.Model.InterpolationType.LINEAR_INTERPOLATION_TYPE)
					builder.Append(kSigInterpolationLinear);
				else
					builder.Append(kSigInterpolationUndefined);
				streamWriter.WriteLine(builder);
				builder.Remove(0, builder.Length);

				// write sample time
				builder.Append(kSigSampleLabel);
				builder.Append(kDelimiter);
				double sampleTime = 0;
				// In point mode the sample rate is written as 0, which ImportFromSigFile reads
				// back as non-sampling mode. The integer division drops fractions of a
				// millisecond, so 30500000 is written as 30.
				if (mConfigInfo.Sampling)
					sampleTime = mGenerator.CycleTime / kCycleFactor;
				String ret_1 = String.Empty;
				if (! Serialize(sampleTime, out ret_1))
				{
					streamWriter.Close();
					return;
				}

				builder.Append(ret_1);

				streamWriter.WriteLine(builder);
				builder.Remove(0, builder.Length);

				// write delay
				builder.Append(kSigDelayLabel);
				builder.Append(kDelimiter);
				double delay = this.mConfigInfo.Delay;
				String ret_2 = String.Empty;
				if (!Serialize(delay, out ret_2))
				{
					streamWriter.Close();
					return;
				}

				builder.Append(ret_2);
				streamWriter.WriteLine(builder);
				builder.Remove(0, builder.Length);

				// write signal name
				builder.Append(kSigTimeLabel);
				builder.Append(kDelimiter);
				builder.Append(mGenerator.Symbol.GetDisplayName());
				streamWriter.WriteLine(builder);
				builder.Remove(0, builder.Length);

				List<DataPoint> points = mDataSource.GetSortedClientPointsList();
				if (points == null)
				{
					streamWriter.Close();
					return;
				}

				// write timestamps and values
				for (int i = 0; i < points.Count; i++)
				{
					DataPoint point = points[i];
					String time = String.Empty;
					String val = String.Empty;
					// A point whose time or value cannot be formatted is left out, and the
					// remaining points are still written.
					if (! Serialize(point.X, out time))
						continue;
					if (! Serialize(point.Y, out val))
						continue;
					streamWriter.WriteLine(time + kDelimiter + val);
				}
					
				streamWriter.Close();
			}
		}
	
		/// <summary>
		/// Maps the result codes of ImportFromSigFile to messages. Code 5 (bad format) and any
		/// unlisted code use the default message. Code 6 shows nothing here because the open
		/// failure was already reported. On success the view is fitted to the new points.
		/// </summary>
		private void SigImport()
		{
			String fileName = SignalGeneratorDialogs.SelectSIGForImportDialog(this.mLastPathSigImportExport);
			if (CheckSigName(fileName))
			{
				this.mLastPathSigImportExport = Path.GetDirectoryName(fileName);
				int ret_val = ImportFromSigFile(fileName);
				if (ret_val > 0)
				{
					switch (ret_val)
					{
						case 1:
							SignalGeneratorMessages.ShowErrorMessage(Resources.SigImportError1);
							break;
						case 2:
							SignalGeneratorMessages.ShowErrorMessage(Resources.SigImportError2);
							break;
						case 3:
							SignalGeneratorMessages.ShowErrorMessage(Resources.SigImportError3);
							break;
						case 4:
							SignalGeneratorMessages.ShowErrorMessage(Resources.SigImportError4);
							break;
						case 6:
							break;
						case 7:
							SignalGeneratorMessages.ShowErrorMessage(Resources.SigImportError7);
							break;
                        case 11:
                            SignalGeneratorMessages.ShowErrorMessage(Resources.ImportErrorGen);
                            break;
						default:
							SignalGeneratorMessages.ShowErrorMessage(Resources.SigImportErrorDef);
							break;
					}
				} 
				else
				{
					mGraphicalEditor.FitPoints();
				}
			}
		}

		/// <summary>
		/// Returns 0 on success. Other codes: 3 negative sample rate, 4 negative timestamp, 5
		/// malformed header or point line, 6 file not opened, 7 negative delay, 11 no point found.
		/// Nothing changes in the dialog unless the result is 0, because UpdateSettings runs only
		/// at the end.
		/// </summary>
		private int ImportFromSigFile(String fileName)
		{
			JaldaNex.GraphicalEditor.Model.InterpolationType interpolationType;
			List<DataPoint> dataPoints;
			Int64 delay;
			long sampleTime = 0;

			dataPoints = new List<DataPoint>();

			StreamReader reader = null;
			try
			{
				reader = new StreamReader(fileName);
			}
			catch (Exception ex)
			{
				SignalGeneratorMessages.ShowErrorMessage(String.Format(Resources.FileNotOpenedError, fileName) + "\n" + ex.Message);
				return 6;
			}

			using (reader)
			{
				String line;

				// reads interpolation type:
				line = String.Empty;
				// Blank lines are skipped before each header line. The value is whatever follows
				// the last ';', so the label text itself is not checked.
				while (line != null && String.Empty.Equals(line))
					line = reader.ReadLine();

				if (line == null)
					return 5;

				int i = line.LastIndexOf(kDelimiter);
				if (i < 0)
					return 5;
				String interpolation = line.Substring(i + 1);
				if (String.IsNullOrEmpty(interpolation))
					return 5;

				// Matches the keyword without regard to case. Any unknown keyword, including
				// "Undefined", falls back to constant (step) interpolation.
				if (String.Compare(kSigInterpolationConstant, interpolation, true) == 0)
					interpolationType = JaldaNex.GraphicalEditor.Model.InterpolationType.STEP_INTERPOLATION_TYPE;
				else if (String.Compare(kSigInterpolationLinear, interpolation, true) == 0)
					interpolationType = JaldaNex.GraphicalEditor.Model.InterpolationType.LINEAR_INTERPOLATION_TYPE;
				else
					interpolationType = JaldaNex.GraphicalEditor.Model.InterpolationType.STEP_INTERPOLATION_TYPE;

				// reads sample rate:
				line = String.Empty;
				while (line != null && String.Empty.Equals(line))
					line = reader.ReadLine();

				if (line == null)
					return 5;

				i = line.LastIndexOf(kDelimiter);
				if (i < 0)
					return 5;
				String sampleString = line.Substring(i + 1);
				if (String.IsNullOrEmpty(sampleString))
					return 5;

				double ret_2;
				if (! Deserialize(sampleString, out ret_2))
					return 5;

				// The cast truncates fractions, so 12.7 ms becomes 12.
				Int64 sampleTime_2 = (long)ret_2;
				if (sampleTime_2 < 0)
					return 3;
				sampleTime = sampleTime_2;

				// Signal-type symbols always sample, so a rate of 0 is replaced by the generator's
				// current cycle time in ms.
				if (this.mGenerator.Symbol.Type == JaldaNex.SignalGenerators.SymbolType.SIG_SYMBOL_TYPE_SIGNAL && sampleTime == 0)
					sampleTime = this.mGenerator.CycleTime / kCycleFactor;

				// sampleTime == 0 means non-sampling mode
				// Linear interpolation demands non-zero sampleTime
				if (interpolationType == JaldaNex.GraphicalEditor.Model.InterpolationType.LINEAR_INTERPOLATION_TYPE && sampleTime == 0)
				{
					if (this.mGenerator.CycleTime > 0)
						sampleTime = this.mGenerator.CycleTime / kCycleFactor;
					else
						sampleTime = kSamplingTimeDef;
				}

				// delay
				line = String.Empty;
				while (line != null && String.Empty.Equals(line))
					line = reader.ReadLine();

				if (line == null)
					return 5;

				i = line.LastIndexOf(kDelimiter);
				if (i < 0)
					return 5;
				String delayString = line.Substring(i + 1);
				if (String.IsNullOrEmpty(delayString))
					return 5;

				double ret_3;
				if (!Deserialize(delayString, out ret_3))
					return 5;

				Int64 delay_2 = (long)ret_3;
				if (delay_2 < 0)
					return 7;
				delay = delay_2;

				// reads signal name:

				Boolean foundSigLine = false;
				// Skips any lines, for example extra header lines, until one whose text before the
				// last ';' is "Time [ms]". The end of the file before that line gives code 5.
				while(! foundSigLine)
				{
					line = String.Empty;
					while (line != null && String.Empty.Equals(line))
						line = reader.ReadLine();

					if (line == null)
						return 5;

					i = line.LastIndexOf(kDelimiter);
					if (i >= 0 )
					{
						String nameSyb = line.Substring(0, i);
						if (! String.IsNullOrEmpty(nameSyb) && String.Compare(kSigTimeLabel, nameSyb, true) == 0)
							foundSigLine = true;
					}
				}

				// reads values 
				int counter = 0;
				double timestamp=0;
				double previous_timestamp=0;
				Int64 extraZero = 0;

				// read first point
				line = String.Empty;
				// Reads up to the first non-blank line and parses it as the first point. Reaching
				// the end of the file here gives code 11.
				while (line != null && String.Empty.Equals(line))
				{
					line = reader.ReadLine();
					if (line == null)
						return 11;

					if(!String.Empty.Equals(line) && !ReadPoint(line, out timestamp, out previous_timestamp))
						return 5;
				}
				
				double timestamp2 = timestamp;
				double value = previous_timestamp;
				double extraTime = 0;
				
				// Works one point behind the reader. Each pass handles the point held in
				// timestamp/value and reads the next one into timestamp2/previous_timestamp. After
				// the last line, the point still held is processed once more before the loop ends.
				while (line != null)
				{
					timestamp = timestamp2;
					value = previous_timestamp;

					line = reader.ReadLine();
					
					// at the end of the file the last point read is still processed
					if (line != null)
					{
						// A blank line leaves timestamp2 unchanged, so the distance check below is
						// zero and the line is skipped.
						if (!String.Empty.Equals(line))
							if (!ReadPoint(line, out timestamp2, out previous_timestamp))
								return 5;

						// If the next x value is almost the current x value
						// we delete the current point
						// Without this operation we can have 2 points very closed like 
						// 0       -100
						// 0.000020 0
						// For automatic resolution or maximum time for display, it blocks the grid increment
						// and the time cannot be too large								
						if (Math.Abs(timestamp2 - timestamp) < 0.000001)
							continue;
					}

					if (timestamp < 0)
						return 4;

					// converte time to dimentionless values on x axes
					timestamp = Math.Round(timestamp / kMinXFactorWithoutSampling) * kMinXFactorWithoutSampling;

					// move timestamps to zero
					if (counter == 0 && timestamp != 0)
					{
						extraTime = timestamp;
						timestamp = 0;
					}
					else
					{
						timestamp = timestamp - extraTime;
					}
					value = GetTypeValue(value);						

					// delete points with allready existed timestamp.
					int removePointsCount = DeleteAlreadyExisting(dataPoints, timestamp);
					counter -= removePointsCount;

					// new point can be added
					counter++;

					// no more due to clients points maximal number
					if (counter > kMaxPointsNumber)
						break;

					DataPoint dataPoint = new DataPoint(timestamp, value);
					dataPoints.Add(dataPoint);

					timestamp = timestamp2;
					value = previous_timestamp;
				}

				// no one point was successfully read
				if (counter == 0)
					return 11;

				reader.Close();
			}
			
			// The sample rate is converted from ms to CycleTime units; 0 keeps point mode.
			this.UpdateSettings(interpolationType, sampleTime * kCycleFactor, dataPoints, delay);
			return 0;
		}

		/// <summary>
		/// Applies imported settings in order: the sampling flag and checkbox, CycleTime and its
		/// text box, the delay (rounded to the new sampling time by UpdateDelayTextBox), then
		/// points and factors, then interpolation. The factors must follow CycleTime, since the x
		/// factor is derived from it.
		/// </summary>
		private void UpdateSettings(JaldaNex.GraphicalEditor.Model.InterpolationType interpolation, long sampleTime, List<DataPoint> dataPoints, long delay)
		{
			// Update sampling properties:
			Boolean sampling = (sampleTime != 0);
			this.mConfigInfo.Sampling = sampling;
			// The checkbox is changed under mChangedInCode, so no confirmation prompt about
			// existing points appears during import.
			if (sampling != this.mChkBoxSampling.Checked)
			{
				this.mChangedInCode = true;
				this.mChkBoxSampling.Checked = sampling;
			}

			// sample rate
			this.mGenerator.CycleTime = sampleTime;
			if (this.mGenerator.CycleTime > 0)
			{
				this.mTxtBoxSamplingTime.Text = (this.mGenerator.CycleTime / kCycleFactor).ToString();
			}
			else
			{
				this.mTxtBoxSamplingTime.Text = String.Empty;
			}

			// delay
			this.mConfigInfo.Delay = delay;
			this.UpdateDelayTextBox();

			double xFactor = this.mGenerator.CycleTime / kCycleFactor;
			// Without sampling the x step is the 0.1 ms point grid.
			if (xFactor == 0)
				xFactor = kMinXFactorWithoutSampling;

			mDataSource.SetPointsAndFactors(dataPoints, sampling, xFactor, this.GetInitYFactor());

			// interpolation
			if (interpolation == JaldaNex.GraphicalEditor.Model.InterpolationType.STEP_INTERPOLATION_TYPE)
			{
				// Setting SelectedIndex raises SelectedIndexChanged, whose handler applies the
				// interpolation to the data source and to mConfigInfo.
				mComboBoxInterpolation.SelectedIndex = 0;
			}
			else
			{
				mComboBoxInterpolation.SelectedIndex = 1;
			}

			mGraphicalEditor.FitPoints();
		}

		/// <summary>
		/// Accepts only names whose text after the last '.' is "sig" in any case. "curve.SIG"
		/// passes; "curve", "curve." and null or empty names fail.
		/// </summary>
		private bool CheckSigName(String fileName)
		{
			if (String.IsNullOrEmpty(fileName))
				return false;
			
			int lastIndex = fileName.LastIndexOf('.');
			if (lastIndex < 0)
				return false;
			String extension = fileName.Substring(lastIndex+1);
			if (String.IsNullOrEmpty(extension) || (String.Compare(extension, "sig", true) != 0))
				return false;

			return true;
		}

		/// <summary>
		/// Clamps to the type limits and then snaps to the type's resolution. For an integer type
		/// with factor 0.5 and offset 0, 3.3 becomes round(6.6) * 0.5 = 3.5, and 200 with a maximum
		/// of 127 becomes 127. Float types are rounded to single precision.
		/// </summary>
		private double GetTypeValue(double value)
		{
			value = Math.Max(value, mDBInfo.TypeMin);
			value = Math.Min(value, mDBInfo.TypeMax);
			if (this.IsInt() || this.IsLong())
				value = Math.Round((value - mDBInfo.Offset) / mDBInfo.Factor) * mDBInfo.Factor + mDBInfo.Offset;
			else if (this.IsFloat())
				value = (float)value;

			return value;
		}

		/// <summary>
		/// Removes from the list every point whose X is within 1e-6 of time and returns how many
		/// were removed. Matches are collected first because the list cannot be changed while it is
		/// being enumerated.
		/// </summary>
		private int DeleteAlreadyExisting(List<DataPoint> points, double time)
		{
			List<DataPoint> copyPoints = new List<DataPoint>();

			// add counter for failed point and return it
			int counter = 0;

			foreach (DataPoint point in points)
			{
				if (Math.Abs(point.X - time) < 0.000001) 
				{
					copyPoints.Add(point);
					counter++;
				}
			}

			foreach (DataPoint dp in copyPoints)
			{
				points.Remove(dp); 
			}
			return counter;
		}

		/// <summary>
		/// Splits at the last ';' into time and value, both parsed with '.' as the decimal
		/// separator. A line starting with ';' or holding no ';' fails, and the outputs are then 0.
		/// </summary>
		private bool ReadPoint(string line, out double timestamp, out double value)
		{
			timestamp = 0;
			value = 0;

			int i = line.LastIndexOf(kDelimiter);
			if (i <= 0)
			    return false;
			
			string tagValue = line.Substring(0, i);
			string totalValue = line.Substring(i+1);

			if (String.IsNullOrEmpty(tagValue))
				return false;
			if (String.IsNullOrEmpty(totalValue))
				return false;
			
			if (! Deserialize(tagValue, out timestamp) ||
				! Deserialize(totalValue, out value))
				return false;

			return true;
		}

		#endregion

		#region log_file_import

		/// <summary>
		/// Log-file points replace all current points only after every point has been checked. A
		/// negative time shows an error and leaves the chart as it was. Adjacent points with equal
		/// time keep the later one, times are rounded to 0.1 ms and shifted so the first is 0, and
		/// values are snapped to the type.
		/// </summary>
		private void LogFileImport()
		{
			IList<EditPoint> logFilePoints;
			SignalGeneratorDialogs.ShowImportDlgAndGetValues(out logFilePoints, ref mLastPathLogImport);

			// no points
			if (logFilePoints == null || logFilePoints.Count == 0)
				return;

			List<DataPoint> fileDataSpoints = new List<DataPoint>();

			// apply types mimimum, maximum and offset
			// round timestamps by 0.1 and move first point to zero;
			int counter = 0;
			Boolean first = true;
			double firstTimestamp = 0;
			EditPoint currentPoint = logFilePoints[0];
			// nextPoint looks one point ahead, so a point is compared with the one after it before
			// it is kept.
			EditPoint nextPoint = logFilePoints[0];

			while (counter < logFilePoints.Count)
			{
				currentPoint = nextPoint;
				counter++;
				if (counter < logFilePoints.Count)
				{
					nextPoint = logFilePoints[counter];

					if (Math.Abs(currentPoint.X - nextPoint.X) < 0.000001)
						continue;
				}

				if (currentPoint.X < 0)
				{
					SignalGeneratorMessages.ShowErrorMessage(Resources.ImportErrorGen);
					return;
				}

				double timestamp = currentPoint.X;

				timestamp = Math.Round(timestamp / kMinXFactorWithoutSampling) * kMinXFactorWithoutSampling;
					
				// move timestamps to zero
				if(first)
				{
					firstTimestamp = timestamp;
					timestamp = 0;
					first = false;
				}
				else
				{
					timestamp = timestamp - firstTimestamp;
				}

				// delete points with allready existed timestamp.
				this.DeleteAlreadyExisting(fileDataSpoints, timestamp);
				
				DataPoint point = new DataPoint(timestamp, this.GetTypeValue(currentPoint.Y));
				fileDataSpoints.Add(point);
			}

			mDataSource.DeleteAllPoints();
			mDataSource.AddPoints(fileDataSpoints);
			mGraphicalEditor.FitPoints();
		}

		#endregion

		#region Serialization/deserialization

		/// <summary>
		/// Converts a double value to a string representation. The method will use a dot (".") as decimal
		/// separator. If the decimal value don't fits into the range of a double value
		/// then the max or min value will be used instead.
		/// </summary>
		/// <param name="doubleValue">The double value that should be converted / serialized</param>
		/// <param name="value">Converted double value as string representation</param>
		/// <returns>true, if converted successful, false otherwise</returns>
		public static bool Serialize(double doubleValue, out String value)
		{
			value = String.Empty;
			try
			{
				// A fresh NumberFormatInfo with '.' as the decimal separator makes the text the
				// same on every machine, whatever the current culture.
				NumberFormatInfo info = new NumberFormatInfo();
				info.NumberDecimalSeparator = ".";
				if (doubleValue > UserDefinedConfig.MaxDoubleForParse)
					doubleValue = UserDefinedConfig.MaxDoubleForParse;
				else
					if (doubleValue < UserDefinedConfig.MinDoubleForParse)
						doubleValue = UserDefinedConfig.MinDoubleForParse;
				value = doubleValue.ToString(info);

			}
			catch
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Converst a string representation of a double value into a double value.
		/// The decimal separator of the string representation has to be a dot.
		/// </summary>
		/// <param name="value">String representation of a deceimal value</param>
		/// <param name="doubleValue">Converted double value</param>
		/// <returns>true, if converted successful, false otherwise</returns>
		public static bool Deserialize(String value, out double doubleValue)
		{
			doubleValue = 0;
			if (value == null)
				return false;
			try
			{
				NumberFormatInfo info = new NumberFormatInfo();
				info.NumberDecimalSeparator = ".";
				// NumberStyles.Float accepts a sign, a decimal point, an exponent and surrounding
				// whitespace, but not thousands separators.
				doubleValue = double.Parse(value, NumberStyles.Float, info);
			} 
			catch
			{
				return false;
			}
			return true;
		}
		#endregion

		#region value change

		// /////////////// value change

		private void ChangeSampling(bool value)
		{
			// Turning sampling on while more than one point exists resamples the curve, so the
			// user must confirm. If the user declines, the checkbox is set back under
			// mChangedInCode, so declining does not call this method again.
			if (value)
			{
                if ( this.mDataSource.ClientsPoints.Count <= 1
					|| SignalGeneratorMessages.ShowConfirmMessage(Resources.UserDefinedChangeSamplingTime) == DialogResult.OK)
				{
					this.mConfigInfo.Sampling = true;

                    // A saved non-zero cycle time is reused; otherwise it is derived from the
                    // symbol cycle time.
                    if (!this.mConfigInfo.ConfDlgInitialized || this.mGenerator.CycleTime == 0)
						this.mGenerator.CycleTime = this.GetInitSamplingTime()*kCycleFactor;
					this.mTxtBoxSamplingTime.Text = (this.mGenerator.CycleTime / kCycleFactor).ToString();

					// repetitive - delay
					this.UpdateDelayTextBox();

					mDataSource.SetSampling(true);
					// The x factor is the sampling time in whole ms, so the chart grid follows the
					// sampling step.
					mDataSource.SetFactors((double)(this.mGenerator.CycleTime / kCycleFactor), this.GetInitYFactor());
				}
				else
				{
					this.mChangedInCode = true;
					this.mChkBoxSampling.Checked = false;
				}
			}
			else // change to point
			{
				// A CycleTime of 0 marks point mode. The export and import code both treat a zero
				// rate as non-sampling.
				this.mConfigInfo.Sampling = false;

				this.mGenerator.CycleTime = 0;
				this.mTxtBoxSamplingTime.Text = String.Empty;

				mDataSource.SetSampling(false);
				mDataSource.SetFactors(kMinXFactorWithoutSampling, this.GetInitYFactor());
			}
		}

		/// <summary>
		/// Runs on the Validating event. The event is never cancelled, but on an error
		/// ShowErrorSamplingTime restores the current value, so the Validated handler
		/// (ChangeSamplingTime) then finds no change and returns.
		/// </summary>
		private void ValidateSamplingTime()
		{
			string errMsg = String.Format(Resources.ErrorSamplingTime, kMinCycleTime, kMaxTime);

			try
			{
				long newVal = long.Parse(this.mTxtBoxSamplingTime.Text);
				double chartRange = mDataSource.GetXAreaMaximum() - mDataSource.GetXAreaMinimum();

				if (newVal < kMinCycleTime || newVal > kMaxTime)
				{
					this.ShowErrorSamplingTime(errMsg);
				}
				else if ((newVal - chartRange) > 0.0000001
                         && this.GetPoints().Count > 1)
				{
					ShowErrorSamplingTime(Resources.ErrorSamplingTime2);
				}
			}
			catch
			{
				ShowErrorSamplingTime(errMsg);
			}
		}

		private void ShowErrorSamplingTime(string errorString)
		{
			SignalGeneratorMessages.ShowErrorMessage(errorString);
			mTxtBoxSamplingTime.Text = (this.mGenerator.CycleTime / kCycleFactor).ToString();
			mTxtBoxSamplingTime.Focus();
		}

		private void ShowErrorDelay(string errorString)
		{
			SignalGeneratorMessages.ShowErrorMessage(errorString);
			mTxtBoxDelay.Text = this.mConfigInfo.Delay.ToString();
			mTxtBoxDelay.Focus();
		}

		/// <summary>
		/// The value in ms is scaled to CycleTime units: "25" gives 25000000. An unparsable value
		/// or no change returns at once. A change with more than one point needs confirmation; if
		/// the user declines, the text box is reset to the current value.
		/// </summary>
		private void ChangeSamplingTime()
		{
			long samplingTime; 
			try
			{
				samplingTime = long.Parse(mTxtBoxSamplingTime.Text) * kCycleFactor;
			}
			catch (Exception)
			{
				return;
			}

			if(samplingTime == this.mGenerator.CycleTime)
				return;

            if (this.mDataSource.ClientsPoints.Count <= 1
				|| SignalGeneratorMessages.ShowConfirmMessage(Resources.UserDefinedChangeSamplingTime) == DialogResult.OK) 
			{
				mGenerator.CycleTime = samplingTime;

				// repetitive - delay
				this.UpdateDelayTextBox();

				mDataSource.SetFactors((double)(this.mGenerator.CycleTime / kCycleFactor), this.GetInitYFactor());
			}
			else
				mTxtBoxSamplingTime.Text = (this.mGenerator.CycleTime / kCycleFactor).ToString();
		}

		/// <summary>
		/// Escape throws away the typed value. Enter moves the focus on, which with AutoValidate
		/// set to prevent focus change starts validation of the box.
		/// </summary>
		private void ProcessKeySampling(Keys key)
		{
			if (key == Keys.Escape)
			{
				mTxtBoxSamplingTime.Text = (mGenerator.CycleTime / kCycleFactor).ToString();
				return;
			}
			if (key == Keys.Enter)
			{
				mComboBoxInterpolation.Focus();
				return;
			}
		}

		/// <summary>
		/// Shows the given delay only for repetitive generators; otherwise the box is cleared and
		/// locked.
		/// </summary>
		private void UpdateDelayGUI(long delay)
		{
			if (this.mGenerator.Repetitive)
			{
				this.mTxtBoxDelay.ReadOnly = false;
				this.mTxtBoxDelay.Enabled = true;
				this.mTxtBoxDelay.Text = delay.ToString();
			}
			else
			{
				this.mTxtBoxDelay.ReadOnly = true;
				this.mTxtBoxDelay.Enabled = false;
				this.mTxtBoxDelay.Text = string.Empty;
			}
		}

		/// <summary>
		/// Rounds the stored delay to a whole number of sampling steps and shows it, but only when
		/// repetitive is checked. With a 30 ms step (CycleTime 30000000) a delay of 100 gives
		/// round(3.33) * 30 = 90. A result below 1 becomes one full step. Without sampling the
		/// delay is only kept at 1 or more.
		/// </summary>
		private void UpdateDelayTextBox()
		{
			if (mChkBoxRepetitive.Checked)
			{
				if (mChkBoxSampling.Checked && mGenerator.CycleTime > 0)
				{
					this.mConfigInfo.Delay = (long)(Math.Round(this.mConfigInfo.Delay * 1000000.0 / mGenerator.CycleTime) 
						* mGenerator.CycleTime / 1000000.0);
					if(mConfigInfo.Delay < 1)
						this.mConfigInfo.Delay = (long)(Math.Ceiling(1000000.0 / mGenerator.CycleTime) 
							* mGenerator.CycleTime / 1000000.0);
				}
				else
					mConfigInfo.Delay = Math.Max(mConfigInfo.Delay, 1);

				this.mTxtBoxDelay.Text = this.mConfigInfo.Delay.ToString();
			}
		}

		/// <summary>
		/// Accepts delays from 1 to kMaxTime. With sampling, the delay must also be a multiple of
		/// the step: 100 with a 30 ms step rounds to 90, differs by 10 and is rejected. Errors
		/// restore the stored delay and refocus the box.
		/// </summary>
		private void ValidateDelay()
		{
			string errMsg = string.Format(Resources.ErrorDelay, kMinDelay, kMaxTime);

			try
			{
				long newVal = long.Parse(this.mTxtBoxDelay.Text);

				if (newVal < kMinDelay || newVal > kMaxTime)
				{
					this.ShowErrorDelay(errMsg);
				}
				else
				{
					double step = this.mGenerator.CycleTime / kCycleFactor;
					if (mChkBoxSampling.Checked && step > 0)
					{
						if(Math.Abs(Math.Round(newVal / step) * step - newVal) > 0.0000001)
						{
							errMsg = string.Format(Resources.ErrorDelay1, step);
							ShowErrorDelay(errMsg);
						}
					}
				}
			}
			catch
			{
				ShowErrorDelay(errMsg);
			}
		}

		/// <summary>
		/// Stores the delay typed by the user. Unparsable text is ignored, so mConfigInfo.Delay
		/// keeps its earlier value.
		/// </summary>
		private void ChangeDelay()
		{
			long delay;
			try
			{
				delay = long.Parse(this.mTxtBoxDelay.Text);
			}
			catch (Exception)
			{
				return;
			}

			this.mConfigInfo.Delay = delay;
		}

		/// <summary>
		/// Escape restores the stored delay; Enter moves the focus to the automatic-start checkbox,
		/// which validates the box.
		/// </summary>
		private void ProcessKeyDelay(Keys key)
		{
			if (key == Keys.Escape)
			{
				mTxtBoxDelay.Text = this.mConfigInfo.Delay.ToString();
				return;
			}
			if (key == Keys.Enter)
			{
				mChkBoxAutomatic.Focus();
				return;
			}
		}

		/// <summary>
		/// Rebuilds the list from resources. Linear is offered only in sampling mode, where the
		/// earlier selection is restored. In point mode only constant remains, it is selected and
		/// the box is disabled.
		/// </summary>
		private void UpdateInterpolationsTypeItems(bool sampling)
		{
			int index = mComboBoxInterpolation.SelectedIndex;
			mComboBoxInterpolation.Items.Clear();
			mComboBoxInterpolation.Items.Add(Resources.InterpolationTypeConstant);

			if (sampling)
			{
				mComboBoxInterpolation.Items.Add(Resources.InterpolationTypeLinear);
				mComboBoxInterpolation.SelectedIndex = index;
				mComboBoxInterpolation.Enabled = true;
			}
			else
			{
				if (mComboBoxInterpolation.SelectedIndex != 0)
					mComboBoxInterpolation.SelectedIndex = 0;
				mComboBoxInterpolation.Enabled = false;
			}
		}

		/// <summary>
		/// Index 0 is constant (step) interpolation and any other index is linear. The choice is
		/// applied to both the data source and the stored configuration.
		/// </summary>
		private void ChangeInterpolation(Int32 index)
		{
			if (index == 0)
			{
				this.mDataSource.SetInterpolationType(JaldaNex.GraphicalEditor.Model.InterpolationType.STEP_INTERPOLATION_TYPE);
				this.mConfigInfo.Interpolation = InterpolationType.SIG_INTERPOLATION_TYPE_CONSTANT;
			}
			else
			{
				this.mDataSource.SetInterpolationType(JaldaNex.GraphicalEditor.Model.InterpolationType.LINEAR_INTERPOLATION_TYPE);
				this.mConfigInfo.Interpolation = InterpolationType.SIG_INTERPOLATION_TYPE_LINEAR;
			}
		}

		#endregion

		#region event handlers

		// ///////////////// event handlers

		private void EnableGUI()
		{
			// Called when the data source reports valid points, undoing DisableGUI.
			this.mGBoxSettings.Enabled = true;
			this.mBtnExport.Enabled = true;
			this.mBtnImport.Enabled = true;
		}

		private void DisableGUI()
		{
			// While the points are invalid, the settings and import/export are locked, so they
			// cannot act on a broken curve.
			this.mGBoxSettings.Enabled = false;
			this.mBtnExport.Enabled = false;
			this.mBtnImport.Enabled = false;
		}

		private void mChkBoxSampling_CheckedChanged(object sender, EventArgs e)
		{
			// A change made by code uses up the flag without calling ChangeSampling. Both paths
			// then update the sampling box and the interpolation list to the current state.
			if (this.mChangedInCode)
			{
				this.mChangedInCode = false;
			}
			else
			{
				this.ChangeSampling(this.mChkBoxSampling.Checked);
			}

			this.mTxtBoxSamplingTime.Enabled = this.mChkBoxSampling.Checked;
			this.UpdateInterpolationsTypeItems(this.mChkBoxSampling.Checked);
		}

		private void mChkBoxRepetitive_CheckedChanged(object sender, EventArgs e)
		{
			// Turning repetitive on computes a fresh delay aligned to the sampling time; turning
			// it off keeps the stored delay but hides it.
			this.mGenerator.Repetitive = (this.mChkBoxRepetitive.CheckState == CheckState.Checked);
			if (this.mChkBoxRepetitive.Checked)
				this.mConfigInfo.Delay = GetInitDelay();
			this.UpdateDelayGUI(this.mConfigInfo.Delay);
		}

		private void mChkBoxAutomatic_CheckedChanged(object sender, EventArgs e)
		{
			this.mGenerator.AutomaticStart = (this.mChkBoxAutomatic.CheckState == CheckState.Checked);
		}

		private void mTxtBoxSamplingTime_Validating(object sender, CancelEventArgs e)
		{
			this.ValidateSamplingTime();
		}

		private void mTxtBoxSamplingTime_Validated(object sender, EventArgs e)
		{
			this.ChangeSamplingTime();
		}

		private void mBtnOK_Click(object sender, EventArgs e)
		{
			// Marks the configuration as saved, so the next InitializeInfoAndPoints restores these
			// settings instead of the defaults. The button's DialogResult closes the dialog.
			this.mConfigInfo.ConfDlgInitialized = true;
			this.mGenerator.Sampling = this.mConfigInfo.Sampling;
		}

		private void mTxtBoxSamplingTime_KeyDown(object sender, KeyEventArgs e)
		{
			this.ProcessKeySampling(e.KeyData);
			// Also raises the form's own KeyDown handling with the same key data.
			base.OnKeyDown(e);
		}

		private void mBtnExport_Click(object sender, EventArgs e)
		{
			this.SigExport();
		}

		/// <summary>
		/// The main import button and its .sig menu item both run the .sig import.
		/// </summary>
		private void mBtnImport_Click(object sender, EventArgs e)
		{
			this.SigImport();
		}

		private void mBtnSigImport_Click(object sender, EventArgs e)
		{
			this.SigImport();
		}

		private void mBtnLogFileImport_Click(object sender, EventArgs e)
		{
			this.LogFileImport();
		}

		private void mTxtBoxDelay_Validating(object sender, CancelEventArgs e)
		{
			this.ValidateDelay();
		}

		private void mTxtBoxDelay_Validated(object sender, EventArgs e)
		{
			this.ChangeDelay();
		}

		private void mTxtBoxDelay_KeyDown(object sender, KeyEventArgs e)
		{
			this.ProcessKeyDelay(e.KeyData);
			base.OnKeyDown(e);
		}

		private void mComboBoxInterpolation_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.ChangeInterpolation(mComboBoxInterpolation.SelectedIndex);
		}

		/// <summary>
		/// Only updates about point validity are acted on; all other change types are ignored.
		/// </summary>
		private void mDataSource_ConfigurationChanged(object sender, ConfigurationChangedEventArgs e)
		{
			switch (e.ChangeType)
			{
				case ConfChangeTypes.CtDataPointsUpdate:
					this.EnableGUI();
					break;
				case ConfChangeTypes.CtDataPointsNoValid:
					this.DisableGUI();
					break;
				default:
					return;
			}
		}

		private void UserDefinedConfig_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			// F1 and the help button open the same online help topic.
			CANoeServiceAdapter.ShowOnlineHelp(13983);
		}

		private void mBtnHelp_Click(object sender, EventArgs e)
		{
			CANoeServiceAdapter.ShowOnlineHelp(13983);
		}
		#endregion
	}
}
