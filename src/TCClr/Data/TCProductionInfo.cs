/*
 * Value records that the production setters copy field by field into the core. Because they are
 * structs, they are copied on assignment, so editing a copy changes nothing in the project until
 * it is passed to a setter again.
 */
using System;

namespace TCClr.Data
{
    public struct TCMachineInfo
    {
        public String Name;
        public float Runtime;
        public float Efficiency;
        public int RPM;
        public int Quantity;
    }

    public struct TCFabric
    {
        /// <summary>
        /// In a default record the String fields are null and the numbers are 0.
        /// </summary>
        public String Name;
        public String Code;
        public String Department;
        public String Date;
        public float TestWeight;
        public float TestWidth;
        public float TestHeight;
        public float CutYard;
        public String Description;
    }

    public struct TCPaymentInfo
    {
        public String item01, item02, item03, item04, item05, item06, item07;
        public float value01, value02, value03, value04, value05, value06, value07;
        public float capa;
        public int machinecount;
        public float cmt_per_machine;
        public int workday_per_month;
        public float treatmentcost;
        public float exchangerate;
        public float polyloss, nylonloss, spanloss;
        public float polytreatmentloss, nylontreatmentloss, spantreatmentloss;
        public float rawloss, rawmargin;
        public float treatmentloss, treatmentmargin;
    }
}
