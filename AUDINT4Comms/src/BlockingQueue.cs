/*
 * Thread-safe FIFO whose Dequeue calls block until an item is available. A lock guards the queue,
 * and a counting semaphore released once per Enqueue tracks how many items consumers may take.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace AUDINT4Comms
{
    public class BlockingQueue<T> : IDisposable
    {
        private Queue<T> _queue = new Queue<T>();
        private Semaphore _semaphore = new Semaphore(0, int.MaxValue);

        public void Enqueue(T data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            lock (_queue)
            {
                _queue.Enqueue(data);
            }
            // Released only after the item is in the queue, so a woken consumer always finds an
            // item to take.
            _semaphore.Release();
        }

        public T Dequeue()
        {
            _semaphore.WaitOne();
            lock (_queue)
            {
                return _queue.Dequeue();
            }
        }

        public T Dequeue(int millisecondsTimeout) { 
            // Enqueue rejects null, so for reference types a null result here means the wait timed
            // out.
            if (!_semaphore.WaitOne(millisecondsTimeout))
                return default(T);
            lock (_queue) {
                return _queue.Dequeue();
            }
        }

        public bool TryDequeue(ref T result, int millisecondTimeout ) {
            if ( !_semaphore.WaitOne(millisecondTimeout))
                return false;
            lock (_queue)
            {
                result = _queue.Dequeue();
            }
            return true;
        }

        #region IDisposable Members

        /// <summary>
        /// After disposal the semaphore is gone, so the queue must not be used again.
        /// </summary>
        void IDisposable.Dispose()
        {
            if (_semaphore != null)
            {
                _semaphore.Close();
                _semaphore = null;
            }
        }

        #endregion
    }
}
