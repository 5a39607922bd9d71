using System;
using System.Collections.Generic;
using System.Threading;

namespace A3p0Comms
{
    /// <summary>
    /// A FIFO whose semaphore counts queued items, so consumers block without polling. Enqueue adds
    /// the item before releasing the semaphore, so a woken consumer always finds an item.
    /// </summary>
    public class BlockingQueue<T> : IDisposable
    {
        private readonly Queue<T> _queue = new Queue<T>();
        private Semaphore _semaphore = new Semaphore(0, int.MaxValue);

        /// <summary>
        /// Enqueues the specified data.
        /// </summary>
        /// <param name="data">The data to enqueue</param>
        /// <exception cref="ArgumentNullException">Data is null.</exception>
        public void Enqueue(T data)
        {
            if (data == null)
                throw new ArgumentNullException("data");
            lock (_queue) _queue.Enqueue(data);
            _semaphore.Release();
        }

        /// <summary>
        /// Dequeues the next value from the queue in a blocking mannor
        /// (waits until an item is available if the queue is empty).
        /// </summary>
        /// <returns>The next availabile value on the queue.</returns>
        public T Dequeue()
        {
            _semaphore.WaitOne();
            lock (_queue) return _queue.Dequeue();
        }

        /// <summary>
        /// On timeout, InvalidOperationException is thrown.
        /// TryDequeue reports a timeout by returning false instead.
        /// </summary>
        public T Dequeue(int millisecondsTimeout)
        {
            if (_semaphore.WaitOne(millisecondsTimeout) == false)
                throw new InvalidOperationException("Queue empty.");
            lock(_queue) return _queue.Dequeue();
        }

        public bool TryDequeue(out T result, int millisecondTimeout)
        {
            if (_semaphore.WaitOne(millisecondTimeout) == false)
            {
                result = default(T);
                return false;
            }
            lock (_queue) result = _queue.Dequeue();
            return true;
        }


        /// <summary>
        /// Dispose is implemented explicitly, so it is reached only through IDisposable, for
        /// example a using block. Calling it again does nothing.
        /// </summary>
        void IDisposable.Dispose()
        {
            if(this._semaphore != null)
            {
                ((IDisposable)_semaphore).Dispose();
                _semaphore = null;
            }
        }
    }
}
