/*
 * Wraps a natively allocated core project, choosing its machine type at construction and freeing
 * it on Dispose. Each section property hands out a new wrapper that takes this project, and those
 * wrappers can reach the native pointer through GetProjectPtr.
 */
using System;

namespace TCClr.Data
{
    public enum TCProjectType
    {
        Tricot,
        Raschel,
        RaschelJacquard,
        DoubleRaschel
    }
    public class TCProject: IDisposable
    {
        unsafe TCCore.Project* mProjectPtr;
        public unsafe TCProject(TCProjectType type)
        {
            TCCore.ProjectType projectType;
            // The same size is passed to op_delete below, so these two values must stay equal.
            TCCore.Project* mPtr = (TCCore.Project*)TCCore.Project.op_new(0x2b0u);
            // Set only after the pointer is stored; if SetProjectType or anything before it
            // throws, the finally block frees the raw allocation.
            bool constructed = false;
            try
            {
                // A null allocation is not an error here: the project is built with a null
                // pointer, which ProjectDestructor then skips.
                if (mPtr != null)
                {
                    switch (type)
                    {
                        case TCProjectType.Tricot:

                            projectType = TCCore.ProjectType.Tricot;
                            break;
                        case TCProjectType.Raschel:
                            projectType = TCCore.ProjectType.Raschel;
                            break;
                        case TCProjectType.RaschelJacquard:
                            projectType = TCCore.ProjectType.RaschelJacquard;
                            break;
                        case TCProjectType.DoubleRaschel:
                            projectType = TCCore.ProjectType.DoubleRaschel;
                            break;
                        // Any value outside the four named members, such as a cast integer, falls
                        // back to Tricot.
                        default:
                            projectType = TCCore.ProjectType.Tricot;
                            break;
                    }
                    // The stored pointer is the value SetProjectType returns, not mPtr itself.
                    mProjectPtr = TCCore.Project.SetProjectType(mPtr, projectType);
                }
                else
                    mProjectPtr = null;
                constructed = true;
            } finally {
                if (!constructed)
                    TCCore.Project.op_delete(mPtr, 0x2b0u);
            }
        }
        unsafe void ProjectDestructor()
        {
            // Release runs before op_delete so the core project can clean up while its memory is
            // still allocated.
            TCCore.Project* instance = mProjectPtr;
            if (instance != null)
            {
                TCCore.Project.ReleaseProject(instance);
                TCCore.Project.op_delete(instance, 0x2b0u);
                // Cleared so a second Dispose releases nothing.
                mProjectPtr = null;
            }
        }
        /// <summary>
        /// Each read builds a fresh wrapper around this project, so two reads give two distinct
        /// objects.
        /// </summary>
        public TCEnvironment Environment => GetEnvironment();
        public TCGuideBars GuideBars => GetGuideBars();
        public TCChainlinks Chainlinks => GetChainlinks();
        public TCYarns Yarns => GetYarns();
        public TCProduction Production => GetProduction();
        public TCSimEnvironment SimEnvironment => GetSimEnvironment();
        /// <summary>
        /// Returns null after Dispose or when the allocation failed, so callers must check before
        /// dereferencing.
        /// </summary>
        public unsafe TCCore.Project* GetProjectPtr() { return mProjectPtr; }
        TCChainlinks GetChainlinks() => new TCChainlinks(this);
        TCEnvironment GetEnvironment() => new TCEnvironment(this);
        TCGuideBars GetGuideBars() => new TCGuideBars(this);
        TCYarns GetYarns() => new TCYarns(this);
        TCProduction GetProduction() => new TCProduction(this);
        TCSimEnvironment GetSimEnvironment() => new TCSimEnvironment(this);
        void Destroy()
        {
        }

        /// <summary>
        /// Native memory is freed only on this disposing path; the class has no finalizer, so an
        /// undisposed project keeps its core allocation.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing )
            {
                ProjectDestructor();
            }
        }
        // Implement IDisposable.
        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }



    }
}
