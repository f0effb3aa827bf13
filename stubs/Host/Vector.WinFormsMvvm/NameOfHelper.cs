// Stand-in for the maker's Windows Forms MVVM library (namespace Vector.WinFormsMvvm): names of members given as expressions.
using System;
using System.Linq.Expressions;

namespace Vector.WinFormsMvvm
{
    public static class NameOfHelper
    {
        public static string GetNameOf<T>(Expression<Func<T>> property)
        {
            return GetMember(property.Body).Member.Name;
        }

        public static MemberExpression GetMember(Expression body)
        {
            UnaryExpression unary = body as UnaryExpression;
            if (unary != null)
            {
                body = unary.Operand;
            }
            MemberExpression member = body as MemberExpression;
            if (member == null)
            {
                throw new ArgumentException("The expression names no property.");
            }
            return member;
        }
    }
}
