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
        private ValidationGroups mGroups;
        private TreeListValidation mTreeList;

        public ValidationGroups Groups
        {
            get { return mGroups ?? (mGroups = new ValidationGroups()); }
        }

        public TreeListValidation TreeList
        {
            get { return mTreeList ?? (mTreeList = new TreeListValidation(ResultCollector)); }
        }

        public IValidationGroup CreateValidationGroup(object modelElement, string propertyName)
        {
            return Groups.Add(modelElement, propertyName);
        }
    }
}
