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

        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (T item in source)
                action(item);
        }

        /// <summary>
        /// Position of the first item equal to value, or -1.
        /// </summary>
        public static int IndexOf<T>(this IEnumerable<T> source, T value)
        {
            int index = 0;
            foreach (T item in source)
            {
                if (EqualityComparer<T>.Default.Equals(item, value))
                    return index;
                ++index;
            }
            return -1;
        }
    }
}
