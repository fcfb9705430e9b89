/*
 * Drives the Branevio driver against a scripted printer over TCP or a pseudo-terminal. Each test
 * scripts a reply for a command with Printer.Reply, calls the matching getter and compares the
 * parsed fields. The S1 and S2I frames are read in both a delimited layout and a fixed-column
 * layout, and short replies must leave unread fields at their defaults. Printer.Commands records
 * each command sent, so the tests also pin the exact command text, including how report ranges
 * encode dates and numbers. Replies other than a frame, such as ack or nak, are expected to raise
 * PrinterException.
 */
using EllaDex.IF.PA;
using static EllaDex.IF.Tests.VeTests;

namespace EllaDex.IF.Tests
{
    /// <summary>Jobs of EllaDex.IF.PA.Branevio.</summary>
    public class PaTests : PrinterTest
    {
        [Fact]
        public void S1BothLayouts()
        {
            // Each test opens its own driver, and the getters parse the replies scripted after
            // this.
            var driver = OpenTcp<Branevio>();
            // Delimited layout: the first line holds the "S1" echo followed by the two-digit
            // cashier 03, and Amount(123456) reads back as 1234.56. The time 101530 and the date
            // 050326 (day, month, year) combine into 5 March 2026 at 10:15:30.
            Printer.Reply("S1", "frame", Lines("S103", Amount(123456), "00000042", "00000012", "00000005", "00000001", "00000002", "00000001",
                "00000003", "00000002", "0017", "0004", "8-NT-123-45678", "45", "PA00000000001", "101530", "050326", ""));
            S1PrinterData s1 = driver.GetS1PrinterData();
            Assert.Equal((3, 1234.56, 42, 12, 5, 1), (s1.CashierNumber, s1.TotalDailySales, s1.LastInvoiceNumber, s1.QuantityOfInvoicesToday, s1.LastCreditNoteNumber, s1.QuantityOfCreditNotesToday));
            Assert.Equal((2, 1, 3, 2, 17, 4), (s1.LastDebitNoteNumber, s1.QuantityOfDebitNotesToday, s1.LastNonFiscalDocNumber, s1.QuantityNonFiscalDocuments, s1.DailyClosureCounter, s1.FiscalReportsCounter));
            Assert.Equal(("8-NT-123-45678", "45", "PA00000000001", new DateTime(2026, 3, 5, 10, 15, 30)), (s1.RUC, s1.DV, s1.RegisteredMachineNumber, s1.CurrentPrinterDateTime));

            // The fixed-column layout: 128 characters.
            string fixedColumns = "S1" + "04" + "000000000000987" + "65" + "00000050" + "00020" + "00000006" + "00002" + "00000003" + "00001"
                + "00000009" + "00004" + "0018" + "0005" + "8-765-432".PadRight(20) + "12" + "PA00000000002" + "235959" + "311226";
            // Column widths are 2 echo, 2 cashier, and 17 for sales with the last two digits as
            // cents (98765 gives 987.65). Each document number and count takes 8 and 5, the two
            // counters 4 each, then RUC 20, DV 2, machine 13, time 6 and date 6. A different
            // length would shift every later field.
            Assert.Equal(128, fixedColumns.Length);
            Printer.Reply("S1", "frame", fixedColumns);
            s1 = driver.GetS1PrinterData();
            Assert.Equal((4, 987.65, 50, 20, 6, 2), (s1.CashierNumber, s1.TotalDailySales, s1.LastInvoiceNumber, s1.QuantityOfInvoicesToday, s1.LastCreditNoteNumber, s1.QuantityOfCreditNotesToday));
            Assert.Equal((3, 1, 9, 4, 18, 5), (s1.LastDebitNoteNumber, s1.QuantityOfDebitNotesToday, s1.LastNonFiscalDocNumber, s1.QuantityNonFiscalDocuments, s1.DailyClosureCounter, s1.FiscalReportsCounter));
            // The RUC keeps its trailing spaces in this layout.
            Assert.Equal(("8-765-432".PadRight(20), "12", "PA00000000002", new DateTime(2026, 12, 31, 23, 59, 59)), (s1.RUC, s1.DV, s1.RegisteredMachineNumber, s1.CurrentPrinterDateTime));

            // A bare ack carries no frame data, so the getter is expected to throw rather than
            // return empty data.
            Printer.Reply("S1", "ack");
            Assert.Throws<PrinterException>(() => driver.GetS1PrinterData());
        }

