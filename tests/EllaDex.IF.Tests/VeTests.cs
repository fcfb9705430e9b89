/*
 * Exercises the Branevio driver against a scripted printer. Each test opens the driver through the
 * base class and keys canned replies to a command. It then calls a driver method and checks the
 * parsed fields, and often the exact commands the printer received. Replies are newline-joined
 * lines, with amounts as 13-digit hundredths. Paired replies for one command show the driver
 * reading two or more layouts of different line counts or field widths. Cut-short replies show
 * whether missing fields stay at their defaults or make the call throw. A reply stays in place
 * across repeated calls until a later Reply for the same command replaces it.
 */
using EllaDex.IF.VE;

namespace EllaDex.IF.Tests
{
    /// <summary>Jobs of EllaDex.IF.VE.Branevio.</summary>
    public class VeTests : PrinterTest
    {
        internal static string Lines(params string[] fields) => string.Join("\n", fields);

        /// <summary>An amount as the printer sends it: 13 digits, the last two hundredths.</summary>
        internal static string Amount(int cents) => cents.ToString("D13");

        /// <summary>
        /// Yields count consecutive amounts starting at first hundredths, so each parsed value
        /// names its own position. With Amounts(30, 100) the values run 1.00, 1.01 … 1.29, and a
        /// field read as 1.14 came from index 14.
        /// </summary>
        internal static string[] Amounts(int count, int first) =>
            Enumerable.Range(0, count).Select(i => Amount(first + i)).ToArray();

        /// <summary>
        /// The two S1 layouts differ in line count: 12 lines without debit-note fields, and 16 with
        /// debit and credit counters. The closing and audit counters swap places between them.
        /// </summary>
        [Fact]
        public void S1BothLayoutsAndATooShortReply()
        {
            var driver = OpenTcp<Branevio>();
            // "143005" and "140326" are read as HHmmss then ddMMyy, giving 14:30:05 on 14 March
            // 2026. The debit and credit-note fields stay 0 because this layout has none.
            Printer.Reply("S1", "frame", Lines("S101", Amount(12345), "00000042", "00000012", "00000003", "00000001",
                "0017", "0002", "J-123456789", "Z7A0001234", "143005", "140326"));
            S1PrinterData s1 = driver.GetS1PrinterData();
            Assert.Equal((1, 123.45, 42, 12), (s1.CashierNumber, s1.TotalDailySales, s1.LastInvoiceNumber, s1.QuantityOfInvoicesToday));
            Assert.Equal((3, 1, 17, 2), (s1.LastNonFiscalDocNumber, s1.QuantityNonFiscalDocuments, s1.DailyClosureCounter, s1.AuditReportsCounter));
            Assert.Equal(("J-123456789", "Z7A0001234"), (s1.RIF, s1.RegisteredMachineNumber));
            Assert.Equal(new DateTime(2026, 3, 14, 14, 30, 5), s1.CurrentPrinterDateTime);
            Assert.Equal((0, 0, 0), (s1.LastDebitNoteNumber, s1.LastCreditNoteNumber, s1.QuantityOfCreditNotesToday));

            // In this 16-line layout "0004" lands in AuditReportsCounter and "0018" in
            // DailyClosureCounter, the reverse of the 12-line order.
            Printer.Reply("S1", "frame", Lines("S102", Amount(99900), "00000050", "00000020", "00000004", "00000002",
                "00000007", "00000003", "00000009", "00000005", "0004", "0018", "J-987654321", "Z7C0000001", "091500", "010226"));
            s1 = driver.GetS1PrinterData();
            Assert.Equal((2, 999.00, 50, 20), (s1.CashierNumber, s1.TotalDailySales, s1.LastInvoiceNumber, s1.QuantityOfInvoicesToday));
            Assert.Equal((4, 2, 7, 3), (s1.LastDebitNoteNumber, s1.QuantityOfDebitNotesToday, s1.LastCreditNoteNumber, s1.QuantityOfCreditNotesToday));
            Assert.Equal((9, 5, 4, 18), (s1.LastNonFiscalDocNumber, s1.QuantityNonFiscalDocuments, s1.AuditReportsCounter, s1.DailyClosureCounter));
            Assert.Equal(("J-987654321", "Z7C0000001"), (s1.RIF, s1.RegisteredMachineNumber));
            Assert.Equal(new DateTime(2026, 2, 1, 9, 15, 0), s1.CurrentPrinterDateTime);

            // A reply holding only the header and one amount makes GetS1PrinterData throw. This
            // differs from S2 and the module frames, which keep partial data.
            Printer.Reply("S1", "frame", Lines("S101", Amount(1)));
            Assert.Throws<PrinterException>(() => driver.GetS1PrinterData());
        }

