/*
 * Tests how guide bars are added, removed and counted per face, how tricot bars get and lose their
 * chainlinks, how bar and face names are built, and how lapping notation is parsed into chainlink
 * courses. Out-of-range indices and counts are expected to be accepted as no-ops where an action
 * is involved, and to give null where a bar is read.
 */
using System;
using TCClr.Action;
using TCClr.Data;
using TCClr.Manager;
using Xunit;

namespace TCClr.Tests
{
    public class GuideBarTests
    {
        [Fact]
        public void SetBarCountGivesEachTricotBarItsOwnChainlinkAndRemovesThem()
        {
            ProjectManager manager = new ProjectManager(TCProjectType.Tricot);
            TCProject project = manager.Project;

            // Growing the front face to three tricot bars should give each bar a chainlink of its
            // own.
            Act.Do(manager, AGuideChange.TCASetBarCountTo(TCBarFace.Front, 3, TCBarType.Tricot));
            Assert.Equal(3, project.GuideBars.GetBarCount(TCBarFace.Front));
            int[] chainlinks = new int[3];
            for (int i = 0; i < 3; i++)
            {
                TCTricotBar bar = project.GuideBars.GetBarAs<TCTricotBar>(TCBarFace.Front, i);
                Assert.Equal(TCBarType.Tricot, bar.BType);
                chainlinks[i] = bar.ChainlinkIndex;
            }
            // Three distinct indices in the set means no two bars share a chainlink.
            Assert.Equal(3, new System.Collections.Generic.HashSet<int>(chainlinks).Count);

            // Shrinking to one bar keeps the first bar and its chainlink; the chainlinks of the
            // removed bars then read as null.
            Act.Do(manager, AGuideChange.TCASetBarCountTo(TCBarFace.Front, 1, TCBarType.Tricot));
            Assert.Equal(1, project.GuideBars.GetBarCount(TCBarFace.Front));
            Assert.NotNull(project.Chainlinks.GetChainlink(chainlinks[0]));
            Assert.Null(project.Chainlinks.GetChainlink(chainlinks[1]));
            Assert.Null(project.Chainlinks.GetChainlink(chainlinks[2]));

            // A negative count still passes CanDoAction, so Act accepts it, but it leaves the bar
            // count at 1.
            Act.Do(manager, AGuideChange.TCASetBarCountTo(TCBarFace.Front, -1, TCBarType.Tricot));
            Assert.Equal(1, project.GuideBars.GetBarCount(TCBarFace.Front));
            // Setting a bar count is not undoable, whatever the count.
            Assert.False(AGuideChange.TCASetBarCountTo(TCBarFace.Front, 1, TCBarType.Tricot).CanUndoAction(manager));
            project.Dispose();
        }

        [Fact]
        public void AddAndRemoveOneBarKeepTheOtherBarsLapping()
        {
            ProjectManager manager = new ProjectManager(TCProjectType.Tricot);
            TCProject project = manager.Project;
            Act.Do(manager, AGuideChange.TCAAddBar(TCBarFace.Front, 0, TCBarType.Tricot));
            Act.Do(manager, AGuideChange.TCAAddBar(TCBarFace.Front, 1, TCBarType.Tricot));
            TCTricotBar second = project.GuideBars.GetBarAs<TCTricotBar>(TCBarFace.Front, 1);
            // The second bar gets two courses, 2-3 and 1-0, so the test can see whether they
            // survive the first bar's removal.
            TCHelper.SetLappingFromString(project.Chainlinks.GetChainlink(second.ChainlinkIndex), "2-3/1-0//");

            // Index 5 is past the two bars; the removal is still allowed and changes nothing.
            Act.Do(manager, AGuideChange.TCARemoveBar(TCBarFace.Front, 5));
            Assert.Equal(2, project.GuideBars.GetBarCount(TCBarFace.Front));

            // Removing bar 0 moves the second bar to index 0, and its chainlink keeps both courses
            // in order.
            Act.Do(manager, AGuideChange.TCARemoveBar(TCBarFace.Front, 0));
            Assert.Equal(1, project.GuideBars.GetBarCount(TCBarFace.Front));
            TCTricotBar moved = project.GuideBars.GetBarAs<TCTricotBar>(TCBarFace.Front, 0);
            TCChainlink chain = project.Chainlinks.GetChainlink(moved.ChainlinkIndex);
            Assert.Equal(2, chain.CourseCount);
            Assert.Equal((2, 3), chain.GetCourse(0));
            Assert.Equal((1, 0), chain.GetCourse(1));
            project.Dispose();
        }

