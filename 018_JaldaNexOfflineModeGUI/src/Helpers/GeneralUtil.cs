using System;
using System.Linq.Expressions;

namespace JaldaNex.OfflineMode.GUI.Helpers
{
    /// <summary>
    /// Small helpers used throughout the part.
    /// </summary>
    internal static class GeneralUtil
    {
        /// <summary>
        /// Returns the name of the member (field, property, parameter) the expression reads.
        /// </summary>
        public static string GetMemberName<T>(Expression<Func<T>> expression)
        {
            if (expression == null)
            {
                throw new ArgumentNullException("expression");
            }

            Expression body = expression.Body;
            var unary = body as UnaryExpression;
            if (unary != null)
            {
                body = unary.Operand;
            }

            var member = body as MemberExpression;
            if (member == null)
            {
                throw new ArgumentException("The expression does not read a member.", "expression");
            }
            return member.Member.Name;
        }

        /// <summary>
        /// Returns whether the value is one of the declared values of its enum.
        /// </summary>
        public static bool IsDefinedEnumValue<T>(T value) where T : struct
        {
            return Enum.IsDefined(typeof(T), value);
        }

        /// <summary>
        /// Returns whether <paramref name="actualType"/> is <paramref name="expectedType"/> or
        /// derives from or implements it.
        /// </summary>
        public static bool CompareTypes(Type expectedType, Type actualType)
        {
            return expectedType != null && actualType != null && expectedType.IsAssignableFrom(actualType);
        }
    }
}
