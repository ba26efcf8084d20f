/*
 * Describes one edit to the project's yarn list as a command object. Factories choose a
 * YarnChangeType, an index and a new value. DoAction saves the old property value in a prev field
 * and writes the new one, and UndoAction writes the saved value back. Count changes append a yarn,
 * insert one at an index or remove one; they keep no prior state, and CanUndoAction refuses them.
 * A removal can also walk the tricot bars and set any thread yarn index now past the end of the
 * list back to 0.
 */
using System;
using TCClr.Data;
using TCClr.Manager;

namespace TCClr.Action
{
    public class AYarnChange : IAction
    {
        /// <summary>
        /// These three flags choose the count change; DoAction tests IsAddIndex, then IsAdd, then
        /// IsRemoveIndex, so only the first flag that is set counts.
        /// </summary>
        public bool IsAdd;
        public bool IsAddIndex;
        public bool IsRemoveIndex;
        /// <summary>
        /// Read only on the removal path, to run ValidateGuidebarYarnIndex afterwards.
        /// </summary>
        public bool NeedValidate;
        public int Index;
        public String StringValue;
        public TCYarnInfo Info;
        public TCYarnColor Color;
        public TCYarnMaterial Material;
        public TCYarnType YarnType;


        /// <summary>
        /// Old values for UndoAction; prevString serves name, maker, code and date changes, because
        /// an instance carries just one change type.
        /// </summary>
        public String prevString;
        public TCYarnInfo prevInfo;
        public TCYarnColor prevColor;
        public TCYarnMaterial prevMaterial;
        public TCYarnType prevYarnType;

        /// <summary>
        /// Adds through AddYarn(index); the parameterless overload below calls AddYarn() instead
        /// and never reads Index.
        /// </summary>
        public static AYarnChange TCAAddYarn(int index)
        {
            AYarnChange ev = new AYarnChange(YarnChangeType.CountChange);

            ev.IsAdd = false;
            ev.IsAddIndex = true;
            ev.IsRemoveIndex = false;
            ev.Index = index;
            return ev;
        }
        public static AYarnChange TCAAddYarn()
        {
            AYarnChange ev = new AYarnChange(YarnChangeType.CountChange);

            ev.IsAdd = true;
            ev.IsAddIndex = false;
            ev.IsRemoveIndex = false;
            return ev;
        }

        /// <summary>
        /// With validate false, threads keep whatever yarn index they had, even one at or past the
        /// new count.
        /// </summary>
        public static AYarnChange TCARemoveYarn(int index, bool validate)
        {
            AYarnChange ev = new AYarnChange(YarnChangeType.CountChange);

            ev.IsAdd = false;
            ev.IsAddIndex = false;
            ev.IsRemoveIndex = true;
            ev.Index = index;
            ev.NeedValidate = validate;
            return ev;
        }

        public static AYarnChange TCASetName(int index, String name)
        {
            AYarnChange ev = new AYarnChange(YarnChangeType.NameChange);

            ev.Index = index;
            ev.StringValue = name;

            return ev;
        }

        public static AYarnChange TCASetMaker(int index, String maker)
        {
            AYarnChange ev = new AYarnChange(YarnChangeType.MakerChange);

            ev.Index = index;
            ev.StringValue = maker;
            return ev;
        }

        public static AYarnChange TCASetCode(int index, String code)
        {
            AYarnChange ev = new AYarnChange(YarnChangeType.CodeChange);

            ev.Index = index;
            ev.StringValue = code;
            return ev;
        }

        public static AYarnChange TCASetInfo(int index, TCYarnInfo info)
        {
            AYarnChange ev = new AYarnChange(YarnChangeType.InfoChange);

            ev.Index = index;
            ev.Info = info;
            return ev;
        }

        public static AYarnChange TCASetColor(int index, TCYarnColor color)
        {
            AYarnChange ev = new AYarnChange(YarnChangeType.ColorChange);

            ev.Index = index;
            ev.Color = color;
            return ev;
        }