        [Fact]
        public void OtherBarTypesAreRaschelBarsWithoutChainlink()
        {
            ProjectManager manager = new ProjectManager(TCProjectType.Raschel);
            TCGuideBars bars = manager.Project.GuideBars;
            Act.Do(manager, AGuideChange.TCAAddBar(TCBarFace.Back, 0, TCBarType.Pile));

            // A Pile bar is expected to be a TCRaschelBar, so asking for it as a tricot bar gives
            // null instead of throwing.
            Assert.IsType<TCRaschelBar>(bars.GetBar(TCBarFace.Back, 0));
            Assert.Null(bars.GetBarAs<TCTricotBar>(TCBarFace.Back, 0));
            // Indices past either end of the face give null rather than an exception.
            Assert.Null(bars.GetBar(TCBarFace.Back, 1));
            Assert.Null(bars.GetBar(TCBarFace.Back, -1));
            Act.Do(manager, AGuideChange.TCARemoveBar(TCBarFace.Back, 0));
            Assert.Equal(0, bars.GetBarCount(TCBarFace.Back));
            manager.Project.Dispose();
        }

        [Fact]
        public void BarAndFaceNames()
        {
            TCProject project = new TCProject(TCProjectType.Tricot);
            for (int i = 0; i < 4; i++)
                project.GuideBars.AddBar(TCBarFace.Pile, i, TCBarType.Pile);
            project.GuideBars.AddBar(TCBarFace.Front, 0, TCBarType.Tricot);

            // Expected names are given literally. For a face with no bar at the index, the plain
            // form gives NaN and the typed form gives nan.
            Assert.Equal("Pile 2", TCHelper.GetNameOfBar(project, TCBarFace.Pile, 3));
            Assert.Equal("Front 1", TCHelper.GetNameOfBar(project, TCBarFace.Front, 0));
            Assert.Equal("NaN", TCHelper.GetNameOfBar(project, TCBarFace.Back, 0));
            Assert.Equal("Pile : GB (4)", TCHelper.GetNameOfBarWithType(project, TCBarFace.Pile, 0, 4));
            Assert.Equal("nan", TCHelper.GetNameOfBarWithType(project, TCBarFace.Back, 0, 1));
            Assert.Equal("Back", TCHelper.GetNameOfBarFace(project, TCBarFace.Back));
            project.Dispose();
        }

        [Fact]
        public void LappingFromNotation()
        {
            TCProject project = new TCProject(TCProjectType.Tricot);
            TCChainlink chain = project.Chainlinks.GetChainlink(project.Chainlinks.AddChainlink());

            // Courses are separated by a single slash and the lapping ends with a double slash;
            // each course holds two numbers joined by a dash.
            TCHelper.SetLappingFromString(chain, "1-0/1-2//");
            Assert.Equal(2, chain.CourseCount);
            Assert.Equal((1, 0), chain.GetCourse(0));
            Assert.Equal((1, 2), chain.GetCourse(1));

            // A course with three numbers, or one with a non-digit, throws FormatException.
            Assert.Throws<FormatException>(() => TCHelper.SetLappingFromString(chain, "3-4/1-0-2//"));
            Assert.Throws<FormatException>(() => TCHelper.SetLappingFromString(chain, "3-4/a-1//"));
            // Although 3-4 would parse, the failed calls leave the chainlink exactly as it was, so
            // a bad string never applies only in part.
            Assert.Equal(2, chain.CourseCount);
            Assert.Equal((1, 0), chain.GetCourse(0));
            project.Dispose();
        }
    }
}
