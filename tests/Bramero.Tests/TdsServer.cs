/*
 * Runs a loopback TDS endpoint for tests: the constructor binds a free port and starts an accept
 * thread, and each connection is served on its own background thread. Serve reads whole messages
 * with Read and routes them by packet type to a fixed reply, Login or Batch. Login and Batch
 * record what they receive in the shared lists, build their reply in memory, end it with Done and
 * frame it with Send.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Bramero.Tests
{
    /// <summary>
    /// A SQL Server for the tests on 127.0.0.1: it speaks enough TDS 7.4 for SqlClient to log in
    /// (no encryption), records each login's user and database and each batch, and answers every
    /// batch with the rows given, in one nvarchar column.
    /// </summary>
    public sealed class TdsServer : IDisposable
    {
        public readonly int Port;
        public readonly List<string> Logins = new List<string>();
        public readonly List<string> Batches = new List<string>();
        private readonly TcpListener mListener = new TcpListener(IPAddress.Loopback, 0);
        private readonly string[] mRows;

        public TdsServer(params string[] vRows)
        {
            mRows = vRows;
            mListener.Start();
            // Port 0 lets the system pick a free port, so the real one can be read back only after
            // Start.
            Port = ((IPEndPoint)mListener.LocalEndpoint).Port;
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient vClient = mListener.AcceptTcpClient();
                        new Thread(() => Serve(vClient)) { IsBackground = true }.Start();
                    }
                }
                catch (SocketException) { }
            }) { IsBackground = true }.Start();
        }

        public string Server { get { return "127.0.0.1," + Port; } }

        private void Serve(TcpClient vClient)
        {
            using (vClient)
            using (NetworkStream vStream = vClient.GetStream())
            {
                try
                {
                    // The loop ends only when Fill throws IOException on a closed stream or the
                    // stream is disposed; packets of other types are read and ignored.
                    while (true)
                    {
                        byte vType;
                        byte[] vData = Read(vStream, out vType);
                        if (vType == 0x12)
                            Send(vStream, new byte[] { 0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 14, 0, 0, 0, 0, 0, 2 });
                        else if (vType == 0x10)
                            Login(vStream, vData);
                        else if (vType == 0x01)
                            Batch(vStream, vData);
                    }
                }
                catch (IOException) { }
                catch (ObjectDisposedException) { }
            }
        }

        private void Login(NetworkStream vStream, byte[] vData)
        {
            // Connection threads run at the same time, so each list is locked while written; the
            // entry joins the strings at offsets 40 and 68 with "@".
            lock (Logins)
                Logins.Add(Field(vData, 40) + "@" + Field(vData, 68));
            MemoryStream vOut = new MemoryStream();
            byte[] vName = Encoding.Unicode.GetBytes("Test");
            vOut.WriteByte(0xAD);
            // The token length counts the bytes after it: for "Test", 1 + 4 + 1 + 8 + 4 = 18.
            Short(vOut, 1 + 4 + 1 + vName.Length + 4);
            vOut.Write(new byte[] { 1, 0x74, 0, 0, 4, (byte)(vName.Length / 2) }, 0, 6);
            vOut.Write(vName, 0, vName.Length);
            vOut.Write(new byte[] { 15, 0, 0, 0 }, 0, 4);
            Done(vOut, 0, 0);
            Send(vStream, vOut.ToArray());
        }

        private void Batch(NetworkStream vStream, byte[] vData)
        {
            // The first four bytes give the length of the header block, and the UTF-16 batch text
            // starts right after it.
            int vHeaders = BitConverter.ToInt32(vData, 0);
            lock (Batches)
                Batches.Add(Encoding.Unicode.GetString(vData, vHeaders, vData.Length - vHeaders));
            MemoryStream vOut = new MemoryStream();
            byte[] vColumn = Encoding.Unicode.GetBytes("DATABASE_NAME");
            vOut.Write(new byte[] { 0x81, 1, 0, 0, 0, 0, 0, 1, 0, 0xE7, 0, 1, 0x09, 0x04, 0xD0, 0x00, 0x34, (byte)(vColumn.Length / 2) }, 0, 18);
            vOut.Write(vColumn, 0, vColumn.Length);
            foreach (string vRow in mRows)
            {
                byte[] vValue = Encoding.Unicode.GetBytes(vRow);
                vOut.WriteByte(0xD1);
                // Each value is written with a two-byte length, so a row must stay under 65536
                // UTF-16 bytes.
                Short(vOut, vValue.Length);
                vOut.Write(vValue, 0, vValue.Length);
            }
            Done(vOut, 0xC1, mRows.Length);
            Send(vStream, vOut.ToArray());
        }

        private static string Field(byte[] vLogin, int vAt)
        {
            // Reads a little-endian offset and a character count, then decodes count × 2 bytes:
            // offset 94 and count 3 decode bytes 94 to 99.
            return Encoding.Unicode.GetString(vLogin, BitConverter.ToUInt16(vLogin, vAt), BitConverter.ToUInt16(vLogin, vAt + 2) * 2);
        }

        private static void Done(MemoryStream vOut, int vCommand, long vCount)
        {
            vOut.WriteByte(0xFD);
            // Login passes 0, 0 and gets status 0; Batch passes 0xC1 with the row count and gets
            // status 0x10.
            Short(vOut, vCommand == 0 ? 0 : 0x10);
            Short(vOut, vCommand);
            vOut.Write(BitConverter.GetBytes(vCount), 0, 8);
        }

        private static void Short(Stream vOut, int vValue)
        {
            vOut.WriteByte((byte)vValue);
            vOut.WriteByte((byte)(vValue >> 8));
        }

        private static byte[] Read(NetworkStream vStream, out byte vType)
        {
            MemoryStream vData = new MemoryStream();
            byte[] vHeader = new byte[8];
            do
            {
                Fill(vStream, vHeader);
                // Bytes 2 and 3 give the packet length big-endian, header included: 0x01, 0x00
                // means 256, so 248 body bytes follow; packets are appended until one has bit 0 of
                // its status byte set.
                byte[] vBody = new byte[(vHeader[2] << 8 | vHeader[3]) - 8];
                Fill(vStream, vBody);
                vData.Write(vBody, 0, vBody.Length);
            }
            while ((vHeader[1] & 1) == 0);
            vType = vHeader[0];
            return vData.ToArray();
        }

        private static void Fill(NetworkStream vStream, byte[] vBuffer)
        {
            // A network read may return fewer bytes than asked, so it repeats until the buffer is
            // full; zero bytes means the peer closed.
            for (int vAt = 0; vAt < vBuffer.Length;)
            {
                int vRead = vStream.Read(vBuffer, vAt, vBuffer.Length - vAt);
                if (vRead == 0)
                    throw new IOException("closed");
                vAt += vRead;
            }
        }

        private static void Send(NetworkStream vStream, byte[] vData)
        {
            int vLength = vData.Length + 8;
            // Each reply goes out as one packet with the end bit set: 10 data bytes give length
            // 18, written as 0, 18.
            byte[] vHeader = { 4, 1, (byte)(vLength >> 8), (byte)vLength, 0, 0, 1, 0 };
            vStream.Write(vHeader, 0, 8);
            vStream.Write(vData, 0, vData.Length);
        }

        public void Dispose()
        {
            mListener.Stop();
        }
    }
}
