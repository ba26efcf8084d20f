/*
 * Copies the machine, fabric and payment records from their managed structs into the blocks inside
 * the project's native data. Each setter fetches the production block through NativeMethods, then
 * a pointer to its own part, and writes through that pointer, so the core sees each value as soon
 * as it is written. String fields go through SetString, which replaces the field's native string.
 * Numbers are plain assignments.
 */
using System;

namespace TCClr.Data
{
    /// <summary>
    /// The setters of TCProduction: each writes every field of the record into the core's block.
    /// Strings are handed over as a temporary native copy, which the core copies again.
    /// </summary>
    public partial class TCProduction
    {
        /// <summary>
        /// The temporary pointer text is valid only inside the using block, so AssignString must
        /// run there. AssignString stores its own copy, so nothing in the field points at the
        /// temporary once it is released.
        /// </summary>
        private static unsafe void SetString(char** field, String value)
        {
            char* text;
            using (new msclr.interop.UnicodeStringHandle(&text, value))
            {
                NativeMethods.AssignString(field, text);
            }
        }

        private void setMachineInfo(TCMachineInfo info)
        {
            unsafe
            {
                // This is a pointer into the project's block, not a copy, so it is usable only
                // while that block is alive and is fetched anew on each call.
                TCCore.MachineInfo* pTCMachineInfo = NativeMethods.GetMachineInfo(NativeMethods.GetProduction(mProject.GetProjectPtr()));

                SetString(&pTCMachineInfo->name, info.Name);
                pTCMachineInfo->runtime = info.Runtime;
                pTCMachineInfo->efficiency = info.Efficiency;
                pTCMachineInfo->rpm = info.RPM;
                pTCMachineInfo->quantity = info.Quantity;
            }
        }

        private void setFabricInfo(TCFabric fabric)
        {
            unsafe
            {
                TCCore.Fabric* pTCFabric = NativeMethods.GetFabric(NativeMethods.GetProduction(mProject.GetProjectPtr()));

                // Fields are written one at a time, so an exception in a later SetString leaves
                // the fields before it already changed.
                SetString(&pTCFabric->name, fabric.Name);
                SetString(&pTCFabric->code, fabric.Code);
                SetString(&pTCFabric->department, fabric.Department);
                SetString(&pTCFabric->date, fabric.Date);
                pTCFabric->testweight = fabric.TestWeight;
                pTCFabric->testwidth = fabric.TestWidth;
                pTCFabric->testheight = fabric.TestHeight;
                pTCFabric->cutyard = fabric.CutYard;
                SetString(&pTCFabric->description, fabric.Description);
            }
        }

        private void setPaymentInfo(TCPaymentInfo payment)
        {
            unsafe
            {
                TCCore.PaymentInfo* pTCPaymentinfo = NativeMethods.GetPaymentInfo(NativeMethods.GetProduction(mProject.GetProjectPtr()));

                SetString(&pTCPaymentinfo->item01, payment.item01);
                SetString(&pTCPaymentinfo->item02, payment.item02);
                SetString(&pTCPaymentinfo->item03, payment.item03);
                SetString(&pTCPaymentinfo->item04, payment.item04);
                SetString(&pTCPaymentinfo->item05, payment.item05);
                SetString(&pTCPaymentinfo->item06, payment.item06);
                SetString(&pTCPaymentinfo->item07, payment.item07);
                pTCPaymentinfo->value01 = payment.value01;
                pTCPaymentinfo->value02 = payment.value02;
                pTCPaymentinfo->value03 = payment.value03;
                pTCPaymentinfo->value04 = payment.value04;
                pTCPaymentinfo->value05 = payment.value05;
                pTCPaymentinfo->value06 = payment.value06;
                pTCPaymentinfo->value07 = payment.value07;
                pTCPaymentinfo->capa = payment.capa;
                pTCPaymentinfo->machinecount = payment.machinecount;
                pTCPaymentinfo->cmt_per_machine = payment.cmt_per_machine;
                pTCPaymentinfo->workday_per_month = payment.workday_per_month;
                pTCPaymentinfo->treatmentcost = payment.treatmentcost;
                pTCPaymentinfo->exchangerate = payment.exchangerate;
                pTCPaymentinfo->polyloss = payment.polyloss;
                pTCPaymentinfo->nylonloss = payment.nylonloss;
                pTCPaymentinfo->spanloss = payment.spanloss;
                pTCPaymentinfo->polytreatmentloss = payment.polytreatmentloss;
                pTCPaymentinfo->nylontreatmentloss = payment.nylontreatmentloss;
                pTCPaymentinfo->spantreatmentloss = payment.spantreatmentloss;
                pTCPaymentinfo->rawloss = payment.rawloss;
                pTCPaymentinfo->rawmargin = payment.rawmargin;
                pTCPaymentinfo->treatmentloss = payment.treatmentloss;
                pTCPaymentinfo->treatmentmargin = payment.treatmentmargin;
            }
        }
    }
}
