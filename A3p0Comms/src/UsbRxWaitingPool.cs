using System;

namespace A3p0Comms
{
    /// <summary>
    /// A caller waiting for the reply that echoes Command; the reply is put in RxQueue.
    /// </summary>
    public class UsbRxWaitData
    {
        public byte Command { get; }
        public BlockingQueue<byte[]> RxQueue { get; }

        public UsbRxWaitData(byte command, BlockingQueue<byte[]> rxQueue)
        {
            Command = command;
            RxQueue = rxQueue;
        }
    }

    /// <summary>
    /// The replies a site waits for, at most Capacity at once, found by their command byte.
    /// </summary>
    public class UsbRxWaitingPool
    {
        private readonly UsbRxWaitData[] _array;

        public UsbRxWaitingPool(int capacity)
        {
            _array = new UsbRxWaitData[capacity];
        }

        /// <summary>
        /// False when every slot is taken.
        /// </summary>
        public bool Add(UsbRxWaitData value)
        {
            lock (_array)
            {
                int i = Array.IndexOf(_array, null);
                if (i < 0)
                    return false;
                _array[i] = value;
                return true;
            }
        }

        /// <summary>
        /// Takes the first waiter for this command out of the pool, so each gets one reply.
        /// </summary>
        public bool GetElement(byte command, out UsbRxWaitData data)
        {
            lock (_array)
            {
                int i = Array.FindIndex(_array, d => d != null && d.Command == command);
                data = i < 0 ? null : _array[i];
                if (i >= 0)
                    _array[i] = null;
                return i >= 0;
            }
        }

        public void RemoveElement(UsbRxWaitData value)
        {
            lock (_array)
            {
                int i = Array.IndexOf(_array, value);
                if (i >= 0)
                    _array[i] = null;
            }
        }
    }
}