        /// <summary>
        /// Six S2-family commands share the long layout, with 13-digit amounts, an 11-digit article
        /// count, a payment count and a document type. S25 gets a short layout with narrower
        /// amounts and a condition digit in place of the document type.
        /// </summary>
        [Fact]
        public void S2FamilyBothLayouts()
        {
            var driver = OpenTcp<Branevio>();
            // The first line carries the "S2" echo and the first amount together, so "S2" +
            // Amount(10000) reads as SubTotalBases 100.00.
            string longLayout = Lines("S2" + Amount(10000), Amount(1600), Amount(0), "00000000003", Amount(11600), "0001", "1");
            foreach (string command in new[] { "S2", "S2E", "S21", "S22", "S23", "S24", "S25" })
                Printer.Reply(command, "frame", longLayout);
            Printer.Reply("S25", "frame", Lines("S2" + Amount(5000), "000800", "000", "0000005800", "0002", "3"));
            var all = new[] { driver.GetS2PrinterData(), driver.GetS2EPrinterData(), driver.GetS21PrinterData(),
                driver.GetS22PrinterData(), driver.GetS23PrinterData(), driver.GetS24PrinterData() };
            // GetS25PrinterData has not run yet, so six commands are recorded in call order.
            Assert.Equal(new[] { "S2", "S2E", "S21", "S22", "S23", "S24" }, Printer.Commands);
            foreach (S2PrinterData s2 in all)
            {
                Assert.Equal((100.00, 16.00, 0), (s2.SubTotalBases, s2.SubTotalTax, s2.DataDummy));
                Assert.Equal((3L, 116.00, 1, 1), (s2.QuantityArticles, s2.AmountPayable, s2.NumberPaymentsMade, s2.TypeDocument));
            }
            S2PrinterData shortS2 = driver.GetS25PrinterData();
            // "000800" reads as 8.00 and "0000005800" as 58.00. The last line "3" becomes
            // Condition, and QuantityArticles stays 0 because this layout has no article count.
            Assert.Equal((50.00, 8.00, 58.00), (shortS2.SubTotalBases, shortS2.SubTotalTax, shortS2.AmountPayable));
            Assert.Equal((2, 3, 0L), (shortS2.NumberPaymentsMade, shortS2.Condition, shortS2.QuantityArticles));

            // Replies cut short keep the lines they hold, in both layouts; the rest stays at the defaults.
            Printer.Reply("S2", "frame", Lines("S2" + Amount(10000), Amount(1600), Amount(0), "00000000003", Amount(11600), "0001"));
            // The long reply without its type line still yields AmountPayable 116.00 and
            // NumberPaymentsMade 1, with TypeDocument left at 0.
            S2PrinterData cut = driver.GetS2PrinterData();
            Assert.Equal((116.00, 1, 0), (cut.AmountPayable, cut.NumberPaymentsMade, cut.TypeDocument));
            Printer.Reply("S2", "frame", Lines("S2" + Amount(5000), "000800", "000"));
            cut = driver.GetS2PrinterData();
            // Three short-layout lines give SubTotalTax 8.00, and AmountPayable stays 0 because
            // its line is missing.
            Assert.Equal((8.00, 0.0), (cut.SubTotalTax, cut.AmountPayable));
        }

