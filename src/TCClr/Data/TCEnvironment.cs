using System;

namespace TCClr.Data
{
    /// <summary>
    /// The project's knitting environment, read and written in the core on each access.
    /// </summary>
    public class TCEnvironment
    {
        private TCProject mProject;

        public TCEnvironment(TCProject project)
        {
            mProject = project;
        }

        private unsafe TCCore.Environment* Env => NativeMethods.GetEnvironment(mProject.GetProjectPtr());

        public unsafe int Course { get => Env->course; set => Env->course = value; }
        public unsafe int WPI { get => Env->wpi; set => Env->wpi = value; }
        public unsafe float CPC { get => Env->cpc; set => Env->cpc = value; }
        public unsafe float Width { get => Env->width; set => Env->width = value; }
    }
}
