/*
 * The tricot members of a bar wrapper and the small records they pass in and out. Each member goes
 * through mBarPtr to the core's bar on every call, so no value is cached. The core stores each
 * thread as its yarn index alone, so TCTricotThread objects are built on each read and only their
 * YarnIndex is written back.
 */
using System;

namespace TCClr.Data
{
    /// <summary>
    /// A reference type: an action may hold null for it.
    /// </summary>
    public class TCTricotThread
    {
        public int YarnIndex;
    }

    public struct TCCapacityInfo
    {
        public float Consumption;
        public float Ratio;
    }

    public struct TCCalcInfo
    {
        public float RunnerLength;
    }

    /// <summary>
    /// Every member reads or writes the core's bar. Thread data is handed over as copies.
    /// </summary>
    public partial class TCTricotBar
    {
        public int ChainlinkIndex { get => mBarPtr.Bar.chainlink; set => mBarPtr.Bar.chainlink = value; }
        public int StartPoint { get => mBarPtr.Bar.start; set => mBarPtr.Bar.start = value; }
        public String Description { get => mBarPtr.Bar.description; set => mBarPtr.Bar.description = value; }

        public int ThreadInfoCounts => mBarPtr.Bar.threads.Count;

        /// <summary>
        /// Returns a new object on each call, so changing its YarnIndex changes the bar only after
        /// it is passed to SetThreadInfo.
        /// </summary>
        public TCTricotThread GetThreadInfo(int index)
        {
            return new TCTricotThread { YarnIndex = mBarPtr.Bar.threads[index] };
        }

        /// <summary>
        /// info must not be null, since its YarnIndex is read directly.
        /// </summary>
        public void SetThreadInfo(int index, TCTricotThread info)
        {
            mBarPtr.Bar.threads[index] = info.YarnIndex;
        }

        /// <summary>
        /// Later threads shift up by one, and index may equal ThreadInfoCounts to append. For
        /// example, inserting yarn 1 at index 1 into [0] gives [0, 1].
        /// </summary>
        public void AddThreadInfo(int index, TCTricotThread info)
        {
            mBarPtr.Bar.threads.Insert(index, info.YarnIndex);
        }

        public void RemoveThreadInfo(int index)
        {
            mBarPtr.Bar.threads.RemoveAt(index);
        }

        private TCCapacityInfo GetCapacityInfo()
        {
            TCCore.CapacityInfo capacity = mBarPtr.Bar.capacity;
            return new TCCapacityInfo { Consumption = capacity.consumption, Ratio = capacity.ratio };
        }

        private void SetCapacityInfo(TCCapacityInfo info)
        {
            mBarPtr.Bar.capacity = new TCCore.CapacityInfo { consumption = info.Consumption, ratio = info.Ratio };
        }

        private TCCalcInfo GetTCCalcInfo()
        {
            return new TCCalcInfo { RunnerLength = mBarPtr.Bar.calc.runnerLength };
        }

        private void SetTCCalcInfo(TCCalcInfo info)
        {
            mBarPtr.Bar.calc.runnerLength = info.RunnerLength;
        }
    }
}
