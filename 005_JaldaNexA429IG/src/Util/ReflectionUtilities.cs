using System;
using System.Linq.Expressions;

namespace JaldaNex.A429.IG.Util
{
    internal static class ReflectionUtilities
    {
        /// <summary>
        /// Gets the name of the member.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="TValue">The type of the member.</typeparam>
        /// <param name="memberAccess">The member access.</param>
        /// <returns></returns>
        internal static string GetMemberName<T, TValue>(Expression<Func<T, TValue>> memberAccess)
        {
            // Only direct member access such as x => x.Name works. A body wrapped in a conversion,
            // for example a value type boxed to object, throws InvalidCastException.
            return ((MemberExpression)memberAccess.Body).Member.Name;
        }
    }
}