        /// <summary>
        /// S3 tax lines hold one type digit and four hundredths digits: "S3201600" gives type 2 at
        /// 16.00. The flag line splits into two-digit values, so "0001020304" gives 0, 1, 2, 3, 4.
        /// </summary>
        [Fact]
        public void S3ToS7()
        {
            var driver = OpenTcp<Branevio>();
            Printer.Reply("S3", "frame", Lines("S3201600", "20800", "23100", "0001020304", ""));
            S3PrinterData s3 = driver.GetS3PrinterData();
            Assert.Equal((2, 16.00, 2, 8.00, 2, 31.00), (s3.TypeTax1, s3.Tax1, s3.TypeTax2, s3.Tax2, s3.TypeTax3, s3.Tax3));
            Assert.Equal(new[] { 0, 1, 2, 3, 4 }, s3.AllSystemFlags);
            // With five lines and a closing feed, the fourth line "20300" is the transaction tax,
            // type 2 at 3.00. The fifth, "0700", supplies the flags 7 and 0.
            Printer.Reply("S3", "frame", Lines("S3101200", "10900", "12200", "20300", "0700", ""));
            s3 = driver.GetS3PrinterData();
            Assert.Equal((1, 12.00, 1, 9.00, 1, 22.00), (s3.TypeTax1, s3.Tax1, s3.TypeTax2, s3.Tax2, s3.TypeTax3, s3.Tax3));
            Assert.Equal((2, 3.00), (s3.TypeTaxIGTF, s3.TaxIGTF));
            Assert.Equal(new[] { 7, 0 }, s3.AllSystemFlags);
            // Four lines with no closing line feed: still no transaction-tax line.
            Printer.Reply("S3", "frame", Lines("S3201600", "20800", "23100", "0001020304"));
            s3 = driver.GetS3PrinterData();
            Assert.Equal((0, 0.0), (s3.TypeTaxIGTF, s3.TaxIGTF));
            Assert.Equal(new[] { 0, 1, 2, 3, 4 }, s3.AllSystemFlags);

            // Three amounts follow the "S4" echo. The trailing "" only closes the reply and adds
            // no fourth value.
            Printer.Reply("S4", "frame", Lines("S4" + Amount(10000), Amount(2050), Amount(0), ""));
            Assert.Equal(new[] { 100.00, 20.50, 0 }, driver.GetS4PrinterData().AccumulatedMountsAllMeansOfPayment);

            // The capacity fields "1000" and "0750" are read as whole numbers (1000.0 and 750.0),
            // not hundredths. "00012345" gives 12345 registered documents.
            Printer.Reply("S5", "frame", Lines("S5J-123456789", "Z7A0001234", "0003", "1000", "0750", "00012345"));
            S5PrinterData s5 = driver.GetS5PrinterData();
            Assert.Equal(("J-123456789", "Z7A0001234", 3), (s5.RIF, s5.RegisteredMachineNumber, s5.AuditMemoryNumber));
            Assert.Equal((1000.0, 750.0, 12345), (s5.AuditMemoryTotalCapacity, s5.AuditMemoryFreeCapacity, s5.NumberRegisteredDocuments));

            // The three bits stay strings, and the first is taken from the text after the "S6"
            // echo.
            Printer.Reply("S6", "frame", Lines("S61", "0", "1"));
            S6PrinterData s6 = driver.GetS6PrinterData();
            Assert.Equal(("1", "0", "1"), (s6.Bit_Facturacion, s6.Bit_Slip, s6.Bit_Validacion));

            // A single-line reply: MICR is everything after the "S7" echo.
            Printer.Reply("S7", "frame", "S7MICR-0042");
            Assert.Equal("MICR-0042", driver.GetS7PrinterData().MICR);
        }

        [Fact]
        public void HeadersAndFootersBothLayouts()
        {
            var driver = OpenTcp<Branevio>();
            // Eight lines, each padded to 40 characters, checked by the shared helper with a
            // line-feed separator.
            string[] texts = Enumerable.Range(1, 8).Select(i => ("Line " + i).PadRight(40)).ToArray();
            AssertHeadersAndFooters(driver, texts, "\n");
        }

