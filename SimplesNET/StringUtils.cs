using System;
using System.Collections.Generic;
using System.Linq;

namespace SimplesNET
{
    /// <summary>
    /// Text matching for the editors' suggestion lists.
    /// </summary>
    public static class StringUtils
    {
        public enum EStringContainsType
        {
            /// <summary>The value occurs anywhere (as Contains).</summary>
            None,
            /// <summary>The whole text equals the value.</summary>
            Equal,
            /// <summary>The whole text equals the value (as Equal).</summary>
            Full,
            /// <summary>The text starts with the value.</summary>
            StartWith,
            /// <summary>The value occurs anywhere.</summary>
            Contains,
            /// <summary>Some word of the text starts with the value.</summary>
            ContainsFirstAny,
            /// <summary>Every word of the value occurs in the text, in any order.</summary>
            ByWords
        }

        private static readonly char[] WordSeparators = { ' ', '\t', '-', '_', '.', ',', '(', ')', '/' };

        /// <summary>
        /// True when text matches value in the given way; an empty value matches every text.
        /// </summary>
        public static bool Contains(this string text, string value, StringComparison comparison, EStringContainsType containsType)
        {
            if (string.IsNullOrEmpty(value))
                return true;
            if (text == null)
                return false;
            switch (containsType)
            {
            case EStringContainsType.Equal:
            case EStringContainsType.Full:
                return string.Equals(text, value, comparison);
            case EStringContainsType.StartWith:
                return text.StartsWith(value, comparison);
            case EStringContainsType.ContainsFirstAny:
                return text.Split(WordSeparators, StringSplitOptions.RemoveEmptyEntries).Any(w => w.StartsWith(value, comparison));
            case EStringContainsType.ByWords:
                return value.Split(WordSeparators, StringSplitOptions.RemoveEmptyEntries).All(w => text.IndexOf(w, comparison) >= 0);
            default:
                return text.IndexOf(value, comparison) >= 0;
            }
        }

        /// <summary>
        /// The texts matching value; with isOrder those where the match starts earlier come first
        /// (otherwise the order is kept).
        /// </summary>
        public static IEnumerable<string> WhereContains(this IEnumerable<string> source, string value, bool isOrder = false,
            StringComparison stringComparison = StringComparison.InvariantCultureIgnoreCase, EStringContainsType containsType = EStringContainsType.None)
        {
            IEnumerable<string> found = (source ?? new string[0]).Where(s => s.Contains(value, stringComparison, containsType));
            if (isOrder && !string.IsNullOrEmpty(value))
                found = found.OrderBy(s => s.IndexOf(value, stringComparison) < 0 ? int.MaxValue : s.IndexOf(value, stringComparison));
            return found;
        }
    }
}
