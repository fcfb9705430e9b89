/*
 * Checks behaviour every country driver shares, using the Venezuelan Branevio against the stub
 * over a pseudo-terminal or a TCP relay. The tests cover opening and closing on both transports
 * and how the status and error bytes of the ENQ reply map to codes and descriptions. They also
 * cover single commands and command files, status frames and reports written to files or strings,
 * and the JSON path for electronic invoicing. The last tests read the SV model frame, the debug
 * log and signed amounts. Each assertion reads the stub bytes or reply set just above it through
 * Printer.Status, Printer.Error or Printer.Reply.
 */
using System.Text;
using FiscalPrinterStub;

namespace EllaDex.IF.Tests
{
    /// <summary>Jobs of BranevioCommon and BranevioSerialPortControl, shared by every country.</summary>
    public class CommonTests : PrinterTest
    {
        [Fact]
        public void OpenAndCloseOnTheSerialPortAndTheRelay()
        {
            string port = Printer.StartPty();
            var serial = new VE.Branevio();
            Assert.True(serial.OpenFpCtrl(port, 9600));
            Assert.True(serial.StatusPort);
            // ComPort returns the port name that was passed in.
            Assert.Equal(port, serial.ComPort);
            Assert.True(serial.CheckFPrinter());
            serial.CloseFpCtrl();
            Assert.False(serial.StatusPort);
            // CheckFPrinter reports false once the port is closed, with no printer query that
            // succeeds.
            Assert.False(serial.CheckFPrinter());

            // A port that does not exist makes OpenFpCtrl return false instead of throwing.
            Assert.False(new VE.Branevio().OpenFpCtrl("/dev/no-such-port"));

            using (var relayPrinter = new FiscalPrinter())
            {
                relayPrinter.StartTcpWithConfig();
                var relay = new VE.Branevio();
                // With the relay stub running, OpenFpCtrl succeeds even though the port argument
                // names no device.
                Assert.True(relay.OpenFpCtrl("ignored"));
                Assert.True(relay.StatusPort);
                Assert.True(relay.CheckFPrinter());
                relay.CloseFpCtrl();
                Assert.False(relay.StatusPort);
            }
            // Once the relay stub is disposed, the same call fails.
            Assert.False(new VE.Branevio().OpenFpCtrl("ignored"));
        }
    
        [Fact]
        public void PrinterStatusFromTheEnqReply()
        {
            var driver = OpenTcp<VE.Branevio>();
            Assert.True(driver.ReadFpStatus());
            // Status_Error is the status padded to two digits, three spaces, then the error code.
            Assert.Equal("04   00", driver.Status_Error);
            Assert.Equal("Last known Fiscal Printer Status: In Fiscal Mode and Waiting - No Error", driver.Estado);
            Assert.False(driver.CheckDrawer());

            Printer.Status = 0x41;
            Printer.Error = 0x48;
            // Status byte 0x41 with error byte 0x48 maps to status 2 and error 0, and with these
            // bytes the drawer reads as open.
            PrinterStatus status = driver.GetPrinterStatus();
            Assert.Equal((2, 0, true), (status.Status, status.Error, status.ErrorValid));
            Assert.Equal("In Non Fiscal Mode, in Fiscal Transaction", status.StatusDescription);
            Assert.Equal("No Error", status.ErrorDescription);
            Assert.True(driver.CheckDrawer());
        }

        [Fact]
        public void StatusAndErrorRules()
        {
            var driver = OpenTcp<VE.Branevio>();
            (int, int, bool) Read(byte st, byte er)
            {
                Printer.Status = st;
                Printer.Error = er;
                PrinterStatus s = driver.GetPrinterStatus();
                return (s.Status, s.Error, s.ErrorValid);
            }
            // The widest mask is tested first: 0x6A also holds 0x68, 0x62 and 0x60.
            Assert.Equal((12, 0, true), Read(0x6A, 0x40));
            // 0xE2 with 0x43 gives status 14 and the valid error 3.
            Assert.Equal((14, 3, true), Read(0xE2, 0x43));
            // 0x40 with 0x6C maps to status 1 and error 108, which is not flagged valid.
            Assert.Equal((1, 108, false), Read(0x40, 0x6C));
            Assert.Equal((0, 92, false), Read(0x00, 0x5C));
            // The buffer-full bit leaves the status as if clear and overrides the error.
            Assert.Equal((6, 112, false), Read(0x66, 0x41));
            // The error is printed in full after the three spaces, so 112 gives "06   112".
            Assert.Equal("06   112", driver.Status_Error);
            // Exact codes replace the masked ones.
            Assert.Equal((4, 71, false), Read(0x60, 0x47));
            // A wrong check byte reports an LRC error.
            Printer.StatusCheck = 0x00;
            Assert.Equal((0, 144, false), Read(0x60, 0x40));
            // The description of the LRC failure is checked while the bad check byte is still in
            // place.
            Assert.Equal("LRC Error", driver.GetPrinterStatus().ErrorDescription);
            // No printer: no answer.
            driver.CloseFpCtrl();
            // After closing, the driver reports error 137 instead of throwing, and ReadFpStatus
            // returns false.
            Assert.Equal((0, 137, false), Read(0x60, 0x40));
            Assert.False(driver.ReadFpStatus());
        }

