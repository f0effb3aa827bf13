// Stand-in for the host's marker attribute of methods it calls off the UI thread (namespace JaldaNex).
using System;

namespace JaldaNex
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ThreadSafeAttribute : Attribute
    {
    }
}
