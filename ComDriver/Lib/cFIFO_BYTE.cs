using System;

namespace ComDriver.Lib
{
    /// <summary>
    /// This class implements a simple byte-based FIFO.
    /// </summary>
    public class cFIFO_BYTE
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="Size">The maximum size of the FIFO.</param>
        public cFIFO_BYTE(int Size)
        {
            // The buffer length fixes the capacity for the life of the instance; Clear never
            // reallocates it.
            FIFOBuffer = new byte[Size];
            ReadCount = 0;
            WriteCount = 0;
            ReadPointer = 0;
            WritePointer = 0;
            TotalItemCount = Size;
        }

        /// <summary>
        /// Completely clear the FIFO.
        /// </summary>
        public void Clear()
        {
            // Only the counters and pointers are reset; stale bytes stay in the array and are
            // overwritten by later writes.
            ReadCount = 0;
            WriteCount = 0;
            ReadPointer = 0;
            WritePointer = 0;
        }

        /// <summary>
        /// Retrieve the total FIFO size.
        /// </summary>
        /// <returns>The total FIFO size.</returns>
        public int TotalSize()
        {
            return TotalItemCount;
        }

        /// <summary>
        /// Retrieve the amount of free space.
        /// </summary>
        /// <returns>The number of free elements in the FIFO.</returns>
        public int FreeSpace()
        {
            // ReadCount and WriteCount are free-running uint totals, so their difference gives the
            // stored amount even after wrap. Example: ReadCount 4294967290 and WriteCount 4 give
            // 4294967295 - 4294967286 + 1 = 10 used bytes.
            return (int)(TotalItemCount - ((ReadCount <= WriteCount) ? (WriteCount - ReadCount) : (uint.MaxValue - (ReadCount - WriteCount) + 1)));
        }

        /// <summary>
        /// Retrieve the number of items in the FIFO.
        /// </summary>
        /// <returns>The number of stored items in the FIFO.</returns>
        public int Count()
        {
            // Once WriteCount has wrapped past uint.MaxValue while ReadCount has not, ReadCount is
            // the larger value and the int cast of their difference yields the stored amount.
            if (ReadCount > WriteCount)
            {
                return -1 - (int)(ReadCount - WriteCount) + 1;
            }
            return (int)(WriteCount - ReadCount);
        }

        /// <summary>
        /// Insert new data in the FIFO.
        /// </summary>
        /// <param name="data">Reference to the data to insert.</param>
        /// <param name="NbOfData">The number of bytes to insert</param>
        /// <returns>Whether the data was inserted successfully.</returns>
        public bool Write(byte[] data, int NbOfData)
        {
            // A write that does not fit is refused as a whole; nothing is partially stored.
            if (FreeSpace() < NbOfData)
            {
                return false;
            }
            int pDataIndex = 0;
            // When the data reaches the end of the array, the tail part is copied first and the
            // pointer restarts at 0. Example: size 10, WritePointer 7, 5 bytes: 3 go to 7..9, 2 go
            // to 0..1.
            if (WritePointer + NbOfData >= TotalItemCount)
            {
                pDataIndex = (TotalItemCount - WritePointer);
                System.Buffer.BlockCopy(data, 0, FIFOBuffer, WritePointer, pDataIndex);
                WritePointer = 0;
                NbOfData -= pDataIndex;
                // The tail part is counted here and the remainder below, so WriteCount grows by
                // the full amount.
                WriteCount += (uint)pDataIndex;
            }
            if (NbOfData > 0)
            {
                System.Buffer.BlockCopy(data, pDataIndex, FIFOBuffer, WritePointer, NbOfData);
                WritePointer += NbOfData;
            }
            WriteCount += (uint)NbOfData;
            return true;
        }

        public bool Write(byte[] data, int offset, int NbOfData)
        {
            if (FreeSpace() < NbOfData)
            {
                return false;
            }
            int pDataIndex = 0;
            if (WritePointer + NbOfData >= TotalItemCount)
            {
                pDataIndex = (TotalItemCount - WritePointer);
                System.Buffer.BlockCopy(data, offset, FIFOBuffer, WritePointer, pDataIndex);
                WritePointer = 0;
                NbOfData -= pDataIndex;
                WriteCount += (uint)pDataIndex;
                // The source index for the second copy is shifted by the caller's offset.
                pDataIndex += offset;
            }
            else
            {
                pDataIndex = offset;
            }
            if (NbOfData > 0)
            {
                System.Buffer.BlockCopy(data, pDataIndex, FIFOBuffer, WritePointer, NbOfData);
                WritePointer += NbOfData;
            }
            WriteCount += (uint)NbOfData;
            return true;
        }

