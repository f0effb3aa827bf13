/*
 * Exposes a public, writable static FormatError value, which is zero by default.
 */
using System;

namespace JaldaNex.A429.IG.Controller.Validation
{
    public static class ValidationErrorTypes
    {
        public static UInt32 FormatError;
        static ValidationErrorTypes()
        {
        }
    }
}
