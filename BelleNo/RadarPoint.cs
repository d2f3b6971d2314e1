using System.Drawing;

namespace BelleNo
{
   /// <summary>
   /// Holds a point plus a weight; both parameterless and two-argument constructors give weight
   /// 0.1, never zero.
   /// </summary>
   public class RadarPoint
    //represents a point in Cartesian space in the radar field of view
    {
        /// <summary>
        /// PointF is a struct, so X and Y setters write this field directly and never share state.
        /// </summary>
        PointF xyPoint;
        float weight;  //for weighted calcs

        public float X { get => xyPoint.X; set => xyPoint.X = value; }

        public float Y { get => xyPoint.Y; set => xyPoint.Y = value; }

        public float Weight { get => weight; set => weight = value; }

        public RadarPoint()
        {
            X = Y = 0.0f; Weight = 0.1f;
        }

        public RadarPoint(double x, double y)
        {
            // Doubles narrow to float here, so precision beyond float range is lost.
            xyPoint.X = (float)x; xyPoint.Y = (float)y; Weight = 0.1f;
        }

        public RadarPoint(double x, double y, double w)
        {
            xyPoint.X = (float)x; xyPoint.Y = (float)y; Weight = (float)w;
        }
    }
}