        /// <summary>
        /// Retrieve data from the fifo.
        /// </summary>
        /// <param name="data">Reference to where the data needs to be copied</param>
        /// <param name="NbOfData">The number of bytes to copy.</param>
        /// <param name="Consume">If true, the data will be consumed when read.</param>
        /// <returns>Whether the requested amount was available.</returns>
        public bool Read(ref byte[] data, int NbOfData, bool Consume)
        {
            // Asking for more than is stored returns false and leaves both the FIFO and the
            // destination untouched.
            if (Count() < NbOfData)
            {
                return false;
            }
            if (Consume)
            {
                // The count is advanced before copying; the pointer is only moved afterwards, and
                // only when consuming.
                ReadCount += (uint)NbOfData;
            }
            int pDataIndex = 0;
            // A local copy of the pointer lets a peek (Consume false) walk the data without moving
            // the real read position.
            int tempReadPointer = ReadPointer;
            if (tempReadPointer + NbOfData >= TotalItemCount)
            {
                pDataIndex = (TotalItemCount - tempReadPointer);
                System.Buffer.BlockCopy(FIFOBuffer, tempReadPointer, data, 0, pDataIndex);
                tempReadPointer = 0;
                NbOfData -= pDataIndex;
            }
            else
            {
                pDataIndex = 0;
            }
            if (NbOfData > 0)
            {
                System.Buffer.BlockCopy(FIFOBuffer, tempReadPointer, data, pDataIndex, NbOfData);
                tempReadPointer += NbOfData;
            }
            if (Consume)
            {
                ReadPointer = tempReadPointer;
            }
            return true;
        }

        /// <summary>
        /// Same as the other Read, but the bytes land in the destination starting at offset.
        /// </summary>
        public bool Read(ref byte[] data, int offset, int NbOfData, bool Consume)
        {
            if (Count() < NbOfData)
            {
                return false;
            }
            if (Consume)
            {
                ReadCount += (uint)NbOfData;
            }
            int pDataIndex = 0;
            int tempReadPointer = ReadPointer;
            if (tempReadPointer + NbOfData >= TotalItemCount)
            {
                pDataIndex = (TotalItemCount - tempReadPointer);
                System.Buffer.BlockCopy(FIFOBuffer, tempReadPointer, data, offset, pDataIndex);
                tempReadPointer = 0;
                NbOfData -= pDataIndex;
                pDataIndex += offset;
            }
            else
            {
                pDataIndex = offset;
            }
            if (NbOfData > 0)
            {
                System.Buffer.BlockCopy(FIFOBuffer, tempReadPointer, data, pDataIndex, NbOfData);
                tempReadPointer += NbOfData;
            }
            if (Consume)
            {
                ReadPointer = tempReadPointer;
            }
            return true;
        }

        /// <summary>
        /// Consume data from the fifo.
        /// </summary>
        /// <param name="NbOfData">The number of bytes to consume.</param>
        /// <returns>Whether the data was available.</returns>
        public bool Consume(int NbOfData)
        {
            if (Count() < NbOfData)
            {
                return false;
            }
            ReadCount += (uint)NbOfData;
            // Moves the read position without copying, using the same wrap rule as Read.
            if (ReadPointer + NbOfData >= TotalItemCount)
            {
                NbOfData -= (TotalItemCount - ReadPointer);
                ReadPointer = 0;
            }
            ReadPointer += NbOfData;
            return true;
        }

        private byte[] FIFOBuffer;
        /// <summary>
        /// These totals only ever grow and wrap at uint.MaxValue; Count and FreeSpace rely on their
        /// difference, not their values.
        /// </summary>
        private uint ReadCount;
        private uint WriteCount;
        private int ReadPointer;
        private int WritePointer;
        private int TotalItemCount;
    }
}
