/*
 * Checks that fabric, machine and payment records set through actions read back equal to what was
 * set. The records include empty strings, a 5000-character string and non-ASCII text. The test
 * also checks that a shorter string can replace a longer one, that these actions cannot be undone,
 * and that two managers keep separate production data.
 */
using TCClr.Action;
using TCClr.Data;
using TCClr.Manager;
using Xunit;

namespace TCClr.Tests
{
    public class ProductionTests
    {
        [Fact]
        public void FabricMachineAndPaymentReadBack()
        {
            ProjectManager manager = new ProjectManager(TCProjectType.Tricot);
            // A 5000-character text goes into Department and item07 to check that long strings are
            // stored and read back whole.
            string longText = new string('x', 5000);
            TCFabric fabric = new TCFabric
            {
                Name = "Mesh", Code = "", Department = longText, Date = "2026-12-14", Description = "원단",
                TestWeight = 1.5f, TestWidth = 2.5f, TestHeight = 3.5f, CutYard = 4.5f,
            };
            TCMachineInfo machine = new TCMachineInfo { Name = "HKS", Runtime = 22.5f, Efficiency = 0.85f, RPM = 1800, Quantity = 4 };
            TCPaymentInfo payment = new TCPaymentInfo
            {
                item01 = "a", item02 = "b", item03 = "", item04 = "d", item05 = "e", item06 = "f", item07 = longText,
                value01 = 1, value02 = 2, value03 = 3, value04 = 4, value05 = 5, value06 = 6, value07 = 7,
                capa = 8, machinecount = 9, cmt_per_machine = 10, workday_per_month = 11, treatmentcost = 12,
                exchangerate = 13, polyloss = 14, nylonloss = 15, spanloss = 16, polytreatmentloss = 17,
                nylontreatmentloss = 18, spantreatmentloss = 19, rawloss = 20, rawmargin = 21,
                treatmentloss = 22, treatmentmargin = 23,
            };

            AProductionChange[] changes =
            {
                AProductionChange.TCASetFabric(fabric),
                AProductionChange.TCASetMachine(machine),
                AProductionChange.TCASetPayment(payment),
            };
            foreach (AProductionChange change in changes)
            {
                Act.Do(manager, change);
                // Production changes are applied but are not undoable.
                Assert.False(change.CanUndoAction(manager));
            }

            TCProduction production = manager.Project.Production;
            Assert.Equal(fabric, production.FabricInfo);
            Assert.Equal(machine, production.MachineInfo);
            Assert.Equal(payment, production.PaymentInfo);

            // Writing a shorter department after the long one must replace the stored text, not
            // leave any of the old one behind.
            fabric.Department = "short";
            Act.Do(manager, AProductionChange.TCASetFabric(fabric));
            Assert.Equal("short", production.FabricInfo.Department);

            // A second manager's machine change must not show up in the first manager's project.
            ProjectManager other = new ProjectManager(TCProjectType.Tricot);
            Act.Do(other, AProductionChange.TCASetMachine(new TCMachineInfo { Name = "other", RPM = 1 }));
            Assert.Equal(machine, manager.Project.Production.MachineInfo);
            Assert.Equal("other", other.Project.Production.MachineInfo.Name);
            // Each manager's project is disposed on its own.
            manager.Project.Dispose();
            other.Project.Dispose();
        }
    }
}
