// Serial port of the scale and the scanner outside Windows. Mono's SerialPort cannot open a pseudo-terminal (it always sets
// DTR, which a pty refuses) and never raises DataReceived, so there the device path is read with a FileStream on a background
// thread that raises DataReceived for each chunk; on Windows every member is SerialPort's own.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace TalneZo
{
    public class SerialPortMono : SerialPort
    {
        private static readonly bool IsWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;
        private FileStream Cteni, Zapis;
        private readonly List<byte> Prijato = new List<byte>();
        private SerialDataReceivedEventHandler Obsluha;
        private readonly AutoResetEvent Dorazilo = new AutoResetEvent(false);

        public SerialPortMono(string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits) : base(portName, baudRate, parity, dataBits, stopBits) { }

        public new event SerialDataReceivedEventHandler DataReceived
        {
            add { base.DataReceived += value; Obsluha += value; }
            remove { base.DataReceived -= value; Obsluha -= value; }
        }

        public new bool IsOpen => IsWindows ? base.IsOpen : Cteni != null;

        public new int BytesToRead { get { if (IsWindows) return base.BytesToRead; lock (Prijato) return Prijato.Count; } }

        public new void Open()
        {
            if (IsWindows) { base.Open(); return; }
            Cteni = new FileStream(PortName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
            Zapis = new FileStream(PortName, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
            var fs = Cteni;
            new Thread(() => Cti(fs)) { IsBackground = true, Name = "SerialPortMono " + PortName }.Start();
            // DataReceived runs on its own thread, as SerialPort's does, so a handler waiting in ReadLine does not stop the reading
            new Thread(() => { while (Cteni == fs) if (Dorazilo.WaitOne(200)) Obsluha?.Invoke(this, null); }) { IsBackground = true }.Start();
        }

        public new void Close()
        {
            if (IsWindows) { base.Close(); return; }
            Cteni?.Dispose(); Zapis?.Dispose();
            Cteni = Zapis = null;
        }

        public new void Write(byte[] buffer, int offset, int count)
        {
            if (IsWindows) { base.Write(buffer, offset, count); return; }
            Zapis.Write(buffer, offset, count);
            Zapis.Flush();
        }

        public new int ReadByte() => IsWindows ? base.ReadByte() : Vezmi(() => Prijato.Count > 0 ? 1 : -1)[0];

        public new string ReadExisting() => IsWindows ? base.ReadExisting() : Encoding.GetString(Vezmi(() => Prijato.Count));

        public new string ReadLine()
        {
            if (IsWindows) return base.ReadLine();
            byte[] konec = Encoding.GetBytes(NewLine);
            byte[] radek = Vezmi(() => Enumerable.Range(0, Math.Max(0, Prijato.Count - konec.Length + 1)).Where(i => Prijato.Skip(i).Take(konec.Length).SequenceEqual(konec)).Select(i => i + konec.Length).DefaultIfEmpty(-1).First());
            return Encoding.GetString(radek, 0, radek.Length - konec.Length);
        }

        public new void DiscardInBuffer()
        {
            if (IsWindows) { base.DiscardInBuffer(); return; }
            lock (Prijato) Prijato.Clear();
        }

        // Takes the first Kolik() bytes once Kolik is not negative, waiting up to ReadTimeout as SerialPort does.
        private byte[] Vezmi(Func<int> Kolik)
        {
            DateTime Konec = DateTime.Now.AddMilliseconds(ReadTimeout);
            lock (Prijato)
            {
                int n;
                while ((n = Kolik()) < 0)
                {
                    TimeSpan Zbyva = Konec - DateTime.Now;
                    if (ReadTimeout != InfiniteTimeout && Zbyva <= TimeSpan.Zero) throw new TimeoutException("The operation has timed out.");
                    Monitor.Wait(Prijato, ReadTimeout == InfiniteTimeout ? Timeout.InfiniteTimeSpan : Zbyva);
                }
                byte[] data = Prijato.Take(n).ToArray();
                Prijato.RemoveRange(0, n);
                return data;
            }
        }

        private void Cti(FileStream fs)
        {
            byte[] buf = new byte[256];
            PollFd[] pfd = { new PollFd { fd = fs.SafeFileHandle.DangerousGetHandle().ToInt32(), events = 1 } };
            try
            {
                // poll with a timeout, so a closed port ends the thread instead of a blocked read taking the next port's bytes
                while (Cteni == fs)
                {
                    if (poll(pfd, (UIntPtr)1, 200) <= 0) continue;
                    int n = fs.Read(buf, 0, buf.Length);
                    if (n <= 0) break;
                    lock (Prijato) { Prijato.AddRange(buf.Take(n)); Monitor.PulseAll(Prijato); }
                    Dorazilo.Set();
                }
            }
            catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException)
            {
            }
        }

        private struct PollFd { public int fd; public short events, revents; }

        [DllImport("libc")]
        private static extern int poll([In, Out] PollFd[] fds, UIntPtr nfds, int timeout);
    }
}
