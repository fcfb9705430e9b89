/*
 * Exercises BranevioFiscalMode over the pseudo-terminal. It reads the EJ and FM headers,
 * transactions by date or by number, and daily Z reports from scripted fiscal replies, then writes
 * daily and monthly sales books. Tx and Z build the packets the printer returns, and MarchReplies
 * scripts three March days, only two of which have a Z report. The book tests check file names
 * under FBOOK/2026/Mar, header totals derived from the transactions and the SHA-1 of each book
 * body. They also check that the online monthly book asks for one Z report per day of the month.
 */
using EllaDex.IF.CW;
using EllaDex.IF.CW.QUAMEVEX;
using FiscalPrinterStub;
using static EllaDex.IF.Tests.DgiiTests;

namespace EllaDex.IF.Tests
{
    /// <summary>Jobs of EllaDex.IF.CW.QUAMEVEX.BranevioFiscalMode and its books, on the pseudo-terminal.</summary>
    public class QuamevexTests : PrinterTest
    {
        /// <summary>
        /// The printer ID also prefixes every NKK, so Id plus ten digits is the full transaction
        /// number.
        /// </summary>
        private const string Id = "CW0001";

        /// <summary>A transaction packet: 64 fields, the NKK behind a six-character prefix.</summary>
        private static string Tx(long nkk, string date, string amount, string iva, int type = 1)
        {
            // Amount and IVA appear once for the document and again for rate 1, and the document
            // type is the tenth field.
            var fields = new List<string> { "300", "2", Id, "CRIB-123", "001", "1", Id + nkk.ToString("D10"), date, "101500",
                type.ToString(), "", "", "NKF" + nkk.ToString("D8"), "", amount, iva, "1", amount, iva, "1" };
            // Rates 2 to 10 are zero, three fields each, which brings the count to 47.
            for (int rate = 2; rate <= 10; rate++)
                fields.AddRange(new[] { "0.00", "0.00", "0" });
            // The amount comes back as the first payment amount.
            fields.AddRange(new[] { "0.00", "0.00", "0.00", "0.00", "0", amount });
            fields.AddRange(Enumerable.Repeat("0.00", 9));
            // The last field is the associated Z report, 17 in every packet.
            fields.AddRange(new[] { "0", "17" });
            return Join(fields);
        }

        /// <summary>
        /// Only the number, the NKK range, the document count and the date vary between reports.
        /// The totals 106.00, 6.00, 9000.00, 53.00, 3.00 and 4000.00 are the same in each one.
        /// </summary>
        private static string Z(int number, long first, long last, int documents, string date) => Join(new[] { "300", "1", Id, "CRIB-123",
            "106.00", "6.00", "9000.00", "53.00", "3.00", "4000.00", "0.00", "0.00", "0.00", "0.00", "0.00", "0.00", "1",
            Id + first.ToString("D10"), Id + last.ToString("D10"), documents.ToString(), number.ToString(), "PROVEEDOR", "2.0", date });

        private BranevioFiscalMode Open()
        {
            var fiscal = new BranevioFiscalMode();
            // Opening succeeds only when the printer answers.
            Assert.True(fiscal.OpenPortFiscalMode(Printer.StartPty()));
            // The FM header comes from a Z query that spans 000101 to 991231.
            Printer.Reply("F000101991231", "fiscal", Join(new[] { Id, "CRIB-123", "001" }));
            // Any other day has no Z report.
            Printer.Reply("F26", "fiscal");
            return fiscal;
        }

        /// <summary>
        /// Books are filed by year and month name below the test's current directory.
        /// </summary>
        private static string Folder => Path.Combine("FBOOK", "2026", "Mar");

