// Stand-in for the catalog browser's plug-in API (namespace LANVARIO.Ogc.Ows): only the members
// that the plug-in calls and that the host reads. The real API comes with the host.
namespace LANVARIO.Ogc.Ows
{
    public class BoundingBox
    {
        public BoundingBox(double west, double south, double east, double north)
        {
            West = west;
            South = south;
            East = east;
            North = north;
        }

        public double West { get; private set; }
        public double South { get; private set; }
        public double East { get; private set; }
        public double North { get; private set; }
    }
}
