/*
 * Checks that a bar-selection action sets the manager's selected face and index, that undo puts
 * back the selection a fresh manager starts with, and that neither check accepts a null manager.
 * The test calls the action's methods directly rather than through Act, because it also asserts on
 * the results in between.
 */
using TCClr.Action;
using TCClr.Data;
using TCClr.Manager;
using Xunit;

namespace TCClr.Tests
{
    public class ContextTests
    {
        [Fact]
        public void SelectBarAndUndo()
        {
            ProjectManager manager = new ProjectManager(TCProjectType.Tricot);
            AContextChange action = AContextChange.TCASelectBar(TCBarFace.Back, 2);

            Assert.True(action.CanDoAction(manager));
            action.DoAction(manager);
            Assert.Equal(TCBarFace.Back, manager.Context.SelectedFace);
            Assert.Equal(2, manager.Context.SelectedIndex);

            Assert.True(action.CanUndoAction(manager));
            action.UndoAction(manager);
            Assert.Equal(TCBarFace.Front, manager.Context.SelectedFace);
            Assert.Equal(0, manager.Context.SelectedIndex);

            // With no manager, both checks are expected to answer false rather than throw.
            Assert.False(action.CanDoAction(null));
            Assert.False(action.CanUndoAction(null));
            manager.Project.Dispose();
        }
    }
}
