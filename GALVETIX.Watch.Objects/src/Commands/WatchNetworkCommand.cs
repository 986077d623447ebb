/*
 * Wraps a network command whose payload begins with a four-byte session ID. The constructor reads
 * that ID and passes the base class the payload without it, while the static Serialize methods
 * write such an ID for outgoing data.
 */
using System;
using System.IO;
using GALVETIX.Shared.Common;
using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands
{
    public class WatchNetworkCommand : NetworkCommand
    {
        public int SessionID { get; }

        private static byte[] DataExtractSessionId(byte[] data)
        {
            // Data shorter than four bytes gives a negative array length and throws; a 10-byte
            // payload becomes 6 bytes.
            var newData = new byte[data.Length - 4];
            Buffer.BlockCopy(data, 4, newData, 0, data.Length - 4);
            return newData;
        }

        public WatchNetworkCommand(NetworkCommand command)
            : this(command.Command, command.ClientID, command.RequestID, command.Data)
        {
        }

        public WatchNetworkCommand(CommandEnum command, int clientId, ushort requestId, byte[] data)
            : base(command, clientId, requestId, DataExtractSessionId(data))
        {
            SessionID = ConverterBinaryLE.ReadInt32(data, 0);
        }


        public static void Serialize(BinaryWriter stream, int sessionId)
        {
            // BinaryWriter writes the Int32 as four little-endian bytes.
            stream.Write(sessionId);
        }

        /// <summary>
        /// Writes at index offset of newData.
        /// </summary>
        public static void Serialize(byte[] newData, int offset, int m_sessionId)
        {
            ConverterBinaryLE.WriteInt32(newData, offset, m_sessionId);
        }
    }
}
