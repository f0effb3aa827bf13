// Stand-in for the maker's validation framework (namespace Vector.ValidationFramework): validation groups of a
// GUIValidator (one group here: the whole screen).
namespace Vector.ValidationFramework
{
    public class GroupValidation
    {
        internal GroupValidation()
        {
        }

        public ValidationDisplayDepth DisplayDepth { get; private set; }

        public void BeginModelValidationForAllGroups()
        {
        }

        public void UpdateValidationDisplayDepthAfterValidation(ValidationDisplayDepth depth)
        {
            DisplayDepth = depth;
        }
    }
}
