/*
 * Reads a fiscal printer in fiscal mode over a pseudo-terminal. Open starts the Printer fixture,
 * enters fiscal mode and queues the header answered to F000101991231. Each test then queues
 * packets built by Tx and Z, whose fields are joined with "||", and checks the parsed headers,
 * transactions, Z reports and the exact command strings. GenerateDailyBooks combines Z reports and
 * transactions into files at the paths Book computes, and LibroMensual merges daily books. Sha1
 * recomputes the header hashes, and silent printers exercise the timeout and failed-open paths.
 */
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using EllaDex.IF.DO.DGII;
using FiscalPrinterStub;

namespace EllaDex.IF.Tests
{
    /// <summary>Jobs of EllaDex.IF.DO.DGII.BranevioFiscalMode and its books, on the pseudo-terminal.</summary>
    public class DgiiTests : PrinterTest
    {
        /// <summary>
        /// Printer id used in every packet: it is the six-character prefix of each NIF and the book
        /// file extension.
        /// </summary>
        private const string Id = "EP0001";

        internal static string Join(IEnumerable<string> fields) => string.Join("||", fields);

        /// <summary>A transaction packet: 37 fields, the NIF behind a six-character prefix.</summary>
        internal static string Tx(long nif, string date, string amount, string itbis, int type = 1)
        {
            // Field 6 carries the NIF behind Id padded to 10 digits, and field 12 carries it
            // behind B02 padded to 8. Field 7 is the date, 9 the document type, and 14 and 15 the
            // amount and ITBIS.
            var fields = new List<string> { "250", "2", Id, "101010101", "001", "1", Id + nif.ToString("D10"), date, "101500",
                type.ToString(), "", "", "B02" + nif.ToString("D8"), "", amount, itbis, itbis, "0.00", "0.00", "0.00", "0.00",
                "0.00", "0.00", "1", "0", amount };
            // Nine zero amounts plus the last two fields bring the count to 37. The final 17 is
            // read back as Reporte_Z_Asociado.
            fields.AddRange(Enumerable.Repeat("0.00", 9));
            fields.AddRange(new[] { "0", "17" });
            return Join(fields);
        }

        /// <summary>A Z report packet of the newer layout (rates after the date).</summary>
        internal static string Z(int number, long firstNif, long lastNif, int documents, string date) => Join(new[] { "300", "1", Id, "101010101",
            "236.00", "36.00", "5000.00", "0.00", "0.00", "2000.00", "0.00", "0.00", "300.00", "0.00", "0.00", "0.00", "2",
            Id + firstNif.ToString("D10"), Id + lastNif.ToString("D10"), documents.ToString(), number.ToString(), "PROVEEDOR", "1.0", date,
            "1800", "1600", "0800", "0000" });

        /// <summary>
        /// Queues the answer to F000101991231 in advance. In FiscalModeQueries that command is sent
        /// by GetFMHeader, which is why the fm header reads branch 001 while the R reply reads 002.
        /// </summary>
        private BranevioFiscalMode Open()
        {
            var fiscal = new BranevioFiscalMode();
            Assert.True(fiscal.OpenPortFiscalMode(Printer.StartPty()));
            Printer.Reply("F000101991231", "fiscal", Join(new[] { Id, "101010101", "001" }));
            return fiscal;
        }

        /// <summary>
        /// The path is lventas, then the year, then the month folder named by its ES-VE
        /// abbreviation, then LVyyMMdd plus Id as extension. For 10 March 2026 the file is
        /// LV260310.EP0001.
        /// </summary>
        private static string Book(DateTime day) => Path.Combine("lventas", day.ToString("yyyy"),
            day.ToString("MMM", CultureInfo.CreateSpecificCulture("ES-VE")), "LV" + day.ToString("yyMMdd") + "." + Id);

        /// <summary>
        /// Uppercase hex of the SHA-1 of the ASCII bytes, which is the form the book headers are
        /// compared against.
        /// </summary>
        internal static string Sha1(string text) =>
            Convert.ToHexString(SHA1.HashData(Encoding.ASCII.GetBytes(text)));