        [Fact]
        public void SendCmdAndSendFileCmd()
        {
            var driver = OpenPty<VE.Branevio>(dongle: true);
            // Every command starting with "PJ" is answered with NAK, so SendCmd returns false for
            // it.
            Printer.Reply("PJ", "nak");
            Assert.True(driver.SendCmd("A1"));
            // The frame is STX, "A1", ETX and 0x73, which equals 0x41 ^ 0x31 ^ 0x03.
            Assert.Equal(new byte[] { 0x02, 0x41, 0x31, 0x03, 0x73 }, Printer.Requests.Last());
            Assert.False(driver.SendCmd("PJ01"));
            Assert.False(driver.SendCmd(null));

            File.WriteAllLines("cmds.txt", new[] { "i01Cliente", "@Comentario", "PJ02", "101" });
            // The two lines accepted before PJ02 was refused give 2, and the command list shows
            // "101" is never sent.
            Assert.Equal(2, driver.SendFileCmd("cmds.txt"));
            Assert.Equal(new[] { "A1", "PJ01", "i01Cliente", "@Comentario", "PJ02" }, Printer.Commands);
            // A missing command file gives -1 rather than an exception.
            Assert.Equal(-1, driver.SendFileCmd("missing.txt"));
        }

        [Fact]
        public void StatusAndReportsToFileAndString()
        {
            var driver = OpenTcp<VE.Branevio>();
            Printer.Reply("S1", "frame", "00\n0001");
            Printer.Reply("U0X", "report", "line one", "line two", "line three");
            Assert.True(driver.UploadStatusCmd("S1", "status.txt"));
            // The status frame text is written as received, with one trailing newline.
            Assert.Equal("00\n0001" + Environment.NewLine, File.ReadAllText("status.txt"));
            Assert.True(driver.UploadReportCmd("U0X", "report.txt"));
            // Each report line ends in CRLF, both in the file and in the returned string.
            Assert.Equal("line one\r\nline two\r\nline three\r\n", File.ReadAllText("report.txt"));
            Assert.Equal("line one\r\nline two\r\nline three\r\n", driver.StringReportCmd("U0X"));
            // A command that the printer does not answer with ENQ gives no lines.
            Assert.False(driver.UploadReportCmd("U9", "none.txt"));
            Assert.Equal("", driver.StringReportCmd("U9"));
        }

        [Fact]
        public void StringReportCmdOnTheSerialPortAndWifiLines()
        {
            var driver = OpenPty<VE.Branevio>();
            Printer.Reply("U0X", "report", "first", "second");
            Printer.Reply("WM12", "wifi", "IP=10.0.0.5", "MASK=255.0.0.0");
            // Over the pseudo-terminal the report string has the same CRLF line form as over TCP.
            Assert.Equal("first\r\nsecond\r\n", driver.StringReportCmd("U0X"));
            // The byte after the check (EOT) stays on each line.
            Assert.Equal("IP=10.0.0.5\u0004\r\nMASK=255.0.0.0\u0004\r\n", driver.StringReportCmd_WIFI("WM12"));
        }

