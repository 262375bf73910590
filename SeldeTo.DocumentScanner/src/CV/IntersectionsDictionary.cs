/*
 * Records intersection points between pairs of lines symmetrically: adding a pair stores the point
 * under each line, keyed by the other, so lookups work in either order. Keys compare by reference,
 * because HoughLine does not override equality, so each instance is its own key. Enumeration
 * yields every line once, which means each pair appears twice.
 */
using System.Collections;
using System.Collections.Generic;
using Xamarin.Forms;

namespace SeldeTo.DocumentScanner.CV
{
    internal class IntersectionsDictionary : IEnumerable<KeyValuePair<HoughLine, IDictionary<HoughLine, Point>>>
    {
        private readonly IDictionary<HoughLine, IDictionary<HoughLine, Point>> _dict = new Dictionary<HoughLine, IDictionary<HoughLine, Point>>();

        public void Add(HoughLine line1, HoughLine line2, Point intersectionPoint)
        {
            if (!_dict.ContainsKey(line1))
            {
                _dict.Add(line1, new Dictionary<HoughLine, Point> {{line2, intersectionPoint}});
            }
            else
            {
                // Dictionary.Add throws if this pair was already recorded. It also throws when a
                // line is paired with itself, because the second insert repeats the first key.
                _dict[line1].Add(line2, intersectionPoint);
            }

            if (!_dict.ContainsKey(line2))
            {
                _dict.Add(line2, new Dictionary<HoughLine, Point> { { line1, intersectionPoint } });
            }
            else
            {
                _dict[line2].Add(line1, intersectionPoint);
            }
        }

        public bool HasIntersection(HoughLine line1, HoughLine line2)
        {
            return _dict.ContainsKey(line1) && _dict[line1].ContainsKey(line2);
        }

        public IDictionary<HoughLine, Point> GetIntersections(HoughLine line)
        {
            if (!_dict.ContainsKey(line))
            {
                // An unknown line gets a new empty dictionary, whose changes are not kept. A known
                // line gets the live inner dictionary, so changes to it alter stored data.
                return new Dictionary<HoughLine, Point>();
            }
            return _dict[line];
        }

        public Point? GetIntersection(HoughLine line1, HoughLine line2)
        {
            if (!HasIntersection(line1, line2))
            {
                return null;
            }
            return _dict[line1][line2];
        }

        public IEnumerator<KeyValuePair<HoughLine, IDictionary<HoughLine, Point>>> GetEnumerator()
        {
            return _dict.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _dict.GetEnumerator();
        }
    }
}
