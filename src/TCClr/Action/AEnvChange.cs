/*
 * Implements IAction for edits to the project's environment settings. Each static factory creates
 * an action of one EnvChangeType holding a single new value, DoAction writes it into
 * manager.Project.Environment, and UndoAction restores the value DoAction saved. WPI is saved in
 * prevInt while CPC and Width share prevFloat, so undo depends on DoAction having run first on the
 * same instance. A course change also sets the chainlinks' CourseCount and records no prior value,
 * which is why CanUndoAction refuses it.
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
    public class AEnvChange : IAction
    {

        /// <summary>
        /// DoAction and ToString read only the field that matches mType; the other fields keep
        /// their defaults.
        /// </summary>
        public int Course;
        public int WPI;
        public float CPC;
        public float Width;
        private EnvChangeType mType;
        /// <summary>
        /// These hold prior values captured by DoAction: prevInt for WPI, and prevFloat shared by
        /// CPC and Width.
        /// </summary>
        public int prevInt;
        public float prevFloat;
        public static AEnvChange TCAChangeCourse(int course)
        {
            AEnvChange action = new AEnvChange(EnvChangeType.CourseChange);
            action.Course = course;
            return action;
        }
        public static AEnvChange TCAChangeWPI(int wpi)
        {
            AEnvChange action = new AEnvChange(EnvChangeType.WPIChange);
            action.WPI = wpi;
            return action;
        }
        public static AEnvChange TCAChangeCPC(float cpc)
        {
            AEnvChange action = new AEnvChange(EnvChangeType.CPCChange);
            action.CPC = cpc;
            return action;
        }
        public static AEnvChange TCAChangeWidth(float width)
        {
            AEnvChange action = new AEnvChange(EnvChangeType.WidthChange);
            action.Width = width;
            return action;
        }

        public AEnvChange(EnvChangeType eventtype)
        {
            mType = eventtype;
        }

        public EnvChangeType Eventtype { get { return mType; } }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CanDoAction(ProjectManager manager)
        {
            // manager가 유효한지 확인
            return manager != null;
        }

        public virtual void DoAction(ProjectManager manager)
        {
            switch (mType)
            {
                // Course is written to two places so that the environment and the chainlinks'
                // CourseCount agree. No old value is stored, so this change cannot be undone.
                case EnvChangeType.CourseChange:
                    manager.Project.Environment.Course = Course;
                    manager.Project.Chainlinks.CourseCount = Course;
                    break;
                case EnvChangeType.WPIChange:
                    prevInt = manager.Project.Environment.WPI;
                    manager.Project.Environment.WPI = WPI;
                    break;
                case EnvChangeType.CPCChange:
                    prevFloat = manager.Project.Environment.CPC;
                    manager.Project.Environment.CPC = CPC;
                    break;
                case EnvChangeType.WidthChange:
                    prevFloat = manager.Project.Environment.Width;
                    manager.Project.Environment.Width = Width;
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
            // CourseChange and any other unlisted type fall through to false, because DoAction
            // kept no prior value for them.
            switch (mType)
            {

                case EnvChangeType.WPIChange:
                case EnvChangeType.CPCChange:
                case EnvChangeType.WidthChange:
                    return true;
            }

            return false;
        }

        public virtual void UndoAction(ProjectManager manager)
        {
            switch (mType)
            {
                case EnvChangeType.WPIChange:
                    manager.Project.Environment.WPI = prevInt;
                    break;
                case EnvChangeType.CPCChange:
                    manager.Project.Environment.CPC = prevFloat;
                    break;
                case EnvChangeType.WidthChange:
                    manager.Project.Environment.Width = prevFloat;
                    break;
            }
        }

        public override String ToString()
        {
            String str = "";
            str += mType + " : ";
            // Example: TCAChangeWPI(24).ToString() gives "WPIChange : 24".
            switch (mType)
            {
                case EnvChangeType.CourseChange:
                    str += Course;
                    break;
                case EnvChangeType.WPIChange:
                    str += WPI;
                    break;
                case EnvChangeType.CPCChange:
                    str += CPC;
                    break;
                case EnvChangeType.WidthChange:
                    str += Width;
                    break;
            }
            return str;
        }
    }
}
