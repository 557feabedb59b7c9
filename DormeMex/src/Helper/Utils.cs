/*
 * Maps each symbol addition type to its localized display string from the project resources.
 */
using System;

using DormeMex.EnumsType;
using DormeMex.Properties;

namespace DormeMex.Helper {
    internal static class Utils {

        public static string ToResourceName(this ESymbolAdditionType type) {
            switch (type) {
                case ESymbolAdditionType.Add:
                    return Resources.ESymbolAdditionType_Add;
                case ESymbolAdditionType.NotAdd:
                    return Resources.ESymbolAdditionType_NotAdd;
                case ESymbolAdditionType.Query:
                    return Resources.ESymbolAdditionType_Query;
                default:
                    // A value outside the three handled members throws instead of returning a
                    // name.
                    throw new InvalidCastException();
            }
        }

    }
}
