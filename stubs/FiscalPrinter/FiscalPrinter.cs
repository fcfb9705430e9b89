// Stand-in for a fiscal printer (a device: it is not emulated). It frames the replies that its
// caller gives it, answers the protocol's control bytes (ENQ with a status frame, SO with ACK, ACK
// with the next line or packet of a transfer), checks the check byte of each framed request (NAK
// on a wrong one) and records every request, so that the library computes every result itself.
// It serves the library's two transports: the TCP relay that config.txt names (one request and
// one reply a connection) and a serial port on a pseudo-terminal it opens itself.
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;

namespace FiscalPrinterStub
{
    public sealed class FiscalPrinter : IDisposable
    {
        const byte STX = 0x02, ETX = 0x03, EOT = 0x04, ENQ = 0x05, ACK = 0x06, SO = 0x0E, NAK = 0x15, ETB = 0x17;

        private readonly Dictionary<string, (string Kind, string[] Parts)> replies = new();
        private readonly Queue<byte[]> transfer = new();
        private readonly List<byte[]> requests = new();
        private readonly object gate = new();
        private volatile bool stopping;
        private TcpListener listener;
        private Thread thread;
        private int master = -1, slave = -1;

        /// <summary>Status and error bytes of the ENQ reply (0x60/0x40: fiscal mode, waiting, no error).</summary>
        public byte Status = 0x60, Error = 0x40;

        /// <summary>The check byte of the ENQ reply when set; else status ^ error ^ ETX.</summary>
        public byte? StatusCheck;

        /// <summary>Set by SO: framed requests then carry the sum check instead of the XOR check.</summary>
        public bool FiscalMode;

        /// <summary>A printer that is switched off: requests are recorded and get no reply.</summary>
        public bool Silent;

        /// <summary>
        /// The reply to the commands that start with <paramref name="command"/> (the longest
        /// prefix wins): ack, nak, frame (one payload), json (one payload), report and wifi (one
        /// part a line), fiscal (one part a packet, then the RFR end marker).
        /// </summary>
        public FiscalPrinter Reply(string command, string kind, params string[] parts)
        {
            lock (gate) replies[command] = (kind, parts);
            return this;
        }

        /// <summary>Every request received, as sent.</summary>
        public List<byte[]> Requests { get { lock (gate) return requests.ToList(); } }

        /// <summary>The text of every framed or JSON request, in order.</summary>
        public List<string> Commands
        {
            get
            {
                lock (gate)
                    return requests.Where(r => r[0] == STX || r[0] == '{').Select(Text).ToList();
            }
        }

        #region Protocol

        private static string Text(byte[] request) => request[0] == STX
            ? Encoding.Latin1.GetString(request, 1, request.Length - 3)
            : Encoding.Latin1.GetString(request);

        /// <summary>The reply to one whole request, or null for none.</summary>
        public byte[] Handle(byte[] request)
        {
            lock (gate)
            {
                requests.Add(request);
                if (Silent)
                    return null;
                switch (request[0])
                {
                    case ENQ:
                        return new byte[] { STX, Status, Error, ETX, StatusCheck ?? (byte)(Status ^ Error ^ ETX) };
                    case SO:
                        FiscalMode = true;
                        return new[] { ACK };
                    case ACK:
                        return transfer.Count > 0 ? transfer.Dequeue() : null;
                    case STX:
                        if (request[^1] != Check(request.AsSpan(1, request.Length - 2), FiscalMode))
                            return new[] { NAK };
                        break;
                    case (byte)'{':
                        break;
                    default:
                        return null;
                }
                transfer.Clear();
                string text = Text(request);
                string key = replies.Keys.Where(text.StartsWith).OrderByDescending(k => k.Length).FirstOrDefault();
                if (key == null)
                    return new[] { ACK };
                var (kind, parts) = replies[key];
                switch (kind)
                {
                    case "nak":
                        return new[] { NAK };
                    case "frame":
                        return Frame(parts[0], ETX);
                    case "json":
                        return Encoding.Latin1.GetBytes(parts[0]);
                    case "report":
                    case "wifi":
                        for (int i = 0; i < parts.Length; i++)
                        {
                            byte[] line = Frame(parts[i], i == parts.Length - 1 ? ETX : ETB);
                            transfer.Enqueue(kind == "wifi" ? line.Append(EOT).ToArray() : line);
                        }
                        return new[] { ENQ };
                    case "fiscal":
                        foreach (string packet in parts)
                            transfer.Enqueue(Frame(packet, ETX, true));
                        transfer.Enqueue(Frame("RFR", ETX, true));
                        return transfer.Dequeue();
                    default:
                        return new[] { ACK };
                }
            }
        }

