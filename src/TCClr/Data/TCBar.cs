/*
 * Base for bar wrappers: it records the bar type and owning project and opens a native handle
 * selected by project, face and index. Disposing the bar disposes that handle.
 */
using System;
using System.Runtime.ExceptionServices;

namespace TCClr.Data
{
    public abstract class TCBar : IDisposable
    {
        protected TCBarType mType;
        protected TCProject mProject;
        protected readonly NativeBarHandle mBarPtr;
        public TCBarType BType => mType;

        protected TCBar(TCProject project, TCBarType type, TCBarFace face, int index)
        {
            mType = type;
            mProject = project;
            // The handle is created once per bar and never replaced, since the field is readonly.
            mBarPtr = new NativeBarHandle(project, face, index);
        }

        public void Refresh()
        {
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The handle is disposed inside finally, so it is released even if code later
                // added to this try block throws.
                try
                {
                    
                }
                finally
                {

                    ((IDisposable)mBarPtr).Dispose();
                }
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
