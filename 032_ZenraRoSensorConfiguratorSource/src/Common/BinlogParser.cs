using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using JaldaNex.Sensor.Interfaces;

namespace ZenraRo.SensorConfigurator.Source.Common
{
    /// <summary>
    /// Parsing *.blf files for variables
    /// </summary>
    internal class BinlogParser
    {
        /// <summary>
        /// Sensor area of the system namespace for PSI5
        /// </summary>
        private const string BasicNamespacePsi5 = "::SENSOR::PSI5::";

        /// <summary>
        /// Sensor area of the system namespace for SENT
        /// </summary>
        private const string BasicNamespaceSent = "::SENSOR::SENT::";

        /// <summary>
        /// Internal identifier for the System Variable object type
        /// </summary>
        private const uint BL_OBJ_TYPE_SYS_VARIABLE = 72;

        /// <summary>
        /// Internal identifier used to open a logfile for reading. For further information
        /// see the Microsoft Win32 API documentation
        /// </summary>
        private const uint GENERIC_READ = 0x80000000;

        /// <summary>
        /// Structure for representing statistical information about a logfile
        /// </summary>
        public struct VBLFileStatistics
        {
            /// <summary>
            /// Size of the structure in bytes
            /// To be filled by the caller because Microsoft recommends it for versioning
            /// </summary>
            public uint mStatisticsSize;

            /// <summary>
            /// ID of the application that created the original logfile
            /// </summary>
            public byte mApplicationID;

            /// <summary>
            /// Version major of the application that created the original logfile
            /// </summary>
            public byte mApplicationMajor;

            /// <summary>
            /// Version minor of the application that created the original logfile
            /// </summary>
            public byte mApplicationMinor;

            /// <summary>
            /// Version build of the application that created the original logfile
            /// </summary>
            public byte mApplicationBuild;

            /// <summary>
            /// Size of the logfile as it is on disk, uncompressed
            /// </summary>
            public ulong mFileSize;

            /// <summary>
            /// Size of the logfile after decompression
            /// </summary>
            public ulong mUncompressedFileSize;

            /// <summary>
            /// Number of objects encapsulated in the logfile
            /// </summary>
            public uint mObjectCount;

            /// <summary>
            /// Position of the objects that have already been read
            /// </summary>
            public uint mObjectsRead;
        }

        /// <summary>
        /// Generic struct to represent objects found in the logfile
        /// </summary>
        public struct VBLObjectHeader
        {
            /// <summary>
            /// Base header of the object that depicts its type and general attributes
            /// </summary>
            public VBLObjectHeaderBase mBase;

            /// <summary>
            /// Additional flags to identify specifics of the object
            /// For further details see the documentation
            /// </summary>
            public uint mObjectFlags;

            /// <summary>
            /// The client that created the object
            /// For further details see the documentation
            /// </summary>
            public ushort mClientIndex;

            /// <summary>
            /// The version of the object encapsulated in the logfile
            /// For further details see the documentation
            /// </summary>
            public ushort mObjectVersion;

            /// <summary>
            /// Timestamp when the object was recorded
            /// For further details see the documentation
            /// </summary>
            public ulong mObjectTimeStamp;
        }

        /// <summary>
        /// Base header that is common to all objects in a logfile
        /// </summary>
        public struct VBLObjectHeaderBase
        {
            /// <summary>
            /// A defined signature to identify whether this is a valid object or not
            /// </summary>
            public uint mSignature;

            /// <summary>
            /// Size of the header in bytes
            /// </summary>
            public ushort mHeaderSize;

            /// <summary>
            /// Version of the header
            /// </summary>
            public ushort mHeaderVersion;

            /// <summary>
            /// Size of the entire file in bytes
            /// </summary>
            public uint mObjectSize;

            /// <summary>
            /// Type identifier of the object
            /// </summary>
            public uint mObjectType;
        }

        /// <summary>
        /// Internal object, don't use!
        /// </summary>
        public struct VBLSystemVariable
        {
            /// <summary>
            /// Header common to all logfile objects
            /// </summary>
            public VBLObjectHeader mHeader;