        /// <summary>
        /// The date is stored as the given string in CommitDate; no parsing is done here.
        /// </summary>
        public static AYarnChange TCASetDate(int index, String date)
        {
            AYarnChange ev = new AYarnChange(YarnChangeType.DateChange);

            ev.Index = index;
            ev.StringValue = date;
            return ev;
        }

        public static AYarnChange TCASetMaterial(int index, TCYarnMaterial material)
        {
            AYarnChange ev = new AYarnChange(YarnChangeType.MaterialChange);

            ev.Index = index;
            ev.Material = material;
            return ev;
        }

        public static AYarnChange TCASetType(int index, TCYarnType type)
        {
            AYarnChange ev = new AYarnChange(YarnChangeType.TypeChange);

            ev.Index = index;
            ev.YarnType = type;
            return ev;
        }
        YarnChangeType mType;
        public AYarnChange(YarnChangeType Eventtype)
        {
            mType = Eventtype;
        }

        public YarnChangeType Eventtype
        {
            get
            {
                return mType;
            }
        }
        /// <summary>
        /// Only checks for a manager; Index is not checked against the yarn count before DoAction.
        /// </summary>
        public virtual bool CanDoAction(ProjectManager manager)
        {
            return manager != null;
            
        }

        public virtual void DoAction(ProjectManager manager)
        {
            TCYarns yarns = manager.Project.Yarns;
            switch (mType)
            {
                case YarnChangeType.CountChange:
                    if (IsAddIndex)
                    {
                        yarns.AddYarn(Index);
                    }
                    else if (IsAdd)
                    {
                        yarns.AddYarn();
                    }
                    else if (IsRemoveIndex)
                    {
                        yarns.RemoveYarn(Index);
                        // Runs after RemoveYarn, so YarnCount already reflects the shorter list.
                        if (NeedValidate)
                        {
                            ValidateGuidebarYarnIndex(manager.Project);
                            
                        }
                    }



                    break;
                case YarnChangeType.NameChange:
                    // The old value is taken before the write so UndoAction can restore it; every
                    // property case follows this pattern.
                    prevString = yarns.GetYarn(Index).Name;
                    yarns.GetYarn(Index).Name = StringValue;
                    break;
                case YarnChangeType.MakerChange:
                    prevString = yarns.GetYarn(Index).Maker;
                    yarns.GetYarn(Index).Maker = StringValue;
                    break;
                case YarnChangeType.CodeChange:
                    prevString = yarns.GetYarn(Index).Code;
                    yarns.GetYarn(Index).Code = StringValue;
                    break;
                case YarnChangeType.InfoChange:
                    prevInfo = yarns.GetYarn(Index).YarnInfo;
                    yarns.GetYarn(Index).YarnInfo = Info;
                    break;
                case YarnChangeType.ColorChange:
                    prevColor = yarns.GetYarn(Index).YarnColor;
                    yarns.GetYarn(Index).YarnColor = Color;
                    break;
                case YarnChangeType.DateChange:
                    prevString = yarns.GetYarn(Index).CommitDate;
                    yarns.GetYarn(Index).CommitDate = StringValue;
                    break;
                case YarnChangeType.MaterialChange:
                    prevMaterial = yarns.GetYarn(Index).Material;
                    yarns.GetYarn(Index).Material = Material;
                    break;
                case YarnChangeType.TypeChange:
                    prevYarnType = yarns.GetYarn(Index).YarnType;
                    yarns.GetYarn(Index).YarnType = YarnType;
                    break;
            }
        }
        /// <summary>
        /// Count changes return false since DoAction saved nothing for them; every property change
        /// can be undone.
        /// </summary>
        public virtual bool CanUndoAction(ProjectManager manager)
        {
            if (manager == null) return false;
            TCYarns yarns = manager.Project.Yarns;
            switch (mType)
            {
                case YarnChangeType.CountChange:
                    return false;
                case YarnChangeType.NameChange:
                case YarnChangeType.MakerChange:
                case YarnChangeType.CodeChange:
                case YarnChangeType.InfoChange:
                case YarnChangeType.ColorChange:
                case YarnChangeType.DateChange:
                case YarnChangeType.MaterialChange:
                case YarnChangeType.TypeChange:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Has no CountChange case, matching CanUndoAction, so such an instance is left as it is.
        /// </summary>
        public virtual void UndoAction(ProjectManager manager)
        {
            TCYarns yarns = manager.Project.Yarns;
            switch (mType)
            {
                case YarnChangeType.NameChange:
                    yarns.GetYarn(Index).Name = prevString;
                    break;
                case YarnChangeType.MakerChange:
                    yarns.GetYarn(Index).Maker = prevString;
                    break;
                case YarnChangeType.CodeChange:
                    yarns.GetYarn(Index).Code = prevString;
                    break;
                case YarnChangeType.InfoChange:
                    yarns.GetYarn(Index).YarnInfo = prevInfo;
                    break;
                case YarnChangeType.ColorChange:
                    yarns.GetYarn(Index).YarnColor = prevColor;
                    break;
                case YarnChangeType.DateChange:
                    yarns.GetYarn(Index).CommitDate = prevString;
                    break;
                case YarnChangeType.MaterialChange:
                    yarns.GetYarn(Index).Material = prevMaterial;
                    break;
                case YarnChangeType.TypeChange:
                    yarns.GetYarn(Index).YarnType = prevYarnType;
                    break;
            }
        }
        /// <summary>
        /// Example: with 5 yarns, removing one leaves YarnCount 4, so a thread with YarnIndex 4
        /// becomes 0 and one with 3 is kept. Only the upper bound is checked, and each thread is
        /// written back through SetThreadInfo whether or not it changed.
        /// </summary>
        void ValidateGuidebarYarnIndex(TCProject project)
        {
            TCGuideBars bars = project.GuideBars;
            // The same pass runs for the front, pile and back faces in that order; indices for
            // which GetBarAs returns null are skipped.
            for (int t = 0; t < bars.GetBarCount(TCBarFace.Front); t++)
            {
                TCTricotBar bar = bars.GetBarAs<TCTricotBar>(TCBarFace.Front, t);
                if (bar != null)
                {
                    for (int k = 0; k < bar.ThreadInfoCounts; ++k)
                    {
                        TCTricotThread info = bar.GetThreadInfo(k);
                        if (info.YarnIndex >= project.Yarns.YarnCount)
                        {
                            info.YarnIndex = 0;
                        }
                        bar.SetThreadInfo(k, info);
                    }
                }
            }
            for (int t = 0; t < bars.GetBarCount(TCBarFace.Pile); t++)
            {
                TCTricotBar bar = bars.GetBarAs<TCTricotBar>(TCBarFace.Pile, t);
                if (bar != null)
                {
                    for (int k = 0; k < bar.ThreadInfoCounts; ++k)
                    {
                        TCTricotThread info = bar.GetThreadInfo(k);
                        if (info.YarnIndex >= project.Yarns.YarnCount)
                        {
                            info.YarnIndex = 0;
                        }
                        bar.SetThreadInfo(k, info);
                    }
                }
            }
            for (int t = 0; t < bars.GetBarCount(TCBarFace.Back); t++)
            {
                TCTricotBar bar = bars.GetBarAs<TCTricotBar>(TCBarFace.Back, t);
                if (bar != null)
                {
                    for (int k = 0; k < bar.ThreadInfoCounts; ++k)
                    {
                        TCTricotThread info = bar.GetThreadInfo(k);
                        if (info.YarnIndex >= project.Yarns.YarnCount)
                        {
                            info.YarnIndex = 0;
                        }
                        bar.SetThreadInfo(k, info);
                    }
                }
            }
        }
    }
}
