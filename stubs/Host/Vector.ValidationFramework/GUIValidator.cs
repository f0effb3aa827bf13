// Stand-in for the maker's validation framework (namespace Vector.ValidationFramework): collects validation results and
// shows them on a screen.
namespace Vector.ValidationFramework
{
    public class GUIValidator : IGUIValidatorGroups
    {
        public GUIValidator()
        {
            ResultCollector = new ResultCollector();
            General = new GeneralValidation(ResultCollector);
            Grid = new GridValidation(ResultCollector);
        }

        public ResultCollector ResultCollector { get; private set; }

        public GeneralValidation General { get; private set; }

        public GridValidation Grid { get; private set; }

        private TreeListValidation mTreeList;

        /// <summary>
        /// The validation of tree list cells.
        /// </summary>
        public TreeListValidation TreeList
        {
            get { return mTreeList ?? (mTreeList = new TreeListValidation(ResultCollector)); }
        }

        public void Dispose()
        {
            ResultCollector.Reset();
        }

        private ValidationGroups mGroups;

        public ValidationGroups Groups
        {
            get { return mGroups ?? (mGroups = new ValidationGroups()); }
        }

        public IValidationGroup CreateValidationGroup(object modelElement, string propertyName)
        {
            return Groups.Add(modelElement, propertyName);
        }
    }
}
