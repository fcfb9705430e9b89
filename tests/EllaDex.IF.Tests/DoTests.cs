/*
 * Drives a fiscal printer driver over TCP, and over a pseudo-terminal with the dongle flag for
 * printing. Replies are queued per command before the getter that sends it, then the asserts check
 * both the values and the command strings. The getters parse status frames S1 to S5, SC and SH, X
 * and Z report packages, tax accumulators and Z report ranges by number and by date. In this
 * layout, S1 carries an RNC and S3 holds five tax lines. The invoice and credit-note packages each
 * hold a final-client half and a fiscal-credit half, and Z packages begin with two extra lines.
 * Short replies check the defaults left in place, and "nak" replies check PrinterException.
 */
using EllaDex.IF.DO;
using static EllaDex.IF.Tests.VeTests;

namespace EllaDex.IF.Tests
{
    /// <summary>Jobs of EllaDex.IF.DO.Branevio.</summary>
    public class DoTests : PrinterTest
    {
        [Fact]
        public void StatusFrames()
        {
            var driver = OpenTcp<Branevio>();
            // S101 gives cashier 1, and 101010101 is the RNC. The time 143005 precedes the date
            // 140326, read day-month-year, giving 14 March 2026 14:30:05.
            Printer.Reply("S1", "frame", Lines("S101", Amount(10000), Amount(20000), Amount(500), Amount(0), "00000042", "00000012",
                "00000003", "00000001", "0002", "0017", "101010101", "EP0001", "143005", "140326", ""));
            S1PrinterData s1 = driver.GetS1PrinterData();
            Assert.Equal((1, 100.00, 200.00, 5.00, 0), (s1.CashierNumber, s1.SubTotalSalesFinalClient, s1.SubTotalSalesFiscalCredit, s1.SubTotalCreditNoteFinalClient, s1.SubTotalCreditNoteFiscalCredit));
            Assert.Equal((42, 12, 3, 1, 2, 17), (s1.LastFiscalTransactionNumber, s1.QuantityTransactionToday, s1.LastNonFiscalDocNumber, s1.QuantityNonFiscalDocuments, s1.AuditReportsCounter, s1.DailyClosureCounter));
            Assert.Equal(("101010101", "EP0001", new DateTime(2026, 3, 14, 14, 30, 5)), (s1.RNC, s1.RegisteredMachineNumber, s1.CurrentPrinterDateTime));

            // Bases 100.00 plus tax 18.00 make the 118.00 payable.
            string s2Frame = Lines("S2" + Amount(10000), Amount(1800), "000", "0003", Amount(11800), "0001", "1");
            // All seven S2 variants must parse this one frame.
            foreach (string command in new[] { "S2", "S2E", "S21", "S22", "S23", "S24", "S25" })
                Printer.Reply(command, "frame", s2Frame);
            var all = new[] { driver.GetS2PrinterData(), driver.GetS2EPrinterData(), driver.GetS21PrinterData(), driver.GetS22PrinterData(),
                driver.GetS23PrinterData(), driver.GetS24PrinterData(), driver.GetS25PrinterData() };
            foreach (S2PrinterData s2 in all)
                Assert.Equal((100.00, 18.00, "000", 3, 118.00, 1, 1), (s2.SubTotalBases, s2.SubTotalTax, s2.DataDummy, s2.QuantityArticles, s2.AmountPayable, s2.NumberPaymentsMade, s2.TypeDocument));

            // Flags cycle from 00 to 09, so flag 9 reads 9 and flag 63 reads 3.
            string flags = string.Concat(Enumerable.Range(0, 64).Select(i => (i % 10).ToString("D2")));
            // Five tax lines, each a type digit then a rate in hundredths: 18.00, 16.00, 8.00 and
            // two zero rates.
            Printer.Reply("S3", "frame", Lines("S311800", "21600", "30800", "40000", "50000", flags));
            S3PrinterData s3 = driver.GetS3PrinterData();
            Assert.Equal((1, 18.00, 2, 16.00, 3, 8.00), (s3.TypeTax1, s3.Tax1, s3.TypeTax2, s3.Tax2, s3.TypeTax3, s3.Tax3));
            Assert.Equal((4, 0, 5, 0), (s3.TypeTax4, s3.Tax4, s3.TypeTax5, s3.Tax5));
            Assert.Equal(64, s3.AllSystemFlags.Length);
            Assert.Equal((0, 9, 3), (s3.AllSystemFlags[0], s3.AllSystemFlags[9], s3.AllSystemFlags[63]));

            // Two amounts and an empty line give a two-element array.
            Printer.Reply("S4", "frame", Lines("S4" + Amount(11800), Amount(2500), ""));
            Assert.Equal(new[] { 118.00, 25.00 }, driver.GetS4PrinterData().AccumulatedMountsAllMeansOfPayment);

            Printer.Reply("S5", "frame", Lines("S5101010101", "EP0001", "0004", "2000", "1500", "00000321"));
            S5PrinterData s5 = driver.GetS5PrinterData();
            Assert.Equal(("101010101", "EP0001", 4, 2000.0, 1500.0, 321), (s5.RNC, s5.RegisteredMachineNumber, s5.AuditMemoryNumber, s5.AuditMemoryTotalCapacity, s5.AuditMemoryFreeCapacity, s5.NumberRegisteredDocuments));

            Printer.Reply("SC", "frame", Lines("SC", "3"));
            Assert.Equal(3, driver.GetSCPrinterData().Caja);

            // SH fields in order: model, PCB, MCU, country and subversion.
            Printer.Reply("SH", "frame", Lines("SH", "HKA80", "PCB2", "MCU3", "DO", "01"));
            ShPrinterData sh = driver.GetSHPrinterData();
            Assert.Equal(("HKA80", "PCB2", "MCU3", "DO", "01"), (sh.ModelCode, sh.PcbCode, sh.McuCode, sh.Country, sh.Subversion));
            // One command per getter, in call order.
            Assert.Equal(new[] { "S1", "S2", "S2E", "S21", "S22", "S23", "S24", "S25", "S3", "S4", "S5", "SC", "SH" }, Printer.Commands);

            // Short replies keep the lines they hold; the rest stays at the defaults.
            Printer.Reply("S2", "frame", Lines("S2" + Amount(10000), Amount(1800), "000"));
            S2PrinterData shortS2 = driver.GetS2PrinterData();
            // The missing lines leave articles and payable at 0.
            Assert.Equal((18.00, "000", 0, 0.0), (shortS2.SubTotalTax, shortS2.DataDummy, shortS2.QuantityArticles, shortS2.AmountPayable));
            Printer.Reply("S3", "frame", Lines("S311800", "21600", "30800"));
            S3PrinterData shortS3 = driver.GetS3PrinterData();
            Assert.Equal((3, 8.00, 0, null), (shortS3.TypeTax3, shortS3.Tax3, shortS3.TypeTax4, shortS3.AllSystemFlags));
            Printer.Reply("SH", "frame", Lines("SH", "HKA80"));
            sh = driver.GetSHPrinterData();
            // Missing SH fields become empty strings, while missing S3 flags stay null.
            Assert.Equal(("HKA80", ""), (sh.ModelCode, sh.PcbCode));
        }

