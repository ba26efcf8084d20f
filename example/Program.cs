/*
 * Builds a small tricot project through actions on a ProjectManager, then reads its yarns, bar,
 * lapping and environment back through the data wrappers and prints them. Every edit except the
 * lapping goes through Run, which asks CanDoAction first. The lapping is written straight into the
 * chainlink by TCHelper. One WPI change is undone, then the project is simulated and the front
 * image's size and first pixels are printed. The project is disposed last, after every wrapper
 * read.
 */
using System;
using TCClr.Action;
using TCClr.Data;
using TCClr.Manager;

namespace Example
{
    /// <summary>
    /// A caller of TCClr: edits a project through actions, simulates it and prints what it reads.
    /// </summary>
    internal class Program
    {
        /// <summary>
        /// An action whose CanDoAction returns false is skipped without any message, so a refused
        /// step shows only as a missing change in the output.
        /// </summary>
        static void Run(ProjectManager manager, IAction action)
        {
            if (action.CanDoAction(manager))
                action.DoAction(manager);
        }

        static void Main()
        {
            ProjectManager manager = new ProjectManager(TCProjectType.Tricot);
            TCProject project = manager.Project;

            // The two calls give yarns at indices 0 and 1, which the name, colour and thread steps
            // below refer to.
            Run(manager, AYarnChange.TCAAddYarn());
            Run(manager, AYarnChange.TCAAddYarn());
            Run(manager, AYarnChange.TCASetName(0, "Red polyester"));
            // Unset colour channels stay 0, so yarn 0 is (255, 0, 0) and yarn 1 below is (0, 0,
            // 255).
            Run(manager, AYarnChange.TCASetColor(0, new TCYarnColor { R = 255 }));
            Run(manager, AYarnChange.TCASetColor(1, new TCYarnColor { B = 255 }));

            Run(manager, AGuideChange.TCAAddBar(TCBarFace.Front, 0, TCBarType.Tricot));
            Run(manager, ATricotChange.TCAAddThread(TCBarFace.Front, 0, 0, new TCTricotThread { YarnIndex = 0 }));
            Run(manager, ATricotChange.TCAAddThread(TCBarFace.Front, 0, 1, new TCTricotThread { YarnIndex = 1 }));

            // GetBarAs gives null when the bar is not a TCTricotBar; the bar at front index 0 was
            // added as Tricot just above.
            TCTricotBar bar = project.GuideBars.GetBarAs<TCTricotBar>(TCBarFace.Front, 0);
            TCChainlink chain = project.Chainlinks.GetChainlink(bar.ChainlinkIndex);
            TCHelper.SetLappingFromString(chain, "1-0/1-2//");

            Run(manager, AEnvChange.TCAChangeCourse(4));
            Run(manager, AEnvChange.TCAChangeWPI(20));
            // Kept in a variable so that this same action's CanUndoAction and UndoAction can be
            // called after it has run.
            IAction wpi = AEnvChange.TCAChangeWPI(28);
            Run(manager, wpi);
            Console.WriteLine("WPI after change: " + project.Environment.WPI);
            if (wpi.CanUndoAction(manager))
                wpi.UndoAction(manager);
            Console.WriteLine("WPI after undo: " + project.Environment.WPI);

            Run(manager, ASimEnvChange.TCAChangeWidth(1.27f));
            Run(manager, ASimEnvChange.TCAChangeCPC(10));
            Run(manager, ASimEnvChange.TCAChangeZoom(2));

            Console.WriteLine(TCHelper.GetNameOfBar(project, TCBarFace.Front, 0) + ": "
                + bar.ThreadInfoCounts + " threads, yarn " + TCHelper.GetStringOfYarnIndex(bar.GetThreadInfo(1).YarnIndex)
                + " on thread 2, lapping " + chain.CourseCount + " courses, first " + chain.GetCourse(0));
            Console.WriteLine("Yarn A: " + project.Yarns.GetYarn(0).Name);

            TCSimulator simulator = new TCSimulator();
            simulator.Simulate(project);
            byte[] pixels = simulator.GetPixles(TCBarFace.Front);
            Console.WriteLine("Front image: " + simulator.GetImageWidth(TCBarFace.Front) + " x "
                + simulator.GetImageHeight(TCBarFace.Front) + ", " + pixels.Length + " bytes");
            Console.WriteLine("RDistX " + simulator.Get_RDistX + ", RDistY " + simulator.Get_RDistY
                + ", total " + simulator.Get_TotalWidth + " x " + simulator.Get_TotalHeight);
            // Each pixel takes four bytes, so pixel n starts at byte 4n: the third pixel (n = 2)
            // is bytes 8 to 11.
            Console.WriteLine("First pixel BGRA: " + pixels[0] + "," + pixels[1] + "," + pixels[2] + "," + pixels[3]
                + "; third pixel: " + pixels[8] + "," + pixels[9] + "," + pixels[10] + "," + pixels[11]);

            project.Dispose();
        }
    }
}
