// Stand-in for the maker's validation framework (namespace Vector.ValidationFramework): the validation groups of a
// GUIValidator and the display depth of the last validation.
using System.Collections.Generic;

namespace Vector.ValidationFramework
{
    public class ValidationGroups
    {
        private readonly List<IValidationGroup> mGroups = new List<IValidationGroup>();

        public IList<IValidationGroup> All
        {
            get { return mGroups; }
        }

        public ValidationDisplayDepth DisplayDepth { get; private set; }

        public bool ModelValidationRunning { get; private set; }

        internal IValidationGroup Add(object modelElement, string propertyName)
        {
            ValidationGroup group = new ValidationGroup(modelElement, propertyName);
            mGroups.Add(group);
            return group;
        }

        public void BeginModelValidationForAllGroups()
        {
            ModelValidationRunning = true;
        }

        public void UpdateValidationDisplayDepthAfterValidation(ValidationDisplayDepth displayDepth)
        {
            DisplayDepth = displayDepth;
            ModelValidationRunning = false;
        }
    }
}
