/*
 * Implements IAction for the simulation-environment settings zoom, width, CPC and fuzz, reached
 * through manager.Project.SimEnvironment. Each factory makes an action of one ASimEnvChangeType
 * that holds the single new value. DoAction saves the current value through the matching getter
 * and then calls the setter, and UndoAction passes the saved value back to that setter. Fuzz is
 * saved in m_prevInt while the three float settings share m_prevFloat, so undo relies on DoAction
 * having run on the same instance.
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

    public class ASimEnvChange : IAction
    {
        ASimEnvChangeType m_Type;
        float m_fWidth;
        float m_fZoom;
        float m_fCPC;
        /// <summary>
        /// Fuzz is held as a float although the factory takes an int and DoAction casts it back.
        /// Integers up to 2^24 in magnitude survive this round trip unchanged.
        /// </summary>
        float m_nFuzz;
        int m_prevInt;
        float m_prevFloat;

        public static ASimEnvChange TCAChangeWidth(float fWidth)
        {
            ASimEnvChange action = new ASimEnvChange(ASimEnvChangeType.WidthChange);
            action.m_fWidth = fWidth;
            return action;
        }
        public static ASimEnvChange TCAChangeZoom(float fZoom)
        {
            ASimEnvChange action = new ASimEnvChange(ASimEnvChangeType.ZoomChange);
            action.m_fZoom = fZoom;
            return action;
        }
        public static ASimEnvChange TCAChangeCPC(float fCPC)
        {
            ASimEnvChange action = new ASimEnvChange(ASimEnvChangeType.CPCChange);
            action.m_fCPC = fCPC;
            return action;
        }
        /// <summary>
        /// Example: TCAChangeFuzz(3) stores 3f, and DoAction later calls SetFuzz(3).
        /// </summary>
        public static ASimEnvChange TCAChangeFuzz(int nFuzz)
        {
            ASimEnvChange action = new ASimEnvChange(ASimEnvChangeType.FuzzChange);
            action.m_nFuzz = nFuzz;
            return action;
        }


        public ASimEnvChange(ASimEnvChangeType eventtype)
        {
            m_Type = eventtype;
        }

        public ASimEnvChangeType Eventtype { get { return m_Type; } }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CanDoAction(ProjectManager manager)
        {
            // manager가 유효한지 확인
            return manager != null;
        }

        public virtual void DoAction(ProjectManager manager)
        {
            switch (m_Type)
            {
                case ASimEnvChangeType.ZoomChange:
                    // Order matters here: the old zoom must be read before SetZoom, or undo would
                    // restore the new value.
                    m_prevFloat = manager.Project.SimEnvironment.GetZoom();
                    manager.Project.SimEnvironment.SetZoom(m_fZoom);
                    break;
                case ASimEnvChangeType.WidthChange:
                    m_prevFloat = manager.Project.SimEnvironment.GetWidth();
                    manager.Project.SimEnvironment.SetWidth(m_fWidth);
                    break;
                case ASimEnvChangeType.CPCChange:
                    m_prevFloat = manager.Project.SimEnvironment.GetCPC();
                    manager.Project.SimEnvironment.SetCPC(m_fCPC);
                    break;
                case ASimEnvChangeType.FuzzChange:
                    m_prevInt = manager.Project.SimEnvironment.GetFuzz();
                    manager.Project.SimEnvironment.SetFuzz((int)m_nFuzz);
                    break;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CanUndoAction(ProjectManager manager)
        {
            if (manager == null)
            {
                return false;
            }

            // All four defined types are undoable when the manager is not null. Any other value
            // falls through to false.
            switch (m_Type)
            {
                case ASimEnvChangeType.ZoomChange:
                case ASimEnvChangeType.WidthChange:
                case ASimEnvChangeType.CPCChange:
                case ASimEnvChangeType.FuzzChange:
                    return true;
            }

            return false;
        }

        public virtual void UndoAction(ProjectManager manager)
        {
            switch (m_Type)
            {
                case ASimEnvChangeType.ZoomChange:
                    manager.Project.SimEnvironment.SetZoom(m_prevFloat);
                    break;
                case ASimEnvChangeType.WidthChange:
                    manager.Project.SimEnvironment.SetWidth(m_prevFloat);
                    break;
                case ASimEnvChangeType.CPCChange:
                    manager.Project.SimEnvironment.SetCPC(m_prevFloat);
                    break;
                case ASimEnvChangeType.FuzzChange:
                    manager.Project.SimEnvironment.SetFuzz(m_prevInt);
                    break;
            }
        }

        public override String ToString()
        {
            String str = "";
            str += m_Type + " : ";
            // Example: TCAChangeZoom(1.5f) prints "ZoomChange : 1.5" under a culture that uses '.'
            // as the decimal separator. Fuzz is printed from its float field.
            switch (m_Type)
            {
                case ASimEnvChangeType.ZoomChange:
                    str += m_fZoom;
                    break;
                case ASimEnvChangeType.WidthChange:
                    str += m_fWidth;
                    break;
                case ASimEnvChangeType.CPCChange:
                    str += m_fCPC;
                    break;
                case ASimEnvChangeType.FuzzChange:
                    str += m_nFuzz;
                    break;
            }
            return str;
        }
    }
}
