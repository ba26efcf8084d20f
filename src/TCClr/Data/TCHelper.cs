/*
 * Static helpers that turn project data into display text and back. They cover bar labels by face
 * and index, the letter codes used for yarn indices, and a parser that writes course-by-course
 * lapping notation into a chainlink. The yarn-code pair converts between zero-based integers and
 * bijective base-26 letters, so GetIndexOfYarnString and GetStringOfYarnIndex invert each other
 * for valid input.
 */
using System;

namespace TCClr.Data
{
    using static TCClr.Data.TCGuideBars;
    using static TCClr.Data.TCChainlinks;
    using static TCClr.Data.TCChainlink;
    using static TCClr.Data.TCMachineInfo;
    using static TCClr.Data.TCCapacityInfo;

    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Text.RegularExpressions;

    public class TCHelper
    {
        /*********** Get Information  ***********/

        public static String GetNameOfBar(TCProject project, TCBarFace face, int index)
        {
            // A missing bar gives the literal "NaN" instead of a label.
            if(project.GuideBars.GetBar(face, index) == null)
            {
                return "NaN";
            }
            String name = null;
            switch (face)
            {
                case TCBarFace.Front:
                    name = "Front";
                    name += " " + (index + 1);
                    break;
                case TCBarFace.Pile:
                    name = "Pile";
                    // Pile indices are counted in pairs: index 0 and index 1 both give "Pile 1",
                    // and 2 and 3 give "Pile 2".
                    name += " " + (index / 2 + 1);
                    break;
                case TCBarFace.Back:
                    name = "Back";
                    name += " " + (index + 1);
                    break;
            }
            return name;
        }

        public static String GetNameOfBarWithType(TCProject project, TCBarFace face, int index, int nGBCount)
        {
            if (project.GuideBars.GetBar(face, index) == null)
            { return "nan"; }

            String name = "";
            switch (face)
            {
                case TCBarFace.Front:
                    name += "Front"; break;
                case TCBarFace.Pile:
                    name += "Pile"; break;
                case TCBarFace.Back:
                    name += "Back"; break;
            }
            // The number shown comes from nGBCount, not from index; index is used only for the
            // existence check. Example: "Back : GB (3)".
            name += " : GB (" + nGBCount + ")";

            return name;
        }

        /**********************************************/

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsValidYarnString(String indexString)
        {
            // An empty string also passes, because * allows zero letters.
            return Regex.IsMatch(indexString, @"^[a-zA-Z]*$");
        }

        public static int GetIndexOfYarnString(String indexString)
        {
            //0은 A, 1은 B...
            //26은 AA, 78은 CA, 702는 AAA

            String str = indexString.ToUpper();

            // An empty string passes this check, skips the loop and returns 0 - 1 = -1, the same
            // result as an invalid string.
            if (!Regex.IsMatch(indexString, @"^[a-zA-Z]*$"))
            {
                //invalid string
                return -1;
            }
            int index = 0;
            for (int i = 0; i < str.Length; i++)
            {
                // Trace for "AB": 'A' gives 0*26+1 = 1, then 'B' gives 1*26+2 = 28, and the final
                // subtraction returns 27.
                index = index * 26 + str[i] - 'A' + 1;
            }

            return index - 1;
        }

        public static String GetStringOfYarnIndex(int index)
        {
            String str = "";
            // Trace for index 27: div = 1, so the last letter is 27-26 = 1, which gives 'B'. The
            // loop then has idiv 1 and div 0 and prepends 1-0+'A'-1 = 'A', giving "AB".
            int div = (index) / 26;
            str += (char)(index - div * 26 + 'A');

            int idiv = div;
            while (idiv != 0)
            {
                div = (idiv - 1) / 26;
                str = (char)(idiv - div * 26 + 'A' - 1) + str;
                idiv = div;
            }
            return str;
        }

        public static String GetNameOfBarFace(TCProject project, TCBarFace face)
        {
            // name starts as null, and += with a null string acts as concatenation with empty, so
            // listed faces give their plain name. Any other face returns null.
            String name = null;
            switch (face)
            {
                case TCBarFace.Front:
                    name += "Front"; break;
                case TCBarFace.Pile:
                    name += "Pile"; break;
                case TCBarFace.Back:
                    name += "Back"; break;
            }
            return name;
        }


        /// <summary>
        /// Replaces the chainlink's lapping with notation such as "1-0/1-2//": courses split by
        /// '/', each two needle positions joined by '-', empty parts skipped. A course that is not
        /// two integers throws FormatException and leaves the chainlink as it was.
        /// </summary>
        public static void SetLappingFromString(TCChainlink chain, string strCourse)
        {
            List<TCCore.Course> courses = new List<TCCore.Course>();
            foreach (string course in strCourse.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] needles = course.Split('-');
                if (needles.Length != 2)
                {
                    throw new FormatException("A course needs two needle positions: " + course);
                }
                // Because '-' is the separator, a negative position such as "-1-0" splits into
                // three parts and throws the FormatException above.
                courses.Add(new TCCore.Course { first = int.Parse(needles[0]), second = int.Parse(needles[1]) });
            }
            chain.SetLapping(courses);
        }
    }
}