        private static byte[] Frame(string payload, byte end, bool sum = false)
        {
            byte[] frame = new byte[payload.Length + 3];
            frame[0] = STX;
            Encoding.Latin1.GetBytes(payload, 0, payload.Length, frame, 1);
            frame[^2] = end;
            frame[^1] = Check(frame.AsSpan(1, frame.Length - 2), sum);
            return frame;
        }

        /// <summary>
        /// The check byte of the bytes after STX up to and with the terminator: their XOR, or in
        /// fiscal mode the two's complement of their sum with STX.
        /// </summary>
        public static byte Check(ReadOnlySpan<byte> body, bool sum)
        {
            int value = sum ? STX : 0;
            foreach (byte b in body)
                value = sum ? value + b : value ^ b;
            return (byte)(sum ? -value : value);
        }

        /// <summary>Splits a byte stream into whole requests.</summary>
        private sealed class Splitter
        {
            private readonly List<byte> current = new();
            private int depth;
            private bool etxSeen;

            /// <summary>Takes one byte; returns the request it completes, or null.</summary>
            public byte[] Add(byte b)
            {
                if (current.Count == 0)
                {
                    if (b == STX || b == '{')
                    {
                        current.Add(b);
                        depth = 1;
                        etxSeen = false;
                        return null;
                    }
                    return b == ENQ || b == ACK || b == SO || b == NAK || b == EOT ? new[] { b } : null;
                }
                current.Add(b);
                bool done;
                if (current[0] == STX)
                {
                    // The byte after the first ETX is the check, which ends the frame.
                    done = etxSeen;
                    etxSeen |= b == ETX;
                }
                else
                {
                    depth += b == '{' ? 1 : b == '}' ? -1 : 0;
                    done = depth == 0;
                }
                if (!done)
                    return null;
                byte[] request = current.ToArray();
                current.Clear();
                return request;
            }
        }

        #endregion

        #region TCP relay

        /// <summary>Listens on 127.0.0.1; returns the port for config.txt.</summary>
        public int StartTcp(int port = 0)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            thread = new Thread(() =>
            {
                while (!stopping)
                {
                    Socket client;
                    try { client = listener.AcceptSocket(); }
                    catch (SocketException) { return; }
                    catch (ObjectDisposedException) { return; }
                    using (client)
                    {
                        var splitter = new Splitter();
                        byte[] buffer = new byte[4096];
                        byte[] request = null;
                        client.ReceiveTimeout = 5000;
                        try
                        {
                            while (request == null)
                            {
                                int n = client.Receive(buffer);
                                if (n == 0)
                                    break;
                                for (int i = 0; i < n && request == null; i++)
                                    request = splitter.Add(buffer[i]);
                            }
                            byte[] reply = request == null ? null : Handle(request);
                            if (reply != null)
                                client.Send(reply);
                        }
                        catch (SocketException) { }
                    }
                }
            }) { IsBackground = true };
            thread.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        /// <summary>Writes the config.txt that turns the library's relay on, in the current directory.</summary>
        public int StartTcpWithConfig(string extraLines = "")
        {
            int port = StartTcp();
            File.WriteAllText("config.txt", "IPADDRESS=127.0.0.1\rPORT=" + port + "\r" + extraLines);
            return port;
        }

        #endregion

        #region Pseudo-terminal

        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd { public int fd; public short events; public short revents; }

