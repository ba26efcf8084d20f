/*
 * Implements IAction for adding, removing or resizing the guide bars on one face while keeping
 * tricot bars paired with chainlinks. The two flags select the mode: IsAdd alone inserts a bar at
 * Index, IsRemove alone deletes the bar at Index, and both together grow or shrink the face to
 * Count bars. Adding a tricot bar creates a chainlink and stores its index on the bar, and
 * removing one deletes that chainlink before the bar. Undo is refused, so these changes cannot be
 * reversed through it.
 */
using System;
using System.ComponentModel.Design;


namespace TCClr.Action
{
    using static TCClr.Data.TCProject;
    using static TCClr.Data.TCGuideBars;
    using static TCClr.Data.TCChainlinks;
    using System.Runtime.InteropServices;
    using static TCClr.Data.TCChainlink;

    using TCClr.Data;
    using TCClr.Manager;
    public class AGuideChange : IAction
    {

        private GuideChangeType mType;
        /// <summary>
        /// IsAdd and IsRemove together encode the mode used by DoAction. With both false, DoAction
        /// does nothing.
        /// </summary>
        public bool IsAdd = false;
        public bool IsRemove = false;
        public TCBarFace Face;
        public int Count;
        public int Index;
        public TCBarType BType;
        public static AGuideChange TCAAddBar(TCBarFace face, int index, TCBarType type)
        {
            AGuideChange action = new AGuideChange(GuideChangeType.CountChange);
            action.IsAdd = true;
            action.IsRemove = false;
            action.Face = face;
            action.Index = index;
            action.BType = type;
            return action;
        }
        public static AGuideChange TCARemoveBar(TCBarFace face, int index)
        {
            AGuideChange action = new AGuideChange(GuideChangeType.CountChange);
            action.IsAdd = false;
            action.IsRemove = true;
            action.Face = face;
            action.Index = index;
            return action;
        }
        /// <summary>
        /// Count is the target number of bars, and BType is used for every bar added while growing.
        /// </summary>
        public static AGuideChange TCASetBarCountTo(TCBarFace face, int count, TCBarType type)
        {
            AGuideChange action = new AGuideChange(GuideChangeType.CountChange);
            action.IsAdd = true;
            action.IsRemove = true;
            action.Face = face;
            action.Count = count;
            action.BType = type;
            return action;
        }

        public AGuideChange(GuideChangeType eventtype)
        {
            mType = eventtype;
        }

        public GuideChangeType Eventtype { get { return mType; } }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CanDoAction(ProjectManager manager)
        {
            // manager가 유효한지 확인
            return manager != null;
        }

        public virtual void DoAction(ProjectManager manager)
        {
            TCProject project = manager.Project;

            switch (mType)
            {
                case GuideChangeType.CountChange:
                    {
                        if (IsAdd && IsRemove)
                        {
                            // A negative Count is ignored, and the face is left unchanged.
                            if (Count >= 0)
                            {
                                int nowBarCount = project.GuideBars.GetBarCount(Face);
                                int targetBarCount = Count;

                                // Example: with 2 bars and Count 5, bars are added at indices 2, 3
                                // and 4. With 5 bars and Count 2, indices 4, 3 and 2 are removed.
                                if (nowBarCount < targetBarCount)
                                {
                                    // 증가
                                    for (int i = nowBarCount; i < Count; ++i)
                                    {
                                        AddBar(project, Face, i, BType);
                                    }
                                }
                                else if (nowBarCount > targetBarCount)
                                {
                                    // 감소
                                    for (int i = nowBarCount - 1; i >= targetBarCount; --i)
                                    {
                                        // Counting down means i is always the last bar at that
                                        // moment, so each call stays within RemoveBar's range
                                        // check.
                                        RemoveBar(project, Face, i);
                                    }
                                }
                            }
                        }
                        else if (IsAdd && !IsRemove)
                        {
                            AddBar(project, Face, Index, BType);
                        }
                        else if (!IsAdd && IsRemove)
                        {
                            RemoveBar(project, Face, Index);
                        }
                    }
                    break;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CanUndoAction(ProjectManager manager)
        {
            return false;
        }

        public virtual void UndoAction(ProjectManager manager)
        {

        }

        [return: MarshalAs(UnmanagedType.U1)]
        private bool AddBar(TCProject project, TCBarFace face, int index, TCBarType btype)
        {
            bool success = true;
            TCGuideBars guidebars = project.GuideBars;

            int ind = guidebars.AddBar(face, index, btype);

            // A chainlink is created and attached only for tricot bars. It is attached through
            // ind, the index the guide bars report, rather than the requested index.
            if (BType == TCBarType.Tricot)
            {
                TCTricotBar bar = guidebars.GetBarAs<TCTricotBar>(face, ind);
                int chainlinkIndex = project.Chainlinks.AddChainlink();
                bar.ChainlinkIndex = chainlinkIndex;
            }
            return success;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        private bool RemoveBar(TCProject project, TCBarFace face, int index)
        {
            bool success = false;
            TCGuideBars guidebars = project.GuideBars;

            // An out-of-range index, including a negative one, makes this a no-op that returns
            // false.
            if (index >= 0 && index < guidebars.GetBarCount(face))
            {
                //실 먼저 삭제
                if (guidebars.GetBar(face, index).BType == TCBarType.Tricot)
                {
                    // The chainlink index is read while the bar still exists, because after
                    // guidebars.RemoveBar the bar can no longer be fetched.
                    TCTricotBar bar = guidebars.GetBarAs<TCTricotBar>(face, index);
                    project.Chainlinks.RemoveChainlink(bar.ChainlinkIndex);
                }

                guidebars.RemoveBar(face, index);
                success = true;
            }

            return success;
        }
    }
}