        [Fact]
        public void FiscalModeQueries()
        {
            BranevioFiscalMode fiscal = Open();
            Assert.True(Printer.FiscalMode);
            Printer.Reply("R", "fiscal", Join(new[] { Id, "101010101", "002" }));
            // Date ranges go out as At followed by each yyMMdd date padded to seven digits. The
            // two packets are returned in the order queued.
            Printer.Reply("At02603100260310", "fiscal", Tx(100, "20260310", "118.00", "18.00"), Tx(101, "20260310", "59.00", "9.00", 2));
            // Number ranges go out as AT followed by each number padded to seven digits.
            Printer.Reply("AT00001000000101", "fiscal", Tx(100, "20260310", "118.00", "18.00"));
            Printer.Reply("F260310260310", "fiscal", Z(17, 100, 101, 2, "20260310"));

            EncabezadoFiscal ej = fiscal.GetEJHeader();
            Assert.Equal((Id, "101010101", "002"), (ej.ID_Impresora, ej.RNC_Retail, ej.Sucursal));
            EncabezadoFiscal fm = fiscal.GetFMHeader();
            Assert.Equal((Id, "001"), (fm.ID_Impresora, fm.Sucursal));

            Transaccion[] day = fiscal.GetTransactionByDate("260310", "260310");
            Assert.Equal(new long[] { 100, 101 }, day.Select(t => t.NIF));
            // Amounts parse as decimal, and Fecha stays the raw yyyyMMdd string.
            Assert.Equal((118.00m, 18.00m, 1, "20260310"), (day[0].Monto, day[0].ITBIS, day[0].Tipo_De_Documento, day[0].Fecha));
            // NCF is B02 plus the NIF in eight digits, and Reporte_Z_Asociado comes from the
            // packet's last field.
            Assert.Equal((59.00m, 2, "B0200000101", 17), (day[1].Monto, day[1].Tipo_De_Documento, day[1].NCF, day[1].Reporte_Z_Asociado));
            Assert.Equal(100, fiscal.GetTransactionByNumber("100", "101").Single().NIF);

            ReporteDiarioZ z = fiscal.GetReportZ("260310", "260310").Single();
            Assert.Equal((17, 100L, 101L, 2), (z.Número_Del_Informe_Z, z.Número_De_NIF_Inicial, z.Número_De_NIF_Final, z.Cantidad_Documentos_Fiscales));
            // The Z date 20260310 becomes a DateTime.
            Assert.Equal((236.00m, 5000.00m, new DateTime(2026, 3, 10)), (z.Monto_Total_Venta_Consumidor_Final, z.Monto_Acumulado_Venta_Consumidor_Final, z.Fecha_Del_Z));

            // No data for a range: the end marker alone.
            Printer.Reply("F260311260311", "fiscal");
            // An empty range gives null, not an empty array.
            Assert.Null(fiscal.GetReportZ("260311", "260311"));
            fiscal.GetOutOfFiscalMode();
            // GetOutOfFiscalMode sends Z last.
            Assert.Equal(new[] { "R", "F000101991231", "At02603100260310", "AT00001000000101", "F260310260310", "F260311260311", "Z" }, Printer.Commands);

            // A printer that stops answering.
            fiscal.SerialPortReceiveTimeout = 5;
            Printer.Silent = true;
            Assert.Throws<NoAnswerException>(() => fiscal.GetEJHeader());
            // ClosePort still reports success after the failed exchange.
            Assert.True(fiscal.ClosePort());

            // A printer that is silent from the start makes OpenPortFiscalMode return false and
            // leaves StatusPort false. The using declaration disposes it when the test ends.
            using var off = new FiscalPrinter { Silent = true };
            var none = new BranevioFiscalMode();
            Assert.False(none.OpenPortFiscalMode(off.StartPty()));
            Assert.False(none.StatusPort);
        }

        [Fact]
        public void FiscalModeRules()
        {
            BranevioFiscalMode fiscal = Open();
            // A repeat just before the end marker is dropped, and the list is kept.
            Printer.Reply("At02603100260310", "fiscal", Tx(100, "20260310", "118.00", "18.00"),
                Tx(101, "20260310", "59.00", "9.00"), Tx(101, "20260310", "59.00", "9.00"));
            Assert.Equal(new long[] { 100, 101 }, fiscal.GetTransactionByDate("260310", "260310").Select(t => t.NIF));

            // The sum check of "AT" for NIF 104 is 0xBC, which Latin-9 writes from 'Œ'.
            Printer.Reply("AT00001040000104", "fiscal", Tx(104, "20260310", "10.00", "0.00"));
            Assert.Equal(104, fiscal.GetTransactionByNumber("104", "104").Single().NIF);
            // Requests holds raw bytes, so the check is compared as the byte 0xBC.
            Assert.Equal(0xBC, Printer.Requests[^2][^1]);
        }

