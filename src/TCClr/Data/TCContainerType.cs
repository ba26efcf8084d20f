/*
 * Small float vectors in two and three dimensions, and a vertex that pairs a position with a
 * texture coordinate.
 */
namespace TCClr.Data
{
    public class TVector3
    {
        public float x,y,z;
        public TVector3(float inx, float iny, float inz)
        {
            x = inx;
            y = iny;
            z = inz;
        }
    }

    public class TVector2
    {
        public float x,y;
        public TVector2(float inx, float iny)
        {
            x = inx;
            y = iny;
        }
    }

    public class TricotVertex
    {
        public readonly TVector3 Vertex;
        public readonly TVector2 TexCoord;
        /// <summary>
        /// Copies both inputs into new objects, so later edits to the caller's vectors leave the
        /// vertex unchanged.
        /// </summary>
        public TricotVertex(TVector3 Vtx, TVector2 TxCoord)
        {
            Vertex = new TVector3(Vtx.x, Vtx.y, Vtx.z);
            TexCoord = new TVector2(TxCoord.x, TxCoord.y);
        }
    }
}
