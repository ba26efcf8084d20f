/*
 * Helpers that run or undo an action only after asserting that the action says it can, so a
 * refused action fails the test instead of being skipped without notice.
 */
using TCClr.Action;
using TCClr.Manager;
using Xunit;

namespace TCClr.Tests
{
    static class Act
    {
        public static void Do(ProjectManager manager, IAction action)
        {
            Assert.True(action.CanDoAction(manager));
            action.DoAction(manager);
        }

        public static void Undo(ProjectManager manager, IAction action)
        {
            Assert.True(action.CanUndoAction(manager));
            action.UndoAction(manager);
        }
    }
}
