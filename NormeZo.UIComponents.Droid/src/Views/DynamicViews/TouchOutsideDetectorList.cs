/*
 * An ordered list that allows several detectors per dynamic view, matched with object.Equals. Find
 * and Remove both search from the end, so the most recently added matching detector is returned or
 * removed first. Data exposes the list itself rather than a copy, so holders see later changes.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using NormeZo.UIComponents.Views.DynamicViews;

namespace NormeZo.UIComponents.Droid.Views.DynamicViews
{
    public class TouchOutsideDetectorList
    {
        private readonly List<TouchOutsideDetector> _data = new List<TouchOutsideDetector>();

        public IEnumerable<TouchOutsideDetector> Data
        {
            get 
            {
                return _data;
            }
        }

        public int Count
        {
            get
            {
                return _data.Count;
            }
        }
            
        public TouchOutsideDetector Find(IDynamicView dynamicView)
        {
            return _data.LastOrDefault(detector => object.Equals(detector.DynamicView, dynamicView));
        }

        /// <summary>
        /// A null dynamic view is rejected with false; the touchable view and delegate may be null.
        /// </summary>
        public bool Add(IDynamicView dynamicView, View touchableView, TouchOutsideDelegate touchOutsideDelegate)
        {
            if(dynamicView == null)
            {
                return false;
            }
            _data.Add(new TouchOutsideDetector(dynamicView, touchableView, touchOutsideDelegate));
            return true;
        }

        public bool Remove(IDynamicView dynamicView)
        {
            if(dynamicView == null)
            {
                return false;
            }

            // Removes only the newest match and reports whether one was found.
            for (int i = _data.Count - 1; i >= 0; i--)
            {
                if (object.Equals(_data[i].DynamicView, dynamicView))
                {
                    _data.RemoveAt(i);
                    return true;
                }
            }

            return false;
        }
    }
}
