/*
 * Checks that every project type gives an empty project whose wrappers read back what is written,
 * that two projects share no data, and that disposing twice does no harm. Each test disposes what
 * it creates, because the project's data is held outside the garbage-collected objects.
 */
using TCClr.Data;
using Xunit;

namespace TCClr.Tests
{
    public class ProjectTests
    {
        /// <summary>
        /// Runs once for each of the four project types.
        /// </summary>
        [Theory]
        [InlineData(TCProjectType.Tricot)]
        [InlineData(TCProjectType.Raschel)]
        [InlineData(TCProjectType.RaschelJacquard)]
        [InlineData(TCProjectType.DoubleRaschel)]
        public unsafe void EachTypeGivesAnEmptyProjectThatItsWrappersReadAndWrite(TCProjectType type)
        {
            TCProject project = new TCProject(type);
            Assert.True(project.GetProjectPtr() != null);
            // A new project starts with no bars and no yarns.
            Assert.Equal(0, project.GuideBars.GetBarCount(TCBarFace.Front));
            Assert.Equal(0, project.Yarns.YarnCount);

            project.Environment.WPI = 28;
            project.SimEnvironment.SetZoom(1.5f);
            project.Chainlinks.CourseCount = 12;
            project.Yarns.AddYarn();
            project.Production.MachineInfo = new TCMachineInfo { Name = "M1", RPM = 900 };
            Assert.Equal(28, project.Environment.WPI);
            Assert.Equal(1.5f, project.SimEnvironment.GetZoom());
            Assert.Equal(12, project.Chainlinks.CourseCount);
            Assert.Equal(1, project.Yarns.YarnCount);
            Assert.Equal("M1", project.Production.MachineInfo.Name);
            project.Dispose();
        }

        [Fact]
        public void TwoProjectsKeepSeparateData()
        {
            TCProject first = new TCProject(TCProjectType.Tricot);
            TCProject second = new TCProject(TCProjectType.Tricot);
            first.Environment.Course = 40;
            first.Yarns.AddYarn();
            first.GuideBars.AddBar(TCBarFace.Back, 0, TCBarType.Raschel);
            first.Production.FabricInfo = new TCFabric { Name = "first" };

            Assert.Equal(0, second.Environment.Course);
            Assert.Equal(0, second.Yarns.YarnCount);
            Assert.Equal(0, second.GuideBars.GetBarCount(TCBarFace.Back));
            Assert.Null(second.Production.FabricInfo.Name);
            // Disposing the first project must leave the second one's data readable and unchanged.
            first.Dispose();
            Assert.Equal(0, second.Environment.Course);
            second.Dispose();
        }

        [Fact]
        public unsafe void DisposingTwiceReleasesTheProjectOnce()
        {
            // The explicit Dispose inside the using block makes Dispose run twice. After the first
            // call the pointer reads null, so the second call at the end of the block must find
            // nothing left to release.
            using (TCProject project = new TCProject(TCProjectType.Tricot))
            {
                project.Production.MachineInfo = new TCMachineInfo { Name = "M1" };
                project.Dispose();
                Assert.True(project.GetProjectPtr() == null);
            }
        }
    }
}