        [Fact]
        public void S2FamilyBothLayoutsAndS3()
        {
            var driver = OpenTcp<Branevio>();
            // Five getters share this delimited reply, where Amount(10000), Amount(700) and
            // Amount(50) read back as 100.00, 7.00 and 0.50.
            string delimited = Lines("S2" + Amount(10000), Amount(700), Amount(50), "000003", Amount(10750), "0002", "1");
            // Exactly 69 characters: bases, tax and amount payable at fixed columns.
            string fixedColumns = "S2:" + "00000000200" + "00" + "|" + "00000000014" + "00" + new string('0', 21) + "00000000214" + "00" + "0001" + "2";
            // The widths are 3 for "S2:", 13 for bases with two decimal digits (200.00), a
            // separator, 13 for tax (14.00), 21 zero characters, 13 for amount payable (214.00), 4
            // for payments and 1 for document type: 3+13+1+13+21+13+4+1 = 69.
            Assert.Equal(69, fixedColumns.Length);
            foreach (string command in new[] { "S2", "S2E", "S2A", "S2B", "S2C" })
                Printer.Reply(command, "frame", delimited);
            Printer.Reply("S2I", "frame", fixedColumns);
            var delimitedAll = new[] { driver.GetS2PrinterData(), driver.GetS2EPrinterData(), driver.GetS2APrinterData(), driver.GetS2BPrinterData(), driver.GetS2CPrinterData() };
            foreach (S2PrinterData s2 in delimitedAll)
                Assert.Equal((100.00, 7.00, 0.50, 3, 107.50, 2, 1), (s2.SubTotalBases, s2.SubTotalTax, s2.SubTotalISC, s2.QuantityArticles, s2.AmountPayable, s2.NumberPaymentsMade, s2.DocumentType));
            S2PrinterData s2i = driver.GetS2IPrinterData();
            Assert.Equal((200.00, 14.00, 214.00, 1, 2), (s2i.SubTotalBases, s2i.SubTotalTax, s2i.AmountPayable, s2i.NumberPaymentsMade, s2i.DocumentType));
            // The S2I getter also accepts the delimited layout, so it has to tell the two layouts
            // apart from the reply itself.
            Printer.Reply("S2I", "frame", delimited);
            Assert.Equal(107.50, driver.GetS2IPrinterData().AmountPayable);

            // Each tax line holds a one-digit type and then four digits with two decimals, so
            // "10700" after the echo gives type 1 at 7.00. The last line holds two-digit system
            // flags, so "0102" gives 1 and 2.
            Printer.Reply("S3", "frame", Lines("S310700", "21000", "31500", "0102"));
            S3PrinterData s3 = driver.GetS3PrinterData();
            Assert.Equal((1, 7.00, 2, 10.00, 3, 15.00), (s3.TypeTax1, s3.Tax1, s3.TypeTax2, s3.Tax2, s3.TypeTax3, s3.Tax3));
            Assert.Equal(new[] { 1, 2 }, s3.AllSystemFlags);
            // Each getter sends its command once, so S2I appears twice for its two reads.
            Assert.Equal(new[] { "S2", "S2E", "S2A", "S2B", "S2C", "S2I", "S2I", "S3" }, Printer.Commands);

            // A short reply keeps the lines it holds; the rest stays at the defaults.
            Printer.Reply("S3", "frame", Lines("S310700", "21000"));
            s3 = driver.GetS3PrinterData();
            // With only two tax lines in the reply, the third type stays 0 and the flag array
            // stays null.
            Assert.Equal((2, 10.00, 0, null), (s3.TypeTax2, s3.Tax2, s3.TypeTax3, s3.AllSystemFlags));
        }