        /// <summary>
        /// Z number, then Z date 260314 and time 2130 (14 March 2026 21:30), and last transaction
        /// 42 with its date and time 2125. Then come last non-fiscal 3, 1 cancelled, 40 sale, 2
        /// no-sale and 0 interventions.
        /// </summary>
        private static string Basic(string z) => Lines(z, "260314", "2130", "00000042", "260314", "2125", "00000003", "00000001", "00000040", "00000002", "00000000", "");
        /// <summary>
        /// Fourteen amounts in two halves of seven, final client first and fiscal credit second,
        /// each holding total, five taxes and accumulated. So Invoices(100) gives 1.00, then 1.01
        /// to 1.05, then 1.06, then 1.07 to 1.13.
        /// </summary>
        private static string Invoices(int first) => Lines(Amounts(14, first).Append("").ToArray());
        /// <summary>
        /// Twenty amounts: 0 is the exoneration, 2 the cancelled documents, 8 to 17 the ten means
        /// of payment, 18 the credit-note payment and 19 the donations.
        /// </summary>
        private static string Others(int first) => Lines(Amounts(20, first).Append("").ToArray());

        [Fact]
        public void XAndZReportPackages()
        {
            var driver = OpenTcp<Branevio>();
            Printer.Reply("U0X01", "report", Basic("0017"));
            Printer.Reply("U0X02", "report", Invoices(100));
            Printer.Reply("U0X03", "report", Invoices(200));
            Printer.Reply("U0X04", "report", Others(300));
            ReportData.BasicInfoClass basic = driver.GetX01Report();
            Assert.Equal((17, 42, 3, 1, 40, 2, 0), (basic.NumberOfLastZReport, basic.NumberOfLastTransaction, basic.NumberOfLastNonFiscal,
                basic.QuantityOfCancelledInvoices, basic.QuantityOfSaleDocuments, basic.QuantityOfNoSaleDocuments, basic.QuantityOfTechnicalInterventions));
            Assert.Equal((new DateTime(2026, 3, 14, 21, 30, 0), new DateTime(2026, 3, 14, 21, 25, 0)), (basic.ZReportDate, basic.LastTransactionDate));
            ReportData.InvoicesAccumulatedClass invoices = driver.GetX02Report();
            Assert.Equal((1.00, 1.01, 1.06, 1.07, 1.13), (invoices.TotalInvoiceFinalClient, invoices.Tax1InvoiceFinalClient, invoices.TotalAccumulatedInvoicesFinalClient, invoices.TotalInvoiceFiscalCredit, invoices.TotalAccumulatedInvoicesFiscalCredit));
            ReportData.CreditNotesAccumulatedClass notes = driver.GetX03Report();
            Assert.Equal((2.00, 2.02, 2.07, 2.13), (notes.TotalCreditNoteFinalClient, notes.Tax2CreditNoteFinalClient, notes.TotalCreditNoteFiscalCredit, notes.TotalAcumulatesCreditNotesFiscalCredit));
            ReportData.OtherAccumulatedClass other = driver.GetX04Report();
            Assert.Equal((3.00, 3.02, 3.08, 3.17, 3.18, 3.19), (other.ITBISInvoiceExoneration, other.CancelledDocuments, other.TotalMeanOfPayment1, other.TotalMeanOfPayment10, other.TotalMeanOfPaymentCreditNote, other.TotalDonations));

            // The Z packages carry two leading lines.
            Printer.Reply("U0Z01", "report", Lines("Z", "01", Basic("0018")));
            Printer.Reply("U0Z02", "report", Lines("Z", "02", Invoices(400)));
            Printer.Reply("U0Z03", "report", Lines("Z", "03", Invoices(500)));
            // This is the same shape as Others(600) behind the two Z lines, so the exoneration is
            // 6.00 and donations 6.19.
            Printer.Reply("U0Z04", "report", Lines(new[] { "Z", "04" }.Concat(Amounts(20, 600)).Append("").ToArray()));
            // The one queued reply answers all three GetZ01Report calls.
            Assert.Equal((18, 42, 2), (driver.GetZ01Report().NumberOfLastZReport, driver.GetZ01Report().NumberOfLastTransaction, driver.GetZ01Report().QuantityOfNoSaleDocuments));
            Assert.Equal((4.00, 4.13), (driver.GetZ02Report().TotalInvoiceFinalClient, driver.GetZ02Report().TotalAccumulatedInvoicesFiscalCredit));
            // Tax4 of the fiscal-credit half is amount 7 + 4 = 11, hence 5.11.
            Assert.Equal((5.00, 5.11), (driver.GetZ03Report().TotalCreditNoteFinalClient, driver.GetZ03Report().Tax4CreditNoteFiscalCredit));
            other = driver.GetZ04Report();
            Assert.Equal((6.00, 6.08, 6.19), (other.ITBISInvoiceExoneration, other.TotalMeanOfPayment1, other.TotalDonations));

            // Short packages keep the lines they hold; the rest stays at the defaults.
            Printer.Reply("U0X01", "report", Lines("0019", "260314", "2130", "00000042"));
            Printer.Reply("U0X02", "report", Lines(Amounts(3, 700)));
            Printer.Reply("U0X03", "report", Lines(Amounts(3, 800)));
            Printer.Reply("U0X04", "report", Lines(Amounts(3, 900)));
            basic = driver.GetX01Report();
            // The missing date lines leave LastTransactionDate at DateTime.MinValue.
            Assert.Equal((19, 42, DateTime.MinValue), (basic.NumberOfLastZReport, basic.NumberOfLastTransaction, basic.LastTransactionDate));
            invoices = driver.GetX02Report();
            notes = driver.GetX03Report();
            other = driver.GetX04Report();
            // Three amounts fill indexes 0 to 2, so the tax 2 field reads first/100 + 0.02 and
            // every later field stays 0.
            Assert.Equal((7.02, 0.0, 8.02, 0.0, 9.02, 0.0), (invoices.Tax2InvoiceFinalClient, invoices.Tax3InvoiceFinalClient,
                notes.Tax2CreditNoteFinalClient, notes.Tax3CreditNoteFinalClient, other.CancelledDocuments, other.ItemsReturns));

            Printer.Reply("U0X01", "nak");
            Assert.Throws<PrinterException>(() => driver.GetX01Report());
        }

