/*
 * Tests tricot bar actions on two front bars and two yarns: start point, description, threads,
 * capacity, calc info, complete needles and auto-calculate. It checks what each action changes,
 * what undo brings back, and how indices that are out of range are handled.
 */
using System.Collections.Generic;
using TCClr.Action;
using TCClr.Data;
using TCClr.Manager;
using Xunit;

namespace TCClr.Tests
{
    public class TricotTests
    {
        /// <summary>
        /// Builds a project with two front tricot bars and two yarns, the starting point that every
        /// test here needs.
        /// </summary>
        static ProjectManager TwoBarsTwoYarns()
        {
            ProjectManager manager = new ProjectManager(TCProjectType.Tricot);
            Act.Do(manager, AGuideChange.TCASetBarCountTo(TCBarFace.Front, 2, TCBarType.Tricot));
            Act.Do(manager, AYarnChange.TCAAddYarn());
            Act.Do(manager, AYarnChange.TCAAddYarn());
            return manager;
        }

        static TCTricotBar Bar(ProjectManager manager, int index)
        {
            return manager.Project.GuideBars.GetBarAs<TCTricotBar>(TCBarFace.Front, index);
        }

        [Fact]
        public void StartAndDescriptionChangesAndUndo()
        {
            ProjectManager manager = TwoBarsTwoYarns();
            ATricotChange start = ATricotChange.TCAChangeStart(TCBarFace.Front, 1, 4);
            ATricotChange description = ATricotChange.TCASetDescription(TCBarFace.Front, 1, "ground");
            Act.Do(manager, start);
            Act.Do(manager, description);
            Assert.Equal(4, Bar(manager, 1).StartPoint);
            Assert.Equal("ground", Bar(manager, 1).Description);
            // Only the targeted bar changes; bar 0 keeps start 0.
            Assert.Equal(0, Bar(manager, 0).StartPoint);

            Act.Undo(manager, start);
            Act.Undo(manager, description);
            Assert.Equal(0, Bar(manager, 1).StartPoint);
            // Undo brings the description back to null, the value a new bar has.
            Assert.Null(Bar(manager, 1).Description);

            // The back face has no bars, so a change to its bar 0 is refused.
            Assert.False(ATricotChange.TCAChangeStart(TCBarFace.Back, 0, 1).CanDoAction(manager));
            manager.Project.Dispose();
        }

        [Fact]
        public void ThreadAddRemoveAndDataChangesAndUndo()
        {
            ProjectManager manager = TwoBarsTwoYarns();
            ATricotChange add = ATricotChange.TCAAddThread(TCBarFace.Front, 0, 0, new TCTricotThread { YarnIndex = 1 });
            Act.Do(manager, add);
            // Yarn index 5 is past the two yarns; the assert below expects it to be stored as 0.
            Act.Do(manager, ATricotChange.TCAAddThread(TCBarFace.Front, 0, 1, new TCTricotThread { YarnIndex = 5 }));
            Assert.Equal(2, Bar(manager, 0).ThreadInfoCounts);
            Assert.Equal(1, Bar(manager, 0).GetThreadInfo(0).YarnIndex);
            Assert.Equal(0, Bar(manager, 0).GetThreadInfo(1).YarnIndex);

            // GetThreadInfo gives a copy, so editing the copy leaves the bar's thread unchanged.
            TCTricotThread copy = Bar(manager, 0).GetThreadInfo(0);
            copy.YarnIndex = 0;
            Assert.Equal(1, Bar(manager, 0).GetThreadInfo(0).YarnIndex);

            ATricotChange single = ATricotChange.TCAChangeThreadData(TCBarFace.Front, 0, 1, new TCTricotThread { YarnIndex = 1 });
            Act.Do(manager, single);
            Assert.Equal(1, Bar(manager, 0).GetThreadInfo(1).YarnIndex);
            Act.Undo(manager, single);
            Assert.Equal(0, Bar(manager, 0).GetThreadInfo(1).YarnIndex);

            // Keys 0 and 1 exist, so they are written. Yarn 9 is out of range and becomes 0. Key 7
            // is past the two threads and is skipped, so the count stays 2.
            ATricotChange group = ATricotChange.TCAChangeThreadDatas(TCBarFace.Front, 0, new Dictionary<int, TCTricotThread>
            {
                { 0, new TCTricotThread { YarnIndex = 0 } },
                { 1, new TCTricotThread { YarnIndex = 9 } },
                { 7, new TCTricotThread { YarnIndex = 1 } },
            });
            Act.Do(manager, group);
            Assert.Equal(0, Bar(manager, 0).GetThreadInfo(0).YarnIndex);
            Assert.Equal(0, Bar(manager, 0).GetThreadInfo(1).YarnIndex);
            Assert.Equal(2, Bar(manager, 0).ThreadInfoCounts);
            Act.Undo(manager, group);
            // One undo restores every thread the group changed; thread 0 goes back to yarn 1.
            Assert.Equal(1, Bar(manager, 0).GetThreadInfo(0).YarnIndex);

            ATricotChange remove = ATricotChange.TCARemoveThread(TCBarFace.Front, 0, 0);
            Act.Do(manager, remove);
            Assert.Equal(1, Bar(manager, 0).ThreadInfoCounts);
            // Undoing the removal puts the thread back at index 0 with its yarn 1.
            Act.Undo(manager, remove);
            Assert.Equal(2, Bar(manager, 0).ThreadInfoCounts);
            Assert.Equal(1, Bar(manager, 0).GetThreadInfo(0).YarnIndex);

            // The first add is undone after later actions on the same bar, leaving one thread.
            Act.Undo(manager, add);
            Assert.Equal(1, Bar(manager, 0).ThreadInfoCounts);
            manager.Project.Dispose();
        }

