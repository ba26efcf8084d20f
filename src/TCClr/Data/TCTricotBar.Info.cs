/*
 * Completes the tricot bar type with a constructor that fixes the bar type to Tricot, plus
 * capacity and calculation properties that forward to getter and setter methods.
 */
using TCClr.Data;

namespace TCClr.Data
{
    public partial class TCTricotBar : TCBar
    {
        public TCTricotBar(TCProject project, TCBarFace face, int index) : base(project, TCBarType.Tricot, face, index)
        {

        }

        public TCCapacityInfo CapacityInfo { get => GetCapacityInfo(); set => SetCapacityInfo(value); }
        public TCCalcInfo CalcInfo { get => GetTCCalcInfo(); set => SetTCCalcInfo(value); }


    }
}