        [Fact]
        public void S4ToS8AndModuleFrames()
        {
            var driver = OpenTcp<Branevio>();
            Printer.Reply("S4", "frame", Lines("S4" + Amount(10750), Amount(2000), ""));
            // The trailing empty line adds no entry, so two amounts give two array items.
            Assert.Equal(new[] { 107.50, 20.00 }, driver.GetS4PrinterData().AccumulatedMountsAllMeansOfPayment);

            // The "S5" echo is followed by RUC, DV and machine number, then the audit memory
            // number, its total and free capacity, and the count of registered documents.
            Printer.Reply("S5", "frame", Lines("S58-123-456", "45", "PA00000000001", "0002", "3000", "2500", "000123"));
            S5PrinterData s5 = driver.GetS5PrinterData();
            Assert.Equal(("8-123-456", "45", "PA00000000001"), (s5.RUC, s5.DV, s5.RegisteredMachineNumber));
            Assert.Equal((2, 3000, 2500, 123), (s5.AuditMemoryNumber, s5.AuditMemoryTotalCapacity, s5.AuditMemoryFreeCapacity, s5.NumberRegisteredDocuments));

            // After the echo come three single-character bits, in the order billing, slip,
            // validation.
            Printer.Reply("S6", "frame", "S6101");
            S6PrinterData s6 = driver.GetS6PrinterData();
            Assert.Equal(("1", "0", "1"), (s6.Bit_Facturacion, s6.Bit_Slip, s6.Bit_Validacion));
            // The 38 characters after the echo come back unchanged as MICR.
            Printer.Reply("S7", "frame", "S7" + "MICR".PadRight(38, '0'));
            Assert.Equal("MICR".PadRight(38, '0'), driver.GetS7PrinterData().MICR);

            string[] texts = Enumerable.Range(1, 8).Select(i => "Linea " + i).ToArray();
            AssertHeadersAndFooters(driver, texts);

            // Code fields are turned into Spanish texts, "0900" reads as a battery level of 9.00,
            // and the IMEI and version strings pass through unchanged.
            Printer.Reply("SG", "frame", Lines("SG", "0", "05", "E", "B", "0", "18", "0900", "21", "0", "351234567890123", "1.10", "2.1", "0"));
            SGPrinterData sg = driver.GetSGPrinterData();
            Assert.Equal(("Sin respuesta del módulo", "Iniciando chequeo de peticiones pendientes en el servidor."), (sg.ModuleResponse, sg.TransmisionStatus));
            Assert.Equal(("Error en la transmisión", "Error inicio de servidor", "No se ha realizado el envío"), (sg.ErrorSignal, sg.ErrorDetail, sg.DeliveryStatus));
            Assert.Equal((18, 9.00, 21, "No se recibió respuesta del servidor"), (sg.SignalLevel, sg.BatteryLevel, sg.LastUploadedReport, sg.PrimaryServerCheck));
            Assert.Equal(("351234567890123", "1.10", "2.1", "Transmisión inactiva"), (sg.IMEI, sg.FirmwareVer, sg.ProtocoloVer, sg.TransAct));

            // "07" and "02" become the state and operating-mode texts, while the firmware version
            // stays text.
            Printer.Reply("SM", "frame", Lines("SM", "07", "02", "3.0.1"));
            SMPrinterData sm = driver.GetSMPrinterData();
            Assert.Equal(("Módulo inicializado.", "GPRS HTTP.", "3.0.1"), (sm.Estado_ismart_w, sm.Modo_operacion, sm.Version_firmware_w));
        }

        /// <summary>
        /// Builds a report reply: Z number, date in year-month-day order, and time. Then come seven
        /// consecutive amounts starting at first (100 gives 1.00 to 1.06), the last invoice with
        /// its date and time, and the last credit note, debit note and non-fiscal numbers.
        /// </summary>
        private static string ZLine(string z, int first) => Lines(new[] { z, "260305", "2200" }.Concat(Amounts(7, first))
            .Concat(new[] { "00000042", "260305", "2155", "00000005", "00000002", "00000009" }).ToArray());

