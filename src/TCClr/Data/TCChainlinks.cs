using System;
using System.Collections.Generic;

namespace TCClr.Data
{
    /// <summary>
    /// The project's chainlinks. An index stays with its chainlink until that chainlink is
    /// removed; removing one moves no other.
    /// </summary>
    public class TCChainlinks
    {
        private TCProject mProject;

        public TCChainlinks(TCProject project)
        {
            mProject = project;
        }

        private unsafe TCCore.ProjectLists Lists => NativeMethods.GetLists(mProject.GetProjectPtr());

        public int CourseCount { get => Lists.courseCount; set => Lists.courseCount = value; }

        public int AddChainlink()
        {
            Lists.chainlinks.Add(new List<TCCore.Course>());
            return Lists.chainlinks.Count - 1;
        }

        public void RemoveChainlink(int index)
        {
            Lists.chainlinks[index] = null;
        }

        /// <summary>
        /// A wrapper of the chainlink at index, or null where that chainlink was removed.
        /// </summary>
        public TCChainlink GetChainlink(int index)
        {
            return (Lists.chainlinks[index] == null) ? null : new TCChainlink(mProject, index);
        }
    }

    /// <summary>
    /// A bar's lapping: one pair of needle positions per course, read in the core on each access.
    /// </summary>
    public class TCChainlink
    {
        private TCProject mProject;
        private int mIndex;

        public TCChainlink(TCProject project, int index)
        {
            mProject = project;
            mIndex = index;
        }

        private unsafe List<TCCore.Course> Courses => NativeMethods.GetLists(mProject.GetProjectPtr()).chainlinks[mIndex];

        public int CourseCount => Courses.Count;

        public (int, int) GetCourse(int course)
        {
            TCCore.Course pair = Courses[course];
            return (pair.first, pair.second);
        }

        internal void SetLapping(List<TCCore.Course> courses)
        {
            Courses.Clear();
            Courses.AddRange(courses);
        }
    }
}
