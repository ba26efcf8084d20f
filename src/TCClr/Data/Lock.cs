/*
 * Holds a monitor lock on the given object from construction until Dispose, so a using block
 * around a Lock guards its body.
 */
using System;
using System.Threading;

namespace TCClr.Data
{
    class Lock: IDisposable
    {
        Object m_pObject;
        public Lock(Object pObject)
        {
            m_pObject = pObject;
            // The object passed in is the lock itself; callers sharing the same object serialize
            // with each other.
            Monitor.Enter(m_pObject);
        }
        void LockHolder()
        {
            Monitor.Exit(m_pObject);
        }
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Monitor.Exit(m_pObject);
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
