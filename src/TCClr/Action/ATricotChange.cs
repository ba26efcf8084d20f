/*
 * Describes one undoable edit to the guide bars as a command object. A static factory picks a
 * TricotChangeType and fills only the fields that type uses. That type then picks a branch in each
 * of CanDoAction, DoAction, CanUndoAction and UndoAction. DoAction saves the value it overwrites
 * in a prev field of the same instance before writing the new one, and UndoAction writes that
 * saved value back, so an instance must be done before it is undone. Thread data passes through
 * IsValidYarnIndex first, and an out-of-range yarn index is reset to 0.
 */
using System;
using System.Collections.Generic;
using TCClr.Data;
using TCClr.Manager;

namespace TCClr.Action
{
    public class ATricotChange : IAction
    {
        /// <summary>
        /// Face and Index together pick the tricot bar that most change types read through
        /// GetBarAs; AutoCalcChange uses neither in DoAction, and CompleteNeedleChange uses only
        /// Face.
        /// </summary>
        public TCBarFace Face;
        public int Index;
        public int Start;
        /// <summary>
        /// New complete-needle count, which DoAction writes to whichever of the three per-face
        /// counters Face selects.
        /// </summary>
        public int CompleteNeedle;
        public bool AutoCalculate;

        public String Description;

        /// <summary>
        /// Single thread value and its slot, used when IsInfoGroups is false; ThreadIndex is also
        /// the insert or remove position for ThreadListSizeChange.
        /// </summary>
        public TCTricotThread ThreadInfo;
        /// <summary>
        /// Slot-keyed thread values applied together when IsInfoGroups is true.
        /// </summary>
        public Dictionary<int, TCTricotThread> ThreadInfos;
        public int ThreadIndex;
        /// <summary>
        /// TCAAddThread and TCARemoveThread each set exactly one of these; with neither set,
        /// DoAction and UndoAction leave the thread list as it is.
        /// </summary>
        public bool IsThreadAdding;
        public bool IsThreadRemoving;

        /// <summary>
        /// Chooses between the ThreadInfos path and the ThreadInfo path in both DoAction and
        /// UndoAction.
        /// </summary>
        public bool IsInfoGroups; // 여러개에 한번에 같은 설정을 주입하는 것인가?

        /// <summary>
        /// Values overwritten by DoAction, kept on this instance for UndoAction; prevInt is shared
        /// by StartChange and CompleteNeedleChange, which works because an instance carries only
        /// one change type.
        /// </summary>
        public int prevInt;
        public bool prevBool;
        public String prevString;
        public TCTricotThread prevInfo;
        public Dictionary<int, TCTricotThread> prevInfos;
        /// <summary>
        /// DoAction applies Capacity and Calc without keeping the old value, and CanUndoAction
        /// returns false for both types.
        /// </summary>
        public TCCapacityInfo Capacity;
        public TCCalcInfo Calc;



        /// <summary>
        /// Builds a start-point change; the old point is captured only when DoAction runs.
        /// </summary>
        public static ATricotChange TCAChangeStart(TCBarFace face, int index, int start)
        {
            ATricotChange ev = new ATricotChange(TricotChangeType.StartChange);

            ev.Face = face;
            ev.Index = index;
            ev.Start = start;

            return ev;
        }

        /// <summary>
        /// Builds a change of the auto-calculate flag on the guide bars as a whole, so no bar has
        /// to exist.
        /// </summary>
        public static ATricotChange TCAChangeAutoCalc(bool autocalc)
        {
            ATricotChange ev = new ATricotChange(TricotChangeType.AutoCalcChange);

            ev.AutoCalculate = autocalc;

            return ev;
        }
        /// <summary>
        /// Takes no index: the count is stored per face in TCGuideBars, not on a bar, so
        /// CanDoAction does no bar lookup for it.
        /// </summary>
        public static ATricotChange TCAChangeCompNeedle(TCBarFace face, int count)
        {
            ATricotChange ev = new ATricotChange(TricotChangeType.CompleteNeedleChange);

            ev.CompleteNeedle = count;
            ev.Face = face;
            return ev;
        }
        public static ATricotChange TCASetDescription(TCBarFace face, int index, String str)
        {
            ATricotChange ev = new ATricotChange(TricotChangeType.DescriptionChange);

            ev.Face = face;
            ev.Index = index;
            ev.Description = str;

            return ev;
        }
        /// <summary>
        /// Replaces the thread at one slot, unlike TCAChangeThreadDatas, which replaces several
        /// slots within one action.
        /// </summary>
        public static ATricotChange TCAChangeThreadData(TCBarFace barface, int barindex, int threadindex, TCTricotThread thread)
        {
            ATricotChange ev = new ATricotChange(TricotChangeType.ThreadDataChange);

            ev.Face = barface;
            ev.Index = barindex;
            ev.IsInfoGroups = false;

            ev.ThreadIndex = threadindex;
            ev.ThreadInfo = thread;

            return ev;
        }
        /// <summary>
        /// The dictionary is kept, not copied; only keys that are valid slot numbers when DoAction
        /// runs take effect.
        /// </summary>
        public static ATricotChange TCAChangeThreadDatas(TCBarFace barface, int barindex, Dictionary<int, TCTricotThread> threads)
        {
            ATricotChange ev = new ATricotChange(TricotChangeType.ThreadDataChange);

            ev.Face = barface;
            ev.Index = barindex;
            ev.IsInfoGroups = true;

            ev.ThreadInfos = threads;

            return ev;
        }

