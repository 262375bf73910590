/*
 * Provides null-guard helpers for reference types and a test for boxed numeric primitives.
 */
using System;
namespace NormeZo.Utils.Extensions.Objects
{
    public static class ObjectExtensions
    {
        public static TResult IfNotNull<T, TResult>(this T target,
            Func<T, TResult> getValue,
            TResult defaultValue = default(TResult)) where T : class
        {
            // getValue runs only when target is not null, so it can dereference target freely.
            return target == null
                ? defaultValue
                : getValue(target);
        }


        public static TResult IfNotNull<T, TResult>(this T target,
            TResult value,
            TResult defaultValue = default(TResult)) where T : class
        {
            // The caller evaluates value before this check, unlike in the Func overload, so an
            // argument expression that dereferences target still throws when target is null.
            return target == null
                ? defaultValue
                : value;
        }

        public static bool IsNumber(this object value) {
            // Only the eleven listed numeric types count; char, bool and null give false.
            return value is sbyte
                    || value is byte
                    || value is short
                    || value is ushort
                    || value is int
                    || value is uint
                    || value is long
                    || value is ulong
                    || value is float
                    || value is double
                    || value is decimal;
        }
    }
}