            /// <summary>
            /// Variable types
            /// </summary>
            public uint mType;

            /// <summary>
            /// Variable presentation
            /// </summary>
            public uint mRepresentation;

            /// <summary>
            /// Internal use, don't use!
            /// </summary>
            public uint mReserved1;

            /// <summary>
            /// Internal use, don't use!
            /// </summary>
            public uint mReserved2;

            /// <summary>
            /// Lenght of the variable name
            /// </summary>
            public uint mNameLength;

            /// <summary>
            /// Length of the variable data
            /// </summary>
            public uint mDataLength;

            /// <summary>
            /// Pointer to the variable name
            /// </summary>
            public IntPtr mName;

            /// <summary>
            /// Pointer to the actual variable data
            /// </summary>
            public IntPtr mData;
        }

        /// <summary>
        /// Called by the implementation in order to report the current progress in percent
        /// while performing the actual background task
        /// Accepts 0 to 100 as report values.
        /// </summary>
        public event Action<int> ProgressChanged;

        /// <summary>
        /// Flag to indicate that a background operation should be canceled asap
        /// </summary>
        private bool mCancel;

        /// <summary>
        /// Called when the operation is complete
        /// </summary>
        public event Action OperationComplete;

        /// <summary>
        /// Called with the exception when the operation fails, in place of OperationComplete
        /// </summary>
        public event Action<Exception> OperationFailed;

        /// <summary>
        /// Progress holder
        /// </summary>
        private int mLastReportedProgress;

        /// <summary>
        /// Type of sensor to search for
        /// </summary>
        private SensorTypes mProtocol;

        /// <summary>
        /// Stores all variables found in the logfile that pertain to sensors.
        /// These are all currently present variables only, older, now not present anymore
        /// sensors are generally not written to the logfile
        /// </summary>
        private HashSet<string> mResults;

        /// <summary>
        /// Event triggered when a variable match is found
        /// </summary>
        public event Action<string> OnVariableFound;

        /// <summary>
        /// Task used to parse the file
        /// </summary>
        private Task mTask;