        /// <summary>
        /// ThreadIndex is the position the new thread is inserted at, and the same position is
        /// removed again on undo.
        /// </summary>
        public static ATricotChange TCAAddThread(TCBarFace barface, int barindex, int threadindex, TCTricotThread thread)
        {
            ATricotChange ev = new ATricotChange(TricotChangeType.ThreadListSizeChange);

            ev.Face = barface;
            ev.Index = barindex;
            ev.ThreadIndex = threadindex;
            ev.ThreadInfo = thread;
            ev.IsThreadAdding = true;
            ev.IsThreadRemoving = false;

            return ev;
        }
        /// <summary>
        /// ThreadInfo stays null here. DoAction runs the yarn check only when adding.
        /// </summary>
        public static ATricotChange TCARemoveThread(TCBarFace barface, int barindex, int threadindex)
        {
            ATricotChange ev = new ATricotChange(TricotChangeType.ThreadListSizeChange);

            ev.Face = barface;
            ev.Index = barindex;
            ev.ThreadIndex = threadindex;
            ev.IsThreadAdding = false;
            ev.IsThreadRemoving = true;

            return ev;
        }


        /// <summary>
        /// The capacity is set on one bar and then SetEveryBarsCapacity runs over the guide bars;
        /// no earlier capacity is kept.
        /// </summary>
        public static ATricotChange TCAChangeCapacity(TCBarFace face, int index,
            TCCapacityInfo capacity)
        {
            ATricotChange ev = new ATricotChange(TricotChangeType.CapacityChange);

            ev.Face = face;
            ev.Index = index;
            ev.Capacity = capacity;

            return ev;
        }
        /// <summary>
        /// CanDoAction accepts this type without looking up the bar, so DoAction relies on Face and
        /// Index naming an existing tricot bar.
        /// </summary>
        public static ATricotChange TCAChangeCalc(TCBarFace face, int index, TCCalcInfo calc)
        {
            ATricotChange ev = new ATricotChange(TricotChangeType.CalcChange);

            ev.Face = face;
            ev.Index = index;
            ev.Calc = calc;

            return ev;
        }


        /// <summary>
        /// Fixed at construction; every method below branches on it.
        /// </summary>
        TricotChangeType mType;
        public ATricotChange(TricotChangeType eventtype)
        {
            mType = eventtype;
        }

        public TricotChangeType Eventtype
        {
            get
            {
                return mType;
            }
        }
        /// <summary>
        /// Returns false with no manager, or for a bar-bound type when GetBarAs finds no tricot bar
        /// at Face and Index; AutoCalcChange, CompleteNeedleChange and any type without a case here
        /// are accepted.
        /// </summary>
        public virtual bool CanDoAction(ProjectManager manager)
        {
            if (manager == null) return false;
            switch (mType)
            {
                case TricotChangeType.StartChange:
                    if (manager.Project.GuideBars.GetBarAs<TCTricotBar>(Face, Index) == null)
                        return false;
                    break;
                case TricotChangeType.AutoCalcChange:

                    break;

                case TricotChangeType.CompleteNeedleChange:

                    break;

                case TricotChangeType.DescriptionChange:
                    if (manager.Project.GuideBars.GetBarAs<TCTricotBar>(Face, Index) == null)
                        return false;
                    break;
                case TricotChangeType.ThreadDataChange:
                    if (manager.Project.GuideBars.GetBarAs<TCTricotBar>(Face, Index) == null)
                        return false;
                    break;
                case TricotChangeType.ThreadListSizeChange:
                    if (manager.Project.GuideBars.GetBarAs<TCTricotBar>(Face, Index) == null)
                        return false;
                    break;

                case TricotChangeType.CapacityChange:
                    if (manager.Project.GuideBars.GetBarAs<TCTricotBar>(Face, Index) == null)
                        return false;
                    break;
            }

            return true;
        }

