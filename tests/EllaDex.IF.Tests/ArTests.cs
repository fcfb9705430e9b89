/*
 * Tests the Argentine Branevio driver against a fiscal-printer stub on a pseudo-terminal and
 * checks its results field by field. Each test opens a driver through the PrinterTest base and
 * queues canned replies with Printer.Reply, keyed by command. It then calls the driver's getters
 * and compares the parsed values with what was queued. Where order matters, it also checks the
 * commands the stub recorded. Replies are built with the Amount and Lines helpers imported from
 * VeTests, so Amount(12345) reads back as 123.45. The last test uses the two file helpers without
 * any printer.
 */
using EllaDex.IF.AR;
using FiscalPrinterStub;
using static EllaDex.IF.Tests.VeTests;

namespace EllaDex.IF.Tests
{
    /// <summary>Jobs of EllaDex.IF.AR.Branevio: serial port only, on the pseudo-terminal.</summary>
    public class ArTests : PrinterTest
    {
        [Fact]
        public void OpenAndClose()
        {
            // Opened with only a port name, the driver uses its default speed and must still reach
            // the stub.
            var driver = new Branevio();
            Assert.True(driver.OpenFpCtrl(Printer.StartPty()));
            Assert.True(driver.StatusPort);
            driver.CloseFpCtrl();
            Assert.False(driver.StatusPort);

            using var dongle = new FiscalPrinter();
            var atSpeed = new Branevio();
            // Passing 19200 opens at that speed; the dongle flavour of the stub is what lets the
            // open succeed with no request recorded.
            Assert.True(atSpeed.OpenFpCtrl(dongle.StartPty(dongle: true), 19200));
            // The dongle answers on CTS, so no ENQ probe was needed.
            Assert.Empty(dongle.Requests);
            atSpeed.CloseFpCtrl();

            // A printer that does not answer: no probe succeeds and the port is closed again.
            using var off = new FiscalPrinter { Silent = true };
            var none = new Branevio();
            // OpenFpCtrl returns false here rather than throwing, and StatusPort shows the port
            // was not left open.
            Assert.False(none.OpenFpCtrl(off.StartPty()));
            Assert.False(none.StatusPort);
        }

