/*
 * Wraps one TcpClient with a 1024-byte receive buffer and a 1 s receive timeout. Write pauses
 * around each send. Read and ReadBytes collect data until the timeout or a closed connection ends
 * them, so each read lasts at least the timeout. Close releases the stream and then the socket.
 */
using System;
using System.Net.Sockets;

namespace RN171
{
    class Telnet
    {
        private TcpClient client;
        private System.IO.Stream stream;
        private Byte[] buf;

        public Telnet(string ip, int port)
        {
            client = new TcpClient(ip, port);
            client.ReceiveBufferSize = 1024;
            // buf is sized from ReceiveBufferSize, so it always matches the count requested in
            // each stream read.
            buf = new Byte[client.ReceiveBufferSize];
            // This 1000 ms timeout is what normally ends the Read and ReadBytes loops, through
            // their catch blocks.
            client.ReceiveTimeout = 1000;
            stream = client.GetStream();
        }

        public void Write(byte[] data)
        {
            // Half-second pauses before and after each write, so every Write call blocks about one
            // second.
            System.Threading.Thread.Sleep(500);
            stream.Write(data, 0, data.Length);
            System.Threading.Thread.Sleep(500);
        }

        public string Read()
        {
            string str = null;
            try
            {
                // Reading ends when the receive timeout throws, or when the other side closes.
                while (true)
                {
                    int size = stream.Read(buf, 0, client.ReceiveBufferSize);
                    if (size == 0) break;
                    // Each chunk is appended as it arrives. str stays null if no byte came before
                    // the timeout.
                    str += ByteArrayToStr(buf,size);
                }
            }
            catch{ }
            
            return str;
        }

        /// <summary>
        /// The caller's buffer must hold everything received; overflow ends reading through the
        /// catch. Reading also ends when the other side closes.
        /// </summary>
        public int ReadBytes(byte[] buffer)
        {
            int s = 0;
            try
            {
                while (true)
                {
                    int size = stream.Read(buf, 0, client.ReceiveBufferSize);
                    if (size == 0) break;
                    Array.Copy(buf, 0, buffer, s, size);
                    s += size;
                }
                
            }
            catch { }
            return s;
        }

        private string ByteArrayToStr(byte[] data, int length)
        {
            // Each byte becomes the char with the same code, so 0x41 gives 'A'. Multi-byte UTF-8
            // sequences are not decoded as UTF-8.
            char[] chars = new char[length];
            for (int i = 0; i < length; ++i)
            {
                chars[i] = (char)data[i];
            }
            return new string(chars);
        }

        public void Close()
        {
            stream.Close();
            client.Close();
        }
    }
}
