/*
 * Runs the function-bus type library generator on test library files and checks the assemblies it
 * builds. Each test reloads a library through Library.Load, because the loaded library sits in a
 * static manager shared by all tests. Build generates into a fresh folder, requires a
 * new-libraries result and loads the produced assembly from its bytes, so tests can inspect the
 * generated types by reflection. Further tests cover the rebuild decision from a side ".genid"
 * file, error wrapping, the order of the temp source files and progress reporting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using JaldaNex.TypeLibGenerator;
using ZenraRo.FunctionBus;
using Xunit;

namespace ZenraRo.FBTypeLibGenerator.Tests
{
    /// <summary>
    /// The generator's jobs, run on Libraries/Vehicle.xml as the host runs them. One class, as the
    /// data model's library manager is static.
    /// </summary>
    public class FBTypeLibGeneratorTests
    {
        /// <summary>
        /// A no-op progress sink for calling GeneratorContext.Generate directly.
        /// </summary>
        private class Progress : IProgressPublisher
        {
            public void PublishProgress(int progress, string status)
            {
            }
        }

        private static Assembly Build(string name, List<ProgressEventArgs> progress = null)
        {
            Library.Load("Vehicle.xml");
            FBTypeLibGenerator generator = Library.Generator();
            if (progress != null)
            {
                // Progress events are captured only when the caller passes a list.
                generator.ProgressChanged += (sender, e) => progress.Add(e);
            }
            string file = Library.AssemblyPath(name);
            Assert.Equal(GenerationResult.grNewLibraries, generator.GenerateTypeLibraries(file));
            return Assembly.Load(File.ReadAllBytes(file));
        }

        [Fact]
        public void RebuildsOnlyWhenTheGenerationIdChanged()
        {
            Library.Load("Vehicle.xml");
            FBTypeLibGenerator generator = Library.Generator();
            string file = Library.AssemblyPath("Rebuild.dll");

            // A new path has no generated library, so generation is needed; after one run it is
            // not.
            Assert.True(generator.IsLibraryGenerationNecessary(file));
            generator.GenerateTypeLibraries(file);
            Assert.False(generator.IsLibraryGenerationNecessary(file));

            // Changing the content of the side ".genid" file makes the stored id differ, which
            // forces a rebuild.
            File.WriteAllText(file + ".genid", "FBTypeLibGenerator(2.0.6):");
            Assert.True(generator.IsLibraryGenerationNecessary(file));

            // With the server-only setting, no library is needed, and generation returns
            // grLibrariesNotRequired.
            generator.DotNetVersion = DotNetVersionType.dnvServerOnly;
            Assert.False(generator.IsLibraryGenerationNecessary(file));
            Assert.Equal(GenerationResult.grLibrariesNotRequired, generator.GenerateTypeLibraries(file));
        }

        [Fact]
        public void GeneratesAndCompilesTheTypeLibrary()
        {
            Assembly types = Build("Vehicle.dll");

            Assert.Equal("Body::DoorState", types.GetType("Body.DoorState").GetField("Path").GetValue(null));
            Assert.Equal(types.GetType("Body.Position"), types.GetType("Body.SeatPosition").GetField("Value").FieldType);
            Assert.True(types.GetType("Body.DoorStates").IsEnum);
            Assert.NotNull(types.GetType("Body.MoveProto"));
            Assert.NotNull(types.GetType("Body.MoveSeat"));
            Assert.NotNull(types.GetType("Body.DoorPdu"));
            Assert.NotNull(types.GetType("NetworkDB.Body.DoorModule"));
        }

        [Fact]
        public void EnumMembersHaveTheEncodingValues()
        {
            Assembly types = Build("Encodings.dll");
            Type doorStates = types.GetType("Body.DoorStates");
            Type mileages = types.GetType("Body.Mileages");

            // -1 needs a signed type and 4294967295 is above int.MaxValue, so the enum's
            // underlying type must hold both.
            Assert.Equal(new long[] { -1, 0, 5, 4294967295 }, new[] { "Unknown", "Closed", "Open", "NotAvailable" }.Select(n => Convert.ToInt64(Enum.Parse(doorStates, n))));
            // Mileages' NotAvailable takes the full unsigned 64-bit maximum.
            Assert.Equal(ulong.MaxValue, Convert.ToUInt64(Enum.Parse(mileages, "NotAvailable")));
        }

        [Fact]
        public void ABooleanWithALinearEncodingStaysBool()
        {
            Assembly types = Build("Bool.dll");

            Assert.Equal(typeof(bool), types.GetType("Body.Locked").GetField("Value").FieldType);
        }

        [Fact]
        public void FailuresReachTheHostAsGeneratorException()
        {
            Library.Load("Vehicle.xml");
            // Clearing the static manager after loading makes generation fail inside.
            DataModelComponent.LibraryManager = null;

            var e = Assert.Throws<GeneratorException>(() => Library.Generator().GenerateTypeLibraries(Library.AssemblyPath("None.dll")));
            // The generator wraps the inner failure, here a NullReferenceException, as the
            // InnerException of GeneratorException.
            Assert.IsType<NullReferenceException>(e.InnerException);
        }

        [Fact]
        public void OnlySimulatedVisibleObjectsGetTypes()
        {
            Assembly types = Build("Simulated.dll");

            // Objects not visible to the simulation get no generated type.
            Assert.Null(types.GetType("Body.Secret"));
            Assert.Null(types.GetType("Body.Idle"));
        }

        [Fact]
        public void WritesOneTempFilePerGeneratorInOrder()
        {
            GeneratorContext context = new GeneratorContext(Library.Load("Vehicle.xml"));

            string[] files = context.Generate(new Progress());

            string id = context.ContextID + "_";
            Assert.Equal(new[] { "util", "dt", "proto", "sig", "pdu", "fct", "svc", "ptcp" },
                files.Select(f => Path.GetFileName(f).Substring(("vgeneration_" + id).Length).TrimEnd(".cs".ToCharArray()).TrimEnd("0123456789_".ToCharArray())));
            // GetTempPath ends with a separator, which is trimmed so it matches GetDirectoryName.
            Assert.All(files, f => Assert.Equal(Path.GetTempPath().TrimEnd('/'), Path.GetDirectoryName(f)));
        }

        [Fact]
        public void ServicesGetTheCodeOfTheirBinding()
        {
            Assembly types = Build("Binding.dll");

            Assert.Equal("SomeIP", types.GetType("Body.SeatService").GetField("Binding").GetValue(null));
        }

        [Fact]
        public void ReportsProgressInPercentWithPhaseTexts()
        {
            var progress = new List<ProgressEventArgs>();
            Build("Progress.dll", progress);

            Assert.Equal(0, progress.First().Percent);
            Assert.Equal("ProgressStatusInitializing", progress.First().Message);
            Assert.Equal(100, progress.Last().Percent);
            Assert.Equal("ProgressStatusFinished", progress.Last().Message);
            Assert.Contains(progress, p => p.Message == "ProgressStatusSignals");
            // Zip pairs each event with the next one, so progress percent never decreases.
            Assert.True(progress.Zip(progress.Skip(1), (a, b) => a.Percent <= b.Percent).All(x => x));
        }

        [Fact]
        public void EscapesKeywordsAndReservedMemberNames()
        {
            Assembly types = Build("Names.dll");

            // A C# keyword gets an @ prefix, while ordinary names pass through unchanged.
            Assert.Equal("@class", AccessorHelper.EscapeIdentifier("class"));
            Assert.Equal("Door", AccessorHelper.EscapeIdentifier("Door"));
            // A member named Name in the library comes out as the field Name_.
            Assert.NotNull(types.GetType("Body.Position").GetField("Name_"));
        }
    }
}
