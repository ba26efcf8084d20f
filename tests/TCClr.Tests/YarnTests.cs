/*
 * Exercises the yarn list through the action layer: each test builds AYarnChange and related
 * actions, runs them with Act.Do or Act.Undo against a fresh Tricot ProjectManager, then reads
 * results back through TCYarns and the guide bars. The tests also cover how thread yarn indexes
 * react to yarn removal and how yarn indexes map to letter names.
 */
using TCClr.Action;
using TCClr.Data;
using TCClr.Manager;
using Xunit;

namespace TCClr.Tests
{
    public class YarnTests
    {
        [Fact]
        public void AddInsertAndSetEachPropertyWithUndo()
        {
            ProjectManager manager = new ProjectManager(TCProjectType.Tricot);
            TCYarns yarns = manager.Project.Yarns;
            Act.Do(manager, AYarnChange.TCAAddYarn());
            Act.Do(manager, AYarnChange.TCAAddYarn());
            Act.Do(manager, AYarnChange.TCASetName(0, "second"));
            // Inserting at 0 pushes the yarn named "second" to index 1, so index 2 is the second
            // yarn added above.
            Act.Do(manager, AYarnChange.TCAAddYarn(0));
            Assert.Equal(3, yarns.YarnCount);
            Assert.Null(yarns.GetYarn(0).Name);
            Assert.Equal("second", yarns.GetYarn(1).Name);
            // A freshly built add action that has not been run is expected to report that it
            // cannot be undone.
            Assert.False(AYarnChange.TCAAddYarn().CanUndoAction(manager));

            AYarnChange[] changes =
            {
                AYarnChange.TCASetName(2, "PET 75"),
                AYarnChange.TCASetMaker(2, "Maker"),
                AYarnChange.TCASetCode(2, "C-1"),
                AYarnChange.TCASetDate(2, "2026-12-14"),
                AYarnChange.TCASetInfo(2, new TCYarnInfo { Denier = 75, Filament = 36 }),
                AYarnChange.TCASetColor(2, new TCYarnColor { R = 10, G = 20, B = 30 }),
                AYarnChange.TCASetMaterial(2, TCYarnMaterial.Spandex),
                AYarnChange.TCASetType(2, TCYarnType.Treated),
            };
            foreach (AYarnChange change in changes)
                Act.Do(manager, change);
            TCYarn yarn = yarns.GetYarn(2);
            Assert.Equal("PET 75", yarn.Name);
            Assert.Equal("Maker", yarn.Maker);
            Assert.Equal("C-1", yarn.Code);
            Assert.Equal("2026-12-14", yarn.CommitDate);
            Assert.Equal(75f, yarn.YarnInfo.Denier);
            Assert.Equal(36, yarn.YarnInfo.Filament);
            Assert.Equal(new TCYarnColor { R = 10, G = 20, B = 30 }, yarn.YarnColor);
            Assert.Equal(TCYarnMaterial.Spandex, yarn.Material);
            Assert.Equal(TCYarnType.Treated, yarn.YarnType);

            // Undoing in the order applied works because each change touches a different property;
            // afterwards every field is back to its blank default.
            foreach (AYarnChange change in changes)
                Act.Undo(manager, change);
            Assert.Null(yarn.Name);
            Assert.Null(yarn.Maker);
            Assert.Null(yarn.Code);
            Assert.Null(yarn.CommitDate);
            Assert.Equal(default(TCYarnInfo), yarn.YarnInfo);
            Assert.Equal(default(TCYarnColor), yarn.YarnColor);
            Assert.Equal(TCYarnMaterial.Polyester, yarn.Material);
            Assert.Equal(TCYarnType.Raw, yarn.YarnType);
            manager.Project.Dispose();
        }

        [Fact]
        public void RemovingAYarnWithValidationResetsThreadsPastTheList()
        {
            ProjectManager manager = new ProjectManager(TCProjectType.Tricot);
            for (int i = 0; i < 3; i++)
                Act.Do(manager, AYarnChange.TCAAddYarn());
            Act.Do(manager, AGuideChange.TCAAddBar(TCBarFace.Back, 0, TCBarType.Tricot));
            Act.Do(manager, ATricotChange.TCAAddThread(TCBarFace.Back, 0, 0, new TCTricotThread { YarnIndex = 2 }));
            Act.Do(manager, ATricotChange.TCAAddThread(TCBarFace.Back, 0, 1, new TCTricotThread { YarnIndex = 1 }));

            // Thread 0 pointed at yarn 2, gone after removal with validation, so it resets to 0;
            // thread 1 at yarn 1 stays in range and is kept.
            Act.Do(manager, AYarnChange.TCARemoveYarn(2, true));
            Assert.Equal(2, manager.Project.Yarns.YarnCount);
            TCTricotBar bar = manager.Project.GuideBars.GetBarAs<TCTricotBar>(TCBarFace.Back, 0);
            Assert.Equal(0, bar.GetThreadInfo(0).YarnIndex);
            Assert.Equal(1, bar.GetThreadInfo(1).YarnIndex);

            // Without validation, thread 1 keeps index 1 although only yarn 0 remains.
            Act.Do(manager, AYarnChange.TCARemoveYarn(1, false));
            Assert.Equal(1, bar.GetThreadInfo(1).YarnIndex);
            manager.Project.Dispose();
        }

        [Fact]
        public void YarnColumnNames()
        {
            // Names run like spreadsheet columns: 26 single letters, then 676 two-letter names, so
            // 26 + 676 = 702 is "AAA".
            Assert.Equal("A", TCHelper.GetStringOfYarnIndex(0));
            Assert.Equal("AA", TCHelper.GetStringOfYarnIndex(26));
            Assert.Equal("AAA", TCHelper.GetStringOfYarnIndex(702));
            // Lower case is accepted: a=1, b=2 gives 1*26 + 2 - 1 = 27; a digit makes the string
            // invalid.
            Assert.Equal(27, TCHelper.GetIndexOfYarnString("ab"));
            Assert.Equal(-1, TCHelper.GetIndexOfYarnString("A1"));
            Assert.False(TCHelper.IsValidYarnString("A1"));
            Assert.True(TCHelper.IsValidYarnString("Zz"));
        }
    }
}
