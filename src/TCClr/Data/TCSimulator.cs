/*
 * Wraps a native simulator. Simulate builds a simulate context and a simulator from the project's
 * native pointer and runs the simulation. The getters then read image sizes, pixel copies and
 * context values from that simulator. Every getter uses the simulator pointer, which stays null
 * until Simulate has run, so Simulate must come first. A later Simulate call frees the previous
 * simulator and context before building new ones.
 */
using System;
using System.Runtime.InteropServices;

namespace TCClr.Data
{
    //시뮬레이팅하는 객체
    public class TCSimulator
    {
        /// <summary>
        /// Of these pointers, Simulate creates and frees the context and the simulator; the
        /// constructor sets the others to null.
        /// </summary>
        private unsafe TCCore.Simulate.TricotSimulateContext* m_SimulatorContext;
        private unsafe TCCore.Simulate.TricotSimulator* m_pSimulationCore;
        private unsafe TCCore.SimulationGeometry.TricotGeometry* m_pSimulationGen;
        private unsafe TCCore.Simulate.SimulationPainter* m_pSimulationPainter;
        private IntPtr m_ptr;

        public unsafe TCSimulator()
        {
            m_pSimulationCore = null;
            m_pSimulationGen = null;
            m_pSimulationPainter = null;
        }

        /// <summary>
        /// Builds the simulate context and the simulator for the project in the core, releasing
        /// those of an earlier call, and runs the simulation.
        /// </summary>
        public unsafe void Simulate(TCProject project)
        {
            // The simulator is destroyed before its context is released, the reverse of the order
            // they are built in.
            if (m_pSimulationCore != null)
                NativeMethods.DestroySimulator(m_pSimulationCore);
            if (m_SimulatorContext != null)
                TCCore.Simulate.TricotSimulateContext.ReleaseContext(m_SimulatorContext);
            m_SimulatorContext = NativeMethods.ConstructSimulateContext(project.GetProjectPtr());
            m_pSimulationCore = NativeMethods.ConstructSimulator(m_SimulatorContext);
            NativeMethods.SimulateProject(m_pSimulationCore, project.GetProjectPtr());
        }

        /// <summary>
        /// Copies the face's native pixel buffer into a new managed array of GetBufferSize bytes,
        /// so the result stays usable after the next Simulate.
        /// </summary>
        public unsafe byte[] GetPixles(TCBarFace barface)
        {
            TCCore.BarFace face = NativeMethods.ToCoreBarFace(barface);
            int size = NativeMethods.GetBufferSize(m_pSimulationCore, face);
            byte[] pixels = new byte[size];
            IntPtr source = new IntPtr(NativeMethods.GetPixelBuffer(m_pSimulationCore, face));
            Marshal.Copy(source, pixels, 0, size);
            return pixels;
        }

        public unsafe int GetImageHeight(TCBarFace barface)
        {
            return NativeMethods.GetImageHeight(m_pSimulationCore, NativeMethods.ToCoreBarFace(barface));
        }

        public unsafe int GetImageWidth(TCBarFace barface)
        {
            return NativeMethods.GetImageWidth(m_pSimulationCore, NativeMethods.ToCoreBarFace(barface));
        }

        public unsafe int GetBufferSize(TCBarFace barface)
        {
            return NativeMethods.GetBufferSize(m_pSimulationCore, NativeMethods.ToCoreBarFace(barface));
        }

        /// <summary>
        /// Same copy as GetPixles, always for the front face.
        /// </summary>
        public unsafe byte[] Pixels
        {
            get
            {
                int size = NativeMethods.GetBufferSize(m_pSimulationCore, TCCore.BarFace.Front);
                byte[] pixels = new byte[size];
                IntPtr source = new IntPtr(NativeMethods.GetPixelBuffer(m_pSimulationCore, TCCore.BarFace.Front));
                Marshal.Copy(source, pixels, 0, size);
                return pixels;
            }
        }

        /// <summary>
        /// Each read allocates a new block of global memory, copies the front buffer into it
        /// through a managed array, and keeps only the newest block in m_ptr, which is returned.
        /// </summary>
        public unsafe IntPtr PixelsPtr
        {
            get
            {
                int size = NativeMethods.GetBufferSize(m_pSimulationCore, TCCore.BarFace.Front);
                byte[] pixels = new byte[size];
                m_ptr = Marshal.AllocHGlobal(size);
                IntPtr source = new IntPtr(NativeMethods.GetPixelBuffer(m_pSimulationCore, TCCore.BarFace.Front));
                Marshal.Copy(source, pixels, 0, size);
                Marshal.Copy(pixels, 0, m_ptr, size);
                return m_ptr;
            }
        }

        /// <summary>
        /// Reads a double at a fixed byte offset in the context returned by GetContext and narrows
        /// it to float; the next three getters read other offsets the same way, and the total size
        /// getters return the double without narrowing.
        /// </summary>
        public unsafe float Get_RDistX
        {
            get
            {
                return (float)*(double*)((byte*)NativeMethods.GetContext(m_pSimulationCore) + 120);
            }
        }

        public unsafe float Get_RDistY
        {
            get
            {
                return (float)*(double*)((byte*)NativeMethods.GetContext(m_pSimulationCore) + 128);
            }
        }

        public unsafe double Get_TotalWidth
        {
            get
            {
                return *(double*)((byte*)NativeMethods.GetContext(m_pSimulationCore) + 64);
            }
        }

        public unsafe double Get_TotalHeight
        {
            get
            {
                return *(double*)((byte*)NativeMethods.GetContext(m_pSimulationCore) + 72);
            }
        }
    }
}