        [Fact]
        public void DailyBookFetchesTheMissingTransaction()
        {
            BranevioFiscalMode fiscal = Open();
            var day = new DateTime(2026, 3, 10);
            // The Z report counts four documents, NIFs 100 to 103, but the day's list below lacks
            // 102. Only the AT reply for 102 fills that gap, and Printer.Commands.Last confirms
            // that query came last.
            Printer.Reply("F260310260310", "fiscal", Z(17, 100, 103, 4, "20260310"));
            Printer.Reply("At02603100260310", "fiscal", Tx(100, "20260310", "118.00", "18.00"),
                Tx(101, "20260310", "59.00", "9.00"), Tx(103, "20260310", "11.80", "1.80"));
            Printer.Reply("AT00001020000102", "fiscal", Tx(102, "20260310", "23.60", "3.60", 2));

            // There is one Z report in the range, so one book is written.
            Assert.Equal(1, fiscal.GenerateDailyBooks(day, day));
            string[] lines = File.ReadAllText(Book(day)).Split('\n', StringSplitOptions.RemoveEmptyEntries);
            string[] header = lines[0].Split("||");
            string[] transactions = lines.Skip(1).ToArray();
            // Book lines carry the NIF in field 4, in order, with 102 placed between 101 and 103.
            Assert.Equal(new[] { Id + "0000000100", Id + "0000000101", Id + "0000000102", Id + "0000000103" }, transactions.Select(l => l.Split("||")[4]));
            // The header is 1, the SHA-1 of the transaction lines joined by newlines, Id and 4
            // lines. The total is 212.40 = 118.00 + 59.00 + 23.60 + 11.80, and ITBIS is 32.40.
            Assert.Equal(new[] { "1", Sha1(string.Join("\n", transactions)), Id, "4", "212.40", "32.40" }, header.Take(6));
            // Consumer final (type 1) and fiscal credit (type 2) totals, then the Z report's fields.
            Assert.Equal(new[] { "188.80", "28.80", "5000.00", "23.60", "3.60", "2000.00" }, header.Skip(11).Take(6));
            // The Z fields follow in a different order from the Z packet: 2, first and last NIF, Z
            // number 17, PROVEEDOR, 1.0 and then 4.
            Assert.Equal(new[] { "2", Id + "0000000100", Id + "0000000103", "17", "PROVEEDOR", "1.0", "4" }, header.Skip(23).Take(7));
            Assert.Equal("AT00001020000102", Printer.Commands.Last());
        }

        [Fact]
        public void DailyBooksWalkBackAndTheMonthlyBook()
        {
            BranevioFiscalMode fiscal = Open();
            // March 10: its Z starts with NIF 99 of March 9. March 12: its Z starts with NIF 102 of March 10.
            Printer.Reply("F260310260310", "fiscal", Z(17, 99, 101, 3, "20260310"));
            // There is no Z report on 11 March, so that day gets no book and the count below is 2.
            Printer.Reply("F260311260311", "fiscal");
            Printer.Reply("F260312260312", "fiscal", Z(18, 102, 103, 2, "20260312"));
            Printer.Reply("At02603090260309", "fiscal", Tx(98, "20260309", "10.00", "0.00"), Tx(99, "20260309", "11.80", "1.80"));
            Printer.Reply("At02603100260310", "fiscal", Tx(100, "20260310", "118.00", "18.00"),
                Tx(101, "20260310", "59.00", "9.00"), Tx(102, "20260310", "23.60", "3.60"));
            Printer.Reply("At02603110260311", "fiscal");
            Printer.Reply("At02603120260312", "fiscal", Tx(103, "20260312", "35.40", "5.40"));
            Printer.Reply("AT00000990000099", "fiscal", Tx(99, "20260309", "11.80", "1.80"));
            Printer.Reply("AT00001020000102", "fiscal", Tx(102, "20260310", "23.60", "3.60"));

            // Three days and two Z reports give two books.
            Assert.Equal(2, fiscal.GenerateDailyBooks(new DateTime(2026, 3, 10), new DateTime(2026, 3, 12)));
            Assert.False(File.Exists(Book(new DateTime(2026, 3, 11))));
            string first = File.ReadAllText(Book(new DateTime(2026, 3, 10)));
            string second = File.ReadAllText(Book(new DateTime(2026, 3, 12)));
            // Books end with a newline, so SkipLast drops the empty piece after it. NIF 102,
            // though dated 10 March, lands in the 12 March book because that Z report starts with
            // it.
            Assert.Equal(new[] { "0000000099", "0000000100", "0000000101" }, first.Split('\n').Skip(1).SkipLast(1).Select(l => l.Split("||")[4][Id.Length..]));
            Assert.Equal(new[] { "0000000102", "0000000103" }, second.Split('\n').Skip(1).SkipLast(1).Select(l => l.Split("||")[4][Id.Length..]));
            // Header field 4 is the book's total: 11.80 + 118.00 + 59.00 = 188.80, and 23.60 +
            // 35.40 = 59.00.
            Assert.Equal("188.80", first.Split("||")[4]);
            Assert.Equal("59.00", second.Split("||")[4]);

            var month = new LibroMensual(new[] { first, second });
            string[] header = month.EncabezadoLibro.Split("||");
            // Transacciones is the full text of both books, headers included, concatenated.
            Assert.Equal(first + second, month.Transacciones);
            // The header is 3, the SHA-1 of that text without its final newline, and 5
            // transactions. The total is 247.80 = 188.80 + 59.00, and ITBIS 37.80 appears twice.
            Assert.Equal(new[] { "3", Sha1((first + second).TrimEnd('\n')), "5", "247.80", "37.80", "37.80" }, header.Take(6));
            Assert.Equal(new[] { "247.80", "37.80" }, header.Skip(10).Take(2));
        }
    }
}