        [Fact]
        public void ModuleFramesSgSmSrSs()
        {
            var driver = OpenTcp<Branevio>();
            // Coded lines after the "SG" echo map in order to the Spanish texts asserted below.
            // "0450" reads as battery 4.50 while "25" and "17" stay plain integers.
            Printer.Reply("SG", "frame", Lines("SG", "1", "02", "0", "4", "1", "25", "0450", "17", "1", "861234567890123", "1.02", "2.0", "1"));
            SGPrinterData sg = driver.GetSGPrinterData();
            Assert.Equal("Se recibió respuesta del módulo", sg.ModuleResponse);
            Assert.Equal("Esperando confirmación del envío del reporte al servidor.", sg.TransmisionStatus);
            Assert.Equal(("Sin error", "Error nivel de batería bajo", "Se realizó el envío"), (sg.ErrorSignal, sg.ErrorDetail, sg.DeliveryStatus));
            Assert.Equal((25, 4.50, 17), (sg.SignalLevel, sg.BatteryLevel, sg.LastUploadedReport));
            Assert.Equal(("Se recibió respuesta del servidor", "861234567890123"), (sg.PrimaryServerCheck, sg.IMEI));
            Assert.Equal(("1.02", "2.0", "Transmisión activa"), (sg.FirmwareVer, sg.ProtocoloVer, sg.TransAct));

            // "01" maps to the sending state and "03" to the WiFi HTTPS mode. The firmware version
            // is kept as given.
            Printer.Reply("SM", "frame", Lines("SM", "01", "03", "2.1.0"));
            SMPrinterData sm = driver.GetSMPrinterData();
            Assert.Equal(("Enviando comando.", "WIFI HTTPS.", "2.1.0"), (sm.Estado_ismart_w, sm.Modo_operacion, sm.Version_firmware_w));

            Printer.Reply("SR", "frame", Lines("SR", "Z7A", "VE", "1.05"));
            SRPrinterData sr = driver.GetSRPrinterData();
            Assert.Equal(("Z7A", "VE", "1.05"), (sr.Prefijo_mf, sr.Pais_mf, sr.Verfirmware_mf));

            // Both inspection dates stay raw six-digit strings and are not parsed into DateTime.
            Printer.Reply("SS", "frame", Lines("SS", "150327", "010427"));
            SSPrinterData ss = driver.GetSSPrinterData();
            Assert.Equal(("150327", "010427"), (ss.AnnualInspectionDate, ss.AnnualInspectionDateBlock));

            // Short replies keep the lines they hold; the rest stays at the defaults.
            Printer.Reply("SR", "frame", Lines("SR", "Z7A"));
            // String fields with no line in a short reply stay null.
            sr = driver.GetSRPrinterData();
            Assert.Equal(("Z7A", null), (sr.Prefijo_mf, sr.Pais_mf));
            Printer.Reply("SS", "frame", Lines("SS", "150327"));
            ss = driver.GetSSPrinterData();
            Assert.Equal(("150327", null), (ss.AnnualInspectionDate, ss.AnnualInspectionDateBlock));
        }

        /// <summary>The head of a Z report line: number, Z date and time, last invoice, its date and time.</summary>
        private static string[] Head(string z) => new[] { z, "260314", "2130", "00000042", "260313", "1845" };

