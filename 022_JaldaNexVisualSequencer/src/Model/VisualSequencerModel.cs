/*
 * Holds one editable step sequence and wraps it with snapshot-based undo/redo, nested
 * transactions, deferred validation, code generation to a temporary file, and import/export of
 * sequence files. Edits are grouped by BeginTransaction/EndTransaction. The outermost begin stores
 * a snapshot of the state before the edit, and the outermost end validates and raises the events
 * the editor listens to. SetModified raises a pending validation level that Validate consumes and
 * resets to None, so validity and the stub's IsValid flag are refreshed only when something was
 * requested. Init must run after either constructor, since it supplies the component and stub that
 * nearly every method relies on.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Xml;
using System.Runtime.Serialization;
using System.Globalization;
using JaldaNex.Serialization;
using JaldaNex.VisualSequencer.Properties;
using JaldaNex.VisualSequencer.Generator.CAPL;
using JaldaNex.VisualSequencer.GUI;
using JaldaNex.VisualSequencerServices;
using Vector.ValidationFramework;

namespace JaldaNex.VisualSequencer.Model
{
	/// <summary>
	/// Persisted through ISerializable: only the Sequence is written and read back, while undo
	/// history, validation state and the component links are rebuilt at runtime, the latter by
	/// Init.
	/// </summary>
	[Serializable, Versionable(1, 0, 0)]
	internal class VisualSequencerModel : ISerializable, IDisposable
	{
		#region Attributes
		private VisualSequencerComponent mComponent;
		private ISequenceStub mSequenceStub;

		/// <summary>
		/// Cap on stored snapshots; when the list is full, the oldest is disposed and dropped
		/// before a new one is appended.
		/// </summary>
		private const int UndoRedoStepsMax = 100;
		/// <summary>
		/// Snapshots of earlier states, oldest first; the live state in mSequence is not in the
		/// list unless Undo has pushed it.
		/// </summary>
		private readonly List<Sequence> mUndoRedoList = new List<Sequence>();
		/// <summary>
		/// -1 means the live state is current and nothing can be redone; otherwise it is the list
		/// position whose snapshot was last restored into mSequence.
		/// </summary>
		private int mUndoRedoIndex = -1;

		private readonly Sequence mSequence;
		/// <summary>
		/// Nesting depth of open transactions; undo steps and end-of-edit validation happen only at
		/// depth 0.
		/// </summary>
		private uint mTransaction = 0;

		private string mImportFile = string.Empty;

		/// <summary>
		/// Strongest validation level asked for since the last Validate run; None means nothing is
		/// pending.
		/// </summary>
		private ValidationType mRequestedValidationType;
		/// <summary>
		/// Strong unless some active step reported Weak in the last Validate run.
		/// </summary>
		private ValidationType mLastValidationType = ValidationType.Strong;
		/// <summary>
		/// Result of the last Validate run; stays false until a validation actually runs.
		/// </summary>
		private bool mIsValid;

		private readonly GUIValidator mGuiValidator = new GUIValidator();
		#endregion

		#region Constructor/Destructor
		public VisualSequencerModel(bool isCanoe)
		{
			mSequence = new Sequence(isCanoe);
		}

		/// <summary>
		/// Called by the serializer; the sequence is read only when the stored version is at least
		/// 1.0.0.
		/// </summary>
		public VisualSequencerModel(SerializationInfo info, StreamingContext context)
		{
			var version = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));
			// ReSharper disable RedundantCast
			if (version.IsGreaterOrEqualTo((UInt16)1, (UInt16)0, (UInt16)0))
			// ReSharper restore RedundantCast
			{
				mSequence = info.GetValue("Sequence", typeof(Sequence)) as Sequence;
			}
		}
		#endregion

		#region Init
		/// <summary>
		/// Wires the model to its component and stub, subscribes to the generate request and
		/// component update events (removed again in Dispose) and initialises the sequence. On a
		/// fresh model with an import file configured, the file is imported right away; a
		/// deserialized model skips this, since its steps come from the stored data.
		/// </summary>
		internal void Init(VisualSequencerComponent component, bool onDeserialization)
		{
			mComponent = component;
			mSequenceStub = mComponent.SequenceStub;
			mImportFile = mSequenceStub.ImportFile;

			mGuiValidator.Grid.ShowErrorIconInActiveEditor = false;

			mSequenceStub.GenerateRequest += SequenceStub_GenerateRequest;
			mComponent.Update += Component_Update;

			mSequence.Init(mComponent, onDeserialization);

			if (!onDeserialization && !string.IsNullOrEmpty(mImportFile))
			{
				Import(mImportFile, null);
			}
		}

		/// <summary>
		/// Required by <see cref="ISerializable"/>
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Sequence", mSequence);
		}

		/// <summary>
		/// Undoes Init's subscriptions and disposes the live sequence plus every undo snapshot,
		/// since each snapshot is a separate Sequence instance.
		/// </summary>
		public void Dispose()
		{
			mSequenceStub.GenerateRequest -= SequenceStub_GenerateRequest;
			mComponent.Update -= Component_Update;

			mGuiValidator.General.Reset(true, true);
			mGuiValidator.Dispose();

			mSequence.Dispose();

			foreach(var s in mUndoRedoList)
			{
				s.Dispose();
			}
		}
		#endregion

		#region Events
		/// <summary>
		/// Forces a strong validation before generating. While a measurement runs in on-board mode,
		/// validation is skipped and Generate relies on the result of the last validation.
		/// </summary>
		private void SequenceStub_GenerateRequest(object sender, EventArgs e)
		{
			mRequestedValidationType = ValidationType.Strong;

			if (!mComponent.MeasurementRunning || mSequence.ExecMode != ISequenceStub.ExecMode.OnBoard)
			{
				Validate();
			}

			Generate();
		}

		/// <summary>
		/// Runs any pending validation when the component updates; does nothing if no validation
		/// was requested.
		/// </summary>
		private void Component_Update(object sender, EventArgs e)
		{
			Validate();
		}
		#endregion

		#region Properties
		internal Sequence Sequence
		{
			get { return mSequence; }
		}
		#endregion

		#region Generate Code
		/// <summary>
		/// Stops with an empty file name and an error text on the stub, plus a message box, when
		/// the last validation failed or when on-board mode is set and the stub reports itself
		/// invalid. Otherwise the generator writes the file, and on success the stub gets the file
		/// path and the sequence's breakpoints.
		/// </summary>
		internal void Generate()
		{
			if (!IsValid)
			{
				mSequenceStub.SetGeneratedFile(string.Empty, "Sequence not valid");
				MessageBox.Show(null, string.Format(TextResources.Validation_ErrorHint_Generate, mSequence.Name), TextResources.GeneralError_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if(mSequence.ExecMode == ISequenceStub.ExecMode.OnBoard && !mSequenceStub.IsValid)
			{
				mSequenceStub.SetGeneratedFile(string.Empty, "Sequence not valid");
				MessageBox.Show(null, string.Format(TextResources.Validation_ErrorHint_InvalidOnBoardConfig, mSequence.Name), TextResources.GeneralError_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// if necessary collect application channels before doing the actual code-gen
			var applicationChannelList = new List<ApplicationChannel>();
			if(mSequence.CollectApplicationChannelsForOnBoardMode(applicationChannelList))
			{
				mSequenceStub.SetApplicationChannelList(applicationChannelList);
			}


			var res = false;

			// The process id in the name separates files of concurrently running processes; e.g.
			// handle 3 in process 4242 gives generated_3_4242.can in the temp directory.
			var pid = Process.GetCurrentProcess().Id;
			var filename = Path.GetTempPath() + "generated_" + mSequence.Handle + "_" + pid + ".can";
			using (var generatorCapl = new GeneratorCAPL())
			{
				res = generatorCapl.Generate(mComponent, mSequence, filename);
			}
			if (res)
			{
				mSequenceStub.SetGeneratedFile(filename, string.Empty);
				mSequenceStub.SetBreakpoints(mSequence.GetBreakpoints());
			}
			else
			{
				mSequenceStub.SetGeneratedFile(string.Empty, "Error generating file");
			}
		}
		#endregion

		#region Undo/Redo
		internal event EventHandler OnUndoStepAdded;
		private void Fire_OnUndoStepAdded()
		{
			if (OnUndoStepAdded != null)
			{
				OnUndoStepAdded(this, new EventArgs());
			}
		}

		internal event EventHandler OnUndoRedoBegin;
		private void Fire_OnUndoRedoBegin()
		{
			if (OnUndoRedoBegin != null)
			{
				OnUndoRedoBegin(this, new EventArgs());
			}
		}

		internal event EventHandler OnUndoRedoEnd;
		private void Fire_OnUndoRedoEnd()
		{
			if (OnUndoRedoEnd != null)
			{
				OnUndoRedoEnd(this, new EventArgs());
			}
		}

		/// <summary>
		/// False inside a transaction, with no snapshots, or when the oldest snapshot (index 0) is
		/// already restored; index -1 with snapshots present allows undo.
		/// </summary>
		internal bool CanUndo
		{
			get
			{
				return !TransactionInProgress && mUndoRedoList.Count > 0 && mUndoRedoIndex != 0;
			}
		}

		/// <summary>
		/// True only while a snapshot other than the newest is restored, i.e. 0 &lt;= index &lt;
		/// Count-1; at -1 the live state is newest and nothing can be redone.
		/// </summary>
		internal bool CanRedo
		{
			get
			{
				return !TransactionInProgress && mUndoRedoIndex >= 0 && mUndoRedoIndex < (mUndoRedoList.Count - 1);
			}
		}

		/// <summary>
		/// Stores a copy of the current state as the newest snapshot and returns to the live end
		/// (index -1). Ignored inside a transaction, so nested BeginTransaction calls add one step
		/// only.
		/// </summary>
		internal void AddUndoStep()
		{
			if (TransactionInProgress)
			{
				return;
			}

			// overwrite step if there are undone steps in the redo list
			if (CanRedo)
			{
				// Drops the restored snapshot and everything newer: e.g. list [A,B,C] at index 1
				// (B restored) becomes [A]. The copy appended below then re-adds the current
				// state, giving [A,B] with index -1.
				while (mUndoRedoList.Count > mUndoRedoIndex)
				{
					var sequenceToRemove = mUndoRedoList[mUndoRedoList.Count - 1];
					sequenceToRemove.Dispose();
					mUndoRedoList.RemoveAt(mUndoRedoList.Count - 1);
				}
			}

			// remove first entry if in the list are already too many elements
			if (mUndoRedoList.Count == UndoRedoStepsMax)
			{
				var sequenceToRemove = mUndoRedoList[0];
				sequenceToRemove.Dispose();
				mUndoRedoList.RemoveAt(0);
			}

			// add sequence
			mUndoRedoList.Add(new Sequence(mSequence));
			mUndoRedoIndex = -1;

			Fire_OnUndoStepAdded();
		}

		/// <summary>
		/// At the live end, the current state is first pushed so Redo can return to it; then the
		/// index steps back one and that snapshot is applied to the live sequence. Example: [A,B]
		/// with live C at -1 becomes [A,B,C], the index goes from 2 to 1, and B is restored. A
		/// second Undo restores A at index 0, after which CanUndo is false.
		/// </summary>
		internal void Undo()
		{
			if (!CanUndo || TransactionInProgress)
			{
				return;
			}

			Fire_OnUndoRedoBegin();

			// If we are at the end of the undo/redo stack:
			if (mUndoRedoIndex < 0)
			{
				// Remove the first element if there are too many elements in the list
				if (mUndoRedoList.Count == UndoRedoStepsMax)
				{
					var sequenceToRemove = mUndoRedoList[0];
					sequenceToRemove.Dispose();
					mUndoRedoList.RemoveAt(0);
				}

				// Add a new undo step for the yet-unadded latest state
				mUndoRedoList.Add(new Sequence(mSequence));

				// The current undo step is now the latest one
				mUndoRedoIndex = mUndoRedoList.Count - 1;
			}

			mUndoRedoIndex--;
			// mSequence is readonly, so the snapshot's content is applied to the existing
			// instance; holders of the Sequence property keep the same object.
			mUndoRedoList[mUndoRedoIndex].CloneTo(mSequence);

			Fire_OnUndoRedoEnd();

			// Marks the component modified and requests a weak validation of the restored state.
			SetModified();
		}

		/// <summary>
		/// Steps forward one snapshot and restores it. Reaching the newest snapshot means the live
		/// state now holds it, so that snapshot is dropped and the index returns to -1: e.g.
		/// [A,B,C] at index 1 restores C at index 2, then the list becomes [A,B] with index -1.
		/// </summary>
		internal void Redo()
		{
			if (!CanRedo || TransactionInProgress)
			{
				return;
			}

			Fire_OnUndoRedoBegin();

			mUndoRedoIndex++;
			mUndoRedoList[mUndoRedoIndex].CloneTo(mSequence);

			// If we exit the list, remove the last element in the list
			if (mUndoRedoIndex == mUndoRedoList.Count - 1)
			{
				var sequenceToRemove = mUndoRedoList[mUndoRedoList.Count - 1];
				sequenceToRemove.Dispose();
				mUndoRedoList.RemoveAt(mUndoRedoList.Count - 1);

				// we are now at the end of the undo/redo stack
				mUndoRedoIndex = -1;
			}

			Fire_OnUndoRedoEnd();
			SetModified();
		}
		#endregion

		#region Import / Export
		/// <summary>
		/// Chooses the parser by extension: .gen files and the simulation block's GBE*.tmp files go
		/// to ImportGen, everything else to ImportVsq. The import runs inside a transaction, so the
		/// pre-import state becomes one undo step and validation runs once at the end. Temporary
		/// simulation files get no result message box; others report the line count or, when
		/// nothing was imported, a warning.
		/// </summary>
		internal uint Import(string filepath, IWin32Window owner)
		{
			uint importedLines = 0;

			var ext = Path.GetExtension(filepath) ?? string.Empty;
			var filename = Path.GetFileNameWithoutExtension(filepath) ?? string.Empty;

			// E.g. GBE12345.tmp matches, but GBE.tmp does not, since the name must be longer than
			// three characters.
			var fromTake = ext.Equals(".tmp", StringComparison.InvariantCultureIgnoreCase) && filename.Length > 3 && filename.Substring(0, 3).Equals("GBE", StringComparison.InvariantCultureIgnoreCase); // temporary files created by the CANalyzer simulation block have the format: GBExxxxxx.tmp
			BeginTransaction();
			try
			{
				if(ext.Equals(".gen", StringComparison.InvariantCultureIgnoreCase) || fromTake)
				{
					importedLines = ImportGen(filepath, owner);
				}
				else
				{
					importedLines = ImportVsq(filepath, owner);
				}
			}
			finally
			{
				// finally keeps the transaction counter balanced even when a parser throws; a
				// stuck counter would block later undo steps and end-of-transaction validation.
				EndTransaction();
			}

			if (!fromTake)
			{
				if (importedLines == 0)
				{
					MessageBox.Show(owner, string.Format(TextResources.Import_ErroneousFile, filepath), TextResources.GeneralWarning_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				else
				{
					MessageBox.Show(owner, string.Format(TextResources.Import_LinesImported, importedLines, filepath), TextResources.GeneralHint_Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}

			// Requests a strong validation after import regardless of how many lines were read.
			mSequence.SetModified(ValidationType.Strong, true, true);
			if (!mComponent.Application.GlobalGUILock.Locked)
			{
				ShowValidationErrorMessageBox(false);
			}

			return importedLines;
		}

		/// <summary>
		/// Reads the settings header, asks for confirmation when called from the main control,
		/// applies the settings, then reads the whole file again from the start for steps and
		/// returns how many step lines were accepted.
		/// </summary>
		private uint ImportVsq(string path, IWin32Window owner)
		{
			// read header till footer (which has to be included, since only the header is treated as xml file)
			var header = new StringBuilder();
			// Collects lines up to and including </VisualSequence> into one string without
			// separators. A first line not starting with <?xml leaves the header empty, so parsing
			// below fails and no settings are applied.
			using (var reader = new StreamReader(path))
			{
				var firstLine = true;
				while (!reader.EndOfStream)
				{
					var line = reader.ReadLine();
					if (line == null)
					{
						return 0;
					}

					if (firstLine && !line.StartsWith("<?xml"))
					{
						// not a valid xml file
						break;
					}
					firstLine = false;

					header.Append(line);
					if (line.Equals("</VisualSequence>"))
					{
						break;
					}
				}
			}

			// Any parse failure yields a null document, which ReadVersion maps to version 0.
			var doc = new XmlDocument();
			try
			{
				doc.LoadXml(header.ToString());
			}
			catch (Exception)
			{
				doc = null;
			}

			var version = ReadVersion(doc);
			// Settings are applied only for a version above 0. With no owner, or an owner other
			// than MainControl, they are applied without asking; from MainControl the user must
			// answer Yes. Steps are imported either way.
			if (version > 0 && (owner == null || owner.GetType() != typeof(MainControl) || DialogResult.Yes == MessageBox.Show(owner, TextResources.ImportAskForUserConfirmation, TextResources.GeneralHint_Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question)))
			{
				// Each setting keeps its current value when its element is missing or unparsable.
				mSequence.NumberOfRepetitions = ReadValue(doc, "NumberOfRepetitions", mSequence.NumberOfRepetitions);
				mSequence.StartOnMeasurementStart = ReadValue(doc, "StartOnMeasurementStart", mSequence.StartOnMeasurementStart);
				mSequence.RunUntilMeasurementStop = ReadValue(doc, "RunUntilMeasurementStop", mSequence.RunUntilMeasurementStop);
				mSequence.DebugMode = ReadValue(doc, "DebugMode", mSequence.DebugMode);
				mSequence.ShowCommentColumn = ReadValue(doc, "ShowCommentColumn", mSequence.ShowCommentColumn);
				mSequence.LogToWrite = ReadValue(doc, "LogToWrite", mSequence.LogToWrite);
				mSequence.LogToFile = ReadValue(doc, "LogToFile", mSequence.LogToFile);
				mSequence.LogFile = ReadValue(doc, "LogFile", mSequence.LogFile);
				mSequence.CSVColumnSeparator = ReadValue(doc, "CSVColumnSeparator", mSequence.CSVColumnSeparator);
				mSequence.CSVDecimalSymbol = ReadValue(doc, "CSVDecimalSymbol", mSequence.CSVDecimalSymbol);
				mSequence.CSVDecimalPlaces = ReadValue(doc, "CSVDecimalPlaces", mSequence.CSVDecimalPlaces);
				mSequence.LogTimeStamp = ReadValue(doc, "LogTimeStamp", mSequence.LogTimeStamp);
				mSequence.SymbolNameDisplay = ReadValue(doc, "SymbolNameDisplay", mSequence.SymbolNameDisplay);
				mSequence.WaitForKeyKey = ReadValue(doc, "WaitForKeyKey", mSequence.WaitForKeyKey);
				mSequence.CheckOutputFailedOnly = ReadValue(doc, "CheckOutputFailedOnly", mSequence.CheckOutputFailedOnly);
				mSequence.UseSignalLayer = ReadValue(doc, "UseSignalLayer", mSequence.UseSignalLayer);
				mSequence.ExecMode = ReadValue(doc, "ExecMode", mSequence.ExecMode);
			}

			// reread file and ignore header / footer
			using (var reader = new StreamReader(path))
			{
				// Header and footer lines are passed to ImportSteps too; they are counted only if
				// Step.SetImportCSV accepts them.
				return ImportSteps(reader);
			}
		}

		/// <summary>
		/// Returns the integer version attribute of the first VisualSequence element, or 0 for a
		/// null document, a missing element or attribute, or a non-integer value.
		/// </summary>
		private int ReadVersion(XmlDocument doc)
		{
			if (doc == null)
			{
				return 0;
			}

			var versions = doc.GetElementsByTagName("VisualSequence");
			if (versions.Count > 0 && versions[0].Attributes != null)
			{
				var att = versions[0].Attributes.GetNamedItem("version");
				if (att != null)
				{
					int version;
					if (!int.TryParse(att.Value, out version))
					{
						return 0;
					}

					return version;
				}
			}

			return 0;
		}

		/// <summary>
		/// Uses the first element with that tag anywhere in the document and parses it as an
		/// invariant-culture integer, so negative or non-numeric text falls back to defaultVal.
		/// </summary>
		private uint ReadValue(XmlDocument doc, string elementTagName, uint defaultVal)
		{
			var nodes = doc.GetElementsByTagName(elementTagName);
			uint val;
			if (nodes.Count > 0 && uint.TryParse(nodes[0].InnerText, NumberStyles.Integer, CultureInfo.InvariantCulture, out val))
			{
				return val;
			}

			return defaultVal;
		}

		/// <summary>
		/// bool.TryParse accepts True/False in any letter case, matching what WriteValue writes;
		/// other text returns defaultVal.
		/// </summary>
		private bool ReadValue(XmlDocument doc, string elementTagName, bool defaultVal)
		{
			var nodes = doc.GetElementsByTagName(elementTagName);
			bool val;
			if (nodes.Count > 0 && bool.TryParse(nodes[0].InnerText, out val))
			{
				return val;
			}

			return defaultVal;
		}

		/// <summary>
		/// Returns the element text even when empty, so an empty element overwrites the current
		/// value; only a missing element keeps defaultVal.
		/// </summary>
		private string ReadValue(XmlDocument doc, string elementTagName, string defaultVal)
		{
			var nodes = doc.GetElementsByTagName(elementTagName);
			if (nodes.Count > 0)
			{
				return nodes[0].InnerText;
			}

			return defaultVal;
		}

		/// <summary>
		/// Enum.TryParse here is case-sensitive and also accepts numeric text; unknown names keep
		/// defaultVal.
		/// </summary>
		private TEnum ReadValue<TEnum>(XmlDocument doc, string elementTagName, TEnum defaultVal) where TEnum : struct
		{
			var nodes = doc.GetElementsByTagName(elementTagName);
			TEnum val;
			if (nodes.Count > 0 && Enum.TryParse(nodes[0].InnerText, out val))
			{
				return val;
			}

			return defaultVal;
		}

		/// <summary>
		/// Turns each remaining line into a Step. Rejected lines are discarded and not counted, and
		/// accepted ones are appended after the existing steps.
		/// </summary>
		private uint ImportSteps(TextReader reader)
		{
			uint numLines = 0;
			while (reader.Peek() >= 0)
			{
				var step = new Step(mComponent);
				if(step.SetImportCSV(reader.ReadLine()))
				{
					mSequence.Steps.Add(step);
					numLines++;
				}
			}

			return numLines;
		}

		/// <summary>
		/// Parses the header in fixed line order, then rescans the file from the start for frame
		/// lines and turns each into steps. The header is: a first line starting with '&gt;',
		/// node-name lines up to a '~' line, a line with three 0/1 flags (wait for CAN frame,
		/// trigger key, send frame), a line whose first character '1' means endless cycling, a
		/// wait-filter line, a key-code line, the cycle time and the timeout. A missing or
		/// malformed header line leaves isValid false and nothing is imported.
		/// </summary>
		private uint ImportGen(string path, IWin32Window owner)
		{
			uint numLines = 0;

			try
			{
				var triggerKey = false;
				var waitForCanFrame = false;
				var sendFrame = false;
				var cycle = false;

				var key = '\0';
				var cycletime = (uint)0;
				var timeout = (uint)0;
				var canId = (uint)0;
				var canChannelFilter = string.Empty;
				var canIdFilter = string.Empty;
				var isValid = true;
				// Sequence-wide settings from the file are applied only when the sequence had no
				// steps before this import.
				var firstImport = Sequence.Steps.Count == 0;

				// FileShare.ReadWrite lets the file be read while another process still has it
				// open for writing.
				using (var fs = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				using (var reader = new StreamReader(fs))
				{
					// Parse Header
					var line = reader.ReadLine();
					if (string.IsNullOrEmpty(line) || line[0] != '>')
					{
						isValid = false;
					}

					if (isValid)
					{
						// skip node name
						while ((line = reader.ReadLine()) != null)
						{
							if (line.Equals("~"))
							{
								break;
							}
						}

						// get info about repetitions
						line = reader.ReadLine();
						if (string.IsNullOrEmpty(line))
						{
							isValid = false;
						}
						else
						{
							// Example: "1 0 0" enables only waiting for a CAN frame; exactly three
							// fields are required.
							var numberOfRepetitions = line.Split(' ');
							if (numberOfRepetitions.Length != 3)
							{
								isValid = false;
							}
							else
							{
								waitForCanFrame = numberOfRepetitions[0].Equals("1");
								triggerKey = numberOfRepetitions[1].Equals("1");
								sendFrame = numberOfRepetitions[2].Equals("1");
							}
						}

						// endless loop?
						if (isValid)
						{
							line = reader.ReadLine();
							if (string.IsNullOrEmpty(line))
							{
								isValid = false;
							}
							else
							{
								cycle = line[0] == '1';
							}
						}

						// key?
						if (isValid)
						{
							line = reader.ReadLine();
							if (string.IsNullOrEmpty(line))
							{
								isValid = false;
							}
							else if (waitForCanFrame)
							{
								// With waiting enabled, the line needs seven fields: field 1 is
								// the CAN id to wait for, and fields 2 and 4 are the channel and
								// id filters, where ~ means none.
								var strCanFilter = line.Split(' ');
								if (strCanFilter.Length != 7)
								{
									isValid = false;
								}
								else
								{
									if (!Utils.GetCanId(strCanFilter[1], out canId))
									{
										isValid = false;
									}
									else
									{
										if (!strCanFilter[2].Equals("~"))
										{
											canChannelFilter = strCanFilter[2];
										}

										if (!strCanFilter[4].Equals("~"))
										{
											canIdFilter = strCanFilter[4];
										}
									}
								}
							}
						}

						// first key?
						if (isValid)
						{
							// This line is read in all cases but checked only when the trigger key
							// flag is set; it holds the key as a decimal character code.
							line = reader.ReadLine();
							if (triggerKey)
							{
								int iKey = 0;
								if (string.IsNullOrEmpty(line) || !int.TryParse(line, out iKey))
								{
									isValid = false;
								}
								else if (iKey < 10 && iKey > 127)
								{
									isValid = false;
								}
								else
								{
									key = (char)iKey;
									if (!Sequence.IsLegalTriggerKey(key.ToString(CultureInfo.InvariantCulture)))
									{
										isValid = false;
									}
								}
							}
						}

						// cycletime
						if (isValid)
						{
							line = reader.ReadLine();
							if (string.IsNullOrEmpty(line) || !uint.TryParse(line, out cycletime))
							{
								isValid = false;
							}
							else
							{
								// Integer division: 2500 becomes 25, and values below 100 become
								// 0.
								cycletime /= 100;
							}
						}

						// timeout
						if (isValid)
						{
							line = reader.ReadLine();
							if (string.IsNullOrEmpty(line) || !uint.TryParse(line, out timeout))
							{
								isValid = false;
							}
							else
							{
								timeout /= 100;
							}
						}
					}


					if (isValid)
					{
						// Only one trigger mode survives: waiting for a frame overrides the other
						// two, and sending frames overrides the key trigger.
						if (waitForCanFrame)
						{
							sendFrame = false;
							triggerKey = false;
						}
						if (sendFrame)
						{
							triggerKey = false;
						}

						// DiscardBufferedData is required after seeking, since the reader has
						// already buffered text past the header and would otherwise continue from
						// that buffer.
						reader.BaseStream.Seek(0, SeekOrigin.Begin);
						reader.DiscardBufferedData();

						var canFrames = new List<Step>();
						// Frame lines are read from the first line up to the first ~ line; lines
						// with fewer than eight fields are ignored.
						while ((line = reader.ReadLine()) != null)
						{
							if (line.Equals("~"))
							{
								break;
							}
							var lineArray = line.Split(' ');
							if (lineArray.Length >= 8)
							{
								// Raw frame: field 1 is the id, field 7 the channel, field 10 the
								// DLC, and decimal data bytes start at field 11. E.g. a DLC of 2
								// needs at least 14 fields, with the bytes in fields 11 and 12;
								// any unparsable value drops the frame.
								if (lineArray[0] == "*") // RAW CAN
								{
									if (lineArray.Length > 11) // including dlc and 1 byte of data
									{
										uint canId2 = 0;
										if (Utils.GetCanId(lineArray[1], out canId2))
										{
											ushort canChannel = 0;
											if (ushort.TryParse(lineArray[7], out canChannel) && (canChannel <= Utils.kMaxCanChannelNumber))
											{
												byte dlc = 0;
												if (byte.TryParse(lineArray[10], out dlc) && dlc <= Utils.kMaxCanDlc && lineArray.Length > 11 + dlc)
												{
													var mData = new byte[dlc];
													var success = true;
													var nBytes = Utils.GetDataLengthForDLC(dlc);
													byte i = 0;
													while (i < nBytes)
													{
														if (!byte.TryParse(lineArray[11 + i], out mData[i]))
														{
															success = false;
															break;
														}
														i++;
													}
													if (success)
													{
														var f = new Step(mComponent);
														f.FillLineSendCanRawFrame(canChannel, canId2, mData);
														if (sendFrame)
														{
															// In send-frame mode the cycle time becomes the wait
															// after each sent frame.
															f.WaitAfterCommand = cycletime;
														}
														canFrames.Add(f);
													}
												}
											}
										}
									}
								}
								else if (lineArray[0] == "^") // CAN ERROR Frame
								{
									// Error frame line: only the channel in field 4 is used.
									ushort canChannel = 0;
									if (ushort.TryParse(lineArray[4], out canChannel) && (canChannel <= Utils.kMaxCanChannelNumber))
									{
										var f = new Step(mComponent) { Command = "Send CAN Error Frame", Object = Utils.MakeCANChannelObject(canChannel) };
										if (sendFrame)
										{
											f.WaitAfterCommand = cycletime;
										}
										canFrames.Add(f);
									}
								}

								// Each accepted frame line gets its own trigger prefix, an
								// optional Wait For Key step or an optional wait-for-frame step,
								// followed by the frame. After the flag resolution above, at most
								// one prefix is present.
								if (canFrames.Count > 0)
								{
									if (triggerKey)
									{
										var gs = new Step(mComponent) { Command = "Wait For Key" };
										mSequence.Steps.Add(gs);
										numLines++;
									}

									if (waitForCanFrame)
									{
										var f = new Step(mComponent);
										if (string.IsNullOrEmpty(canChannelFilter) || string.IsNullOrEmpty(canIdFilter))
										{
											// no filter defined => wait for first CAN frame with specified id
											f.FillLineWaitForCanRawFrame(1, canId);
										}
										else
										{
											// restricted frames
											f.FillLineWaitForCanFrame(1, canId, canIdFilter, canChannelFilter);
										}
										// The header timeout is stored as the wait after the frame
										// wait step.
										f.WaitAfterCommand = timeout;
										mSequence.Steps.Add(f);
										numLines++;
									}

									foreach (var frame in canFrames)
									{
										mSequence.Steps.Add(frame);
										numLines++;
									}
									canFrames.Clear();
								}
							}
						}
					}

					if (isValid)
					{
						if (firstImport)
						{
							// E.g. a set cycle flag gives uint.MaxValue repetitions, otherwise 1;
							// the sequence starts with the measurement whenever any trigger mode
							// remains.
							Sequence.NumberOfRepetitions = cycle ? uint.MaxValue : 1;
							if (triggerKey)
							{
								Sequence.WaitForKeyKey = key.ToString(CultureInfo.InvariantCulture);
							}
							Sequence.StartOnMeasurementStart = sendFrame || waitForCanFrame || triggerKey;
							Sequence.UseSignalLayer = false;
						}
					}
				}
			}
			catch (Exception e)
			{
				// On an I/O or parse exception the error is shown and the count so far is
				// returned; steps already added stay in the sequence.
				var message = TextResources.FileIOError + Environment.NewLine + Environment.NewLine
					+ e.Message;
				MessageBox.Show(owner, message, TextResources.GeneralError_Title,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			return numLines;
		}

		/// <summary>
		/// Writes nothing unless the path ends in .vsq (any letter case). The file is an XML
		/// settings header followed by one CSV line per step, the layout ImportVsq reads back.
		/// </summary>
		internal void ExportVsq(string path, IWin32Window owner)
		{
			var fileExtension = Path.GetExtension(path);
			if(string.IsNullOrEmpty(fileExtension) || !fileExtension.Equals(".vsq", StringComparison.OrdinalIgnoreCase))
			{
				return;
			}

			try
			{
				var fs = File.Open(path, FileMode.Create, FileAccess.Write, FileShare.Read);

				// write header
				using (var headerWriter = XmlWriter.Create(fs, new XmlWriterSettings { Indent = true }))
				{
					headerWriter.WriteStartElement("VisualSequence");
					headerWriter.WriteAttributeString("version", "1");

					headerWriter.WriteStartElement("Settings");

					WriteValue(headerWriter, "NumberOfRepetitions", mSequence.NumberOfRepetitions);
					WriteValue(headerWriter, "StartOnMeasurementStart", mSequence.StartOnMeasurementStart);
					WriteValue(headerWriter, "RunUntilMeasurementStop", mSequence.RunUntilMeasurementStop);
					WriteValue(headerWriter, "DebugMode", mSequence.DebugMode);
					WriteValue(headerWriter, "ShowCommentColumn", mSequence.ShowCommentColumn);
					WriteValue(headerWriter, "LogToWrite", mSequence.LogToWrite);
					WriteValue(headerWriter, "LogToFile", mSequence.LogToFile);
					WriteValue(headerWriter, "LogFile", mSequence.LogFile);
					WriteValue(headerWriter, "CSVColumnSeparator", mSequence.CSVColumnSeparator);
					WriteValue(headerWriter, "CSVDecimalSymbol", mSequence.CSVDecimalSymbol);
					WriteValue(headerWriter, "CSVDecimalPlaces", mSequence.CSVDecimalPlaces);
					WriteValue(headerWriter, "LogTimeStamp", mSequence.LogTimeStamp);
					WriteValue(headerWriter, "SymbolNameDisplay", mSequence.SymbolNameDisplay);
					WriteValue(headerWriter, "WaitForKeyKey", mSequence.WaitForKeyKey);
					WriteValue(headerWriter, "CheckOutputFailedOnly", mSequence.CheckOutputFailedOnly);
					WriteValue(headerWriter, "UseSignalLayer", mSequence.UseSignalLayer);
					WriteValue(headerWriter, "ExecMode", mSequence.ExecMode);

					headerWriter.WriteEndElement();

					headerWriter.WriteEndElement();
				}

				// export data
				using (var sw = new StreamWriter(fs))
				{
					// Ends the line holding the closing tag, so the first step starts on its own
					// line and the importer's header scan stops at </VisualSequence>.
					sw.WriteLine();
					foreach (var s in mSequence.Steps)
					{
						sw.WriteLine(s.GetExportCSV());
					}
				}
			}
			catch (Exception e)
			{
				var message = TextResources.FileIOError + Environment.NewLine + Environment.NewLine
					+ e.Message;
				MessageBox.Show(owner, message, TextResources.GeneralError_Title,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Invariant formatting lets ReadValue parse the number back under any culture.
		/// </summary>
		private void WriteValue(XmlWriter writer, string elementTagName, uint value)
		{
			writer.WriteElementString(elementTagName, value.ToString(CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// bool.ToString gives True or False, which ReadValue's bool.TryParse accepts.
		/// </summary>
		private void WriteValue(XmlWriter writer, string elementTagName, bool value)
		{
			writer.WriteElementString(elementTagName, value.ToString());
		}

		private void WriteValue(XmlWriter writer, string elementTagName, string value)
		{
			writer.WriteElementString(elementTagName, value);
		}

		/// <summary>
		/// Writes the enum member name, which ReadValue&lt;TEnum&gt; parses back.
		/// </summary>
		private void WriteValue<TEnum>(XmlWriter writer, string elementTagName, TEnum value) where TEnum : struct
		{
			writer.WriteElementString(elementTagName, value.ToString());
		}
		#endregion

		#region Validation
		internal event ValidatedEventHandler Validated;
		/// <summary>
		/// Tells Validated listeners whether any step's validation reported that displayed data
		/// needs refreshing.
		/// </summary>
		internal class ValidatedEventArgs
		{
			readonly bool mDataRefreshRequired;

			internal bool DataRefreshRequired
			{
				get { return mDataRefreshRequired; }
			}

			public ValidatedEventArgs(bool dataRefreshRequired)
			{
				mDataRefreshRequired = dataRefreshRequired;
			}
		}
		internal delegate void ValidatedEventHandler(object sender, ValidatedEventArgs e);

		private void Fire_Validated(bool dataRefreshRequired)
		{
			if (Validated != null)
			{
				Validated(this, new ValidatedEventArgs(dataRefreshRequired));
			}
		}

		/// <summary>
		/// Default edit notification: marks the configuration dirty and requests at least a weak
		/// validation, which runs right away.
		/// </summary>
		internal void SetModified()
		{
			SetModified(ValidationType.Weak, true);
		}

		/// <summary>
		/// The pending level is only replaced by a greater one, so a pending Strong stays Strong
		/// when Weak is requested. Validate runs whenever anything is pending, but it may still
		/// return early if the component disallows updates, leaving the request for the next call.
		/// </summary>
		internal void SetModified(ValidationType requestedValidationType, bool setConfigurationDirtyFlag)
		{
			if (mRequestedValidationType < requestedValidationType)
			{
				mRequestedValidationType = requestedValidationType;
			}
			if (setConfigurationDirtyFlag)
			{
				mComponent.SetModified();
			}
			if (mRequestedValidationType != ValidationType.None)
			{
				Validate();
			}
		}

		/// <summary>
		/// Sets the pending level to Weak even if Strong was pending, and cascades the modification
		/// into the sequence without validating here.
		/// </summary>
		internal void SetModifiedRecursive()
		{
			mRequestedValidationType = ValidationType.Weak;
			mSequence.SetModifiedRecursive();
		}

		internal GUIValidator GuiValidator
		{
			get { return mGuiValidator; }
		}

		internal bool IsValid
		{
			get { return mIsValid; }
		}

		internal ValidationType LastValidationType
		{
			get { return mLastValidationType; }
		}

		/// <summary>
		/// Shows nothing when the last validation succeeded; handleAsError only picks the error or
		/// warning icon and title.
		/// </summary>
		internal void ShowValidationErrorMessageBox(bool handleAsError)
		{
			if (!IsValid)
			{
				if (handleAsError)
				{
					MessageBox.Show(mComponent.MainControl, string.Format(TextResources.Validation_ErrorHint_General, mSequence.Name), TextResources.GeneralError_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					MessageBox.Show(mComponent.MainControl, string.Format(TextResources.Validation_ErrorHint_General, mSequence.Name), TextResources.GeneralWarning_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}

		/// <summary>
		/// Validates only active steps, each with its own copy of the requested level, and combines
		/// the results with AND, so one invalid step makes the sequence invalid and no active steps
		/// means valid. The pending level is cleared afterwards, so a second call does nothing
		/// until SetModified requests again. The stub's validity comes from the validator's
		/// collected errors, not from mIsValid.
		/// </summary>
		private void Validate()
		{
			// Returning here keeps the request pending until a later call finds updates allowed.
			if (mRequestedValidationType == ValidationType.None || !mComponent.UpdateAllowed)
			{
				return;
			}

			mGuiValidator.General.Reset(true, true);
			mIsValid = true;
			mLastValidationType = ValidationType.Strong;
			var refreshRequired = false;
			foreach (var step in mSequence.Steps)
			{
				if (step.Active)
				{
					var type = mRequestedValidationType;
					mIsValid &= step.Validate(mGuiValidator.ResultCollector, ref type, mSequence, ref refreshRequired);
					if (step.ValidationType == ValidationType.Weak)
					{
						mLastValidationType = ValidationType.Weak;
					}
				}
			}

			mRequestedValidationType = ValidationType.None;
			Fire_Validated(refreshRequired);

			mSequenceStub.IsValid = !mGuiValidator.General.HasErrors();
		}
		#endregion

		#region Transactions
		internal bool TransactionInProgress
		{
			get { return mTransaction > 0; }
		}

		internal void BeginTransaction()
		{
			BeginTransaction(true);
		}

		/// <summary>
		/// Only the outermost begin snapshots the pre-edit state; nested begins just increase the
		/// depth.
		/// </summary>
		internal void BeginTransaction(bool addUndoRedoStep)
		{
			if (mTransaction == 0)
			{
				if (addUndoRedoStep)
				{
					AddUndoStep();
				}
			}
			mTransaction++;
		}

		/// <summary>
		/// At depth 0 this fires TransactionEnded, runs pending validation and signals listeners
		/// via OnUndoStepAdded. An extra call at depth 0 repeats these actions without the counter
		/// going below zero.
		/// </summary>
		internal void EndTransaction()
		{
			if (mTransaction > 0)
			{
				mTransaction--;
			}
			if (mTransaction == 0)
			{
				Fire_TransactionEnded();
				Validate();
				Fire_OnUndoStepAdded();
			}
		}

		internal event EventHandler TransactionEnded;
		private void Fire_TransactionEnded()
		{
			if (TransactionEnded != null)
			{
				TransactionEnded(this, new EventArgs());
			}
		}
		#endregion
	}
}
