/*
 * Immutable snapshot of one finger, its id and X, Y coordinates; the parameterless default has id
 * 0 at (0,0), which TryGetTouch returns on a miss.
 */
namespace NormeZo.Forms.Extras.Gestures
{
    public struct Touch
    {
        public double X { get; private set; }

        public double Y { get; private set; }

        public int Id { get; private set; }

        public Touch(int id, double x, double y)
        {
            X = x;
            Y = y;
            Id = id;
        }

        public override string ToString()
        {
            return $"[Touch: X={X}, Y={Y}, Id={Id}]";
        }
    }
}