        /// <summary>
        /// The X and Z report layout is chosen by line count: 40, 34, 22 and 21 each have their own
        /// field map, and any other count falls back to the old layout.
        /// </summary>
        [Fact]
        public void XAndZReportLayouts()
        {
            var driver = OpenTcp<Branevio>();
            // 40 lines: notes, 30 amounts, percibido and IGTF.
            Printer.Reply("U0X", "report", Lines(Head("0017").Concat(new[] { "00000003", "00000005", "00000009" }).Concat(Amounts(30, 100)).Append("").ToArray()));
            ReportData x = driver.GetXReport();
            Assert.Equal((17, 42, 3, 5, 9), (x.NumberOfLastZReport, x.NumberOfLastInvoice, x.NumberOfLastDebitNote, x.NumberOfLastCreditNote, x.NumberOfLastNonFiscal));
            Assert.Equal((new DateTime(2026, 3, 14, 21, 30, 0), new DateTime(2026, 3, 13, 18, 45, 0)), (x.ZReportDate, x.LastInvoiceDate));
            Assert.Equal((1.00, 1.01, 1.06, 1.07), (x.FreeSalesTax, x.GeneralRate1Sale, x.AdditionalRate3Tax, x.FreeTaxDebit));
            Assert.Equal(1.14, x.FreeTaxDevolution, 9);
            Assert.Equal((1.20, 1.21, 1.23), (x.AdditionalRateTaxDevolution, x.PercibidoRateSales, x.PercibidoRateDevolution));
            Assert.Equal((1.24, 1.29), (x.IgtfRateSales, x.IgtfRateTaxDevolution));

            // 34 lines: no IGTF.
            Printer.Reply("U1X", "report", Lines(Head("0018").Concat(new[] { "00000004", "00000006", "00000010" }).Concat(Amounts(24, 200)).Append("").ToArray()));
            ReportData x2 = driver.GetX2Report();
            Assert.Equal((18, 4, 6, 10), (x2.NumberOfLastZReport, x2.NumberOfLastDebitNote, x2.NumberOfLastCreditNote, x2.NumberOfLastNonFiscal));
            Assert.Equal((2.00, 2.23, 2.21, 0), (x2.FreeSalesTax, x2.PercibidoRateDevolution, x2.PercibidoRateSales, x2.IgtfRateSales));

            // 22 lines: sales and devolutions, then the last credit note.
            Printer.Reply("U0Z", "report", Lines(Head("0019").Concat(Amounts(14, 300)).Concat(new[] { "00000011", "" }).ToArray()));
            ReportData z = driver.GetZReport();
            Assert.Equal((19, 11, 0), (z.NumberOfLastZReport, z.NumberOfLastCreditNote, z.NumberOfLastDebitNote));
            Assert.Equal((3.00, 3.07, 3.13), (z.FreeSalesTax, z.FreeTaxDevolution, z.AdditionalRateTaxDevolution));
            Assert.Equal(new DateTime(2026, 3, 14, 21, 30, 0), z.ZReportDate);

            // 21 lines: no Z time.
            Printer.Reply("U1Z", "report", Lines(new[] { "0020", "260315", "00000043", "260315", "0910" }.Concat(Amounts(14, 400)).Concat(new[] { "00000012", "" }).ToArray()));
            ReportData z2 = driver.GetZ2Report();
            Assert.Equal((20, 43, 12), (z2.NumberOfLastZReport, z2.NumberOfLastInvoice, z2.NumberOfLastCreditNote));
            Assert.Equal((new DateTime(2026, 3, 15), new DateTime(2026, 3, 15, 9, 10, 0)), (z2.ZReportDate, z2.LastInvoiceDate));
            Assert.Equal((4.00, 4.13), (z2.FreeSalesTax, z2.AdditionalRateTaxDevolution));

            // Any other count: the old layout. An all-zero date reads as DateTime.MinValue.
            Printer.Reply("U0Z", "report", Lines(new[] { "0021", "000000", "1200", "00000044", "000000", "0000", "00000001", "00000002", "00000003" }.Concat(Amounts(21, 500)).ToArray()));
            ReportData old = driver.GetZReport();
            Assert.Equal((21, 44, 1, 2, 3), (old.NumberOfLastZReport, old.NumberOfLastInvoice, old.NumberOfLastDebitNote, old.NumberOfLastCreditNote, old.NumberOfLastNonFiscal));
            Assert.Equal((DateTime.MinValue, new DateTime(1, 1, 1)), (old.ZReportDate, old.LastInvoiceDate));
            Assert.Equal((5.00, 5.20, 0), (old.FreeSalesTax, old.AdditionalRateTaxDevolution, old.PercibidoRateSales));

            // On a nak the query returns null rather than throwing, unlike the print methods
            // below.
            Printer.Reply("U0X", "nak");
            Assert.Null(driver.GetXReport());
        }