        [Fact]
        public void FiscalModeQueries()
        {
            BranevioFiscalMode fiscal = Open();
            Printer.Reply("R", "fiscal", Join(new[] { Id, "CRIB-123", "0007" }));
            // Date queries send "At" with each date padded to seven characters, and one reply can
            // hold several packets.
            Printer.Reply("At02603100260310", "fiscal", Tx(100, "20260310", "100.00", "6.00"), Tx(101, "20260310", "50.00", "3.00", 2));
            // Number queries send "AT" with each number padded to seven digits.
            Printer.Reply("AT00001040000104", "fiscal", Tx(104, "20260311", "10.00", "0.60"));
            Printer.Reply("F260310260310", "fiscal", Z(17, 100, 101, 2, "20260310"));

            EncabezadoEJ ej = fiscal.GetEJHeader();
            Assert.Equal((Id, "CRIB-123", "0007"), (ej.ID_Impresora, ej.CRIB_Number, ej.EJ_Number));
            EncabezadoFiscal fm = fiscal.GetFMHeader();
            Assert.Equal((Id, "CRIB-123", "001"), (fm.ID_Impresora, fm.CRIB_Number, fm.Sucursal));

            Transaccion[] day = fiscal.GetTransactionByDate("260310", "260310");
            // NKK is read back without its printer-ID prefix.
            Assert.Equal(new long[] { 100, 101 }, day.Select(t => t.NKK));
            Assert.Equal((100.00m, 6.00m, 6.00m, 1, "20260310"), (day[0].Monto, day[0].IVA, day[0].IVA_Tasa_1, day[0].Tipo_De_Documento, day[0].Fecha));
            Assert.Equal(("NKF00000101", 2, 50.00m, 0, 17), (day[1].NKF, day[1].Tipo_De_Documento, day[1].Monto_Forma_De_Pago_1, day[1].Propina_Legal_Transacciones, day[1].Reporte_Z_Asociado));

            // The sum check of this command is 0xBC, which Latin-9 writes from 'Œ'.
            Transaccion byNumber = fiscal.GetTransactionByNumber("104", "104").Single();
            Assert.Equal((104L, "20260311"), (byNumber.NKK, byNumber.Fecha));
            Assert.Equal(0xBC, Printer.Requests[^2][^1]);

            // GetReportZ sends "F" followed by the two dates as given.
            ReporteDiarioZ z = fiscal.GetReportZ("260310", "260310").Single();
            Assert.Equal((17, 100L, 101L, 2), (z.Número_Del_Informe_Z, z.Número_De_NKK_Inicial, z.Número_De_NKK_Final, z.Cantidad_Documentos_Del_Dia));
            Assert.Equal((106.00m, 9000.00m, new DateTime(2026, 3, 10)), (z.Monto_Total_Venta_Consumidor_Final, z.Monto_Acumulado_Venta_Consumidor_Final, z.Fecha_Del_Z));
            // An empty reply yields null, not an empty array.
            Assert.Null(fiscal.GetReportZ("260311", "260311"));
            // Opening adds nothing to this list, and each getter adds its own command.
            Assert.Equal(new[] { "R", "F000101991231", "At02603100260310", "AT00001040000104", "F260310260310", "F260311260311" }, Printer.Commands);

            // With a receive timeout of 5 and a silent printer, the next request fails with
            // NoAnswerException.
            fiscal.SerialPortReceiveTimeout = 5;
            Printer.Silent = true;
            Assert.Throws<NoAnswerException>(() => fiscal.GetFMHeader());
            Assert.True(fiscal.ClosePort());

            // A second printer that never answers makes opening return false and leaves StatusPort
            // false.
            using var off = new FiscalPrinter { Silent = true };
            var none = new BranevioFiscalMode();
            Assert.False(none.OpenPortFiscalMode(off.StartPty()));
            Assert.False(none.StatusPort);
        }

        private void MarchReplies()
        {
            // March 10 and 12 have Z reports; March 11 has none.
            Printer.Reply("F260310260310", "fiscal", Z(17, 100, 101, 2, "20260310"));
            Printer.Reply("F260312260312", "fiscal", Z(18, 102, 102, 1, "20260312"));
            Printer.Reply("At02603100260310", "fiscal", Tx(100, "20260310", "100.00", "6.00"), Tx(101, "20260310", "50.00", "3.00", 2));
            Printer.Reply("At02603120260312", "fiscal", Tx(102, "20260312", "20.00", "1.20"));
        }

