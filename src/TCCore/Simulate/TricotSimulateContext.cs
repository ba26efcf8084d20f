/*
 * An opaque native context of fixed size that managed code handles only through pointers, with
 * copying and release passed to native methods.
 */
using System.Runtime.InteropServices;

namespace TCCore.Simulate
{
    [StructLayout(LayoutKind.Sequential, Size = 200)]
    internal struct TricotSimulateContext
    {
        public static unsafe void CopyContext(TricotSimulateContext* target, TricotSimulateContext* source)
        {
            NativeMethods.CopyContext(target, source);
        }

        public static unsafe void ReleaseContext(TricotSimulateContext* context)
        {
            NativeMethods.ReleaseContext(context);
        }
    }
}
