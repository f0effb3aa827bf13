/*
 * Hands out binary log files as numbered handles and reads a fixed header from them. OpenFile
 * opens a shared read stream and stores it under a new handle. GetFileStatistics looks the stream
 * up by handle and fills a BinLogSimpleMetadata from the header. The handle's close callback or
 * Dispose releases the streams, and all access to the handle table is under a lock on mOpenFiles.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Resources;
using JaldaNex.OfflineMode.GUI.Services.Data;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Services
{
    /// <summary>
    /// Opens binary log files and reads their statistics from the file header.
    /// Stands in for the native binary log library: the header ("LOGG", application, sizes,
    /// object count, first and last time stamp) is read directly; extended metadata is not kept.
    /// </summary>
    internal class BinLogService : IBinLogService, IDisposable
    {
        private const string Signature = "LOGG";

        public FileHandle OpenFile(string fileName, BinLogFileAccessRights desiredAccess, string server = null)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => fileName));
            }

            // A missing file gives FileNotFoundException. A file that exists but cannot be opened
            // gives FileOpenException, and other exceptions from the stream constructor pass
            // through unchanged.
            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException(fileName, fileName);
            }

            FileStream stream;
            try
            {
                // FileShare.ReadWrite lets other processes keep writing the file while it is read
                // here.
                stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                throw new FileOpenException(fileName);
            }

            lock (mOpenFiles)
            {
                // Handles count up from 1 and are never reused, so a stale handle cannot reach a
                // stream opened later.
                mNextHandle++;
                var handle = new IntPtr(mNextHandle);
                mOpenFiles.Add(handle, stream);
                // CloseFile is handed to the handle as its close callback.
                return new FileHandle(handle, CloseFile);
            }
        }

        public bool GetFileStatistics(FileHandle file, BinLogSimpleMetadata statistics)
        {
            FileStream stream = GetStream(file);
            if (stream == null || statistics == null)
            {
                return false;
            }

            // Each call rewinds the stream, so the statistics can be read more than once from the
            // same handle.
            stream.Seek(0, SeekOrigin.Begin);
            // The reader is not disposed, because disposing it would close the stream stored in
            // mOpenFiles.
            var reader = new BinaryReader(stream);
            byte[] signature = reader.ReadBytes(4);
            // The 72-byte minimum is the header read below: 4 signature, 4 statistics size, 4
            // application bytes, 4 skipped, 8 and 8 sizes, 4 and 4 counts and two 16-byte times.
            // Shorter or foreign files return false before any statistics field is written.
            if (signature.Length < 4 || Encoding.ASCII.GetString(signature) != Signature || stream.Length < 72)
            {
                return false;
            }

            // BinaryReader reads these values little-endian.
            statistics.mStatisticsSize = reader.ReadUInt32();
            statistics.mApplicationID = (CreatorApplicationId)reader.ReadByte();
            statistics.mApplicationMajor = reader.ReadByte();
            statistics.mApplicationMinor = reader.ReadByte();
            statistics.mApplicationBuild = reader.ReadByte();
            reader.ReadBytes(4);
            statistics.mFileSize = reader.ReadUInt64();
            statistics.mUncompressedFileSize = reader.ReadUInt64();
            statistics.mObjectCount = reader.ReadUInt32();
            statistics.mObjectsRead = reader.ReadUInt32();
            statistics.mMeasurementStartTime = ReadSystemTime(reader);
            statistics.mLastObjectTime = ReadSystemTime(reader);
            return true;
        }

        public IEnumerable<string> GetExtendedMetadata(FileHandle file)
        {
            return new string[0];
        }

        public void Dispose()
        {
            // Handles still held after Dispose find no stream. GetFileStatistics then returns
            // false for them, and their close callback does nothing.
            lock (mOpenFiles)
            {
                foreach (FileStream stream in mOpenFiles.Values)
                {
                    stream.Dispose();
                }

                mOpenFiles.Clear();
            }
        }

        /// <summary>
        /// Consumes 16 bytes as eight little-endian 16-bit fields and does not check that they form
        /// a valid date.
        /// </summary>
        private static BinLogSystemTime ReadSystemTime(BinaryReader reader)
        {
            return new BinLogSystemTime
            {
                wYear = reader.ReadUInt16(),
                wMonth = reader.ReadUInt16(),
                wDayOfWeek = reader.ReadUInt16(),
                wDay = reader.ReadUInt16(),
                wHour = reader.ReadUInt16(),
                wMinute = reader.ReadUInt16(),
                wSecond = reader.ReadUInt16(),
                wMilliseconds = reader.ReadUInt16()
            };
        }

        private FileStream GetStream(FileHandle file)
        {
            // A null, disposed or unknown handle gives null, which GetFileStatistics turns into
            // false.
            if (file == null || file.IsDisposed)
            {
                return null;
            }

            lock (mOpenFiles)
            {
                FileStream stream;
                return mOpenFiles.TryGetValue(file.Handle, out stream) ? stream : null;
            }
        }

        private void CloseFile(IntPtr handle)
        {
            lock (mOpenFiles)
            {
                FileStream stream;
                // Closing an unknown or already closed handle does nothing.
                if (mOpenFiles.TryGetValue(handle, out stream))
                {
                    stream.Dispose();
                    mOpenFiles.Remove(handle);
                }
            }
        }

        private readonly Dictionary<IntPtr, FileStream> mOpenFiles = new Dictionary<IntPtr, FileStream>();
        private long mNextHandle;
    }
}
