using System;

namespace TCClr.Data
{
    /// <summary>
    /// A bar's handle in the core. It keeps the core's bar for its wrapper, even after the bar
    /// leaves its face, until Dispose releases it.
    /// </summary>
    public class NativeBarHandle : IDisposable
    {
        private TCCore.BarData mBar;

        internal unsafe NativeBarHandle(TCProject project, TCBarFace face, int index)
        {
            mBar = NativeMethods.GetGuideBars(project.GetProjectPtr(), face)[index];
        }

        internal TCCore.BarData Bar => mBar;

        public void Dispose()
        {
            mBar = null;
        }
    }
}