        [Fact]
        public void CapacityOfOneBarRecomputesEveryRatio()
        {
            ProjectManager manager = TwoBarsTwoYarns();
            // Each bar's ratio is its consumption over the face's total consumption: 30 out of 30
            // gives 1, and the other bar's 0 out of 30 gives 0.
            Act.Do(manager, ATricotChange.TCAChangeCapacity(TCBarFace.Front, 0, new TCCapacityInfo { Consumption = 30 }));
            Assert.Equal(1f, Bar(manager, 0).CapacityInfo.Ratio);
            Assert.Equal(0f, Bar(manager, 1).CapacityInfo.Ratio);

            // The Ratio of 0.9 passed in is ignored. With 30 and 10, the ratios come out as 30/40
            // = 0.75 and 10/40 = 0.25.
            ATricotChange capacity = ATricotChange.TCAChangeCapacity(TCBarFace.Front, 1, new TCCapacityInfo { Consumption = 10, Ratio = 0.9f });
            Act.Do(manager, capacity);
            Assert.Equal(0.75f, Bar(manager, 0).CapacityInfo.Ratio);
            Assert.Equal(0.25f, Bar(manager, 1).CapacityInfo.Ratio);
            Assert.Equal(10f, Bar(manager, 1).CapacityInfo.Consumption);
            // A capacity change is not undoable.
            Assert.False(capacity.CanUndoAction(manager));

            Act.Do(manager, ATricotChange.TCAChangeCapacity(TCBarFace.Front, 0, new TCCapacityInfo { Consumption = 0, Ratio = 0.5f }));
            Act.Do(manager, ATricotChange.TCAChangeCapacity(TCBarFace.Front, 1, new TCCapacityInfo { Consumption = 0, Ratio = 0.5f }));
            // When all consumption is zero, the ratios are expected to be 0 rather than the result
            // of dividing by zero.
            Assert.Equal(0f, Bar(manager, 0).CapacityInfo.Ratio);

            Act.Do(manager, ATricotChange.TCAChangeCalc(TCBarFace.Front, 1, new TCCalcInfo { RunnerLength = 155.5f }));
            Assert.Equal(155.5f, Bar(manager, 1).CalcInfo.RunnerLength);
            manager.Project.Dispose();
        }

        [Fact]
        public void AutoCalculateAndCompleteNeedleChangesAndUndo()
        {
            ProjectManager manager = TwoBarsTwoYarns();
            // Complete needles are kept per face; undo puts the back face back to 0.
            ATricotChange needle = ATricotChange.TCAChangeCompNeedle(TCBarFace.Back, 8);
            Act.Do(manager, needle);
            Assert.Equal(8, manager.Project.GuideBars.CompleteNeedle_Back);
            Act.Undo(manager, needle);
            Assert.Equal(0, manager.Project.GuideBars.CompleteNeedle_Back);

            Act.Do(manager, ATricotChange.TCAChangeCompNeedle(TCBarFace.Front, 5));
            for (int i = 0; i < 2; i++)
                Act.Do(manager, ATricotChange.TCAAddThread(TCBarFace.Front, 0, i, new TCTricotThread()));
            for (int i = 0; i < 3; i++)
                Act.Do(manager, ATricotChange.TCAAddThread(TCBarFace.Front, 1, i, new TCTricotThread()));

            // Bar 0 has two threads and bar 1 has three. With auto-calculate on, the complete
            // needles below replace the manual front value of 5.
            ATricotChange auto = ATricotChange.TCAChangeAutoCalc(true);
            Act.Do(manager, auto);
            Assert.True(manager.Project.GuideBars.TricotAutoCalculate);
            Assert.Equal(6, manager.Project.GuideBars.CompleteNeedle_Front);
            Assert.Equal(1, manager.Project.GuideBars.CompleteNeedle_Pile);

            // Undo turns auto-calculate off and brings back the manual front value of 5.
            Act.Undo(manager, auto);
            Assert.False(manager.Project.GuideBars.TricotAutoCalculate);
            Assert.Equal(5, manager.Project.GuideBars.CompleteNeedle_Front);
            manager.Project.Dispose();
        }
    }
}
