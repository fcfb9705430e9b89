/*
 * Drives one fiscal printer driver over TCP, and over a pseudo-terminal with the dongle flag for
 * printing, against the Printer fixture. Each test queues a reply per command with Printer.Reply
 * before calling the getter that sends that command. It then checks the parsed fields and the
 * exact command strings in Printer.Commands. Frames are built with Lines and Amount, and the
 * asserts read amounts back in hundredths, so Amount(10000) is 100.00. Report packages come from
 * BasicShort or BasicLong, Invoices and Others: U1 commands get the layouts with a leading package
 * line and U0 commands get those without. A "nak" reply checks that a refusal surfaces as
 * PrinterException.
 */
using EllaDex.IF.CW;
using static EllaDex.IF.Tests.VeTests;

namespace EllaDex.IF.Tests
{
    /// <summary>Jobs of EllaDex.IF.CW.Branevio.</summary>
    public class CwTests : PrinterTest
    {
        [Fact]
        public void StatusFrames()
        {
            var driver = OpenTcp<Branevio>();
            // The first line joins the echo S1 with cashier 02, so CashierNumber is 2. The time
            // 091500 comes before the date 010226, which is read day-month-year, giving 1 February
            // 2026 09:15:00.
            Printer.Reply("S1", "frame", Lines("S102", Amount(10000), Amount(20000), Amount(500), Amount(100), "00000042", "00000012",
                "00000003", "00000001", "0002", "0017", "CRIB-123", "CW0001", "091500", "010226", ""));
            S1PrinterData s1 = driver.GetS1PrinterData();
            Assert.Equal((2, 100.00, 200.00, 5.00, 1.00), (s1.CashierNumber, s1.SubTotalSalesFinalClient, s1.SubTotalSalesFiscalCredit, s1.SubTotalCreditNoteFinalClient, s1.SubTotalCreditNoteFiscalCredit));
            Assert.Equal((42, 12, 3, 1, 2, 17), (s1.LastFiscalTransactionNumber, s1.QuantityTransactionToday, s1.LastNonFiscalDocNumber, s1.QuantityNonFiscalDocuments, s1.AuditReportsCounter, s1.DailyClosureCounter));
            Assert.Equal(("CRIB-123", "CW0001", new DateTime(2026, 2, 1, 9, 15, 0)), (s1.CRIB, s1.RegisteredMachineNumber, s1.CurrentPrinterDateTime));

            // All twelve S2 variants get the same frame, so every one of their getters must parse
            // the S2 layout the same way. This order is also the order expected later in
            // Printer.Commands.
            string[] s2Commands = { "S2", "S2E", "S21", "S22", "S23", "S24", "S25", "S26", "S27", "S28", "S29", "S210" };
            // Fields: bases 100.00, tax 6.00, the 000 field, 4 articles, 106.00 payable, 2
            // payments and document type 2.
            foreach (string command in s2Commands)
                Printer.Reply(command, "frame", Lines("S2" + Amount(10000), Amount(600), "000", "0004", Amount(10600), "0002", "2"));
            var all = new[] { driver.GetS2PrinterData(), driver.GetS2EPrinterData(), driver.GetS21PrinterData(), driver.GetS22PrinterData(),
                driver.GetS23PrinterData(), driver.GetS24PrinterData(), driver.GetS25PrinterData(), driver.GetS26PrinterData(),
                driver.GetS27PrinterData(), driver.GetS28PrinterData(), driver.GetS29PrinterData(), driver.GetS210PrinterData() };
            foreach (S2PrinterData s2 in all)
                Assert.Equal((100.00, 6.00, "000", 4, 106.00, 2, 2), (s2.SubTotalBases, s2.SubTotalTax, s2.DataDummy, s2.QuantityArticles, s2.AmountPayable, s2.NumberPaymentsMade, s2.TypeDocument));

            // 64 two-digit flags cycling from 00 to 06, so flag 6 reads 6 and flag 63 reads 63 % 7
            // = 0.
            string flags = string.Concat(Enumerable.Range(0, 64).Select(i => (i % 7).ToString("D2")));
            // Each tax line is a type digit and a four-digit rate in hundredths. S310600 gives
            // type 1 at 6.00 and 20900 gives type 2 at 9.00. For i from 3 to 10 the lines are
            // 30150 to 90150 and then 00150, so the tenth slot has type 0 at 1.50.
            Printer.Reply("S3", "frame", Lines(new[] { "S310600", "20900" }.Concat(Enumerable.Range(3, 8).Select(i => i % 10 + "0150")).Append(flags).ToArray()));
            S3PrinterData s3 = driver.GetS3PrinterData();
            Assert.Equal((1, 6.00, 2, 9.00, 0, 1.50), (s3.TypeTax1, s3.Tax1, s3.TypeTax2, s3.Tax2, s3.TypeTax10, s3.Tax10));
            Assert.Equal((3, 1.50, 6, 0), (s3.TypeTax3, s3.Tax3, s3.AllSystemFlags[6], s3.AllSystemFlags[63]));

            // Three amounts followed by an empty line yield a three-element array; the empty line
            // adds no element.
            Printer.Reply("S4", "frame", Lines("S4" + Amount(10600), Amount(1000), Amount(0), ""));
            Assert.Equal(new[] { 106.00, 10.00, 0 }, driver.GetS4PrinterData().AccumulatedMountsAllMeansOfPayment);
            // The first line is S5 plus the RNC value. The capacities 4000 and 3999 come back as
            // doubles, and 00000007 as 7 documents.
            Printer.Reply("S5", "frame", Lines("S5CRIB-123", "CW0001", "0001", "4000", "3999", "00000007"));
            S5PrinterData s5 = driver.GetS5PrinterData();
            Assert.Equal(("CRIB-123", "CW0001", 1, 4000.0, 3999.0, 7), (s5.RNC, s5.RegisteredMachineNumber, s5.AuditMemoryNumber, s5.AuditMemoryTotalCapacity, s5.AuditMemoryFreeCapacity, s5.NumberRegisteredDocuments));
            Printer.Reply("SC", "frame", Lines("SC", "2"));
            Assert.Equal(2, driver.GetSCPrinterData().Caja);
            // Each getter sent exactly one command, in call order: S1, the twelve S2 variants,
            // then S3, S4, S5 and SC.
            Assert.Equal(s2Commands.Prepend("S1").Concat(new[] { "S3", "S4", "S5", "SC" }), Printer.Commands);

            // Short replies keep the lines they hold; the rest stays at the defaults.
            Printer.Reply("S2", "frame", Lines("S2" + Amount(10000), Amount(600), "000"));
            S2PrinterData shortS2 = driver.GetS2PrinterData();
            // QuantityArticles and AmountPayable stay 0 because their lines are missing.
            Assert.Equal((100.00, 6.00, "000", 0, 0.0), (shortS2.SubTotalBases, shortS2.SubTotalTax, shortS2.DataDummy, shortS2.QuantityArticles, shortS2.AmountPayable));
            Printer.Reply("S3", "frame", Lines("S310600", "20900", "30150"));
            S3PrinterData shortS3 = driver.GetS3PrinterData();
            // With only three tax lines, slot 4 stays 0 and AllSystemFlags stays null rather than
            // an empty array.
            Assert.Equal((3, 1.50, 0, null), (shortS3.TypeTax3, shortS3.Tax3, shortS3.TypeTax4, shortS3.AllSystemFlags));
        }

