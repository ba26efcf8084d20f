/*
 * Exposes the project's yarn list. TCYarns adds, inserts and removes yarns in the core's list, and
 * TCYarn reads and writes one yarn's fields by its index. A TCYarn keeps only the project and the
 * index and looks the yarn up on each access, so after an insert or removal before that index the
 * same wrapper refers to a different yarn. Colour, yarn info, material and type are converted
 * between these managed records or enums and the core's fields on each read and write.
 */
using System;
using System.Collections.Generic;

namespace TCClr.Data
{
    public enum TCYarnMaterial
    {
        Polyester,
        Nylon,
        Spandex
    }

    public enum TCYarnType
    {
        Raw,
        Treated
    }

    public struct TCYarnInfo
    {
        public float Denier;
        public int Filament;
    }

    public struct TCYarnColor
    {
        public byte R, G, B;
    }

    /// <summary>
    /// The project's yarn list in the core.
    /// </summary>
    public class TCYarns
    {
        private TCProject mProject;

        public TCYarns(TCProject project)
        {
            mProject = project;
        }

        private unsafe List<TCCore.YarnData> Yarns => NativeMethods.GetLists(mProject.GetProjectPtr()).yarns;

        public int YarnCount => Yarns.Count;

        public void AddYarn()
        {
            Yarns.Add(new TCCore.YarnData());
        }

        /// <summary>
        /// Inserting shifts later yarns up by one, and the YarnIndex values stored in bars are not
        /// changed here. A thread whose YarnIndex k is at or after index then names the yarn that
        /// used to be at k - 1.
        /// </summary>
        public void AddYarn(int index)
        {
            Yarns.Insert(index, new TCCore.YarnData());
        }

        public void RemoveYarn(int index)
        {
            Yarns.RemoveAt(index);
        }

        /// <summary>
        /// The index is not checked here; a bad one throws only when a property of the wrapper is
        /// read or written.
        /// </summary>
        public TCYarn GetYarn(int index)
        {
            return new TCYarn(mProject, index);
        }
    }

    /// <summary>
    /// The yarn at one index of the project's list, read and written in the core on each access.
    /// </summary>
    public class TCYarn
    {
        private TCProject mProject;
        private int mIndex;

        public TCYarn(TCProject project, int index)
        {
            mProject = project;
            mIndex = index;
        }

        private unsafe TCCore.YarnData Yarn => NativeMethods.GetLists(mProject.GetProjectPtr()).yarns[mIndex];

        public String Name { get => Yarn.name; set => Yarn.name = value; }
        public String Maker { get => Yarn.maker; set => Yarn.maker = value; }
        public String Code { get => Yarn.code; set => Yarn.code = value; }
        public String CommitDate { get => Yarn.date; set => Yarn.date = value; }

        public TCYarnInfo YarnInfo
        {
            get => new TCYarnInfo { Denier = Yarn.denier, Filament = Yarn.filament };
            set { Yarn.denier = value.Denier; Yarn.filament = value.Filament; }
        }

        public TCYarnColor YarnColor
        {
            get { TCCore.YarnColor color = Yarn.color; return new TCYarnColor { R = color.r, G = color.g, B = color.b }; }
            set => Yarn.color = new TCCore.YarnColor { r = value.R, g = value.G, b = value.B };
        }

        public TCYarnMaterial Material { get => Module1.ConvertEnum(Yarn.material); set => Yarn.material = Module1.ConvertEnum(value); }
        public TCYarnType YarnType { get => Module1.ConvertEnum(Yarn.type); set => Yarn.type = Module1.ConvertEnum(value); }
    }
}
