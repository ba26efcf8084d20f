/*
 * Wraps the native simulation settings of one project. Every getter and setter fetches the TCSim
 * pointer again from NativeMethods.GetSimulationEnvironment and reads or writes one field (zoom,
 * width, cpc or fuzz) directly in native memory. Nothing is cached on the managed side, so a set
 * is visible to the next get straight away. ASimEnvChange uses these get/set pairs to save and
 * restore values.
 */
using System;
using System.Linq;

namespace TCClr.Data
{
    using static TCProject;
    using static TCGuideBars;
    using static TCChainlinks;

    using TCClr.Action;
    using TCClr.Manager;

    /// <summary>
    /// Environment control class received or passed from TCProject.
    /// (TCProject is a control class for receive Simulation, Context)
    ///  
    /// Acquire with Get function and pass to Project.
    /// </summary>
    public class TCSimEnvironment
    {
        /// <summary>
        /// Only the project reference is kept; the native pointer is derived from it on each call.
        /// </summary>
        TCProject m_pProject;
        public TCSimEnvironment(TCProject pProject)
        {
            m_pProject = pProject;
        }


        public float GetZoom()
        {
            unsafe
            {
                TCSim* sim = NativeMethods.GetSimulationEnvironment(m_pProject.GetProjectPtr());
                return sim->zoom;
            }
        }
        public float GetWidth()
        {
            unsafe
            {
                TCSim* sim = NativeMethods.GetSimulationEnvironment(m_pProject.GetProjectPtr());
                return sim->width;
            }
        }
        public float GetCPC()
        {
            unsafe
            {
                TCSim* sim = NativeMethods.GetSimulationEnvironment(m_pProject.GetProjectPtr());
                return sim->cpc;
            }
        }

        public int GetFuzz()
        {
            unsafe
            {
                TCSim* sim = NativeMethods.GetSimulationEnvironment(m_pProject.GetProjectPtr());
                return sim->fuzz;
            }
        }

        public void SetZoom(float fZoom)
        {
            unsafe
            {
                TCSim* sim = NativeMethods.GetSimulationEnvironment(m_pProject.GetProjectPtr());
                // The value is written straight into the native struct with no validation, so any
                // float, including zero or a negative number, is stored.
                sim->zoom = fZoom;
            }
        }

        public void SetWidth(float fWidth)
        {
            unsafe
            {
                TCSim* sim = NativeMethods.GetSimulationEnvironment(m_pProject.GetProjectPtr());
                sim->width = fWidth;
            }
        }

        public void SetCPC(float fCPC)
        {
            unsafe
            {
                TCSim* sim = NativeMethods.GetSimulationEnvironment(m_pProject.GetProjectPtr());
                sim->cpc = fCPC;
            }
        }

        public void SetFuzz(int nFuzz)
        {
            unsafe
            {
                TCSim* sim = NativeMethods.GetSimulationEnvironment(m_pProject.GetProjectPtr());
                sim->fuzz = nFuzz;
            }
        }

    }
}
