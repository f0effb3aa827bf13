/*
 * Treats two validation issues as equal when their severity, type and description match. Hashing
 * on the description alone stays consistent with this, since equal issues share that text.
 */
using System;
using System.Collections.Generic;

namespace ZenraRo.FunctionBus.Persistency
{
    internal class IssueComparer : IEqualityComparer<IValidationIssue>
    {
        public bool Equals(IValidationIssue x, IValidationIssue y)
        {
            return x.Severity == y.Severity && x.Type == y.Type && x.Description == y.Description;
        }

        public int GetHashCode(IValidationIssue obj)
        {
            return obj.Description.GetHashCode();
        }
    }
}
