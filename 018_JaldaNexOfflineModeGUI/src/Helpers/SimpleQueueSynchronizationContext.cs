using System;
using System.Collections.Concurrent;
using System.Threading;

namespace JaldaNex.OfflineMode.GUI.Helpers
{
    /// <summary>
    /// Simple queue synchronization context.
    /// </summary>
    internal class SimpleQueueSynchronizationContext : SynchronizationContext
    {
        /// <summary>
        /// Queue for invocations in this synchronization context.
        /// </summary>
        private readonly ConcurrentQueue<Tuple<SendOrPostCallback, object>> mQueue =
            new ConcurrentQueue<Tuple<SendOrPostCallback, object>>();

        /// <summary>
        /// Indicates if this synchronization context  is dispatching invocations in the queue.
        /// </summary>
        private volatile bool mIsDispatching;

        /// <summary>
        /// The SendNotifier to wait for handled Send entries.
        /// </summary>
        private ManualResetEvent mSendNotifier;

        /// <summary>
        /// Dispatches an asynchronous message to a synchronization context.
        /// </summary>
        /// <param name="d">The <see cref="T:System.Threading.SendOrPostCallback"/> delegate to call.</param>
        /// <param name="state">The object passed to the delegate.</param>
        public override void Post(SendOrPostCallback d, object state)
        {
            // Callbacks run in enqueue order on the thread that calls StartDispatching.
            mQueue.Enqueue(Tuple.Create(d, state));
        }

        /// <summary>
        /// Dispatches a synchronous message to a synchronization context.
        /// </summary>
        /// <param name="d">The <see cref="T:System.Threading.SendOrPostCallback"/> delegate to call.</param>
        /// <param name="state">The object passed to the delegate.</param>
        public override void Send(SendOrPostCallback d, object state)
        {
            // Send shares one event, so it must not be called from the dispatching thread and
            // concurrent Send calls can wake each other early; before StartDispatching the event
            // is null and Send throws.
            mSendNotifier.Reset();

            SendOrPostCallback waitToInvoke = unused =>
            {
                d(state);
                mSendNotifier.Set();
            };

            Post(waitToInvoke, state);
            // Blocks until the dispatching thread has run the callback or dispatching ends.
            mSendNotifier.WaitOne();
        }

        /// <summary>
        /// Starts the dispatching.
        /// </summary>
        /// <remarks>
        /// Works down the queue.
        /// </remarks>
        public void StartDispatching()
        {
            mIsDispatching = true;

            // The event is created here, so Send only works once dispatching has started.
            mSendNotifier = new ManualResetEvent(false);

            try
            {
                while (mIsDispatching)
                {
                    Tuple<SendOrPostCallback, object> invokeItem;
                    while (mQueue.TryDequeue(out invokeItem))
                    {
                        var callback = invokeItem.Item1;
                        var state = invokeItem.Item2;
                        // An exception from a callback ends dispatching and leaves the finally
                        // block to release waiting senders.
                        callback(state);
                        if (!mIsDispatching)
                        {
                            return;
                        }
                    }
                    // Sleeping a millisecond keeps the idle loop from spinning a core at full
                    // load.
                    Thread.Sleep(1);
                }
            }
            finally
            {
                if (mSendNotifier != null)
                {
                    // Releases any sender still waiting before the event is disposed; queued items
                    // that never ran are left in the queue.
                    mSendNotifier.Set();
                    Thread.Sleep(1);
                    mSendNotifier.Close();
                    mSendNotifier.Dispose();
                    mSendNotifier = null;
                }
            }
        }

        /// <summary>
        /// Stops the dispatching.
        /// </summary>
        public void StopDispatching()
        {
            // Dispatching stops after the callback currently running; StartDispatching then
            // returns.
            mIsDispatching = false;
        }
    }
}
