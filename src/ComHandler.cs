/*
 * Wraps a SerialPort opened on the port named by Port at 9600 baud, no parity, 8 data bits and one
 * stop bit. Open must run first, because Write, Flush and Close all use the port object it
 * creates.
 */
using System;
using System.IO.Ports;
using System.Text;

namespace POSConfig
{
    /// <summary>
    /// 串口/并口打印: COM1, LPT1 ...
    /// </summary>
    public class ComHandler
    {
        public string Port = "COM1";
        private SerialPort serialPort;

        public void Open(bool handshake)
        {
            serialPort = new SerialPort(Port, 9600, Parity.None, 8, StopBits.One);
            serialPort.Encoding = Encoding.Default;
            // With handshake true, RTS/CTS flow control lets the device pause writes while it is
            // busy.
            serialPort.Handshake = handshake ? Handshake.RequestToSend : Handshake.None;
            serialPort.Open();
        }

        public void Flush()
        {
            serialPort.BaseStream.Flush();
        }

        public void Write(string text)
        {
            serialPort.Write(text);
        }

        public void Write(byte[] data)
        {
            serialPort.Write(data, 0, data.Length);
        }

        public void Close()
        {
            serialPort.Close();
        }
    }
}