        [Fact]
        public void StatusFrames()
        {
            var driver = OpenPty<Branevio>();
            // The S1 reply starts with "S101", whose digits after S1 give cashier 1, then the
            // ticket total and last ticket number.
            var s1 = new List<string> { "S101", Amount(12345), "00000100" };
            // Seventeen pairs of amount and number follow: pair 0 gives 10.00 and 200 for invoice
            // A, pair 16 gives 10.16 and 216 for receipt M.
            for (int pair = 0; pair < 17; pair++)
                s1.AddRange(new[] { Amount(1000 + pair), (200 + pair).ToString("D8") });
            // Eighteen counters follow: the first, 300, is the last budget number, and the last,
            // 317, is the Z report counter.
            for (int number = 0; number < 18; number++)
                s1.Add((300 + number).ToString("D8"));
            // Time "183000" and date "150326" together become 15 March 2026 at 18:30.
            s1.AddRange(new[] { "20-12345678-9", "AR00000001", "183000", "150326" });
            // 3 leading fields, 34 from the pairs, 18 counters and 4 trailing fields make 59.
            Assert.Equal(59, s1.Count);
            Printer.Reply("S1", "frame", Lines(s1.ToArray()));
            S1PrinterData status = driver.GetS1PrinterData();
            Assert.Equal((1, 123.45, 100), (status.CashierNumber, status.TicketTotalAmmount, status.TicketLastNumber));
            Assert.Equal((10.00, 200, 10.16, 216), (status.TicketInvoiceATotalAmmount, status.TicketInvoiceALastNumber, status.ReceiptMTotalAmmount, status.TicketReceiptMLastNumber));
            Assert.Equal((300, 317), (status.BudgetLastNumber, status.ZReportCounter));
            Assert.Equal(("20-12345678-9", "AR00000001", new DateTime(2026, 3, 15, 18, 30, 0)), (status.CUIT, status.PrinterSerial, status.PrinterCurrentDateTime));
            Printer.Reply("S1", "frame", Lines("S101", "12345"));
            // A two-field reply is too short to parse and is reported as a PrinterException, not
            // as defaults.
            Assert.Throws<PrinterException>(() => driver.GetS1PrinterData());
            // A reply cut after 20 fields keeps what it holds; the rest stays at the defaults.
            Printer.Reply("S1", "frame", Lines(s1.Take(20).ToArray()));
            status = driver.GetS1PrinterData();
            // With 20 fields, indexes 15 and 16 hold pair 6 (credit note B: 10.06, 206), and index
            // 19 holds only the amount of pair 8, so credit note M gets 10.08 but number 0.
            Assert.Equal((10.06, 206, 10.08, 0, 0), (status.TicketCreditNoteBTotalAmmount, status.TicketCreditNoteBNumber, status.TicketCreditNoteMTotalAmmount, status.TicketCreditNoteMNumber, status.ZReportCounter));

            // The first S2 field is "S2 " plus the amount, so the amount is read after the
            // three-character prefix; "0003" gives 3 items.
            Printer.Reply("S2", "frame", Lines("S2 " + Amount(100), Amount(200), Amount(10000), Amount(2100), Amount(50), "0003", Amount(12450), "1"));
            S2PrinterData s2 = driver.GetS2PrinterData();
            Assert.Equal((1.00, 2.00, 100.00, 21.00, 0.50), (s2.ExemptSalesSubTotal, s2.NotImposedSalesSubTotal, s2.ImposedSalesSubTotal, s2.TaxesSubTotal, s2.OtherTaxesSubTotal));
            Assert.Equal((3, 124.50, 1), (s2.ItemsQuantity, s2.PayableAmmount, s2.DocumentType));

            // The shared tail is item count, payable amount, payments quantity and document type.
            string[] tail = { "0003", Amount(12450), "0002", "1" };
            Printer.Reply("S2E", "frame", Lines(new[] { "S2E" + Amount(300), "F1", "F2", "F3", "F4" }.Concat(tail).ToArray()));
            Printer.Reply("S2N", "frame", Lines(new[] { "S2N" + Amount(400), "F1", "F2", "F3", "F4" }.Concat(tail).ToArray()));
            // In the S2G reply the fourth field "2100" comes back as the string TaxesSubtotal, not
            // as an amount.
            Printer.Reply("S2G", "frame", Lines(new[] { "S2G" + Amount(10000), "F1", "F2", "2100", "F3" }.Concat(tail).ToArray()));
            S2EPrinterData s2e = driver.GetS2EPrinterData();
            Assert.Equal((3.00, "F1", "F4", 3, 124.50, 2, 1), (s2e.ExemptSalesSubTotal, s2e.FixedField1, s2e.FixedField4, s2e.ItemsQuantity, s2e.PayableAmmount, s2e.PaymentsQuantity, s2e.DocumentType));
            S2NPrinterData s2n = driver.GetS2NPrinterData();
            Assert.Equal((4.00, "F3", 2), (s2n.NotImposedSalesSubtotal, s2n.FixedField3, s2n.PaymentsQuantity));
            S2GPrinterData s2g = driver.GetS2GPrinterData();
            Assert.Equal((100.00, "2100", "F3", 124.50), (s2g.ImposedSalesSubtotal, s2g.TaxesSubtotal, s2g.FixedField3, s2g.PayableAmmount));

            string[] rates = Enumerable.Range(1, 10).Select(i => "S2" + i.ToString("D2")).ToArray();
            foreach (string command in rates)
                Printer.Reply(command, "frame", Lines(new[] { command + " " + Amount(int.Parse(command[2..]) * 100), "F1", "F2", "1050", "F3" }.Concat(tail).ToArray()));
            S2XXPrinterData[] byRate = { driver.GetS21PrinterData(), driver.GetS22PrinterData(), driver.GetS23PrinterData(), driver.GetS24PrinterData(),
                driver.GetS25PrinterData(), driver.GetS26PrinterData(), driver.GetS27PrinterData(), driver.GetS28PrinterData(), driver.GetS29PrinterData(), driver.GetS210PrinterData() };
            Assert.Equal(Enumerable.Range(1, 10).Select(i => (double)i), byRate.Select(r => r.ImposedSalesSubtotal));
            Assert.Equal(("1050", 2), (byRate[9].TaxesSubtotalCurrentRate, byRate[9].PaymentsQuantity));
            // Seven commands precede these: three S1, then S2, S2E, S2N and S2G, so the ten rate
            // getters must send S201 through S210 in that order.
            Assert.Equal(rates, Printer.Commands.Skip(7).Take(10));

            // "S352100" gives type 5 and 21.00 for tax 1; rates 3 to 10 are "0" plus four digits,
            // so tax 10 is "01000", type 0 and 10.00; "0103" comes back as the flags 1 and 3.
            Printer.Reply("S3", "frame", Lines(new[] { "S352100", "51050" }.Concat(Enumerable.Range(3, 8).Select(i => "0" + (i * 100).ToString("D4"))).Append("0103").ToArray()));
            S3PrinterData s3 = driver.GetS3PrinterData();
            Assert.Equal((5, 21.00, 5, 10.50, 0, 10.00), (s3.TypeTax1, s3.Tax1, s3.TypeTax2, s3.Tax2, s3.TypeTax10, s3.Tax10));
            Assert.Equal(new[] { 1, 3 }, s3.AllSystemFlags);
            Printer.Reply("S4", "frame", Lines("S4" + Amount(12450), Amount(500), ""));
            // The empty third field adds no entry, so only the two amounts are returned.
            Assert.Equal(new[] { 124.50, 5.00 }, driver.GetS4PrinterData().AccumulatedMountsAllMeansOfPayment);
            // The S5 reply carries no command prefix; the first field is already the CUIT.
            Printer.Reply("S5", "frame", Lines("20-12345678-9", "AR00000001", "0001", "2000", "1999", "000010"));
            S5PrinterData s5 = driver.GetS5PrinterData();
            Assert.Equal(("20-12345678-9", "AR00000001", 1, 2000.0, 1999.0, 10), (s5.CUIT, s5.MachineSerial, s5.AuditMemoryNumber, s5.AuditMemoryTotalCapacity, s5.AuditMemoryFreeCapacity, s5.NumberRegisteredDocuments));
            Printer.Reply("S6", "frame", Lines("S61", "1", "0"));
            S6PrinterData s6 = driver.GetS6PrinterData();
            Assert.Equal(("1", "1", "0"), (s6.Bit_Facturacion, s6.Bit_Slip, s6.Bit_Validacion));
            Printer.Reply("S6", "frame", Lines("S61", "1"));
            s6 = driver.GetS6PrinterData();
            // A missing third field leaves Bit_Validacion null instead of failing.
            Assert.Equal(("1", "1", null), (s6.Bit_Facturacion, s6.Bit_Slip, s6.Bit_Validacion));
            Printer.Reply("S7", "frame", "S7MICR-77");
            // The S7 prefix is stripped and the rest of the single field is the MICR text.
            Assert.Equal("MICR-77", driver.GetS7PrinterData().MICR);
            string[] texts = Enumerable.Range(1, 8).Select(i => "Texto " + i).ToArray();
            AssertHeadersAndFooters(driver, texts);

            // Short S2 and S3 replies keep the lines they hold; the rest stays at the defaults.
            Printer.Reply("S2", "frame", Lines("S2 " + Amount(100), Amount(200)));
            s2 = driver.GetS2PrinterData();
            // Only two fields arrived, so the imposed subtotal keeps its default of 0.
            Assert.Equal((2.00, 0.0), (s2.NotImposedSalesSubTotal, s2.ImposedSalesSubTotal));
            Printer.Reply("S201", "frame", Lines("S201 " + Amount(300), "F1"));
            S2XXPrinterData rate1 = driver.GetS21PrinterData();
            Assert.Equal((3.00, "F1", null), (rate1.ImposedSalesSubtotal, rate1.FixedField1, rate1.FixedField2));
            Printer.Reply("S3", "frame", Lines("S352100", "51050"));
            s3 = driver.GetS3PrinterData();
            // TypeTax3 stays 0 and AllSystemFlags stays null when the reply ends after the second
            // tax.
            Assert.Equal((5, 10.50, 0, null), (s3.TypeTax2, s3.Tax2, s3.TypeTax3, s3.AllSystemFlags));
        }

