/*
 * Drives the simulator on a small two-yarn project and checks its figures, image sizes and pixels
 * against values worked out from the settings. It then changes the course count and zoom and
 * simulates again to check that the sizes follow.
 */
using System;
using TCClr.Action;
using TCClr.Data;
using TCClr.Manager;
using Xunit;

namespace TCClr.Tests
{
    public class SimulatorTests
    {
        [Fact]
        public void SimulateGivesTheComputedFiguresAndEachWaleInItsYarnColour()
        {
            ProjectManager manager = new ProjectManager(TCProjectType.Tricot);
            TCProject project = manager.Project;
            Act.Do(manager, AEnvChange.TCAChangeWPI(20));
            Act.Do(manager, AEnvChange.TCAChangeCourse(5));
            Act.Do(manager, ASimEnvChange.TCAChangeCPC(10));
            Act.Do(manager, ASimEnvChange.TCAChangeWidth(0.508f));
            Act.Do(manager, ASimEnvChange.TCAChangeZoom(2));
            Act.Do(manager, AYarnChange.TCAAddYarn());
            Act.Do(manager, AYarnChange.TCAAddYarn());
            Act.Do(manager, AYarnChange.TCASetColor(0, new TCYarnColor { R = 200, G = 10, B = 20 }));
            Act.Do(manager, AYarnChange.TCASetColor(1, new TCYarnColor { R = 1, G = 2, B = 3 }));
            Act.Do(manager, AGuideChange.TCAAddBar(TCBarFace.Front, 0, TCBarType.Tricot));
            Act.Do(manager, ATricotChange.TCAAddThread(TCBarFace.Front, 0, 0, new TCTricotThread { YarnIndex = 0 }));
            Act.Do(manager, ATricotChange.TCAAddThread(TCBarFace.Front, 0, 1, new TCTricotThread { YarnIndex = 1 }));

            TCSimulator simulator = new TCSimulator();
            simulator.Simulate(project);
            // RDistX of 0.127 is 2.54 divided by the 20 wales per inch, and RDistY of 0.1 is 1
            // divided by the simulation CPC of 10.
            Assert.Equal(0.127f, simulator.Get_RDistX);
            Assert.Equal(0.1f, simulator.Get_RDistY);
            Assert.Equal(0.508f, (float)simulator.Get_TotalWidth);
            // Total height is the 5 courses times the RDistY of 0.1, which gives 0.5.
            Assert.Equal(0.5, simulator.Get_TotalHeight, 6);

            int width = simulator.GetImageWidth(TCBarFace.Front);
            int height = simulator.GetImageHeight(TCBarFace.Front);
            // Width is 0.508 / 0.127 = 4 wales times zoom 2, which gives 8 pixels; height is 5
            // courses times zoom 2, which gives 10.
            Assert.Equal(8, width);
            Assert.Equal(10, height);
            Assert.Equal(width * height * 4, simulator.GetBufferSize(TCBarFace.Front));

            byte[] front = simulator.GetPixles(TCBarFace.Front);
            Assert.Equal(front, simulator.Pixels);
            // Pixels are in B, G, R, A order. Each wale is two pixels wide at zoom 2, and the
            // bar's threads alternate between yarn 0 and yarn 1, so x mod 4 gives 0 and 1 for yarn
            // 0's colour and 2 and 3 for yarn 1's.
            byte[] expected = { 20, 10, 200, 255, 20, 10, 200, 255, 3, 2, 1, 255, 3, 2, 1, 255 };
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                    for (int c = 0; c < 4; c++)
                        Assert.Equal(expected[(x % 4) * 4 + c], front[(y * width + x) * 4 + c]);
            // The back face has no bar, so every byte is expected to be 255, which is opaque
            // white.
            Assert.All(simulator.GetPixles(TCBarFace.Back), b => Assert.Equal(255, b));

            Act.Do(manager, AEnvChange.TCAChangeCourse(3));
            Act.Do(manager, ASimEnvChange.TCAChangeZoom(1));
            simulator.Simulate(project);
            // With zoom 1 each face is 0.508 / 0.127 = 4 pixels wide and 3 courses high, and total
            // height becomes 3 × 0.1 = 0.3.
            Assert.Equal(4, simulator.GetImageWidth(TCBarFace.Pile));
            Assert.Equal(3, simulator.GetImageHeight(TCBarFace.Front));
            Assert.Equal(0.3, simulator.Get_TotalHeight, 6);
            manager.Project.Dispose();
        }
    }
}