        [Fact]
        public void ElectronicInvoicingJson()
        {
            var driver = OpenTcp<VE.Branevio>();
            string answer = "[{\"code\":\"200\",\"message\":\"OK\"}]";
            Printer.Reply("{\"doc\"", "json", answer);
            Printer.Reply("{\"bad\"", "json", "[{\"status\":1}]");
            // CR and LF are removed before sending, so the stub receives {"doc":1}.
            Assert.Equal(answer, driver.SendCmdFel("{\"doc\":\r\n1}"));
            Assert.Equal("{\"doc\":1}", Printer.Commands.Last());
            // An empty command is answered locally with a code 500 JSON error.
            Assert.Equal("[{\"code\":\"500\",\"message\":\"El comando no puede estar vacio\"}]", driver.SendCmdFel(""));
            // An answer without code and message gives code 500 with the raw answer embedded
            // between parentheses.
            Assert.Equal("[{\"code\":\"500\",\"message\":\"El json de respuesta no cumple el formato.\n( [{\"status\":1}] )\n\"}]",
                driver.SendCmdFel("{\"bad\":1}"));

            File.WriteAllLines("doc.json", new[] { "{\"doc\":", "  {\"id\":7}", "}" });
            Assert.Equal(answer, driver.SendFileCmdFel("doc.json"));
            // File lines are joined with no separator; their own leading spaces are kept.
            Assert.Equal("{\"doc\":  {\"id\":7}}", Printer.Commands.Last());
            // A missing JSON file gives an answer with code 999.
            Assert.StartsWith("[{\"code\":\"999\"", driver.SendFileCmdFel("missing.json"));
        }

        [Fact]
        public void ModelAndCountryFromTheSvFrame()
        {
            var driver = OpenTcp<VE.Branevio>();
            Printer.Reply("SV", "frame", "SV\nZ7A\nVE");
            SVPrinterData sv = driver.GetSVPrinterData();
            // Model field "Z7A" maps to CYTAVIA112 and country "VE" to Venezuela.
            Assert.Equal((SVPrinterData.PModel.CYTAVIA112, SVPrinterData.PCountry.Venezuela), (sv.Model, sv.Country));
            Printer.Reply("SV", "frame", "SV\nZZH\nRD");
            sv = driver.GetSVPrinterData();
            // "ZZH" maps to PP9 and "RD" to RepDominicana.
            Assert.Equal((SVPrinterData.PModel.PP9, SVPrinterData.PCountry.RepDominicana), (sv.Model, sv.Country));
        }

        [Fact]
        public void DebugLogUnderCytaviaMonitor()
        {
            Printer.StartTcpWithConfig("DEBUG=TRUE\r");
            var driver = new VE.Branevio();
            Assert.True(driver.OpenFpCtrl("relay"));
            Assert.True(driver.SendCmd("A1"));
            // With DEBUG=TRUE in the config, the log is a daily file named log_dd_MM_yyyy.txt
            // under CYTAVIA_Monitor.
            string log = File.ReadAllText(Path.Combine("CYTAVIA_Monitor", "log_" + DateTime.Now.ToString("dd_MM_yyyy") + ".txt"));
            Assert.Contains("Open  Port  - 127.0.0.1:", log);
            Assert.Contains("[WritHex data] - 02-41-31-03-73", log);
            // Written frames are logged both as hex and as text, with control bytes shown by name
            // in brackets.
            Assert.Contains("[Written data] - [STX]A1[ETX]", log);
            Assert.Contains("[ReadHex data] - 06", log);

            var serial = new VE.Branevio();
            File.Delete("config.txt");
            using var pty = new FiscalPrinter();
            // config.txt has been removed, and logging on this serial driver is switched on with
            // ActiveLog(true) before opening.
            serial.ActiveLog(true);
            Assert.True(serial.OpenFpCtrl(pty.StartPty()));
            Assert.True(serial.SendCmd("A2"));
            log = File.ReadAllText(Path.Combine("CYTAVIA_Monitor", "log_" + DateTime.Now.ToString("dd_MM_yyyy") + ".txt"));
            Assert.Contains("[Written data] - [STX]A2[ETX]", log);
            // The single ACK answer is logged as text under "[Read data]".
            Assert.Contains("[Read data]    - [ACK]", log);
        }
    
        [Fact]
        public void AmountsTakeTheirSignFromTheText()
        {
            // Every amount goes through Utilities.ToDouble: the last two digits are hundredths.
            var driver = OpenTcp<VE.Branevio>();
            // "S2-045" gives -0.45 once the S2 prefix is dropped, and "0000000012345" gives
            // 123.45, as leading zeros do not matter.
            Printer.Reply("S2", "frame", "S2-045\n-12345\n000\n0000000012345\n0002\n1");
            VE.S2PrinterData s2 = driver.GetS2PrinterData();
            Assert.Equal(-0.45, s2.SubTotalBases);
            Assert.Equal(-123.45, s2.SubTotalTax);
            // "000" gives 0 for the filler field.
            Assert.Equal(0, s2.DataDummy);
            Assert.Equal(123.45, s2.AmountPayable);
            Assert.Equal((2, 1), (s2.NumberPaymentsMade, s2.Condition));
        }
    }
}