        /// <summary>Lines of a report package: first, first + 1, ...</summary>
        private static string Package(int count, int first) => Lines(Enumerable.Range(first, count).Select(i => i.ToString()).ToArray());

        [Fact]
        public void ReportPackages()
        {
            var driver = OpenPty<Branevio>();
            foreach (char kind in "XZ")
            {
                // Z packages are shifted by 5000 so each Z value cannot be mistaken for its X
                // counterpart.
                int offset = kind == 'X' ? 0 : 5000;
                // The first package is the report number, a date "260315" and time "2130", then
                // counters 1 to 19, then a second date and time, then 40 to 50; it is queued under
                // command index 00.
                Printer.Reply("U0" + kind + "00", "report", Lines(new[] { (17 + offset).ToString(), "260315", "2130" }.Concat(Enumerable.Range(1, 19).Select(i => i.ToString()))
                    .Concat(new[] { "260315", "2125" }).Concat(Enumerable.Range(40, 11).Select(i => i.ToString())).ToArray()));
                // The second package holds 49 values; the last one, 49, is the technical
                // intervention count.
                Printer.Reply("U0" + kind + "01", "report", Package(49, 1 + offset));
                // Package n is queued under index n and holds n*100 + k at position k;
                // GetX03Report reads index 02, so its fields start at 200.
                for (int package = 2; package <= 10; package++)
                    Printer.Reply("U0" + kind + package.ToString("D2"), "report", Package(44, package * 100 + offset));
            }

            ReportData.FirstPackageClass first = driver.GetX01Report();
            Assert.Equal((17, new DateTime(2026, 3, 15, 21, 30, 0), 1, 6, 11), (first.zReportNumber, first.lastZReportDateTime, first.lastTicketNumber, first.lastTicketInvoiceMNumber, first.lastCreditNoteMNumber));
            // Debit notes A, B, C and M stand between the credit notes and the receipts.
            Assert.Equal((12, 15, 16, 19), (first.lastDebitNoteANumber, first.lastDebitNoteMNumber, first.lastReceiptANumber, first.lastReceiptMNumber));
            Assert.Equal((new DateTime(2026, 3, 15, 21, 25, 0), 40, 50), (first.lastFiscalDocumentDate, first.lastDNFHCancelationNumber, first.lastDNFHGenericDocument));
            ReportData.SecondPackageClass second = driver.GetX02Report();
            Assert.Equal((1, 2, 19, 49), (second.quantityCanceledTickets, second.quantityCanceledTicketsA, second.quantityTickets, second.quantityTechnicalInterventions));
            ReportData.ThirdPackageClass third = driver.GetX03Report();
            // Positions 0, 8, 22, 30, 31 and 43 of the index-02 package give these six values.
            Assert.Equal((200.0, 208.0, 222.0, 230.0, 231.0, 243.0), (third.ExemptTicket, third.TaxableIncome4, third.ExemptTicketInvoiceA, third.TicketInvoiceATaxableIncome4, third.TicketinvoiceATaxRate4, third.TicketinvoiceATaxRate10));
            ReportData.FourthPackageClass fourth = driver.GetX04Report();
            Assert.Equal((300.0, 343.0), (fourth.ExemptTicketInvoiceB, fourth.TicketInvoiceCTaxRate10));
            // GetX05Report is called twice here, so the X commands are checked after Distinct
            // while each Z command must appear exactly once.
            Assert.Equal((400.0, 443.0), (driver.GetX05Report().ExemptTicketInvoiceM, driver.GetX05Report().CreditNoteTaxRate10));
            Assert.Equal(543.0, driver.GetX06Report().CreditNoteBTaxRate10);
            Assert.Equal(600.0, driver.GetX07Report().ExemptCreditNoteC);
            Assert.Equal(743.0, driver.GetX08Report().DebitNoteBTaxRate10);
            Assert.Equal(801.0, driver.GetX09Report().NotImposedDebitNoteC);
            Assert.Equal(943.0, driver.GetX10Report().ReceiptBTaxRate10);
            ReportData.EleventhPackageClass eleventh = driver.GetX11Report();
            Assert.Equal((1000.0, 1043.0), (eleventh.ExemptReceiptC, eleventh.ReceiptMTaxRate10));

            // Each Z getter reads the matching U0Z index and carries the 5000 offset.
            Assert.Equal(5017, driver.GetZ01Report().zReportNumber);
            Assert.Equal(5049, driver.GetZ02Report().quantityTechnicalInterventions);
            Assert.Equal(5231.0, driver.GetZ03Report().TicketinvoiceATaxRate4);
            Assert.Equal(5300.0, driver.GetZ04Report().ExemptTicketInvoiceB);
            Assert.Equal(5443.0, driver.GetZ05Report().CreditNoteTaxRate10);
            Assert.Equal(5500.0, driver.GetZ06Report().ExemptCreditNoteA);
            Assert.Equal(5643.0, driver.GetZ07Report().CreditNoteMTaxRate10);
            Assert.Equal(5700.0, driver.GetZ08Report().ExemptDebitNoteA);
            Assert.Equal(5843.0, driver.GetZ09Report().DebitNoteMTaxRate10);
            Assert.Equal(5900.0, driver.GetZ10Report().ExemptReceiptA);
            Assert.Equal(6043.0, driver.GetZ11Report().ReceiptMTaxRate10);

            var commands = Printer.Commands;
            Assert.Equal(Enumerable.Range(0, 11).Select(i => "U0X" + i.ToString("D2")), commands.Where(c => c.StartsWith("U0X")).Distinct());
            Assert.Equal(Enumerable.Range(0, 11).Select(i => "U0Z" + i.ToString("D2")), commands.Where(c => c.StartsWith("U0Z")));
        }

