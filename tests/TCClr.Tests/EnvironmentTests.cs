/*
 * Tests environment and simulation-setting actions: each sets one value on the project, and undo
 * brings back the value it replaced. Starting values are written straight through the wrappers,
 * without actions, so every undo has a known earlier value to return to.
 */
using TCClr.Action;
using TCClr.Data;
using TCClr.Manager;
using Xunit;

namespace TCClr.Tests
{
    public class EnvironmentTests
    {
        [Fact]
        public void EnvironmentChangesAndUndo()
        {
            ProjectManager manager = new ProjectManager(TCProjectType.Tricot);
            TCProject project = manager.Project;
            // These assignments bypass the action layer, so they are not themselves undoable; they
            // only give the later undos a baseline.
            project.Environment.WPI = 20;
            project.Environment.CPC = 12;
            project.Environment.Width = 150;

            AEnvChange course = AEnvChange.TCAChangeCourse(48);
            Act.Do(manager, course);
            Assert.Equal(48, project.Environment.Course);
            // A course change is also expected to set the chainlinks' course count to the same
            // number.
            Assert.Equal(48, project.Chainlinks.CourseCount);
            // A course change is done but cannot be undone, unlike the WPI, CPC and width changes
            // below.
            Assert.False(course.CanUndoAction(manager));

            AEnvChange wpi = AEnvChange.TCAChangeWPI(28);
            Act.Do(manager, wpi);
            Assert.Equal(28, project.Environment.WPI);
            Act.Undo(manager, wpi);
            Assert.Equal(20, project.Environment.WPI);

            AEnvChange cpc = AEnvChange.TCAChangeCPC(15.5f);
            Act.Do(manager, cpc);
            Assert.Equal(15.5f, project.Environment.CPC);
            Act.Undo(manager, cpc);
            Assert.Equal(12f, project.Environment.CPC);

            AEnvChange width = AEnvChange.TCAChangeWidth(210.5f);
            Act.Do(manager, width);
            Assert.Equal(210.5f, project.Environment.Width);
            Act.Undo(manager, width);
            Assert.Equal(150f, project.Environment.Width);
            project.Dispose();
        }

        [Fact]
        public void SimulationSettingChangesAndUndo()
        {
            ProjectManager manager = new ProjectManager(TCProjectType.Tricot);
            TCSimEnvironment sim = manager.Project.SimEnvironment;
            sim.SetZoom(1);
            sim.SetWidth(10);
            sim.SetCPC(20);
            sim.SetFuzz(3);

            ASimEnvChange zoom = ASimEnvChange.TCAChangeZoom(2.5f);
            ASimEnvChange width = ASimEnvChange.TCAChangeWidth(12.5f);
            ASimEnvChange cpc = ASimEnvChange.TCAChangeCPC(18);
            ASimEnvChange fuzz = ASimEnvChange.TCAChangeFuzz(7);
            // All four changes are done before any is undone. Each touches a different setting and
            // keeps its own earlier value, so undoing them in the same order as they were done
            // still restores every one.
            foreach (ASimEnvChange action in new[] { zoom, width, cpc, fuzz })
                Act.Do(manager, action);
            Assert.Equal(2.5f, sim.GetZoom());
            Assert.Equal(12.5f, sim.GetWidth());
            Assert.Equal(18f, sim.GetCPC());
            Assert.Equal(7, sim.GetFuzz());

            foreach (ASimEnvChange action in new[] { zoom, width, cpc, fuzz })
                Act.Undo(manager, action);
            Assert.Equal(1f, sim.GetZoom());
            Assert.Equal(10f, sim.GetWidth());
            Assert.Equal(20f, sim.GetCPC());
            Assert.Equal(3, sim.GetFuzz());
            manager.Project.Dispose();
        }
    }
}
