/*
 * Declares four tab action methods, add, remove, move right and move left, each with a hint; every
 * action except AddTab also exposes a read-only enabled flag.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyTabActions
    {
        void AddTab();
        string AddTabHint { get; }

        void RemoveTab();
        string RemoveTabHint { get; }
        bool RemoveTabEnabled { get; }

        void MoveTabToRight();
        string MoveTabToRightHint { get; }
        bool MoveTabToRightEnabled { get; }

        void MoveTabToLeft();
        string MoveTabToLeftHint { get; }
        bool MoveTabToLeftEnabled { get; }
    }
}
