using System.Runtime.InteropServices;
using TCClr.Manager;

namespace TCClr.Action
{
    /// <summary>
    /// One edit of a project. Callers check CanDoAction before DoAction, and CanUndoAction before
    /// UndoAction.
    /// </summary>
    public interface IAction
    {
        [return: MarshalAs(UnmanagedType.U1)]
        bool CanDoAction(ProjectManager manager);
        void DoAction(ProjectManager manager);
        [return: MarshalAs(UnmanagedType.U1)]
        bool CanUndoAction(ProjectManager manager);
        void UndoAction(ProjectManager manager);
    }
}