        /// <summary>
        /// These are the fields after the Z number. The Z date 260314 and time 2130 are read
        /// year-month-day, giving 14 March 2026 21:30. Then come last transaction 42 with its date
        /// and time 2125, last non-fiscal 3, 1 cancelled invoice, 40 sale, 2 no-sale and 4 copies.
        /// Finally 00000250 is read as 2.50 items, followed by 30 cash transactions, 9 drawer
        /// openings and 0 interventions.
        /// </summary>
        private static readonly string[] BasicTail = { "260314", "2130", "00000042", "260314", "2125", "00000003", "00000001", "00000040", "00000002", "00000004", "00000250", "00000030", "00000009", "00000000" };
        private static string BasicShort(string z) => Lines(BasicTail.Prepend(z).ToArray());
        private static string BasicLong(string z) => Lines(new[] { "01", z, "0005" }.Concat(BasicTail).ToArray());
        private static string Invoices(int first, bool withPackage) => Lines((withPackage ? new[] { "02", "0017" } : new[] { "0017" }).Concat(Amounts(12, first)).ToArray());
        private static string Others(int first, bool withPackage) => Lines((withPackage ? new[] { "06", "0017" } : new[] { "0017" }).Concat(Amounts(19, first)).ToArray());

        [Fact]
        public void XAndZReportPackages()
        {
            var driver = OpenTcp<Branevio>();
            Printer.Reply("U0X01", "report", BasicShort("0017"));
            Printer.Reply("U1X01", "report", BasicLong("0018"));
            ReportData.BasicInfoClass x01 = driver.GetX01Report(), x11 = driver.GetX11Report();
            // The U0 layout has no package line, so PackageNumber stays 0.
            Assert.Equal((17, 0, 42, 3, 1, 40, 2, 4), (x01.NumberOfReadingZReport, x01.PackageNumber, x01.NumberOfLastTransaction, x01.NumberOfLastNonFiscal,
                x01.QuantityOfCancelledInvoices, x01.QuantityOfSaleDocuments, x01.QuantityOfNoSaleDocuments, x01.QuantityOfCopiesToday));
            Assert.Equal((2.50, 30, 9, 0), (x01.QuantityOfItemsSold, x01.QuantityOfCashTransactions, x01.CounterOfDrawerOpenings, x01.QuantityOfTechnicalInterventions));
            Assert.Equal((new DateTime(2026, 3, 14, 21, 30, 0), new DateTime(2026, 3, 14, 21, 25, 0)), (x01.ZReportDate, x01.LastTransactionDate));
            Assert.Equal((1, 5, 42, 2.50, 9), (x11.PackageNumber, x11.NumberOfReadingZReport, x11.NumberOfLastTransaction, x11.QuantityOfItemsSold, x11.CounterOfDrawerOpenings));
            Assert.Equal(new DateTime(2026, 3, 14, 21, 30, 0), x11.ZReportDate);
            Printer.Reply("U0Z01", "report", BasicShort("0019"));
            Printer.Reply("U1Z01", "report", BasicLong("0020"));
            // 19 comes from the z argument in the U0 layout, and 5 from the fixed 0005 line in the
            // U1 layout.
            Assert.Equal((19, 5), (driver.GetZ01Report().NumberOfReadingZReport, driver.GetZ11Report().NumberOfReadingZReport));

            // Only the U1 commands get the package line, matching the BasicLong layout.
            foreach (var (command, first, package) in new[] { ("U0X02", 100, false), ("U1X02", 200, true), ("U0Z02", 300, false), ("U1Z02", 400, true) })
                Printer.Reply(command, "report", Invoices(first, package));
            ReportData.FiscalInvoicesClass[] invoices = { driver.GetX02Report(), driver.GetX12Report(), driver.GetZ02Report(), driver.GetZ12Report() };
            Assert.Equal(new[] { 1.00, 2.00, 3.00, 4.00 }, invoices.Select(i => i.TotalInvoice));
            Assert.Equal(new[] { 1.11, 2.11, 3.11, 4.11 }, invoices.Select(i => i.TotalAccumulatedInvoices));
            // Tax1 is amount 1 of the block (1.01 for first 100) and Tax10 is amount 10 (2.10 for
            // first 200).
            Assert.Equal((1.01, 2.10), (invoices[0].Tax1Invoice, invoices[1].Tax10Invoice));

            foreach (var (command, first, package) in new[] { ("U0X03", 500, false), ("U1X03", 600, true), ("U0Z03", 700, false), ("U1Z03", 800, true) })
                Printer.Reply(command, "report", Invoices(first, package));
            ReportData.CreditNotesClass[] notes = { driver.GetX03Report(), driver.GetX13Report(), driver.GetZ03Report(), driver.GetZ13Report() };
            Assert.Equal(new[] { 5.00, 6.00, 7.00, 8.00 }, notes.Select(n => n.TotalCreditNote));
            Assert.Equal(new[] { 5.11, 6.11, 7.11, 8.11 }, notes.Select(n => n.TotalAcumulatesCreditNotes));

            string[] otherCommands = { "U0X04", "U0X05", "U0X06", "U1X04", "U1X05", "U1X06", "U0Z04", "U0Z05", "U0Z06", "U1Z04", "U1Z05", "U1Z06" };
            for (int i = 0; i < otherCommands.Length; i++)
                Printer.Reply(otherCommands[i], "report", Others(100 * (i + 1), otherCommands[i].StartsWith("U1")));
            ReportData.OtherAccumulatedClass[] others = { driver.GetX04Report(), driver.GetX05Report(), driver.GetX06Report(),
                driver.GetX14Report(), driver.GetX15Report(), driver.GetX16Report(), driver.GetZ04Report(), driver.GetZ05Report(),
                driver.GetZ06Report(), driver.GetZ14Report(), driver.GetZ15Report(), driver.GetZ16Report() };
            Assert.Equal(Enumerable.Range(1, 12).Select(i => (double)i), others.Select(o => o.ITBISInvoiceExoneration));
            Assert.Equal(Enumerable.Range(1, 12).Select(i => i + 0.18), others.Select(o => o.TotalDonations));
            // U0X04 has no package line and U1X04 carries 06, hence 0 and 6; amount 8 of first 100
            // gives 1.08.
            Assert.Equal((17, 0, 6, 1.08), (others[0].NumberOfCurrentZReport, others[0].PackageNumber, others[3].PackageNumber, others[0].TotalMeanOfPayment1));
            // The first twelve commands are the four basic, four invoice and four credit-note
            // queries.
            Assert.Equal(otherCommands, Printer.Commands.Skip(12));

            Printer.Reply("U0X01", "nak");
            Assert.Throws<PrinterException>(() => driver.GetX01Report());
        }