        [Fact]
        public void UploadCertCmd()
        {
            var driver = OpenPty<Branevio>();
            // 600 bytes: STX, payload, ETX, check. The library's check XORs every byte but the
            // last three, which with the 3 folded in must give zero.
            char[] payload = Enumerable.Range(0, 596).Select(i => (char)('A' + i % 26)).ToArray();
            // The running XOR starts from STX, 0x02, so the start byte is part of the check.
            byte sum = 0x02;
            for (int i = 0; i < payload.Length - 1; i++)
                sum ^= (byte)payload[i];
            // Adjusting the next-to-last payload char makes the XOR of STX and the payload up to
            // it equal 0x03, so adding ETX gives zero.
            payload[^2] = (char)(payload[^2] ^ sum ^ 0x03);
            Printer.Reply("CERT", "frame", new string(payload));

            byte[] cert = driver.UploadCertCmd("CERT", "cert.bin");
            // The stub adds STX, ETX and a check to the 596 chars, and the whole 599-byte frame is
            // returned and written to the file.
            Assert.Equal(599, cert.Length);
            Assert.Equal(cert, File.ReadAllBytes("cert.bin"));
            // cert[^2] is ETX, so the check byte is last.
            Assert.Equal((0x02, (byte)'A', 0x03), (cert[0], cert[1], cert[^2]));
            Assert.Equal("OK...", driver.Estado);

            // Changing the first payload char breaks the check, so the upload is rejected and no
            // file is created.
            payload[0] = 'Z';
            Printer.Reply("CERT", "frame", new string(payload));
            Assert.Null(driver.UploadCertCmd("CERT", "bad.bin"));
            Assert.False(File.Exists("bad.bin"));
            // The NAK is written without waiting for an answer.
            Assert.True(SpinWait.SpinUntil(() => Printer.Requests.Last()[0] == 0x15, 2000));
        }

