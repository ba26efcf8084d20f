// Stand-in for the native TCCore core's functions, which cannot be had: what TCClr calls, working
// on the blocks and lists of stubs/TCCore/Project.cs and the simulator of Simulator.cs.
using System;
using System.Runtime.InteropServices;
using TCCore;

internal static unsafe partial class NativeMethods
{
    internal static BarFace ToCoreBarFace(TCClr.Data.TCBarFace face)
    {
        return Module1.ConvertEnum(face);
    }

    internal static void Free(void* block)
    {
        Marshal.FreeHGlobal((IntPtr)block);
    }

    /// <summary>
    /// Replaces a string field with the core's own copy of text (null stays null).
    /// </summary>
    internal static void AssignString(char** field, char* text)
    {
        Free(*field);
        *field = (text == null) ? null : (char*)Marshal.StringToHGlobalUni(new string(text));
    }

    internal static ProjectLists GetLists(Project* project)
    {
        return (ProjectLists)GCHandle.FromIntPtr(project->lists).Target;
    }

    internal static System.Collections.Generic.List<BarData> GetGuideBars(Project* project, TCClr.Data.TCBarFace face)
    {
        return GetLists(project).bars[(int)ToCoreBarFace(face)];
    }

    internal static TCCore.Environment* GetEnvironment(Project* project) { return &project->environment; }
    internal static SimulationEnvironment* GetSimulationEnvironment(Project* project) { return &project->simulation; }
    internal static TricotCommonData* GetTricotCommonData(Project* project) { return &project->tricot; }
    internal static Production* GetProduction(Project* project) { return &project->production; }
    internal static Fabric* GetFabric(Production* production) { return &production->fabric; }
    internal static MachineInfo* GetMachineInfo(Production* production) { return &production->machine; }
    internal static PaymentInfo* GetPaymentInfo(Production* production) { return &production->payment; }
}