        [Fact]
        public void ZReportRangesOneReportDataALine()
        {
            var driver = OpenTcp<Branevio>();
            string first = Lines(Head("0042").Concat(Amounts(14, 100)).Concat(new[] { "00000001", "" }).ToArray());
            string second = Lines(Head("0043").Concat(Amounts(14, 200)).Concat(new[] { "00000002", "" }).ToArray());
            // The two report strings come back as one ReportData each, in order.
            Printer.Reply("U3A", "report", first, second);
            Printer.Reply("U2A", "report", second);
            ReportData[] byNumber = driver.GetZReport(42, 43);
            Assert.Equal(new[] { 42, 43 }, byNumber.Select(r => r.NumberOfLastZReport));
            Assert.Equal(new[] { 1.00, 2.00 }, byNumber.Select(r => r.FreeSalesTax));
            Assert.Equal(43, driver.GetZReport(new DateTime(2026, 3, 5), new DateTime(2026, 3, 16)).Single().NumberOfLastZReport);
            Assert.Equal(2, driver.GetZReport("20260305", "20260316").Single().NumberOfLastCreditNote);
            // Numeric ranges become six-digit start and end numbers. Date ranges become ddMMyy
            // pairs, and the DateTime and "yyyyMMdd" overloads produce the same command.
            Assert.Equal(new[] { "U3A000042000043", "U2A050326160326", "U2A050326160326" }, Printer.Commands);

            // A date string not in yyyyMMdd form throws.
            Assert.Throws<PrinterException>(() => driver.GetZReport("2026-03", "20260316"));
            Printer.Reply("U2A", "nak");
            // A start date after the end date returns null and sets Estado to the message checked
            // next.
            Assert.Null(driver.GetZReport("20260316", "20260305"));
            Assert.Equal("The date can not be larger than the final date", driver.Estado);
        }

        /// <summary>
        /// Imobile reports end in a 40-character hash line. The short line has 5 + 14 + 3 = 22
        /// lines with no Z time, and the long one has 6 + 3 + 21 + 1 = 31.
        /// </summary>
        [Fact]
        public void ImobileZReportsBothLayouts()
        {
            var driver = OpenTcp<Branevio>();
            string hash = new string('a', 40);
            string shortLine = Lines(new[] { "0005", "260310", "00000100", "260310", "1755" }.Concat(Amounts(14, 700))
                .Concat(new[] { "00000006", "00000007", hash }).ToArray());
            string longLine = Lines(Head("0006").Concat(new[] { "00000008", "00000009", "00000010" }).Concat(Amounts(21, 800))
                .Append(new string('b', 40)).ToArray());
            Printer.Reply("U7A", "report", shortLine, longLine);
            ReportDataImobile[] reports = driver.GetZReport_imobile(5, 6);
            Assert.Equal("U7A000005000006", Printer.Commands.Last());
            ReportDataImobile a = reports[0], b = reports[1];
            Assert.Equal((5, 100, 6, 7, hash), (a.NumberOfLastZReport, a.NumberOfLastInvoice, a.NumberOfLastCreditNote, a.NumberOfLastNonFiscal, a.HashImobile));
            Assert.Equal((new DateTime(2026, 3, 10), new DateTime(2026, 3, 10, 17, 55, 0)), (a.ZReportDate, a.LastInvoiceDate));
            // In the short layout the credit note (6) and non-fiscal number (7) follow the
            // amounts, and amount index 13 gives 7.13.
            Assert.Equal((7.00, 7.13), (a.FreeSalesTax, a.AdditionalRateTaxDevolution));
            Assert.Equal((6, 8, 9, 10, new string('b', 40)), (b.NumberOfLastZReport, b.NumberOfLastDebitNote, b.NumberOfLastCreditNote, b.NumberOfLastNonFiscal, b.HashImobile));
            Assert.Equal(new DateTime(2026, 3, 14, 21, 30, 0), b.ZReportDate);
            // In the long layout the debit note comes at amount index 7 (8.07), and devolution tax
            // at index 20 (8.20).
            Assert.Equal((8.00, 8.07, 8.20), (b.FreeSalesTax, b.FreeTaxDebit, b.AdditionalRateTaxDevolution));

            // A report cut short keeps the lines it holds; the rest stays at the defaults.
            Printer.Reply("U7A", "report", Lines("0007", "260310", "00000100", "260310", "1755", Amount(700)));
            // Six lines give one report: FreeSalesTax is read, but the next amount and the hash
            // keep their defaults.
            ReportDataImobile cut = driver.GetZReport_imobile(7, 7).Single();
            Assert.Equal((7, 7.00, 0.0, null), (cut.NumberOfLastZReport, cut.FreeSalesTax, cut.GeneralRate1Sale, cut.HashImobile));
        }

