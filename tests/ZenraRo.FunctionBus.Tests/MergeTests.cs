/*
 * Runs three-way merges of Original.xml with Incoming.xml and Local.xml. It checks the merged
 * library, the recorded conflicts and which paths the conflict handler is asked about. Handler
 * records the path of every conflict it is shown and answers each one with the same fixed
 * resolution, so a test chooses the outcome by setting Resolution.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace ZenraRo.FunctionBus.Tests
{
    using ZenraRo.FunctionBus.Editing;

    public class MergeTests
    {
        /// <summary>
        /// Original is the common base, and Incoming and Local are the two changed sides. The
        /// result goes into a fresh library with a Merged.xml part. Conflicts and issues are passed
        /// by ref to be filled, and the issues are never inspected.
        /// </summary>
        private static MergeResult Merge(Handler handler, out IFunctionBusLibrary merged, out List<ConflictInfo> conflicts)
        {
            merged = GeneralApiModelFactory.CreateFunctionBusLibrary();
            conflicts = new List<ConflictInfo>();
            var issues = new List<IValidationIssue>();
            return Library.Provider.MergeLibraries(Library.Load("Original.xml"), Library.Load("Incoming.xml"), Library.Load("Local.xml"),
                handler, Library.Part("Merged.xml"), ref merged, ref conflicts, ref issues);
        }

        [Fact]
        public void ChangesOfBothSides_AreMergedAndTheConflictGoesToTheHandler()
        {
            var handler = new Handler { Resolution = ConflictResolution.DeleteElement };
            IFunctionBusLibrary merged;
            List<ConflictInfo> conflicts;

            // Exactly one conflict arises, a ChangeChange on the comment of Body::Speed, and it
            // reaches the handler.
            Assert.Equal(MergeResult.OK, Merge(handler, out merged, out conflicts));

            Assert.Equal(new[] { "Body::Speed.Comment" }, handler.Paths);
            Assert.Equal(ConflictType.ChangeChange, conflicts.Single().Type);
            var types = merged.Namespaces.Single().DataTypes;
            // With DeleteElement the comment ends as "m/s", while ChangeElement in the next test
            // gives "km/h". The Int16 type is present in the result either way.
            Assert.Equal("m/s", types.Single(t => t.Name == "Speed").Comment);
            Assert.Contains(types, t => t.Name == "Int16");
        }

        [Fact]
        public void ChangeElement_TakesTheIncomingValue()
        {
            IFunctionBusLibrary merged;
            List<ConflictInfo> conflicts;

            Merge(new Handler { Resolution = ConflictResolution.ChangeElement }, out merged, out conflicts);

            Assert.Equal("km/h", merged.Namespaces.Single().DataTypes.Single(t => t.Name == "Speed").Comment);
        }

        [Fact]
        public void ArrayChangedOnBothSides_HasAFixedLengthForEqualBounds()
        {
            IFunctionBusLibrary merged;
            List<ConflictInfo> conflicts;

            // Pair never reaches the handler in these files, so its merged state does not depend
            // on the resolution chosen.
            Merge(new Handler { Resolution = ConflictResolution.DeleteElement }, out merged, out conflicts);

            var pair = (IArrayDataType)merged.Namespaces.Single().DataTypes.Single(t => t.Name == "Pair");
            Assert.Equal("x, y", pair.Comment);
            Assert.Equal(4u, pair.MaxLength);
            // The merged Pair carries the comment "x, y", MaxLength 4 and a fixed length.
            Assert.True(pair.HasFixedLength);
        }

        private class Handler : IConflictHandler
        {
            /// <summary>
            /// Public fields let a test set the answer in an object initializer and read the
            /// recorded paths afterwards.
            /// </summary>
            public ConflictResolution Resolution;
            public List<string> Paths = new List<string>();

            /// <summary>
            /// The ref arguments are left untouched; each callback only records the path and
            /// returns Resolution.
            /// </summary>
            public ConflictResolution ResolveChangeChangeConflict(string path, IFBModelObject parent, object originalValue, object incomingValue, object localValue, ref object resolvedValue) { Paths.Add(path); return Resolution; }
            public ConflictResolution ResolveAddAddConflict(string path, IFBModelObject parent, object incomingElement, object localElement, ref IFBModelObject additionalInfo) { Paths.Add(path); return Resolution; }
            public ConflictResolution ResolveChangeRemoveConflict(string path, IFBModelObject parent, object originalElement, object changedElement, ref IFBModelObject additionalInfo) { Paths.Add(path); return Resolution; }
            public ConflictResolution ResolveRemoveChangeConflict(string path, IFBModelObject parent, object originalElement, object changedElement, ref IFBModelObject additionalInfo) { Paths.Add(path); return Resolution; }
        }
    }
}