        [Fact]
        public void DailyBooks()
        {
            BranevioFiscalMode fiscal = Open();
            MarchReplies();
            var events = new List<BooksEventArgs>();
            fiscal.FiscalBooks += (sender, e) => events.Add(e);

            // Three days are requested, but only the two days that have a Z report produce a book.
            Assert.Equal(2, fiscal.GenerateDailyBooks(new DateTime(2026, 3, 10), new DateTime(2026, 3, 12)));
            Assert.Equal(new[] { "LV260310." + Id, "LV260312." + Id }, Directory.GetFiles(Folder).Select(Path.GetFileName).Order());
            // Events count requested days rather than written books: "1 of 3" comes first, and the
            // last event reports day 3 at 100.
            Assert.Equal(5, events.Count);
            Assert.Equal(("Generating sales book 1 of 3.", 3, 1), (events[0].Message, events[0].TotalBooks, events[0].CurrentBook));
            Assert.Equal((3, 100), (events[^1].CurrentBook, events[^1].Progress));

            string[] lines = File.ReadAllText(Path.Combine(Folder, "LV260310." + Id)).Split('\n', StringSplitOptions.RemoveEmptyEntries);
            string[] header = lines[0].Split("||");
            string[] transactions = lines.Skip(1).ToArray();
            Assert.Equal(new[] { Id + "0000000100", Id + "0000000101" }, transactions.Select(l => l.Split("||")[4]));
            // Sales fields hold amount plus IVA, so 100.00 + 6.00 = 106.00.
            Assert.Equal(new[] { "106.00", "6.00" }, transactions[0].Split("||").Skip(12).Take(2));
            // Sales are amount plus IVA; the hash covers the transaction lines with their line feeds.
            Assert.Equal(new[] { "1", Sha1(string.Join("", transactions.Select(l => l + "\n"))), Id, "2", "159.00", "9.00", "9.00" }, header.Take(7));
            // Header fields 9 to 14 copy the day's Z report totals unchanged.
            Assert.Equal(new[] { "106.00", "6.00", "9000.00", "53.00", "3.00", "4000.00" }, header.Skip(9).Take(6));
            // Fields 21 to 27 take the first and last NKK, the Z number, the provider and the
            // version from the Z report.
            Assert.Equal(new[] { "1", Id + "0000000100", Id + "0000000101", "17", "PROVEEDOR", "2.0", "0" }, header.Skip(21).Take(7));
        }

        [Fact]
        public void MonthlyBookOfflineAndOnline()
        {
            BranevioFiscalMode fiscal = Open();
            MarchReplies();
            Assert.Equal(2, fiscal.GenerateDailyBooks(new DateTime(2026, 3, 10), new DateTime(2026, 3, 12)));
            // The monthly book is named LVM plus year and month.
            string monthly = Path.Combine(Folder, "LVM2603." + Id);

            // Offline, the book is built from the daily books already on disk, under the ID passed
            // in.
            Assert.True(fiscal.GenerateMonthlyBook(new DateTime(2026, 3, 20), true, Id));
            // The daily books come in date order, whatever order the folder lists them in.
            string body = string.Concat(new[] { "LV260310.", "LV260312." }.Select(f => File.ReadAllText(Path.Combine(Folder, f + Id))));
            string written = File.ReadAllText(monthly);
            string[] header = written.Split('\n')[0].Split("||");
            // Everything after the header line is the daily bodies, byte for byte.
            Assert.Equal(body, written.Substring(written.IndexOf('\n') + 1));
            // The third transaction raises the totals: 159.00 + 21.20 = 180.20 and 9.00 + 1.20 =
            // 10.20, over three transactions.
            Assert.Equal(new[] { "3", Sha1(body), "3", "180.20", "10.20", "10.20" }, header.Take(6));
            // 127.20 is 106.00 + 21.20 from the two type 1 transactions, while 53.00 and 3.00 come
            // from the type 2 one.
            Assert.Equal(new[] { "127.20", "7.20", "53.00", "3.00" }, header.Skip(8).Take(4));

            // Online: the printer ID comes from the printer and the daily books are made again.
            foreach (string file in Directory.GetFiles(Folder))
                File.Delete(file);
            int before = Printer.Commands.Count;
            // Online, the ID argument goes unused, and any day of March selects the same month.
            Assert.True(fiscal.GenerateMonthlyBook(new DateTime(2026, 3, 1), false, "ignored"));
            Assert.Equal(written, File.ReadAllText(monthly));
            // The two daily books are written again beside the monthly one.
            Assert.Equal(3, Directory.GetFiles(Folder).Length);
            // The driver sends one Z query for each day of March, giving 31 commands.
            Assert.Equal(31, Printer.Commands.Skip(before).Count(c => c.StartsWith("F2603")));
        }
    }
}
