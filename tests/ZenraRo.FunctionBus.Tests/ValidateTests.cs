/*
 * Loads library XML files, breaks one part of the model where needed, and checks that
 * Library.Provider.ValidateLibrary returns ValidationError with the issue it lists. It also checks
 * that validation returns Success once an offered auto fix has run.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace ZenraRo.FunctionBus.Tests
{
    using ZenraRo.FunctionBus.Editing;

    public class ValidateTests
    {
        [Fact]
        public void IntegerWithoutFixedLayout_IsAnErrorWithAnAutoFix()
        {
            var library = Library.Load("Types.xml");
            List<IValidationIssue> issues;

            Assert.Equal(FunctionBusLibraryResult.ValidationError, Library.Provider.ValidateLibrary(library, out issues));
            // Single fails the test unless exactly one issue has Error severity, so issues of
            // other severities may sit alongside it.
            var issue = issues.Single(i => i.Severity == SeverityLevel.Error);
            Assert.Contains("'Types::Int32'", issue.Description);

            // Running the only offered fix changes the loaded library in place, so the second
            // validation over the same object must come back with Success.
            issue.AutoFixes.Single().Action();
            Assert.Equal(FunctionBusLibraryResult.Success, Library.Provider.ValidateLibrary(library, out issues));
        }

        [Fact]
        public void PduMappingWithoutPdu_IsReportedWithoutStoppingTheValidation()
        {
            var library = Library.Load("Basic.xml");
            var doorState = (ISignal)library.Namespaces.Single().CommunicationObjects.Single();
            var mapping = GeneralApiModelFactory.CreateCOPDUMapping();
            mapping.CommunicationObject = doorState;
            // The mapping is linked to the signal both ways but is given no PDU, and validation
            // must still return its result instead of stopping.
            doorState.PDUMappings.AddElement(mapping);
            List<IValidationIssue> issues;

            Assert.Equal(FunctionBusLibraryResult.ValidationError, Library.Provider.ValidateLibrary(library, out issues));
        }

        [Fact]
        public void StructFieldWithoutDataType_IsReported()
        {
            var library = Library.Load("Basic.xml");
            var position = (IStructDataType)library.Namespaces.Single().DataTypes.Single(t => t.Name == "Position");
            // Clearing the data type of the first field of Position is enough to make the error
            // appear.
            position.Fields.GetElement(0).DataType = null;
            List<IValidationIssue> issues;

            Assert.Equal(FunctionBusLibraryResult.ValidationError, Library.Provider.ValidateLibrary(library, out issues));
            Assert.Contains(issues, i => i.Description.EndsWith(": DataType must be set."));
        }
    }
}