        [Fact]
        public void AccumulatorsX4X5X7()
        {
            var driver = OpenTcp<Branevio>();
            // X4, X5 and X7 take 7, 8 and 10 amounts. Fields beyond a reply's count stay 0, so X4
            // has no perceived tax and X5 no IGTF.
            Printer.Reply("U0X4", "report", Lines(Amounts(7, 100)));
            Printer.Reply("U0X5", "report", Lines(Amounts(8, 200)));
            Printer.Reply("U0X7", "report", Lines(Amounts(10, 300)));
            AcumuladosX x4 = driver.GetX4Report(), x5 = driver.GetX5Report(), x7 = driver.GetX7Report();
            Assert.Equal((1.00, 1.01, 1.02, 1.03), (x4.FreeTax, x4.GeneralRate1, x4.ReducedRate2, x4.AdditionalRate3));
            Assert.Equal((1.04, 1.05, 1.06, 0), (x4.GeneralRate1Tax, x4.ReducedRate2Tax, x4.AdditionalRate3Tax, x4.PerceivedTax));
            Assert.Equal((2.00, 2.07, 0), (x5.FreeTax, x5.PerceivedTax, x5.IgtfRate));
            Assert.Equal((3.06, 3.07, 3.08, 3.09), (x7.AdditionalRate3Tax, x7.PerceivedTax, x7.IgtfRate, x7.IgtfRateTax));
            Assert.Equal(new[] { "U0X4", "U0X5", "U0X7" }, Printer.Commands);
        }

        [Fact]
        public void PrintReports()
        {
            // This driver is opened over a pseudo-terminal with the dongle option instead of TCP.
            var driver = OpenPty<Branevio>(dongle: true);
            PrintAllReports(driver);
            Assert.Equal(new[] { "I0X", "I0Z", "I2A050326160326", "I2A050326160326", "I3A000042000043" }, Printer.Commands);

            // Against a nak keyed on "I", the print methods throw instead of returning null.
            Printer.Reply("I", "nak");
            Assert.Throws<PrinterException>(() => driver.PrintXReport());
            Assert.Throws<PrinterException>(() => driver.PrintZReport());
            // A reversed number range throws and leaves its message in Estado.
            Assert.Throws<PrinterException>(() => driver.PrintZReport(43, 42));
            Assert.Equal("The original number can not be greater than the final number", driver.Estado);
        }