        [Fact]
        public void XAndZReports()
        {
            var driver = OpenTcp<Branevio>();
            // X, Z, number range and date range each get their own command, and U3A answers with
            // two reports.
            Printer.Reply("U0X", "report", ZLine("0017", 100));
            Printer.Reply("U0Z", "report", ZLine("0018", 200));
            Printer.Reply("U3A", "report", ZLine("0042", 300), ZLine("0043", 400));
            Printer.Reply("U2A", "report", ZLine("0044", 500));
            ReportData x = driver.GetXReport();
            Assert.Equal((17, 42, 5, 2, 9), (x.NumeroDelUltimoReporteZ, x.NumeroDeLaUltimaFactura, x.NumeroDeLaUltimaNotaDeCredito, x.NumeroDeLaUltimaNotaDeDebito, x.NumeroDelUltimoDocumentoNoFiscal));
            // Report dates are read in year-month-day order, unlike the day-month-year order of
            // S1.
            Assert.Equal((new DateTime(2026, 3, 5, 22, 0, 0), new DateTime(2026, 3, 5, 21, 55, 0)), (x.FechaReporteZ, x.FechaYHoraUltimaFactura));
            Assert.Equal((1.00, 1.01, 1.02, 1.03), (x.TotalVentasExento, x.TotalImpuestoA, x.TotalImpuestoB, x.TotalImpuestoC));
            Assert.Equal((1.04, 1.05, 1.06), (x.TotalVentas, x.TotalNotaDeCredito, x.TotalNotaDeDebito));
            // TotalVentas is the fifth amount, so first = 200 gives 2.04.
            Assert.Equal(2.04, driver.GetZReport().TotalVentas);
            Assert.Equal(new[] { 42, 43 }, driver.GetZReport(42, 43).Select(r => r.NumeroDelUltimoReporteZ));
            // Both date overloads send the same U2A command, so one scripted reply serves both.
            Assert.Equal(44, driver.GetZReport(new DateTime(2026, 3, 5), new DateTime(2026, 3, 16)).Single().NumeroDelUltimoReporteZ);
            Assert.Equal(5.00, driver.GetZReport("20260305", "20260316").Single().TotalVentasExento);
            // Number ranges go out as two six-digit numbers, and date ranges as two dates in
            // day-month-year order.
            Assert.Equal(new[] { "U0X", "U0Z", "U3A000042000043", "U2A050326160326", "U2A050326160326" }, Printer.Commands);

            // A short report keeps the lines it holds; the rest stays at the defaults.
            Printer.Reply("U0X", "report", Lines("0019", "260305", "2200", Amount(100)));
            x = driver.GetXReport();
            // Only the number, date, time and first amount are read, so later amounts stay 0.0 and
            // the counters stay 0.
            Assert.Equal((19, 1.00, 0.0, 0), (x.NumeroDelUltimoReporteZ, x.TotalVentasExento, x.TotalImpuestoA, x.NumeroDeLaUltimaFactura));

            Printer.Reply("U0X", "nak");
            Assert.Throws<PrinterException>(() => driver.GetXReport());
        }

        [Fact]
        public void PrintReports()
        {
            // Printing runs over the pseudo-terminal with the printer's dongle option on.
            var driver = OpenPty<Branevio>(dongle: true);
            PrintAllReports(driver);
            Assert.Equal(new[] { "I0X", "I0Z", "I2A050326160326", "I2A050326160326", "I3A000042000043" }, Printer.Commands);
            Printer.Reply("I0Z", "nak");
            // A nak to a print command must surface as PrinterException, just as it does for the
            // reads.
            Assert.Throws<PrinterException>(() => driver.PrintZReport());
        }

