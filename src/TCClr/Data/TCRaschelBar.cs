/*
 * A guide bar fixed to the Raschel bar type, placed by face and index.
 */
namespace TCClr.Data
{
    public class TCRaschelBar : TCBar
    {
        public TCRaschelBar(TCProject project, TCBarFace face, int index) : base(project, TCBarType.Raschel, face, index)
        {
        }
    }
}
