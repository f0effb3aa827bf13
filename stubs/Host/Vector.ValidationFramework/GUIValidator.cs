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
        private PropertyGridValidation mPropertyGrid;

        public PropertyGridValidation PropertyGrid
        {
            get { return mPropertyGrid ?? (mPropertyGrid = new PropertyGridValidation(ResultCollector, General)); }
        }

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

        private ControlValidation mControl;
        private GroupValidation mGroups;

        public ControlValidation Control
        {
            get
            {
                if (mControl == null)
                {
                    mControl = new ControlValidation(ResultCollector);
                }
                return mControl;
            }
        }

        public GroupValidation Groups
        {
            get
            {
                if (mGroups == null)
                {
                    mGroups = new GroupValidation();
                }
                return mGroups;
            }
        }

        /// <summary>
        /// Registers a validated property of a model object.
        /// </summary>
        public IValidationGroup CreateValidationGroup(object modelElement, string propertyName)
        {
            return new ValidationGroup(modelElement, propertyName);
        }
    }
}