        [Fact]
        public void AccumulatorsAndZReportRanges()
        {
            var driver = OpenTcp<Branevio>();
            // Commands U0X2 to U0X5 each get 21 amounts starting at x*100.
            for (int x = 2; x <= 5; x++)
                Printer.Reply("U0X" + x, "report", Lines(Amounts(21, x * 100)));
            AcumuladosX[] accumulators = { driver.GetX2Report(), driver.GetX3Report(), driver.GetX4Report(), driver.GetX5Report() };
            Assert.Equal(new[] { 2.00, 3.00, 4.00, 5.00 }, accumulators.Select(a => a.CumulativeExempt));
            // Amount 0 is the exempt total, amounts 1 to 10 the taxable bases and 11 to 20 the tax
            // amounts. So for U0X5, base 10 is 5.10 and tax 1 is 5.11.
            Assert.Equal((5.01, 5.10, 5.11, 5.20), (accumulators[3].RateTaxBase1, accumulators[3].RateTaxBase10, accumulators[3].TaxRate1, accumulators[3].TaxRate10));

            // One Z report is six packages: basic info, two invoice blocks, two credit-note blocks
            // and the other accumulators. first steps by 100 per block, so each block can be told
            // apart by its leading amount.
            string[] report(string z, int first) => new[] { BasicLong(z), Invoices(first, true), Invoices(first + 100, true),
                Invoices(first + 200, true), Invoices(first + 300, true), Others(first + 400, true) };
            string[] two = report("0042", 1000).Concat(report("0043", 2000)).ToArray();
            // The number query gets both reports, while the date query gets only the first six
            // packages, which make one report. That single date reply answers both date calls
            // below.
            Printer.Reply("U3A", "report", two);
            Printer.Reply("U2A", "report", two.Take(6).ToArray());
            ReportData[] byNumber = driver.GetZReport(42, 43);
            Assert.Equal(new[] { 10.00, 20.00 }, byNumber.Select(r => r.FiscalInvoices.TotalInvoice));
            ReportData second = byNumber[1];
            // For first 2000 the blocks read 20.00 to 24.00, in the order fiscal invoices,
            // fiscal-credit invoices, credit notes, fiscal-credit credit notes, other
            // accumulators.
            Assert.Equal((21.00, 22.00, 23.00, 24.00), (second.FiscalInvoicesFiscalCredit.TotalInvoiceFiscalValue, second.CreditNotes.TotalCreditNote,
                second.CreditNotesFiscalCredit.TotalCreditNoteFiscalValue, second.OtherAccumulated.ITBISInvoiceExoneration));
            Assert.Equal(21.11, second.FiscalInvoicesFiscalCredit.TotalAccumulatedInvoiceFiscalValue);
            // The DateTime range is sent as U2A050326160326, which is day-month-year twice.
            // NumberOfReadingZReport is 5 from the BasicLong layout.
            Assert.Equal(5, driver.GetZReport(new DateTime(2026, 3, 5), new DateTime(2026, 3, 16)).Single().BasicInfo.NumberOfReadingZReport);
            // The yyyyMMdd strings produce the same command. TotalDonations is amount 18 of
            // Others(1400), giving 14.18.
            Assert.Equal(14.18, driver.GetZReport("20260305", "20260316").Single().OtherAccumulated.TotalDonations);
            // Z numbers go out as six digits each, 000042 and 000043.
            Assert.Equal(new[] { "U0X2", "U0X3", "U0X4", "U0X5", "U3A000042000043", "U2A050326160326", "U2A050326160326" }, Printer.Commands);

            // A malformed amount in the fiscal-credit invoices reaches the caller, as in the other invoice block.
            string[] bad = report("0044", 3000);
            // bad[2] is the fiscal-credit invoice block with first 3100. Its second amount is
            // swapped for a value containing a letter.
            bad[2] = bad[2].Replace(Amount(3101), "00000000031X1");
            Printer.Reply("U3A", "report", bad);
            Assert.Throws<FormatException>(() => driver.GetZReport(44, 44));
            // A refused date range throws, as the other ranges do.
            Printer.Reply("U2A", "nak");
            // The start date falls after the end date. After the call, Estado holds the date
            // message.
            Assert.Throws<PrinterException>(() => driver.GetZReport(new DateTime(2026, 3, 16), new DateTime(2026, 3, 5)));
            Assert.Equal("The date can not be larger than the final date", driver.Estado);
        }

        [Fact]
        public void PrintReports()
        {
            // Printing runs over the pseudo-terminal with the dongle flag set.
            var driver = OpenPty<Branevio>(dongle: true);
            PrintAllReports(driver);
            // PrintAllReports sends the X report, the Z report, the date range twice and the
            // number range, using the same encodings as the U queries.
            Assert.Equal(new[] { "I0X", "I0Z0", "I2A050326160326", "I2A050326160326", "I3A000042000043" }, Printer.Commands);
            Printer.Reply("I0X", "nak");
            Assert.Throws<PrinterException>(() => driver.PrintXReport());
        }
    }
}