        /// <summary>
        /// Logfile to parse
        /// </summary>
        public string FileName { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="fileName"></param>
        public BinlogParser(string fileName)
        {
            FileName = fileName;
        }

        /// <summary>
        /// Abort an active parsing operation
        /// </summary>
        public void Cancel()
        {
            // Setting the flag only takes effect at the next object boundary in the read loop.
            mCancel = true;
            // Blocks until the background task exits, so the file handle is closed on return.
            // mTask is only assigned by GetSensorSysvarsAsync, so Cancel must not be called before
            // it.
            mTask.Wait();
        }
        #region Public Methods

        /// <summary>
        /// Get the list of sensors that are present in the sysvar setup
        /// of this logfile
        /// </summary>
        /// <param name="protocol">Type of sensors to search for</param>
        public void GetSensorSysvarsAsync(SensorTypes protocol)
        {
            // Results are reset per call, so duplicate suppression covers only a single run.
            mProtocol = protocol;
            mCancel = false;
            mResults = new HashSet<string>();
            // The parse and all events run on a thread-pool thread. Handlers that touch Windows
            // Forms controls must marshal to the UI thread.
            mTask = Task.Factory.StartNew(GetSensorSysvarsAsyncInternal).ContinueWith(parse =>
            {
                // A parse that throws never reaches OperationComplete, so its error is reported here.
                if (parse.IsFaulted && OperationFailed != null && !mCancel)
                {
                    OperationFailed(parse.Exception.InnerException);
                }
            });
        }
        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Attempt to create a file for reading
        /// </summary>
        /// <param name="filename">File to open</param>
        /// <param name="accessMode">Access mode</param>
        [DllImport("binlog.dll")]
        private static extern IntPtr BLCreateFile(
            [MarshalAs(UnmanagedType.LPStr)] string filename, uint accessMode);

        /// <summary>
        /// Notify binlog that you're done with the operation
        /// </summary>
        /// <param name="filehandle">previously obtained HAndle to a file</param>
        [DllImport("binlog.dll")]
        private static extern bool BLCloseHandle(IntPtr filehandle);

        /// <summary>
        /// Frees the memory allocated by ObjectRead, ObjectReadSecure, ObjectPeek or ObjectPeekSecure
        /// </summary>
        /// <param name="filehandle">previously obtained HAndle to a file</param>
        /// <param name="baseObj">common file header</param>
        [DllImport("binlog.dll")]
        private static extern bool BLFreeObject(IntPtr filehandle, ref VBLObjectHeaderBase baseObj);

        /// <summary>
        /// Request statistical information about the current logfile
        /// </summary>
        /// <param name="filehandle">previously obtained HAndle to a file</param>
        /// <param name="statsObj">statistics object to be filled</param>
        [DllImport("binlog.dll")]
        private static extern bool BLGetFileStatistics(IntPtr filehandle, ref VBLFileStatistics statsObj);

        /// <summary>
        /// Have a look at the next file object in line
        /// </summary>
        /// <param name="filehandle">previously obtained HAndle to a file</param>
        /// <param name="baseObj">common file header</param>
        [DllImport("binlog.dll")]
        private static extern bool BLPeekObject(IntPtr filehandle, ref VBLObjectHeaderBase baseObj);

        /// <summary>
        /// Read the next object as specified by the baseObj arg
        /// </summary>
        /// <param name="filehandle">previously obtained HAndle to a file</param>
        /// <param name="baseObj">common file header</param>
        /// <param name="size">size of an object type</param>
        [DllImport("binlog.dll")]
        private static extern bool BLReadObjectSecure(IntPtr filehandle, ref VBLObjectHeaderBase baseObj, uint size);

        /// <summary>
        /// Skip the next object as specified by the baseObj arg
        /// </summary>
        /// <param name="filehandle">previously obtained HAndle to a file</param>
        /// <param name="baseObj">common file header</param>
        [DllImport("binlog.dll")]
        private static extern bool BLSkipObject(IntPtr filehandle, ref VBLObjectHeaderBase baseObj);

        /// <summary>
        /// Get the list of sensors that are present in the sysvar setup
        /// of this logfile (internal)
        /// </summary>
        private void GetSensorSysvarsAsyncInternal()
        {
            // Open the logfile to read its contents
            IntPtr fileHandle = BLCreateFile(FileName, GENERIC_READ);

            // Request the number of objects contained in the file
            VBLFileStatistics fileInfo = new VBLFileStatistics();
            // The size field has to be filled in before the call, as the structure's own comment
            // requires.
            fileInfo.mStatisticsSize = (uint)Marshal.SizeOf(fileInfo);
            BLGetFileStatistics(fileHandle, ref fileInfo);

            // Progress calculation
            var stepSize = 100.0 / fileInfo.mObjectCount;
            // Example: 200 objects give a step of 0.5, so the percentage rises every second
            // object. With zero objects the step is infinite and ReportProgress clamps it to 100.
            var current = 0.0;

            // Evaluate every object in the file one by one
            VBLObjectHeaderBase currentObject = new VBLObjectHeaderBase();
            // Reused for every sysvar. Its base header is overwritten with the peeked header
            // before each read.
            VBLSystemVariable current_variable = new VBLSystemVariable();
            while (BLPeekObject(fileHandle, ref currentObject))
            {
                // Break point for cancel
                if (mCancel)
                {
                    // A cancelled run closes the file and returns without the final 100 percent
                    // report and without OperationComplete.
                    BLCloseHandle(fileHandle);
                    return;
                }

                // Is the peeked object actually a system variable object?
                // We are searching for PSI5 protocol inside the variable name, so no need to actually
                // consider the content
                if (currentObject.mObjectType == BL_OBJ_TYPE_SYS_VARIABLE)
                {
                    // Object is actually the sysvar we're looking for, read it
                    current_variable.mHeader.mBase = currentObject;
                    // Passing mBase by ref hands the library the start of the whole struct,
                    // because mBase is the first field of mHeader, which is the first field of
                    // VBLSystemVariable. The size argument then covers the full struct, so
                    // reordering those fields breaks the read.
                    var success = BLReadObjectSecure(fileHandle, ref current_variable.mHeader.mBase,
                        (uint)Marshal.SizeOf(current_variable));
                    if (success)
                    {
                        // The name is read with its explicit length from memory owned by the
                        // library, so it must be copied here, before BLFreeObject.
                        string sysvar_name = Marshal.PtrToStringAnsi(current_variable.mName, (int)current_variable.mNameLength);
                        HandleFoundVariable(sysvar_name);
                    }

                    // Reading is done, free the memory allocated in the library
                    BLFreeObject(fileHandle, ref current_variable.mHeader.mBase);
                }
                else
                {
                    // Not interested in this object, save cpu time and skip it
                    BLSkipObject(fileHandle, ref currentObject);
                }

                // Report progress
                current += stepSize;
                ReportProgress(current);
            }

            // Cleanup
            BLCloseHandle(fileHandle);
            // Forces 100 at the end even if the reported object count and the objects actually
            // read differ.
            ReportProgress(100);

            // Search done
            if (OperationComplete != null && !mCancel)
            {
                // Suppressed after a cancel, so listeners only see completion for a full parse.
                OperationComplete();
            }
        }

        /// <summary>
        /// Search a sysvar name for a sensor specific namespace and report it if found
        /// </summary>
        /// <param name="sysvarName">Name of the variable that we found</param>
        private void HandleFoundVariable(string sysvarName)
        {
            // Ordinal, case-sensitive prefix match. Example: "::SENSOR::PSI5::Bus1::S1::Value"
            // splits into SENSOR, PSI5, Bus1, S1, Value and reports "Bus1::S1".
            if (mProtocol == SensorTypes.Psi5 && sysvarName.StartsWith(BasicNamespacePsi5, StringComparison.Ordinal))
            {
                var sysvar_parts = sysvarName.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                // More than four parts means at least one level below the sensor, so a name ending
                // at the sensor itself is not reported.
                if (sysvar_parts.Length > 4)
                {
                    ReportSysvar($"{sysvar_parts[2]}::{sysvar_parts[3]}");
                }
            }
            else if (mProtocol == SensorTypes.Sent && sysvarName.StartsWith(BasicNamespaceSent, StringComparison.Ordinal))
            {
                // Same scheme as PSI5, with the SENT namespace prefix.
                var sysvar_parts = sysvarName.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                if (sysvar_parts.Length > 4)
                {
                    ReportSysvar($"{sysvar_parts[2]}::{sysvar_parts[3]}");
                }
            }
        }

        /// <summary>
        /// Report the current file parsing progress
        /// </summary>
        /// <param name="progress"></param>
        private void ReportProgress(double progress)
        {
            // Clamping keeps reports within 0 to 100, as ProgressChanged promises.
            if (progress < 0.0)
            {
                progress = 0.0;
            }
            if (progress > 100.0)
            {
                progress = 100.0;
            }

            // No need to update the receiver if the number doesn't change, save some cpu time
            int progress_number = (int)progress;
            // mLastReportedProgress starts at 0, so a value of 0 is never reported and the first
            // report is 1 or higher. Fractions are truncated, so 0.5 and 0.9 both count as 0.
            if (progress_number == mLastReportedProgress)
            {
                return;
            }

            // Progress changed, let the receiver know
            mLastReportedProgress = progress_number;
            if (ProgressChanged != null && !mCancel)
            {
                ProgressChanged(mLastReportedProgress);
            }
        }

        /// <summary>
        /// Updates all connected listeners with the found sysvar
        /// </summary>
        /// <param name="sysvar"></param>
        private void ReportSysvar(string sysvar)
        {
            // Many sysvars belong to one sensor. Each sensor name is reported once per run.
            if (mResults.Contains(sysvar))
            {
                return;
            }
            mResults.Add(sysvar);
            if (OnVariableFound != null && !mCancel)
            {
                OnVariableFound(sysvar);
            }
        }
        #endregion Private Methods
    }
}
