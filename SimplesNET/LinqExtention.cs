using System;
using System.Collections.Generic;

namespace SimplesNET
{
    public static class LinqExtention
    {
        /// <summary>
        /// Smallest and largest selected value in one pass; false (and 0, 0) for an empty source.
        /// </summary>
        public static bool MinMax<T>(this IEnumerable<T> source, Func<T, double> selector, out double min, out double max)
        {
            min = 0;
            max = 0;
            bool isAny = false;
            foreach (T item in source)
            {
                double value = selector(item);
                if (!isAny || value < min)
                    min = value;
                if (!isAny || value > max)
                    max = value;
                isAny = true;
            }
            return isAny;
        }
    }
}