        [Fact]
        public void FileFunctions()
        {
            var fs = new EllaDex.IF.AR.Useful.FileSystem();
            // A missing file makes open return false, and reading without an open file returns
            // null.
            Assert.False(fs.fs_file_open("missing.bin"));
            Assert.Null(fs.fs_file_read());
            Assert.True(fs.fs_write("data.bin", new byte[] { 1, 2 }));
            // Passing true appends, giving 1, 2, 3.
            Assert.True(fs.fs_write("data.bin", new byte[] { 3 }, true));
            Assert.True(fs.fs_file_open("data.bin"));
            Assert.Equal(new byte[] { 1, 2, 3 }, fs.fs_file_read());
            Assert.True(fs.fs_write("data.bin", new byte[] { 4 }, false));
            // The default overwrites, like false, so only 5 and 6 remain.
            Assert.True(fs.fs_write("data.bin", new byte[] { 5, 6 }));
            Assert.Equal(new byte[] { 5, 6 }, File.ReadAllBytes("data.bin"));

            var old = new tFileSystem();
            // tFileSystem follows the same append rule: true adds 8 after 7.
            Assert.True(old.fs_write("old.bin", new byte[] { 7 }));
            Assert.True(old.fs_write("old.bin", new byte[] { 8 }, true));
            Assert.Equal(new byte[] { 7, 8 }, File.ReadAllBytes("old.bin"));
        }
    }
}
