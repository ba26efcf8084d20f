using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace TCClr.Data
{
    public enum TCBarFace
    {
        Front,
        Pile,
        Back
    }

    public enum TCBarType
    {
        Tricot,
        Raschel,
        Pile,
        Jacquard,
        Group
    }

    /// <summary>
    /// The project's guide bars of each face and their shared tricot settings, read and written
    /// in the core on each access.
    /// </summary>
    public class TCGuideBars
    {
        private TCProject mProject;

        public TCGuideBars(TCProject project)
        {
            mProject = project;
        }

        private unsafe List<TCCore.BarData> GetCoreBars(TCBarFace face)
        {
            return NativeMethods.GetGuideBars(mProject.GetProjectPtr(), face);
        }

        public int GetBarCount(TCBarFace face)
        {
            return GetCoreBars(face).Count;
        }

        /// <summary>
        /// Inserts a new bar of the given type at index and returns that index.
        /// </summary>
        public int AddBar(TCBarFace face, int index, TCBarType type)
        {
            GetCoreBars(face).Insert(index, new TCCore.BarData(Module1.ConvertEnum(type)));
            return index;
        }

        public void RemoveBar(TCBarFace face, int index)
        {
            GetCoreBars(face).RemoveAt(index);
        }

        /// <summary>
        /// A new wrapper of the bar, TCTricotBar for a tricot bar and TCRaschelBar for any other
        /// type, or null where the face has no bar at index.
        /// </summary>
        public TCBar GetBar(TCBarFace face, int index)
        {
            if (index < 0 || index >= GetBarCount(face))
                return null;
            if (GetCoreBars(face)[index].type == TCCore.BarType.Tricot)
                return new TCTricotBar(mProject, face, index);
            return new TCRaschelBar(mProject, face, index);
        }

        public T GetBarAs<T>(TCBarFace face, int index) where T : TCBar
        {
            return GetBar(face, index) as T;
        }

        private unsafe TCCore.TricotCommonData* Common => NativeMethods.GetTricotCommonData(mProject.GetProjectPtr());

        public unsafe bool TricotAutoCalculate
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => Common->autoCalculate;
            set => Common->autoCalculate = value;
        }

        public int CompleteNeedle_Front { get => GetCompleteNeedle(TCBarFace.Front); set => SetCompleteNeedle(TCBarFace.Front, value); }
        public int CompleteNeedle_Pile { get => GetCompleteNeedle(TCBarFace.Pile); set => SetCompleteNeedle(TCBarFace.Pile, value); }
        public int CompleteNeedle_Back { get => GetCompleteNeedle(TCBarFace.Back); set => SetCompleteNeedle(TCBarFace.Back, value); }

        /// <summary>
        /// While TricotAutoCalculate is on, the least common multiple of the thread counts of the
        /// face's tricot bars; otherwise the value set.
        /// </summary>
        private unsafe int GetCompleteNeedle(TCBarFace face)
        {
            if (!TricotAutoCalculate)
                return Common->completeNeedle[(int)NativeMethods.ToCoreBarFace(face)];

            int needle = 1;
            foreach (TCCore.BarData bar in GetCoreBars(face).Where(b => b.type == TCCore.BarType.Tricot))
                needle = Module1.LeastCommonMultiple(needle, bar.threads.Count);
            return needle;
        }

        private unsafe void SetCompleteNeedle(TCBarFace face, int value)
        {
            Common->completeNeedle[(int)NativeMethods.ToCoreBarFace(face)] = value;
        }

        /// <summary>
        /// Sets each tricot bar's capacity ratio to its share of the consumption of all tricot
        /// bars, or 0 where they consume nothing.
        /// </summary>
        public unsafe void SetEveryBarsCapacity()
        {
            List<TCCore.BarData> tricots = NativeMethods.GetLists(mProject.GetProjectPtr()).bars
                .SelectMany(bars => bars).Where(b => b.type == TCCore.BarType.Tricot).ToList();
            float sum = tricots.Sum(b => b.capacity.consumption);
            foreach (TCCore.BarData bar in tricots)
                bar.capacity.ratio = (sum == 0) ? 0 : bar.capacity.consumption / sum;
        }
    }
}
