// Stand-in for the native TCCore simulator, a renderer that cannot be had: it computes the
// simulate context's figures and one flat BGRA image a face, each wale in its yarn's colour.
using System;
using System.Linq;
using System.Runtime.InteropServices;
using TCCore;
using TCCore.Simulate;

namespace TCCore.Simulate
{
    internal unsafe struct TricotSimulator
    {
        public TricotSimulateContext* context;
        public fixed int width[3];
        public fixed int height[3];
        public fixed long pixels[3];
    }

    internal struct SimulationPainter { }
}

namespace TCCore.SimulationGeometry
{
    internal struct TricotGeometry { }
}

internal static unsafe partial class NativeMethods
{
    /// <summary>
    /// Builds a 200-byte context: total width and height at bytes 64 and 72, RDistX and RDistY at
    /// 120 and 128.
    /// </summary>
    internal static TricotSimulateContext* ConstructSimulateContext(Project* project)
    {
        TricotSimulateContext* context = (TricotSimulateContext*)Marshal.AllocHGlobal(sizeof(TricotSimulateContext));
        *context = default(TricotSimulateContext);
        byte* bytes = (byte*)context;
        *(double*)(bytes + 120) = 2.54 / project->environment.wpi;
        *(double*)(bytes + 128) = 1.0 / project->simulation.cpc;
        *(double*)(bytes + 64) = project->simulation.width;
        *(double*)(bytes + 72) = project->environment.course * *(double*)(bytes + 128);
        return context;
    }

    internal static void CopyContext(TricotSimulateContext* target, TricotSimulateContext* source)
    {
        *target = *source;
    }

    internal static void ReleaseContext(TricotSimulateContext* context)
    {
        Free(context);
    }

    internal static TricotSimulator* ConstructSimulator(TricotSimulateContext* context)
    {
        TricotSimulator* simulator = (TricotSimulator*)Marshal.AllocHGlobal(sizeof(TricotSimulator));
        *simulator = default(TricotSimulator);
        simulator->context = context;
        return simulator;
    }

    internal static void DestroySimulator(TricotSimulator* simulator)
    {
        for (int face = 0; face < 3; face++)
            Free((void*)simulator->pixels[face]);
        Free(simulator);
    }

    /// <summary>
    /// Paints each face: a wale is zoom pixels wide and takes the colour of the yarn of thread
    /// (wale mod thread count) of the face's first tricot bar; white where there is none.
    /// </summary>
    internal static void SimulateProject(TricotSimulator* simulator, Project* project)
    {
        ProjectLists lists = GetLists(project);
        float zoom = project->simulation.zoom;
        double rdistX = *(double*)((byte*)simulator->context + 120);
        for (int face = 0; face < 3; face++)
        {
            int width = (int)Math.Round(project->simulation.width / rdistX * zoom);
            int height = (int)Math.Round(project->environment.course * zoom);
            byte* pixels = (byte*)Marshal.AllocHGlobal(Math.Max(width * height * 4, 1));
            BarData bar = lists.bars[face].FirstOrDefault(b => b.type == BarType.Tricot);
            for (int x = 0; x < width; x++)
            {
                YarnColor color = new YarnColor { r = 255, g = 255, b = 255 };
                if (bar != null && bar.threads.Count > 0)
                {
                    int yarn = bar.threads[(int)(x / zoom) % bar.threads.Count];
                    if (yarn >= 0 && yarn < lists.yarns.Count)
                        color = lists.yarns[yarn].color;
                }
                for (int y = 0; y < height; y++)
                {
                    byte* pixel = pixels + (y * width + x) * 4;
                    pixel[0] = color.b;
                    pixel[1] = color.g;
                    pixel[2] = color.r;
                    pixel[3] = 255;
                }
            }
            simulator->width[face] = width;
            simulator->height[face] = height;
            simulator->pixels[face] = (long)pixels;
        }
    }

    internal static TricotSimulateContext* GetContext(TricotSimulator* simulator) { return simulator->context; }
    internal static void* GetPixelBuffer(TricotSimulator* simulator, BarFace face) { return (void*)simulator->pixels[(int)face]; }
    internal static int GetImageWidth(TricotSimulator* simulator, BarFace face) { return simulator->width[(int)face]; }
    internal static int GetImageHeight(TricotSimulator* simulator, BarFace face) { return simulator->height[(int)face]; }
    internal static int GetBufferSize(TricotSimulator* simulator, BarFace face)
    {
        return simulator->width[(int)face] * simulator->height[(int)face] * 4;
    }
}
