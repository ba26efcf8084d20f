/*
 * Exposes the project's machine, fabric and payment information as managed values read from native
 * memory. Each getter asks NativeMethods for the production block of the project pointer, then for
 * the sub-structure inside it. It copies every field into a freshly created managed object,
 * converting embedded strings with Module1.ToManagedString. The returned objects are new
 * instances, so changing them has no effect on native memory by itself.
 */
using System.Linq;

namespace TCClr.Data
{
    using static TCProject;
    using static TCGuideBars;
    using static TCChainlinks;

    using TCClr.Action;
    using TCClr.Manager;

    /// <summary>
    /// Production control class received or passed from TCProject.
    /// (TCProject is a control class for receive Simulation, Context)
    ///  
    /// Acquire with Get function and pass to Project.
    /// </summary>
    public partial class TCProduction
    {
        /// <summary>
        /// Only the project is kept. The native pointers are looked up again on each access, so
        /// every read reflects the current native state.
        /// </summary>
        private TCProject mProject;

        public TCProduction(TCProject project)
        {
            mProject = project;
        }

        ///<summary>
        ///
        /// Get/Set MachineInfo
        /// 
        ///</summary>
        public TCMachineInfo MachineInfo { get => getMachineInfo(); set => setMachineInfo(value); }
        /// <summary>
        /// Every get rereads native memory and builds a new object, so two reads return separate
        /// instances.
        /// </summary>
        public TCFabric FabricInfo { get => getFabricInfo(); set => setFabricInfo(value); }
        public TCPaymentInfo PaymentInfo { get => getPaymentInfo(); set => setPaymentInfo(value); }

        private TCMachineInfo getMachineInfo()
        {
            unsafe
            {
                // This is a nested lookup: first the project's production block, then the machine
                // info within it.
                TCCore.MachineInfo* pTCMachineInfo = NativeMethods.GetMachineInfo(NativeMethods.GetProduction(mProject.GetProjectPtr()));

                // C# 구조체로 변환
                TCMachineInfo tcMachineInfo = new TCMachineInfo();

                // ToManagedString receives the address of the name field inside the native struct.
                tcMachineInfo.Name = Module1.ToManagedString(&pTCMachineInfo->name);
                tcMachineInfo.Runtime = pTCMachineInfo->runtime;
                tcMachineInfo.Efficiency = pTCMachineInfo->efficiency;
                tcMachineInfo.RPM = pTCMachineInfo->rpm;
                tcMachineInfo.Quantity = pTCMachineInfo->quantity;

                return tcMachineInfo;
            }
        }

        private TCFabric getFabricInfo()
        {
            unsafe
            {
                TCCore.Fabric* pTCFabric = NativeMethods.GetFabric(NativeMethods.GetProduction(mProject.GetProjectPtr()));

                // C# 구조체로 변환
                TCFabric tcFabric = new TCFabric();
                tcFabric.Name = Module1.ToManagedString(&pTCFabric->name);
                tcFabric.Code = Module1.ToManagedString(&pTCFabric->code);
                tcFabric.Department = Module1.ToManagedString(&pTCFabric->department);
                tcFabric.Date = Module1.ToManagedString(&pTCFabric->date);
                // Numeric fields are copied as they are, with no conversion or range check.
                tcFabric.TestWeight = pTCFabric->testweight;
                tcFabric.TestWidth = pTCFabric->testwidth;
                tcFabric.TestHeight = pTCFabric->testheight;
                tcFabric.CutYard = pTCFabric->cutyard;
                tcFabric.Description = Module1.ToManagedString(&pTCFabric->description);


                return tcFabric;
            }
        }

        private TCPaymentInfo getPaymentInfo()
        {
            unsafe
            {
                // Uses the same nested lookup as the other getters, going from the project pointer
                // to the production block to the payment info.
                TCCore.PaymentInfo* pTCPaymentinfo = NativeMethods.GetPaymentInfo(NativeMethods.GetProduction(mProject.GetProjectPtr()));

                TCPaymentInfo tcPaymentinfo = new TCPaymentInfo();

                // The seven item strings and seven values are copied pairwise by number, followed
                // by the capacity, cost, rate, loss and margin figures.
                tcPaymentinfo.item01 = Module1.ToManagedString(&pTCPaymentinfo->item01);
                tcPaymentinfo.item02 = Module1.ToManagedString(&pTCPaymentinfo->item02);
                tcPaymentinfo.item03 = Module1.ToManagedString(&pTCPaymentinfo->item03);
                tcPaymentinfo.item04 = Module1.ToManagedString(&pTCPaymentinfo->item04);
                tcPaymentinfo.item05 = Module1.ToManagedString(&pTCPaymentinfo->item05);
                tcPaymentinfo.item06 = Module1.ToManagedString(&pTCPaymentinfo->item06);
                tcPaymentinfo.item07 = Module1.ToManagedString(&pTCPaymentinfo->item07);
                tcPaymentinfo.value01 = pTCPaymentinfo->value01;
                tcPaymentinfo.value02 = pTCPaymentinfo->value02;
                tcPaymentinfo.value03 = pTCPaymentinfo->value03;
                tcPaymentinfo.value04 = pTCPaymentinfo->value04;
                tcPaymentinfo.value05 = pTCPaymentinfo->value05;
                tcPaymentinfo.value06 = pTCPaymentinfo->value06;
                tcPaymentinfo.value07 = pTCPaymentinfo->value07;
                tcPaymentinfo.capa = pTCPaymentinfo->capa;
                tcPaymentinfo.machinecount = pTCPaymentinfo->machinecount;
                tcPaymentinfo.cmt_per_machine = pTCPaymentinfo->cmt_per_machine;
                tcPaymentinfo.workday_per_month = pTCPaymentinfo->workday_per_month;
                tcPaymentinfo.treatmentcost = pTCPaymentinfo->treatmentcost;
                tcPaymentinfo.exchangerate = pTCPaymentinfo->exchangerate;
                tcPaymentinfo.polyloss = pTCPaymentinfo->polyloss;
                tcPaymentinfo.nylonloss = pTCPaymentinfo->nylonloss;
                tcPaymentinfo.spanloss = pTCPaymentinfo->spanloss;
                tcPaymentinfo.polytreatmentloss = pTCPaymentinfo->polytreatmentloss;
                tcPaymentinfo.nylontreatmentloss = pTCPaymentinfo->nylontreatmentloss;
                tcPaymentinfo.spantreatmentloss = pTCPaymentinfo->spantreatmentloss;
                tcPaymentinfo.rawloss = pTCPaymentinfo->rawloss;
                tcPaymentinfo.rawmargin = pTCPaymentinfo->rawmargin;
                tcPaymentinfo.treatmentloss = pTCPaymentinfo->treatmentloss;
                tcPaymentinfo.treatmentmargin = pTCPaymentinfo->treatmentmargin;

                return tcPaymentinfo;
            }
        }
    }
}
