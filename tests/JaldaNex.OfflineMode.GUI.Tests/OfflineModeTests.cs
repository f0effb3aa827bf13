/*
 * Tests the offline-mode GUI services using small in-memory versions of the format, handler,
 * source and metadata-provider interfaces. Handler reports the formats it is given and builds a
 * Source whose id, full name and display name all come from its file name. Provider answers with
 * metadata that carries its own Name, and it accepts a file only when Accepts is set. The tests
 * check the file-dialog filter count, the choice of metadata provider by extension and acceptance,
 * and the refusal of a file whose extension has no provider.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using JaldaNex.OfflineMode;
using JaldaNex.OfflineMode.GUI.Metadata;
using JaldaNex.OfflineMode.GUI.Metadata.Interfaces;
using JaldaNex.OfflineMode.GUI.Services;
using Xunit;

namespace JaldaNex.OfflineMode.GUI.Tests
{
    public class OfflineModeTests
    {
        private class Format : IFileFormatDescription
        {
            public string Description { get; set; }
            public IEnumerable<string> Extensions { get; set; }
        }

        private class Handler : IFileBasedOfflineSourceHandler
        {
            /// <summary>
            /// Only ILogFileOfflineSource is offered, so any source this handler creates is of that
            /// kind.
            /// </summary>
            public IEnumerable<Type> OfflineSourceTypes { get { return new[] { typeof(ILogFileOfflineSource) }; } }
            public IEnumerable<IFileFormatDescription> SupportedFormats { get; set; }
            /// <summary>
            /// The id argument is ignored: the new Source derives its Id from the file name.
            /// </summary>
            public IOfflineSource CreateOfflineSource(string fileName, string id) { return new Source { FileName = fileName }; }
        }

        private class Source : ILogFileOfflineSource
        {
            public string FileName { get; set; }
            /// <summary>
            /// Id and FullName both return FileName, so two sources on the same path cannot be told
            /// apart.
            /// </summary>
            public string Id { get { return FileName; } }
            public string FullName { get { return FileName; } }
            public string DisplayName { get { return Path.GetFileName(FileName); } }
            public long? MeasurementStart { get; set; }
            public long? LastTimeStamp { get; set; }
            public bool IsActive { get; set; }
            public IList<string> CurrentTargetIds { get; } = new List<string>();
            /// <summary>
            /// Both events accept and drop handlers, so subscribers are never notified.
            /// </summary>
            public event NotifyCollectionChangedEventHandler CurrentTargetsChanged { add { } remove { } }
            public event EventHandler IsActiveChanged { add { } remove { } }
            /// <summary>
            /// Returns the same instance, so the "clone" shares every setting with the original.
            /// </summary>
            public IOfflineSource DeepClone() { return this; }
        }

        private class Provider : IMetadataProvider
        {
            public string Name;
            public bool Accepts;
            public void SetMetadata(IOfflineSource offlineSource, IOfflineSourceMetadata metadata) { }
            /// <summary>
            /// Each call returns new metadata stamped with this provider's Name, which lets a test
            /// see which provider answered.
            /// </summary>
            public IOfflineSourceMetadata GetMetadata(IOfflineSource offlineSource) { return new OfflineSourceMetadata { FormatName = Name }; }
            public DateTime? GetMeasurementStart(IOfflineSource offlineSource) { return null; }
            public bool TryGetMeasurementStart(IOfflineSource offlineSource, out DateTime? measurementStart) { measurementStart = null; return false; }
            /// <summary>
            /// Acceptance depends only on the Accepts field and never on the file's content.
            /// </summary>
            public bool IsSourceOfExpectedFormat(IOfflineSource offlineSource) { return Accepts; }
            public void CancelGetMetadata() { }
        }

        [Fact]
        public void FileDialogFilterCountsEveryExtensionPlusAllFiles()
        {
            var handler = new Handler
            {
                SupportedFormats = new[]
                {
                    new Format { Description = "BLF", Extensions = new[] { "blf" } },
                    new Format { Description = "ASC", Extensions = new[] { "asc", "txt" } }
                }
            };
            var service = new FileFormatsFilterService(handler);

            // One extension for BLF and two for ASC make 1 + 2 = 3 filter entries, and the
            // all-files entry brings the count to 4.
            Assert.Equal(4, service.GetFileFormatsFilterCount());
            Assert.NotEqual(string.Empty, service.GetFileFormatsFilter());
        }

        [Fact]
        public void MetadataIsReadByTheFirstProviderOfTheExtensionThatAcceptsTheFile()
        {
            // The file is written so the lookup has a real file, and its extension is upper case.
            string path = Path.Combine(Path.GetTempPath(), "018test.BLF");
            File.WriteAllText(path, "x");
            var storage = new FileBasedMetadataProviderStorage();
            storage.AddProvider("blf", new Provider { Name = "other", Accepts = false });
            storage.AddProvider("BLF", new Provider { Name = "blf", Accepts = true });
            var provider = new AggregatedFileBasedMetadataProvider(storage);

            IOfflineSourceMetadata metadata = provider.GetMetadata(new Source { FileName = path });

            // "blf" is the Name of the accepting provider, not its registration key, so this fails
            // if the non-accepting provider's answer were used.
            Assert.Equal("blf", metadata.FormatName);
        }

        [Fact]
        public void MetadataOfAFileWithoutProviderIsRefused()
        {
            string path = Path.Combine(Path.GetTempPath(), "018test.xyz");
            File.WriteAllText(path, "x");
            // The storage is empty, so no extension has a provider.
            var provider = new AggregatedFileBasedMetadataProvider(new FileBasedMetadataProviderStorage());

            Assert.Throws<InvalidOperationException>(() => provider.GetMetadata(new Source { FileName = path }));
        }
    }
}
