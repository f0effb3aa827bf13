using System;

namespace JaldaNex.OfflineMode.GUI.Helpers
{
    /// <summary>
    /// The result of working on one item in the background: the item, its result or the exception
    /// that the work raised.
    /// </summary>
    internal class BackgroundThreadResult<TItem, TResult>
    {
        public BackgroundThreadResult(TItem item, TResult result, Exception exception)
        {
            Item = item;
            Result = result;
            Exception = exception;
        }

        public TItem Item { get; private set; }

        public TResult Result { get; private set; }

        public Exception Exception { get; private set; }

        public bool HasThrownException
        {
            get { return Exception != null; }
        }
    }
}
