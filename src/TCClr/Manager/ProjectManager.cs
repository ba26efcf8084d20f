using TCClr.Data;

namespace TCClr.Manager
{
    /// <summary>
    /// Holds the project it creates and the selection context that the actions read and change.
    /// </summary>
    public class ProjectManager
    {
        public TCProject Project { get; }
        public ProjectContext Context { get; }

        public ProjectManager(TCProjectType type)
        {
            Project = new TCProject(type);
            Context = new ProjectContext();
        }
    }

    /// <summary>
    /// The selected bar: its face and its index on that face.
    /// </summary>
    public class ProjectContext
    {
        public TCBarFace SelectedFace;
        public int SelectedIndex;
    }
}