        [DllImport("libc", SetLastError = true)] private static extern int posix_openpt(int flags);
        [DllImport("libc")] private static extern int grantpt(int fd);
        [DllImport("libc")] private static extern int unlockpt(int fd);
        [DllImport("libc")] private static extern int ptsname_r(int fd, byte[] buf, nint len);
        [DllImport("libc", SetLastError = true)] private static extern int open(string path, int flags);
        [DllImport("libc")] private static extern int close(int fd);
        [DllImport("libc")] private static extern nint read(int fd, byte[] buf, nint count);
        [DllImport("libc")] private static extern nint write(int fd, byte[] buf, nint count);
        [DllImport("libc")] private static extern int poll([In, Out] PollFd[] fds, nuint count, int timeout);
        [DllImport("libc")] private static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")] private static extern void cfmakeraw(byte[] termios);
        [DllImport("libc")] private static extern int tcsetattr(int fd, int when, byte[] termios);

        private delegate void RaiseLines(string path, int on);

        /// <summary>
        /// Opens a new pseudo-terminal and serves its master end; returns the slave path, the port
        /// name for the library. With <paramref name="dongle"/> the modem-line stand-in (loaded
        /// with LD_PRELOAD) keeps CTS and DSR high on it, as on a printer with a dongle.
        /// </summary>
        public string StartPty(bool dongle = false)
        {
            const int O_RDWR = 2, O_NOCTTY = 0x100;
            master = posix_openpt(O_RDWR | O_NOCTTY);
            if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0)
                throw new IOException("posix_openpt failed: " + Marshal.GetLastWin32Error());
            byte[] name = new byte[128];
            ptsname_r(master, name, name.Length);
            string path = Encoding.ASCII.GetString(name, 0, Array.IndexOf(name, (byte)0));
            // Held open so that the master never reads a hang-up between two opens of the port.
            slave = open(path, O_RDWR | O_NOCTTY);
            byte[] termios = new byte[256];
            tcgetattr(slave, termios);
            cfmakeraw(termios);
            tcsetattr(slave, 0, termios);
            if (dongle)
            {
                if (!NativeLibrary.TryGetExport(NativeLibrary.GetMainProgramHandle(), "modemlines_raise", out nint raise))
                    throw new InvalidOperationException("stubs/modemlines.so is not preloaded");
                Marshal.GetDelegateForFunctionPointer<RaiseLines>(raise)(path, 1);
            }
            thread = new Thread(ServePty) { IsBackground = true };
            thread.Start();
            return path;
        }

        private void ServePty()
        {
            var splitter = new Splitter();
            var fds = new[] { new PollFd { fd = master, events = 1 } };
            byte[] buffer = new byte[4096];
            while (!stopping)
            {
                if (poll(fds, 1, 50) <= 0 || (fds[0].revents & 1) == 0)
                    continue;
                int n = (int)read(master, buffer, buffer.Length);
                for (int i = 0; i < n; i++)
                {
                    byte[] request = splitter.Add(buffer[i]);
                    byte[] reply = request == null ? null : Handle(request);
                    if (reply != null)
                        write(master, reply, reply.Length);
                }
            }
        }

        #endregion

        public void Dispose()
        {
            stopping = true;
            listener?.Stop();
            thread?.Join();
            if (slave >= 0) close(slave);
            if (master >= 0) close(master);
        }

        /// <summary>
        /// Runs the stand-in alone: --tcp PORT FILE, FILE holding one reply a line
        /// (COMMAND KIND PAYLOAD, a line feed of the payload written as the two characters \n;
        /// lines starting with # are comments).
        /// </summary>
        public static void Main(string[] args)
        {
            if (args.Length != 3 || args[0] != "--tcp")
            {
                Console.Error.WriteLine("usage: FiscalPrinter --tcp PORT FILE");
                Environment.Exit(2);
            }
            var printer = new FiscalPrinter();
            foreach (string line in File.ReadAllLines(args[2]).Where(l => l.Trim().Length > 0 && !l.StartsWith('#')))
            {
                string[] fields = line.Split(' ', 3);
                printer.Reply(fields[0], fields[1], fields.Length > 2 ? fields[2].Replace("\\n", "\n") : "");
            }
            int port = printer.StartTcp(int.Parse(args[1]));
            Console.WriteLine("fiscal printer stand-in on 127.0.0.1:" + port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
