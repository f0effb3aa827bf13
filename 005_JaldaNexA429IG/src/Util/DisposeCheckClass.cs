/*
 * Gives subclasses a Disposed flag and a guard method that throws ObjectDisposedException once
 * that flag is set.
 */
using System;

namespace JaldaNex.A429.IG.Util
{
    public class DisposeCheckClass
    {
        protected bool Disposed { get; set; }
        protected void ThrowDisposedExceptionIfNecessary()
        {
            if (Disposed)
            {
                throw new ObjectDisposedException("Cannot use this object after it was disposed: " + this);
            }
        }

    }
}
