// notes, this file is used to wait for a response from a USB device after a command has been send. 
using Microsoft.Win32.SafeHandles;
using System;

namespace AUDINT4Comms
{
    /// <summary>
    /// Data for UsbRxEvent: the read handle the report came from and its buffer.
    /// </summary>
    public class UsbRxEventArgs : EventArgs
    {
        public SafeFileHandle handle { get; set; }
        public byte[] data { get; set; }
    }

    /// <summary>
    /// Key for one pending wait, Command and Handle, together with the queue stored with it.
    /// </summary>
    public class UsbRxWaitData
    {
        public SafeFileHandle Handle { get; set; }
        public byte Command { get; set; }
        public BlockingQueue<Byte[]> RxQueue { get; set; }
    }

    /// <summary>
    /// A fixed number of slots, each empty or holding one wait. Every change locks on the slot
    /// array.
    /// </summary>
    public class UsbRxWaitingPool
    {
        UsbRxWaitData[] _array;

        /// <summary>
        /// Read without the lock, so it may be stale while another thread changes the pool.
        /// </summary>
        public int FillLevel { get => _fillLevel; }

        int _fillLevel;
        int _capacity;
        public int Capacity { get => _capacity; }


        public UsbRxWaitingPool(int Capacity)
        {
            _array = new UsbRxWaitData[Capacity];
            _capacity = Capacity;
            _fillLevel = 0;
        }

        /// <summary>
        /// Takes the first empty slot and returns false when all slots are full. The same object
        /// can be added more than once.
        /// </summary>
        public bool Add(UsbRxWaitData Value)
        {
            lock (_array)
            {
                for (int i = 0; i < _capacity; i++)
                {
                    if (_array[i] == null)
                    {
                        _array[i] = Value;
                        _fillLevel++;
                        return true;
                    }
                }

            }
            return false;
        }

        /// <summary>
        /// Finds the first slot whose Command matches and whose Handle is the same object, by
        /// reference. It removes that slot and returns it through Data, which is left unchanged
        /// when nothing matches.
        /// </summary>
        public bool GetElement(byte Command, SafeFileHandle Handle, ref UsbRxWaitData Data)
        {
            lock (_array)
            {
                for (int i = 0; i < _capacity; i++)
                {
                    if (_array[i] != null)
                    {
                        if ((_array[i].Command == Command) && (_array[i].Handle == Handle))
                        {
                            Data = _array[i];
                            _array[i] = null;
                            _fillLevel--;
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Removes by object identity and does nothing if Value is not present.
        /// </summary>
        public void RemoveElement(UsbRxWaitData Value)
        {
            lock (_array)
            {
                for (int i = 0; i < _capacity; i++)
                {
                    if (_array[i] != null)
                    {
                        if (_array[i] == Value)
                        {
                            _array[i] = null;
                            _fillLevel--; 
                            return;
                        }
                    }
                }
            }
        }

        public void Clear()
        {
            lock (_array)
            {
                for (int i = 0; i < _capacity; i++)
                {
                    _array[i] = null;
                }
                _fillLevel = 0;
            }
        }
    }
}