        /// <summary>
        /// Dereferences the bar without a null check, so it expects the bar that CanDoAction looks
        /// up for most types to exist.
        /// </summary>
        public virtual void DoAction(ProjectManager manager)
        {
            switch (mType)
            {
                case TricotChangeType.StartChange:
                    TCTricotBar tricot = manager.Project.GuideBars.GetBarAs<TCTricotBar>(Face, Index);
                    prevInt = tricot.StartPoint;
                    tricot.StartPoint = Start;
                    break;
                case TricotChangeType.AutoCalcChange:
                    TCGuideBars bars = manager.Project.GuideBars;
                    prevBool = bars.TricotAutoCalculate;
                    bars.TricotAutoCalculate = AutoCalculate;
                    break;

                case TricotChangeType.CompleteNeedleChange:
                    TCGuideBars pbars = manager.Project.GuideBars;
                    // Face picks which per-face counter changes; any other face value changes
                    // nothing and leaves prevInt as it was.
                    switch (Face)
                    {
                        case TCBarFace.Front:
                            prevInt = pbars.CompleteNeedle_Front;
                            pbars.CompleteNeedle_Front = CompleteNeedle;
                            break;
                        case TCBarFace.Back:
                            prevInt = pbars.CompleteNeedle_Back;
                            pbars.CompleteNeedle_Back = CompleteNeedle;
                            break;
                        case TCBarFace.Pile:
                            prevInt = pbars.CompleteNeedle_Pile;
                            pbars.CompleteNeedle_Pile = CompleteNeedle;
                            break;
                        default:
                            break;
                    }
                    break;

                case TricotChangeType.DescriptionChange:
                    TCTricotBar descriptionBar = manager.Project.GuideBars.GetBarAs<TCTricotBar>(Face, Index);
                    prevString = descriptionBar.Description;

                    descriptionBar.Description = Description;
                    break;
                case TricotChangeType.ThreadDataChange:
                    TCTricotBar threadDataBar = manager.Project.GuideBars.GetBarAs<TCTricotBar>(Face, Index);

                    // Example: keys -1, 0 and 5 on a bar with 3 threads apply only slot 0, and
                    // prevInfos then holds only key 0, so undo restores exactly the slots that
                    // changed.
                    if (IsInfoGroups)
                    {
                        // A fresh map on each run, so a repeated DoAction replaces the saved
                        // values instead of adding to them.
                        prevInfos = new Dictionary<int, TCTricotThread>();
                        foreach (int i in ThreadInfos.Keys)
                        {
                            if (i >= 0 && i < threadDataBar.ThreadInfoCounts)
                            {
                                // Resetting YarnIndex writes to the caller's dictionary value, as
                                // TCTricotThread is a reference type.
                                TCTricotThread thread = ThreadInfos[i];
                                if (!IsValidYarnIndex(manager.Project, thread))
                                {
                                    thread.YarnIndex = 0;
                                }

                                // The old value is read before SetThreadInfo so that undo has
                                // something to put back.
                                prevInfos.Add(i, threadDataBar.GetThreadInfo(i));
                                threadDataBar.SetThreadInfo(i, thread);
                            }
                        }

                    }
                    else
                    {
                        if (!IsValidYarnIndex(manager.Project, ThreadInfo))
                        {
                            ThreadInfo.YarnIndex = 0;
                        }

                        prevInfo = threadDataBar.GetThreadInfo(ThreadIndex);

                        threadDataBar.SetThreadInfo(ThreadIndex, ThreadInfo);
                    }

                    break;

                case TricotChangeType.ThreadListSizeChange:
                    TCTricotBar threadListBar = manager.Project.GuideBars.GetBarAs<TCTricotBar>(Face, Index);

                    // Adding is tested first; a removal saves the thread so undo can reinsert it.
                    if (IsThreadAdding)
                    {
                        // Only an added thread carries ThreadInfo to check.
                        if (!IsValidYarnIndex(manager.Project, ThreadInfo))
                        {
                            ThreadInfo.YarnIndex = 0;
                        }
                        threadListBar.AddThreadInfo(ThreadIndex, ThreadInfo);

                    }
                    else if (IsThreadRemoving)
                    {
                        // Saved before removal because UndoAction reinserts this value with
                        // AddThreadInfo at the same index.
                        prevInfo = threadListBar.GetThreadInfo(ThreadIndex);
                        threadListBar.RemoveThreadInfo(ThreadIndex);
                    }
                    break;

                case TricotChangeType.CapacityChange:
                    TCTricotBar capacityBar =
                        manager.Project.GuideBars.GetBarAs<TCTricotBar>(Face, Index);
                    capacityBar.CapacityInfo = Capacity;

                    // Runs after this bar's capacity is set, so the pass over all bars sees the
                    // new value.
                    manager.Project.GuideBars.SetEveryBarsCapacity();

                    break;
                case TricotChangeType.CalcChange:
                    TCTricotBar calcBar =
                        manager.Project.GuideBars.GetBarAs<TCTricotBar>(Face, Index);
                    calcBar.CalcInfo = Calc;
                    break;
            }
        }
        /// <summary>
        /// Bar-bound types need the bar to still exist, the two guide-bar-wide types can always be
        /// undone, and CapacityChange, CalcChange and any other type fall through to false.
        /// </summary>
        public virtual bool CanUndoAction(ProjectManager manager)
        {
            if (manager == null) return false;
            switch (mType)
            {
                case TricotChangeType.StartChange:
                case TricotChangeType.DescriptionChange:
                case TricotChangeType.ThreadDataChange:
                case TricotChangeType.ThreadListSizeChange:

                    return manager.Project.GuideBars.GetBarAs<TCTricotBar>(Face, Index) != null;
                case TricotChangeType.AutoCalcChange:
                case TricotChangeType.CompleteNeedleChange:
                    return true;
            }

            return false;
        }

