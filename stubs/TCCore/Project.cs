// Stand-in for the native TCCore core, which cannot be had: its project block, the blocks that
// TCClr dereferences and the types that Module1 names. It keeps the project's data itself.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace TCCore
{
    internal enum ProjectType { Tricot, Raschel, RaschelJacquard, DoubleRaschel }
    internal enum BarFace { Front, Pile, Back }
    internal enum BarType { Tricot, Raschel, Pile, Jacquard, Group }
    internal enum YarnMaterial { Polyester, Nylon, Spandex }
    internal enum YarnType { Raw, Treated }

    internal struct Environment { public int course, wpi; public float cpc, width; }
    internal struct SimulationEnvironment { public float zoom, width, cpc; public int fuzz; }

    // String fields come first in each block, so ReleaseProject frees them as one run.
    internal unsafe struct MachineInfo { public char* name; public float runtime, efficiency; public int rpm, quantity; }
    internal unsafe struct Fabric
    {
        public char* name, code, department, date, description;
        public float testweight, testwidth, testheight, cutyard;
    }
    internal unsafe struct PaymentInfo
    {
        public char* item01, item02, item03, item04, item05, item06, item07;
        public float value01, value02, value03, value04, value05, value06, value07;
        public float capa;
        public int machinecount;
        public float cmt_per_machine;
        public int workday_per_month;
        public float treatmentcost, exchangerate, polyloss, nylonloss, spanloss, polytreatmentloss,
            nylontreatmentloss, spantreatmentloss, rawloss, rawmargin, treatmentloss, treatmentmargin;
    }
    internal struct Production { public Fabric fabric; public MachineInfo machine; public PaymentInfo payment; }

    /// <summary>
    /// The guide bars' shared tricot settings; completeNeedle is indexed by BarFace.
    /// </summary>
    internal unsafe struct TricotCommonData { public bool autoCalculate; public fixed int completeNeedle[3]; }
    internal struct CapacityInfo { public float consumption, ratio; }
    internal struct CalcInfo { public float runnerLength; }
    internal struct YarnColor { public byte r, g, b; }
    /// <summary>
    /// One course of a chainlink: the two needle positions of the lapping.
    /// </summary>
    internal struct Course { public int first, second; }

    // Named by Module1's declarations only.
    internal struct GuideBars { }
    internal struct Chainlinks { }
    internal struct Yarns { }
    internal struct Bar { }
    internal struct TricotBar { }
    internal struct Chainlink { }
    internal struct Yarn { }
    internal struct TricotThreadInfo { }

    internal class BarData
    {
        public BarType type;
        public int chainlink, start;
        public string description;
        public List<int> threads = new List<int>(); // yarn index of each thread
        public CapacityInfo capacity;
        public CalcInfo calc;
        public BarData(BarType barType) { type = barType; }
    }

    internal class YarnData
    {
        public string name, maker, code, date;
        public float denier;
        public int filament;
        public YarnColor color;
        public YarnMaterial material;
        public YarnType type;
    }

    /// <summary>
    /// The project's lists, reached from the project block through a GCHandle. A removed
    /// chainlink leaves a null slot, so the other chainlinks keep their indices.
    /// </summary>
    internal class ProjectLists
    {
        public List<BarData>[] bars = { new List<BarData>(), new List<BarData>(), new List<BarData>() };
        public List<List<Course>> chainlinks = new List<List<Course>>();
        public int courseCount;
        public List<YarnData> yarns = new List<YarnData>();
    }

    [StructLayout(LayoutKind.Sequential, Size = 0x2b0)]
    public unsafe struct Project
    {
        internal ProjectType type;
        internal IntPtr lists;
        internal Environment environment;
        internal SimulationEnvironment simulation;
        internal Production production;
        internal TricotCommonData tricot;

        internal static void* op_new(uint size)
        {
            return (void*)Marshal.AllocHGlobal((int)size);
        }

        internal static void op_delete(void* block, uint size)
        {
            Marshal.FreeHGlobal((IntPtr)block);
        }

        internal static Project* SetProjectType(Project* project, ProjectType type)
        {
            *project = default(Project);
            project->type = type;
            project->lists = GCHandle.ToIntPtr(GCHandle.Alloc(new ProjectLists()));
            return project;
        }

        internal static void ReleaseProject(Project* project)
        {
            FreeStrings(&project->production.fabric.name, 5);
            FreeStrings(&project->production.machine.name, 1);
            FreeStrings(&project->production.payment.item01, 7);
            GCHandle.FromIntPtr(project->lists).Free();
        }

        static void FreeStrings(char** first, int count)
        {
            for (int i = 0; i < count; i++)
                NativeMethods.Free(first[i]);
        }
    }
}
