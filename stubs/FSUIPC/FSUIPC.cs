// Stand-in for the FSUIPC client library, which talks to a running flight simulator through the
// FSUIPC module inside it. Here a simulator counts as running when a process named Prepar3D or
// fsx exists, and a value written to an offset is "sent" as one line on standard output.
using System;
using System.Collections.Generic;

namespace FSUIPC
{
    public enum FSUIPCError
    {
        FSUIPC_ERR_OK = 0,
        FSUIPC_ERR_OPEN = 1,
        FSUIPC_ERR_NOFS = 2
    }

    public class FSUIPCException : Exception
    {
        public FSUIPCError FSUIPCErrorCode;

        public FSUIPCException(FSUIPCError code, string message) : base(message)
        {
            FSUIPCErrorCode = code;
        }
    }

    public static class FSUIPCConnection
    {
        internal static readonly List<IOffset> Offsets = new List<IOffset>();
        private static bool isOpen;

        public static void Open()
        {
            if (isOpen)
                throw new FSUIPCException(FSUIPCError.FSUIPC_ERR_OPEN, "The connection to the simulator is already open.");
            if (System.Diagnostics.Process.GetProcessesByName("Prepar3D").Length == 0 && System.Diagnostics.Process.GetProcessesByName("fsx").Length == 0)
                throw new FSUIPCException(FSUIPCError.FSUIPC_ERR_NOFS, "No flight simulator is running.");
            isOpen = true;
        }

        public static void Close()
        {
            isOpen = false;
        }

        /// <summary>
        /// Sends each write-only offset that was given a value since the last call.
        /// </summary>
        public static void Process()
        {
            if (!isOpen)
                throw new FSUIPCException(FSUIPCError.FSUIPC_ERR_NOFS, "The connection to the simulator is not open.");
            foreach (IOffset offset in Offsets)
                offset.Send();
        }
    }

    internal interface IOffset
    {
        void Send();
    }

    public class Offset<T> : IOffset
    {
        private readonly int address;
        private readonly bool writeOnly;
        private T value;
        private bool changed;

        public Offset(int address, bool writeOnly)
        {
            this.address = address;
            this.writeOnly = writeOnly;
            FSUIPCConnection.Offsets.Add(this);
        }

        public T Value
        {
            get { return value; }
            set { this.value = value; changed = true; }
        }

        void IOffset.Send()
        {
            if (writeOnly && changed)
            {
                Console.WriteLine("FSUIPC offset 0x{0:X4} = {1}", address, value);
                changed = false;
            }
        }
    }
}