        [Fact]
        public void ISmartAndWifiData()
        {
            var driver = OpenTcp<Branevio>();
            // The WM13 reply starts with its echo. The field after the firmware version becomes
            // the status text, and the field after that is returned as IMEI.
            Printer.Reply("WM13", "wifi", Lines("WM13", "HW1", "FW2", "7543", "AA:BB:CC:00:11:22", "PA00000000001", "8-123-456", "45",
                "srv.example", "svc", "z", "st", "cfg", "zf", "zn", "fac", "upd.example", "updsvc", "Tienda", "3", "C", "Casa", "1", "D",
                "2", "tienda.local", "1", "10.1.2.30", "255.255.255.0", "10.1.2.1"));
            ISmart4GPrinterData ismart = driver.GetISmart4GPrinterData();
            Assert.Equal(("HW1", "FW2", "MODO ASOCIACIÓN.", "AA:BB:CC:00:11:22"), (ismart.HardwareVersion, ismart.FirmwareVersion, ismart.Status, ismart.IMEI));
            Assert.Equal(("PA00000000001", "8-123-456", "45", "srv.example", "svc"), (ismart.PrinterSerial, ismart.RUC, ismart.DV, ismart.ServerHost, ismart.ServerService));
            // GetCWPrinterData sends WM13 again and reads further into the same layout, turning
            // security and connection codes into texts.
            CWPrinterData cw = driver.GetCWPrinterData();
            Assert.Equal(("HW1", "MODO ASOCIACIÓN.", "8-123-456", "45", "srv.example"), (cw.Version_hardware_w, cw.Estado_ismart_w, cw.RUC, cw.DV, cw.Host_server));
            Assert.Equal(("z", "st", "cfg", "zf", "zn", "fac"), (cw.ReporteZ, cw.Status, cw.Configuracion, cw.ReporteZFechas, cw.ReporteZNumero, cw.Factura));
            Assert.Equal(("Tienda", "WPA/WPA2.", "CONECTADO CON INTERNET.", "WEP.", "DESCONECTADO."), (cw.Nombre_red1, cw.Tipo_seguridad_red1, cw.Estado_conex_red1, cw.Tipo_seguridad_red2, cw.Estado_conex_red2));
            Assert.Equal(("PEER-TO-PEER.", "tienda.local", "HABILITADO.", "10.1.2.30"), (cw.Modo_operacion, cw.Dominio, cw.Modo_DHCP, cw.Direcc_ip));

            Printer.Reply("WM15", "wifi", Lines("WM15", "internet.movil", "usuario", "clave", "4G", "", "", "", ""));
            ISmart4GNetworkData network = driver.GetISmart4GNetworkData();
            Assert.Equal(("internet.movil", "usuario", "clave", "4G"), (network.APN_Name, network.APN_User, network.APN_Password, network.APN_Network));
            // GetREDPrinterData sends WM15 and reads the same reply. The APN name becomes the
            // first network name and APN_Network its signal level, while codes absent from the
            // reply give the "not identified" texts.
            REDPrinterData red = driver.GetREDPrinterData();
            Assert.Equal(("internet.movil", "TIPO RED NO IDENTIFICADA.", "NO IDENTIFICADO.", "4G"), (red.Nombre_red1, red.Tipo_seguridad_red1, red.Estado_conex_red1, red.Nivel_señal1));
            Assert.Equal(("", "NO IDENTIFICADO."), (red.Nombre_red2, red.Estado_conex_red2));

            // WM14 has no echo line, so the sixteen URLs are read from the first line on.
            Printer.Reply("WM14", "wifi", Lines(Enumerable.Range(1, 16).Select(i => "url" + i).ToArray()));
            URLPrinterData url = driver.GetURLPrinterData();
            Assert.Equal(("url1", "url2", "url9", "url14", "url15"), (url.HostAutenticacion, url.Autenticacion, url.HostReporteZFechas, url.Factura, url.Host_actualizacion));

            // WM12 has no echo line either, and "0" for DHCP reads as disabled.
            Printer.Reply("WM12", "wifi", Lines("0", "10.1.2.40", "255.255.0.0", "10.1.0.1"));
            IPPrinterData ip = driver.GetIPPrinterData();
            Assert.Equal(("DESHABILITADO.", "10.1.2.40", "255.255.0.0"), (ip.Modo_DHCP, ip.Direcc_ip, ip.Mascara_subred));
            Assert.Equal(new[] { "WM13", "WM13", "WM15", "WM15", "WM14", "WM12" }, Printer.Commands);

            // Short replies keep the lines they hold; the rest stays at the defaults.
            Printer.Reply("WM13", "wifi", Lines("WM13", "HW1", "FW2", "7543", "IMEI"));
            ismart = driver.GetISmart4GPrinterData();
            // RUC stays null because the reply ends before its line.
            Assert.Equal(("FW2", "MODO ASOCIACIÓN.", null), (ismart.FirmwareVersion, ismart.Status, ismart.RUC));
            Printer.Reply("WM15", "wifi", Lines("WM15", "internet.movil", "usuario"));
            network = driver.GetISmart4GNetworkData();
            Assert.Equal(("internet.movil", null), (network.APN_Name, network.APN_Network));
            red = driver.GetREDPrinterData();
            // The connection state still gets its default text, but the signal level stays null.
            Assert.Equal(("internet.movil", "NO IDENTIFICADO.", null), (red.Nombre_red1, red.Estado_conex_red1, red.Nivel_señal1));
            Printer.Reply("WM12", "wifi", Lines("0", "10.1.2.40"));
            ip = driver.GetIPPrinterData();
            Assert.Equal(("DESHABILITADO.", null), (ip.Modo_DHCP, ip.Puerta_enlace_predeterminada));
        }
    }
}