        public virtual void UndoAction(ProjectManager manager)
        {
            // Looked up for every type, but only StartChange and DescriptionChange dereference it.
            TCTricotBar tricot = manager.Project.GuideBars.GetBarAs<TCTricotBar>(Face, Index);
            switch (mType)
            {
                case TricotChangeType.StartChange:
                    tricot.StartPoint = prevInt;
                    break;
                case TricotChangeType.AutoCalcChange:
                    manager.Project.GuideBars.TricotAutoCalculate = prevBool;
                    break;

                case TricotChangeType.CompleteNeedleChange:
                    switch (Face)
                    {
                        case TCBarFace.Front:
                            manager.Project.GuideBars.CompleteNeedle_Front = prevInt;
                            break;
                        case TCBarFace.Back:
                            manager.Project.GuideBars.CompleteNeedle_Back = prevInt;
                            break;
                        case TCBarFace.Pile:
                            manager.Project.GuideBars.CompleteNeedle_Pile = prevInt;
                            break;
                        default:
                            break;
                    }
                    break;

                case TricotChangeType.DescriptionChange:
                    tricot.Description = prevString;
                    break;
                case TricotChangeType.ThreadDataChange:
                    TCTricotBar threadDataBar = manager.Project.GuideBars.GetBarAs<TCTricotBar>(Face, Index);
                    if (IsInfoGroups)
                    {
                        // Iterates the saved keys, not ThreadInfos, and checks the range again
                        // because the thread count may have changed since DoAction.
                        foreach (int i in prevInfos.Keys)
                        {
                            if (i >= 0 && i < threadDataBar.ThreadInfoCounts)
                            {
                                threadDataBar.SetThreadInfo(i, prevInfos[i]);
                            }
                        }
                    }
                    else
                    {
                        threadDataBar.SetThreadInfo(ThreadIndex, prevInfo);
                    }
                    break;
                case TricotChangeType.ThreadListSizeChange:
                    TCTricotBar threadListBar = manager.Project.GuideBars.GetBarAs<TCTricotBar>(Face, Index);
                    // Each branch inverts its DoAction branch: an added thread is removed, and a
                    // removed one is put back at its old index.
                    if (IsThreadAdding)
                    {
                        threadListBar.RemoveThreadInfo(ThreadIndex);
                    }
                    else if (IsThreadRemoving)
                    {
                        threadListBar.AddThreadInfo(ThreadIndex, prevInfo);
                    }
                    break;
            }
        }
        /// <summary>
        /// True for 0 up to YarnCount - 1; with YarnCount 4, an index of 4 or of -1 is invalid and
        /// the callers reset it to 0.
        /// </summary>
        bool IsValidYarnIndex(TCProject project, TCTricotThread info)
        {
            if (info.YarnIndex < 0 || info.YarnIndex >= project.Yarns.YarnCount)
                return false;
            return true;
        }
    }
}
