/*
 * Implements IAction as an undoable change of the selected bar. The static factory builds a
 * BarSelect action that holds the face and index to select. DoAction saves the manager context's
 * current SelectedFace and SelectedIndex into prevFace and prevInt, then writes the new pair, and
 * UndoAction writes the saved pair back. The saved values exist only after DoAction has run on the
 * same instance, so undo must follow a do.
 */
using System;
namespace TCClr.Action
{
    using static TCClr.Data.TCProject;
    using static TCClr.Data.TCGuideBars;
    using static TCClr.Data.TCChainlinks;
    using System.Runtime.InteropServices;
    using TCClr.Data;
    using TCClr.Manager;

    public class AContextChange : IAction
    {

        public TCBarFace BarSelectFace;
        public int BarSelectIndex;
        private ContextChangeType mType;

        public TCBarFace prevFace;
        public int prevInt;

        /// <summary>
        /// Example: TCASelectBar(TCBarFace.Back, 2) makes an action whose DoAction sets
        /// Context.SelectedFace to Back and SelectedIndex to 2.
        /// </summary>
        public static AContextChange TCASelectBar(TCBarFace face, int index)
        {
            AContextChange action = new AContextChange(ContextChangeType.BarSelect);
            action.BarSelectFace = face;
            action.BarSelectIndex = index;
            return action;
        }

        public AContextChange(ContextChangeType eventtype)
        {
            mType = eventtype;
        }

        public ContextChangeType Eventtype { get { return mType; } }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CanDoAction(ProjectManager manager)
        {
            // manager가 유효한지 확인
            return manager != null;
        }

        public virtual void DoAction(ProjectManager manager)
        {
            // Only BarSelect has a case, so any other type changes nothing and leaves prevFace and
            // prevInt at their defaults.
            switch (mType)
            {

                case ContextChangeType.BarSelect:
                    {
                        // The old selection must be captured before it is overwritten. Without
                        // this step UndoAction would restore default values instead of the
                        // previous selection.
                        prevFace = manager.Context.SelectedFace;
                        prevInt = manager.Context.SelectedIndex;

                        manager.Context.SelectedFace = BarSelectFace;
                        manager.Context.SelectedIndex = BarSelectIndex;

                        break;
                    }
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CanUndoAction(ProjectManager manager)
        {
            // 만약 ContextChangeType == BarSelect라면 undo가 가능

            if (manager == null)
            {
                return false;
            }

            if (mType == ContextChangeType.BarSelect)
            {
                return true;
            }
            else
            {
                return false;
            }
            

        }

        public virtual void UndoAction(ProjectManager manager)
        {

            switch (mType)
            {
                case ContextChangeType.BarSelect:
                    {
                        manager.Context.SelectedFace = prevFace;
                        manager.Context.SelectedIndex = prevInt;
                        break;
                    }
            }
        }

        public override String ToString()
        {
            // Yields, for example, "BarSelect : Face : Front, Index : 3". Any other type prints
            // only the type name and the separator.
            String str = "";
            str += mType + " : ";
            if (mType == ContextChangeType.BarSelect)
            {
                str += "Face : " + BarSelectFace + ", ";
                str += "Index : " + BarSelectIndex;
            }
            return str;
        }
    }
}