        [Fact]
        public void WifiAndDongleData()
        {
            var driver = OpenTcp<Branevio>();
            // WM12 and WM14 replies start straight with data, while WM13 and WM15 repeat the
            // command on their first line. Modo_DHCP "1" maps to the enabled text.
            Printer.Reply("WM12", "wifi", Lines("1", "10.1.2.30", "255.255.255.0", "10.1.2.1"));
            IPPrinterData ip = driver.GetIPPrinterData();
            Assert.Equal(("HABILITADO.", "10.1.2.30", "255.255.255.0"), (ip.Modo_DHCP, ip.Direcc_ip, ip.Mascara_subred));
            Assert.Equal("10.1.2.1\u0004\r", ip.Puerta_enlace_predeterminada);

            // After the echo, coded lines map to texts: "3" is WPA/WPA2, "C" and lowercase "c"
            // give different connection states, "1" is station mode and "0" disables DHCP.
            Printer.Reply("WM13", "wifi", Lines("WM13", "HW2", "FW3.1", "7E7E", "AA:BB:CC:DD:EE:FF", "Z7A0001234", "J-123456789",
                "srv.example", "svc", "upd.example", "updsvc", "Tienda", "3", "C", "Casa", "9", "c", "1", "tienda.local", "0",
                "10.1.2.30", "255.255.0.0", "10.1.2.1"));
            CWPrinterData cw = driver.GetCWPrinterData();
            Assert.Equal(("HW2", "FW3.1", "MODO CONFIGURACIÓN."), (cw.Version_hardware_w, cw.Version_firmware_w, cw.Estado_ismart_w));
            Assert.Equal(("AA:BB:CC:DD:EE:FF", "Z7A0001234", "J-123456789"), (cw.Mac_ismart_w, cw.Serial_impresora, cw.Rif));
            Assert.Equal(("srv.example", "svc", "upd.example", "updsvc"), (cw.Host_server, cw.Servicio_server, cw.Host_atcualizacion, cw.Servicio_actualizacion));
            Assert.Equal(("Tienda", "WPA/WPA2.", "CONECTADO CON INTERNET."), (cw.Nombre_red1, cw.Tipo_seguridad_red1, cw.Estado_conex_red1));
            Assert.Equal(("Casa", "TIPO RED NO IDENTIFICADA.", "CONECTADO SIN INTERNET."), (cw.Nombre_red2, cw.Tipo_seguridad_red2, cw.Estado_conex_red2));
            Assert.Equal(("STATION.", "tienda.local", "DESHABILITADO."), (cw.Modo_operacion, cw.Dominio, cw.Modo_DHCP));
            Assert.Equal(("10.1.2.30", "255.255.0.0"), (cw.Direcc_ip, cw.Mascara_subred));
            // A short reply keeps the lines it holds; the rest stays at the defaults.
            Printer.Reply("WM13", "wifi", Lines("WM13", "HW2", "FW3.1", "7E7E", "AA:BB:CC:DD:EE:FF"));
            cw = driver.GetCWPrinterData();
            Assert.Equal(("HW2", "MODO CONFIGURACIÓN.", null), (cw.Version_hardware_w, cw.Estado_ismart_w, cw.Rif));

            Printer.Reply("WM14", "wifi", Lines("srv.example", "svc", "upd.example", "updsvc"));
            URLPrinterData url = driver.GetURLPrinterData();
            Assert.Equal(("srv.example", "svc", "upd.example"), (url.Host, url.Servicio1, url.Host_actualizacion));

            // Two-digit security codes: "03" is WPA/WPA2 and "00" is open. The signal level "-60"
            // is kept as text.
            Printer.Reply("WM15", "wifi", Lines("WM15", "Tienda", "03", "C", "-60", "Casa", "00", "D", ""));
            REDPrinterData red = driver.GetREDPrinterData();
            Assert.Equal(("Tienda", "WPA/WPA2.", "CONECTADO CON INTERNET.", "-60"), (red.Nombre_red1, red.Tipo_seguridad_red1, red.Estado_conex_red1, red.Nivel_señal1));
            Assert.Equal(("Casa", "ABIERTA.", "DESCONECTADO."), (red.Nombre_red2, red.Tipo_seguridad_red2, red.Estado_conex_red2));

            Printer.Reply("WD13", "wifi", Lines("1.0", "Dongle-7", "1234", "00:11:22:33:44:55", "9600"));
            CDPrinterData cd = driver.GetCDPrinterData();
            Assert.Equal(("1.0", "Dongle-7", "1234", "00:11:22:33:44:55"), (cd.Version_Dongle_Bluetooth, cd.Nombre_Dongle_Bluetooth, cd.Pin_Dongle_Bluetooth, cd.Addres_Dongle_Bluetooth));
            // Each wifi and dongle query sends exactly one command, so the repeated WM13 query
            // appears twice.
            Assert.Equal(new[] { "WM12", "WM13", "WM13", "WM14", "WM15", "WD13" }, Printer.Commands);
        }
    }
}