        [Fact]
        public void AccumulatorsAndZReportRanges()
        {
            var driver = OpenTcp<Branevio>();
            for (int x = 2; x <= 5; x++)
                Printer.Reply("U0X" + x, "report", Lines(Amounts(11, x * 100)));
            AcumuladosX[] accumulators = { driver.GetX2Report(), driver.GetX3Report(), driver.GetX4Report(), driver.GetX5Report() };
            Assert.Equal(new[] { 2.00, 3.00, 4.00, 5.00 }, accumulators.Select(a => a.CumulativeExc));
            AcumuladosX x5 = accumulators[3];
            // Amount 0 is the exempt total, amounts 1 to 5 the bases and 6 to 10 the taxes.
            Assert.Equal((5.01, 5.05, 5.06, 5.10), (x5.RateTaxBase1, x5.RateTaxBase5, x5.TaxRate1, x5.TaxRate5));
            // A reply short of the eleven values gives no totals rather than some of them.
            Printer.Reply("U0X2", "report", Lines(Amounts(8, 200)));
            AcumuladosX shortX2 = driver.GetX2Report();
            // Both the first value and a later one read 0, even though eight amounts were sent.
            Assert.Equal((0.0, 0.0), (shortX2.CumulativeExc, shortX2.TaxRate1));

            // Four packages per Z report: basic, invoices, credit notes and others.
            string[] two = { Basic("0042"), Invoices(100), Invoices(200), Others(300), Basic("0043"), Invoices(400), Invoices(500), Others(600) };
            Printer.Reply("U3A", "report", two);
            // The date query gets only report 42, and this one reply serves both date calls.
            Printer.Reply("U2A", "report", two.Take(4).ToArray());
            ReportData[] byNumber = driver.GetZReport(42, 43);
            Assert.Equal(new[] { 42, 43 }, byNumber.Select(r => r.BasicInfo.NumberOfLastZReport));
            // Report 43's blocks start at 400, 500 and 600.
            Assert.Equal(new[] { 4.00, 5.00, 6.00 }, new[] { byNumber[1].InvoicesAccumulated.TotalInvoiceFinalClient,
                byNumber[1].CreditNotesAccumulated.TotalCreditNoteFinalClient, byNumber[1].OtherAccumulated.ITBISInvoiceExoneration });
            Assert.Equal(42, driver.GetZReport(new DateTime(2026, 3, 5), new DateTime(2026, 3, 16)).Single().BasicInfo.NumberOfLastZReport);
            // Donations are amount 19 of Others(300).
            Assert.Equal(3.19, driver.GetZReport("20260305", "20260316").Single().OtherAccumulated.TotalDonations);
            // The second U0X2 is the short accumulator query. Numbers go out as six digits and
            // dates as day-month-year.
            Assert.Equal(new[] { "U0X2", "U0X3", "U0X4", "U0X5", "U0X2", "U3A000042000043", "U2A050326160326", "U2A050326160326" }, Printer.Commands);

            Printer.Reply("U3A", "nak");
            // The start number is above the end number. After the call, Estado holds the numbers
            // message.
            Assert.Throws<PrinterException>(() => driver.GetZReport(43, 42));
            Assert.Equal("The original number can not be greater than the final number", driver.Estado);
        }

        [Fact]
        public void PrintReports()
        {
            // Printing runs over the pseudo-terminal with the dongle flag set.
            var driver = OpenPty<Branevio>(dongle: true);
            PrintAllReports(driver);
            // The print commands use the same range encodings as the U queries.
            Assert.Equal(new[] { "I0X", "I0Z0", "I2A050326160326", "I2A050326160326", "I3A000042000043" }, Printer.Commands);
            Printer.Reply("I0Z", "nak");
            Assert.Throws<PrinterException>(() => driver.PrintZReport());
        }
    }
}
