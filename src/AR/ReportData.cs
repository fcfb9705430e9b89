/*
 * Turns a Z report, delivered as eleven newline-separated text frames, into typed counters, dates
 * and totals. The ReportData constructor takes all eleven frame strings. Only when none of them is
 * null does it pass each one to its own nested class. Each nested constructor splits its text on
 * '\n' and reads the pieces strictly by position, so the order of the pieces is the whole
 * contract. The first frame yields integer counters and two date-times, and the second yields
 * forty-nine integer counts. Frames three to eleven each yield forty-four doubles: two blocks,
 * each with an exempt value, a not-imposed value and ten taxable-income and rate pairs.
 */
using System;
using System.Collections.Generic;

namespace EllaDex.IF.AR
{
    /// <summary>
    /// Reporte Z
    /// </summary>
    public class ReportData
    {
        /// <summary>
        /// Primera trama
        /// Número de reporte Z,
        /// Fecha Hora del cierre(DDMMaaHHmm), 
        /// Último número de tique(contados independientemente de su consecutivo), 
        /// Último número de Factura A, Último número de Factura B, Último número de Factura C, Última Factura M,
        /// Último número de Nota de Crédito(contados independientemente de su consecutivo): , 
        /// Última Nota de Crédito A, Última Nota de Crédito B, Última Nota de Crédito C, Última Nota de Crédito M, 
        /// Última Nota de Débito A, Última Nota de Débito B, Última Nota de Débito C, Última Nota de Débito M, 
        /// Último número de comprobante A, Último número de comprobante B, Último número de comprobante C , Último número de comprobante M , 
        /// Ultima fecha emisión en Documentos No Fiscales Homologados (DNFH aaaaMMdd), 
        /// Ultima hora emisión en Documentos No Fiscales Homologados (DNFH  HHmm), 
        /// Último número de DNFH Cancelación mediante tarjeta de débito o crédito, 
        /// Último número de DNFH Boleto Rifa Promocional,
        /// Último número de DNFH De Farmacia, 
        /// Último número de DNFH De Estacionamiento, 
        /// Último numero de DNFH  Boleta Rifa Entregas a domicilio, 
        /// También conocido como, Último número de DNFH de Reportes de Jornadas, Último número de DNFH de Boleto Rifa de pago de servicio, 
        /// Último Número de DNFH de Nota de Credito, Último número de reporte administrativo informado por el ECF mediante el comando 45 de la Especificación Técnica, 
        /// Número de documento genérico no fiscal
        /// </summary>
        public readonly FirstPackageClass FirstPackage;
        /// <summary>
        /// Segunda trama
        /// Cantidad de documentos anulados Tickets o FE
        /// Cantidad de documentos anulados Factura A
        /// Cantidad de documentos anulados Factura B
        /// Cantidad de documentos anulados Factura C
        /// Cantidad de documentos anulados Factura M
        /// Cantidad de documentos anulados Notas de Crédito
        /// Cantidad de documentos anulados Notas de Crédito A
        /// Cantidad de documentos anulados Notas de Crédito B
        /// Cantidad de documentos anulados Notas de Crédito C
        /// Cantidad de documentos anulados Notas de Crédito M
        /// Cantidad de documentos anulados Débitos A
        /// Cantidad de documentos anulados Débitos B
        /// Cantidad de documentos anulados Débitos C
        /// Cantidad de documentos anulados Débitos M
        /// Cantidad de documentos anulados Comprobantes A
        /// Cantidad de documentos anulados Comprobantes B
        /// Cantidad de documentos anulados Comprobantes C
        /// Cantidad de documentos anulados Comprobantes M
        /// Cantidad de documentos emitidos Tickets 
        /// Cantidad de documentos emitidos Factura A
        /// Cantidad de documentos emitidos Factura B
        /// Cantidad de documentos emitidos Factura C
        /// Cantidad de documentos emitidos Factura M
        /// Cantidad de documentos emitidos Notas de crédito
        /// Cantidad de documentos emitidos Notas de crédito A
        /// Cantidad de documentos emitidos Notas de crédito B
        /// Cantidad de documentos emitidos Notas de crédito C
        /// Cantidad de documentos emitidos Notas de crédito M
        /// Cantidad de documentos emitidos Débito A
        /// Cantidad de documentos emitidos Débito B
        /// Cantidad de documentos emitidos Débito C
        /// Cantidad de documentos emitidos Débito M
        /// Cantidad de documentos emitidos Comprobante A
        /// Cantidad de documentos emitidos Comprobante B
        /// Cantidad de documentos emitidos Comprobante C
        /// Cantidad de documentos emitidos Comprobante M
        /// Cantidad de documentos emitidos DNFH Fecha Hora
        /// Cantidad de documentos emitidos DNFH Cancelación mediante tarjeta de débito o crédito
        /// Cantidad de documentos emitidos DNFH Venta mediante tarjeta de débito o crédito (cupón ventas clientes)
        /// Cantidad de documentos emitidos DNFH  Boleto Rifa Promocional
        /// Cantidad de documentos emitidos DNFH Farmacia
        /// Cantidad de documentos emitidos DNFH Estacionamiento
        /// Cantidad de documentos emitidos DNFH Entregas a domicilio en Boleta Rifa
        /// Cantidad de documentos emitidos DNFH Reportes de jornadas o también conocidos, cantidad de boleto rifa de DNFH
        /// Cantidad de documentos emitidos DNFH Boleto Rifa de pago de servicio
        /// Cantidad de documentos emitidos DNFH Notas de Credito que no afectan las ventas ni la formula interna pero que se emiten para compensar montos por depositos y devolucion
        /// Cantidad de reportes administrativos informados por el ECF mediante el comando 45 de la Especificación Tecnica
        /// Cantidad de documentos genericos no fiscales emitidos
        /// Cantidad de Intervenciones Técnicas
        /// </summary>
        public readonly SecondPackageClass SecondPackage;
        /// <summary>
        /// Tercera trama
        /// Totales por alícuota Tickets
        /// Totales por alícuota FE A
        /// </summary>
        public readonly ThirdPackageClass ThirdPackage;
        /// <summary>
        /// Cuarta trama
        /// Totales por alícuota FE B
        /// Totales por alícutoa FE C
        /// </summary>
        public readonly FourthPackageClass FourthPackage;
        /// <summary>
        /// Quinta trama
        /// Totales por alícutoa GE M
        /// Totales por alícuota Notas de Credito
        /// </summary>
        public readonly FifthPackageClass FifthPackage;
        /// <summary>
        /// Sexta trama 
        /// Totales por alícuota Notas de Credito FeA
        /// Totales por alícuota Notas de Credito FeB 
        /// </summary>
        public readonly SixthPackageClass SixthPackage;
        /// <summary>
        /// Séptima trama 
        /// Totales por alícuota Notas de Credito FeC 
        /// Totales por alícuota Notas de Credito FeM 
        /// </summary>
        public readonly SeventhPackageClass SeventhPackage;
        /// <summary>
        /// Octava Trama
        /// Totales por alícuota Débito Fe A
        /// Totales por alícuota Débito Fe B
        /// </summary>
        public readonly EightPackageClass EigthPackage;
        /// <summary>
        /// Novena Trama 
        /// Totales por alícuota Débito Fe C
        /// Totales por alícuota Débito Fe M
        /// </summary>
        public readonly NinthPackageClass NinthPackage;
        /// <summary>
        /// Décima Trama
        /// Totales por alícuota Comprobante Fe A 
        /// Totales por alícuota Comprobante Fe B 
        /// </summary>
        public readonly TenthPackageClass TenthPackage;
        /// <summary>
        /// Onceava Trama
        /// Totales por alícuota Comprobante Fe C 
        /// Totales por alícuota Comprobante Fe M 
        /// </summary>
        public readonly EleventhPackageClass EleventhPackage;


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pTrama1">Reporte Z</param>
        /// <param name="pTrama2">Resumen de 44</param>
        /// <param name="pTrama3">Tickets + Fe A parte 1 - Totales por alícuota</param>
        /// <param name="pTrama4">Fe B + Fe C parte 2 - Totales por alícuota</param>
        /// <param name="pTrama5">Fe M + Notas de crédito - Totales por alícuota</param>
        /// <param name="pTrama6">Notas de crédito Fe A + Notas de Crédito Fe B - Totales por alícuota</param>
        /// <param name="pTrama7">Notas de Crédito Fe C + Notas de Crédito Fe M - Totales por alícuota</param>
        /// <param name="pTrama8">Débito Fe A + Débito Fe B - Totales por alícuota</param>
        /// <param name="pTrama9">Débito Fe C + Débito Fe M - Totales por alícuota</param>
        /// <param name="pTrama10">Comprobante Fe A + Comprobante Fe B - Totales por alícuota</param>
        /// <param name="pTrama11">Comprobante Fe C + Comprobante Fe M - Totales por alícuota</param>
        internal ReportData(
            string pTrama1,
            string pTrama2,
            string pTrama3,
            string pTrama4,
            string pTrama5,
            string pTrama6,
            string pTrama7,
            string pTrama8,
            string pTrama9,
            string pTrama10,
            string pTrama11)
        {
            // Wraps all eleven package constructions so that any exception from a frame parser
            // leaves this constructor through the catch below. Examples are FormatException from a
            // non-numeric piece, IndexOutOfRangeException from a short frame, or
            // ArgumentOutOfRangeException from a bad date. When that happens the caller gets no
            // ReportData object, so it can never see a half-parsed report.
            try
            {
                // All eleven frames must be non-null before any of them is parsed. If even one is
                // null, the whole body is skipped and every package field keeps its default null,
                // and no exception reports this. Example: passing null only for pTrama7 leaves
                // FirstPackage through EleventhPackage all null, not just SeventhPackage. Callers
                // must therefore null-check a package field before reading its properties.
                if (
                    pTrama1 != null &&
                    pTrama2 != null &&
                    pTrama3 != null &&
                    pTrama4 != null &&
                    pTrama5 != null &&
                    pTrama6 != null &&
                    pTrama7 != null &&
                    pTrama8 != null &&
                    pTrama9 != null &&
                    pTrama10 != null &&
                    pTrama11 != null
                    )
                {
                    // Frames are parsed in parameter order, first to eleventh. Each package
                    // constructor reads only its own string, so no step depends on another step's
                    // data. The order does decide which error surfaces first: a malformed first
                    // frame throws before the second frame is even split.
                    FirstPackage = new FirstPackageClass(pTrama1);
                    // The second frame carries integer document counts. Its parser reads
                    // forty-nine positions, so this frame needs more pieces than any other frame.
                    SecondPackage = new SecondPackageClass(pTrama2);
                    // Frames three to eleven share one shape: forty-four numeric pieces read as
                    // doubles. The first twenty-two belong to one document kind and the next
                    // twenty-two to another, as the property names of each class show.
                    ThirdPackage = new ThirdPackageClass(pTrama3);
                    // The fourth frame is stored the same way. The block split at position 22
                    // holds for every totals frame.
                    FourthPackage = new FourthPackageClass(pTrama4);
                    FifthPackage = new FifthPackageClass(pTrama5);
                    SixthPackage = new SixthPackageClass(pTrama6);
                    SeventhPackage = new SeventhPackageClass(pTrama7);
                    // The eighth frame is stored in the field EigthPackage, whose type is
                    // EightPackageClass. Code that reads these totals must use those exact
                    // identifiers.
                    EigthPackage = new EightPackageClass(pTrama8);
                    NinthPackage = new NinthPackageClass(pTrama9);
                    TenthPackage = new TenthPackageClass(pTrama10);
                    // The eleventh and last frame is parsed only after the ten before it have
                    // parsed without error.
                    EleventhPackage = new EleventhPackageClass(pTrama11);


                }
            }
            catch (Exception ex)
            {
                // Rethrows the caught exception object, so callers receive the same exception type
                // and message that the failing package parser raised, with no wrapping.
                throw ex;
            }

        }

        /// <summary>
        /// Clase para obtener la primera trama del reporte
        /// </summary>
        public class FirstPackageClass
        {
            /// <summary>
            /// This property is declared but the constructor below never assigns it, so it keeps
            /// the default 0.
            /// </summary>
            public int packageNumber { get; private set; }
            /// <summary>
            /// Taken from position 0 of the first frame.
            /// </summary>
            public int zReportNumber { get; private set; }
            /// <summary>
            /// Built from positions 1 and 2: a date read as two-digit year, month and day, then
            /// hour and minute. An all-zero date yields 0001-01-01 00:00, the same value as
            /// DateTime.MinValue.
            /// </summary>
            public DateTime lastZReportDateTime { get; private set; }
            /// <summary>
            /// Taken from position 3, the first plain counter after the date and time.
            /// </summary>
            public int lastTicketNumber { get; private set; }
            /// <summary>
            /// Positions 4 to 8 hold the invoice numbers for A, B, C, D and M in that order. This
            /// property takes position 4.
            /// </summary>
            public int lastTicketInvoiceANumber { get; private set; }
            public int lastTicketInvoiceBNumber { get; private set; }
            public int lastTicketInvoiceCNumber { get; private set; }
            /// <summary>
            /// Position 7. It is the only counter in this frame with the letter D, and it sits
            /// between invoices C and M.
            /// </summary>
            public int lastTicketInvoiceDNumber { get; private set; }
            public int lastTicketInvoiceMNumber { get; private set; }
            /// <summary>
            /// Position 9: the overall credit note number. It is read before the lettered credit
            /// notes, which take positions 10 to 13.
            /// </summary>
            public int lastCreditNoteNumber { get; private set; }
            public int lastCreditNoteANumber { get; private set; }
            public int lastCreditNoteBNumber { get; private set; }
            public int lastCreditNoteCNumber { get; private set; }
            public int lastCreditNoteMNumber { get; private set; }
            /// <summary>
            /// Debit notes A, B, C and M take positions 14 to 17. This one is position 14.
            /// </summary>
            public int lastDebitNoteANumber { get; private set; }
            public int lastDebitNoteBNumber { get; private set; }
            public int lastDebitNoteCNumber { get; private set; }
            public int lastDebitNoteMNumber { get; private set; }
            /// <summary>
            /// Receipts A, B, C and M take positions 18 to 21. They are the last plain counters
            /// before the second date and time.
            /// </summary>
            public int lastReceiptANumber { get; private set; }
            public int lastReceiptBNumber { get; private set; }
            public int lastReceiptCNumber { get; private set; }
            public int lastReceiptMNumber { get; private set; }
            /// <summary>
            /// Built from positions 22 and 23, with the same layout and the same all-zero
            /// substitution as lastZReportDateTime. It holds the hour and minute from position 23
            /// as well as the date.
            /// </summary>
            public DateTime lastFiscalDocumentDate { get; private set; }
            public DateTime lastFiscalDocumentTime { get; private set; }
            public int lastDNFHDateNumber { get; private set; }
            /// <summary>
            /// Positions 24 to 34 hold eleven DNFH counters. They are read in the same order as
            /// these declarations, from this cancellation number at position 24 through
            /// lastDNFHGenericDocument at position 34.
            /// </summary>
            public int lastDNFHCancelationNumber { get; private set; }
            public int lastDNFHCreditOrDebitCardNumber { get; private set; }
            public int lastDNFHTicketRomotionalRaffleStubNumber { get; private set; }
            /// <summary>
            /// Position 27, the fourth DNFH counter.
            /// </summary>
            public int lastDNFHPharmacyNumber { get; private set; }
            public int lastDNFHParkingRaffleStubNumber { get; private set; }
            public int lastDNFHDeliveryRaffleStubNumber { get; private set; }
            /// <summary>
            /// Position 30, between the delivery counter at 29 and the service-payment counter at
            /// 31.
            /// </summary>
            public int lastDNFHJournalReportNumber { get; private set; }
            public int lastDNFHServicePaymentRaffleStubNumber { get; private set; }
            /// <summary>
            /// Position 32.
            /// </summary>
            public int lastDNFHCreditNoteNumber { get; private set; }
            /// <summary>
            /// Position 33. Unlike the other properties of this class, it has a public setter, so
            /// code outside the class can overwrite the parsed value after construction.
            /// </summary>
            public int lastDNFHReportCounterNumber { get; set; }
            /// <summary>
            /// Position 34, the last value this constructor reads. Any pieces after it, including
            /// an empty one from a trailing '\n', are ignored.
            /// </summary>
            public int lastDNFHGenericDocument { get; private set; }

            /// <summary>
            /// Reads the first frame strictly by position, using one running index that moves
            /// forward after each read. When parsing runs, the frame needs at least 35 pieces. A
            /// shorter frame throws IndexOutOfRangeException, and a non-numeric piece throws
            /// FormatException. Both reach the caller through the catch below.
            /// </summary>
            internal FirstPackageClass(string pTrama)
            {
                // A null frame is not an error here: every counter stays 0 and both dates stay
                // DateTime.MinValue. Through ReportData this branch is always taken, because the
                // outer constructor has already rejected null frames.
                if (pTrama != null)
                {
                    try
                    {
                        // The single running index ties every property to one fixed position.
                        // Inserting or removing one read shifts every later property onto the
                        // wrong piece without any error, as long as the pieces still parse.
                        int index = 0;
                        // Splitting on '\n' alone leaves any '\r' from CRLF endings at the end of
                        // each piece. Int32.Parse accepts trailing white space, which includes
                        // '\r', so counters still parse, and the date and time substrings take
                        // only the leading characters. Empty pieces, such as one from two '\n' in
                        // a row, are kept and fail to parse.
                        string[] firstPackage = pTrama.Split('\n');
                        // A frame with no '\n' at all splits into one element, and then nothing is
                        // parsed: all properties keep their defaults instead of throwing. Example:
                        // "" and "17" both give Length 1. A frame with between two and thirty-four
                        // pieces passes this test and then throws partway through.
                        if (firstPackage.Length > 1)
                        {
                            // Position 0: the report number. Leading or trailing white space and a
                            // leading sign are accepted by Int32.Parse's default style.
                            zReportNumber = Int32.Parse(firstPackage[index]);
                            index++;
                            // Position 1 is read as year, month and day, two characters each. The
                            // year is offset by 2000, so "24" becomes 2024, and every two-digit
                            // value lands between 2000 and 2099. The piece must have at least six
                            // characters, or Substring throws ArgumentOutOfRangeException.
                            int year = Int32.Parse(firstPackage[index].Substring(0, 2)) + 2000;
                            // Characters 2 and 3 give the month. Example: in "240315" the month is
                            // 3 and, on the next line, the day is 15.
                            int month = Int32.Parse(firstPackage[index].Substring(2, 2));
                            int day = Int32.Parse(firstPackage[index].Substring(4, 2));
                            index++;
                            // Position 2 supplies the hour from its first two characters and the
                            // minute from the next two. Seconds are always set to zero. The piece
                            // needs at least four characters.
                            int hour = Int32.Parse(firstPackage[index].Substring(0, 2));
                            int minutes = Int32.Parse(firstPackage[index].Substring(2, 2));
                            // An all-zero date piece, "000000", arrives here as year 2000 with
                            // month 0 and day 0. DateTime cannot hold month 0 or day 0, so this
                            // exact case is replaced before construction. Only the full all-zero
                            // case is caught: "240015" still reaches the DateTime constructor with
                            // month 0 and throws ArgumentOutOfRangeException.
                            if (month == 0x00 && day == 0x00 && year == 2000)
                            {
                                month = 0x01;
                                day = 0x01;
                                // Year 1 with month 1 and day 1 is the smallest date DateTime
                                // accepts. Together with hour and minute 0, the result equals
                                // DateTime.MinValue, and any time read from position 2 is
                                // discarded.
                                year = 0x01;
                                hour = 0x00;
                                minutes = 0x00;
                            }
                            // Example: positions "240315" and "1430" give 2024-03-15 14:30:00. An
                            // impossible time such as "2560", or an impossible day such as
                            // "240231", throws ArgumentOutOfRangeException here.
                            lastZReportDateTime = new DateTime(year, month, day, hour, minutes, 0);
                            index++;
                            // Line 3 onward: last document numbers, one per line. The order is
                            // ticket, invoices A, B, C, D and M, the overall credit note number,
                            // credit notes A, B, C and M, debit notes A, B, C and M, and then
                            // receipts A, B, C and M.
                            lastTicketNumber = Int32.Parse(firstPackage[index]);
                            // Every read is followed by an increment like this one, so each
                            // statement consumes exactly one piece. After the ticket number the
                            // index stands at 4.
                            index++;
                            lastTicketInvoiceANumber = Int32.Parse(firstPackage[index]);
                            index++;
                            lastTicketInvoiceBNumber = Int32.Parse(firstPackage[index]);
                            index++;
                            lastTicketInvoiceCNumber = Int32.Parse(firstPackage[index]);
                            index++;
                            // Position 7 is read as an integer counter like its neighbours,
                            // keeping invoice M at position 8.
                            lastTicketInvoiceDNumber = Int32.Parse(firstPackage[index]);
                            index++;
                            lastTicketInvoiceMNumber = Int32.Parse(firstPackage[index]);
                            index++;
                            // Position 9. The overall credit note number comes before the lettered
                            // ones, so the lettered credit note reads start at 10.
                            lastCreditNoteNumber = Int32.Parse(firstPackage[index]);
                            index++;
                            lastCreditNoteANumber = Int32.Parse(firstPackage[index]);
                            index++;
                            lastCreditNoteBNumber = Int32.Parse(firstPackage[index]);
                            index++;
                            lastCreditNoteCNumber = Int32.Parse(firstPackage[index]);
                            index++;
                            lastCreditNoteMNumber = Int32.Parse(firstPackage[index]);
                            index++;
                            // The debit note reads start at position 14, directly after credit
                            // note M at 13.
                            lastDebitNoteANumber = Int32.Parse(firstPackage[index]);
                            index++;
                            lastDebitNoteBNumber = Int32.Parse(firstPackage[index]);
                            index++;
                            lastDebitNoteCNumber = Int32.Parse(firstPackage[index]);
                            index++;
                            lastDebitNoteMNumber = Int32.Parse(firstPackage[index]);
                            index++;
                            // The receipt reads start at position 18. After receipt M at 21 the
                            // index reaches 22, where the second date begins.
                            lastReceiptANumber = Int32.Parse(firstPackage[index]);
                            index++;
                            lastReceiptBNumber = Int32.Parse(firstPackage[index]);
                            index++;
                            lastReceiptCNumber = Int32.Parse(firstPackage[index]);
                            index++;
                            lastReceiptMNumber = Int32.Parse(firstPackage[index]);
                            index++;
                            // Position 22 repeats the layout of position 1, with the same
                            // two-digit year offset: "231130" becomes 2023-11-30. It also needs at
                            // least six characters.
                            int yearDate = Int32.Parse(firstPackage[index].Substring(0, 2)) + 2000;
                            int monthDate = Int32.Parse(firstPackage[index].Substring(2, 2));
                            int dayDate = Int32.Parse(firstPackage[index].Substring(4, 2));
                            index++;
                            // Position 23 gives the hour and minute for the date above, in the
                            // same four-character layout as position 2.
                            int hourDate = Int32.Parse(firstPackage[index].Substring(0, 2));
                            int minutesDate = Int32.Parse(firstPackage[index].Substring(2, 2));
                            // The same all-zero substitution as for the report date. A frame whose
                            // date here is "000000" reports DateTime.MinValue instead of throwing.
                            // Any other invalid combination still throws in the next statement.
                            if (yearDate == 2000 && monthDate == 0x00 && dayDate == 0x00)
                            {
                                monthDate = 0x01;
                                dayDate = 0x01;
                                yearDate = 0x01;
                                hourDate = 0x00;
                                minutesDate = 0x00;
                            }
                            // Example: "231130" and "0905" give 2023-11-30 09:05:00. The result is
                            // stored only in lastFiscalDocumentDate, which holds both the date and
                            // the time.
                            lastFiscalDocumentDate = new DateTime(yearDate, monthDate, dayDate, hourDate, minutesDate, 0);
                            index++;
                            // From position 24 on, each piece is one DNFH counter, read in
                            // declaration order. The first is the cancellation number.
                            lastDNFHCancelationNumber = Int32.Parse(firstPackage[index]);
                            index++;
                            lastDNFHCreditOrDebitCardNumber = Int32.Parse(firstPackage[index]);
                            index++;
                            lastDNFHTicketRomotionalRaffleStubNumber = Int32.Parse(firstPackage[index]);
                            index++;
                            lastDNFHPharmacyNumber = Int32.Parse(firstPackage[index]);
                            index++;
                            // Position 28.
                            lastDNFHParkingRaffleStubNumber = Int32.Parse(firstPackage[index]);
                            index++;
                            lastDNFHDeliveryRaffleStubNumber = Int32.Parse(firstPackage[index]);
                            index++;
                            lastDNFHJournalReportNumber = Int32.Parse(firstPackage[index]);
                            index++;
                            lastDNFHServicePaymentRaffleStubNumber = Int32.Parse(firstPackage[index]);
                            index++;
                            // Position 32, the DNFH credit note number, read just before the
                            // report counter at 33.
                            lastDNFHCreditNoteNumber = Int32.Parse(firstPackage[index]);
                            index++;
                            // Position 33 goes to the one property with a public setter. The value
                            // parsed here can later be replaced by outside code.
                            lastDNFHReportCounterNumber = Int32.Parse(firstPackage[index]);
                            index++;
                            // Position 34, the last read. A frame of exactly 35 pieces is enough,
                            // and any pieces after this one are not examined.
                            lastDNFHGenericDocument = Int32.Parse(firstPackage[index]);
                            index++;
                        }
                    }
                    catch (Exception)
                    {
                        // Rethrows with the original stack trace and adds no handling, so the
                        // exception reaches ReportData's constructor unchanged.
                        throw;
                    }
                }
            }
        }
        
        /// <summary>
        /// Holds the second frame as integer counts: cancelled documents first, then issued
        /// documents, then DNFH and other counters. Each count comes from one piece of the frame.
        /// </summary>
        public class SecondPackageClass
        {
            /// <summary>
            /// Position 0. Positions 0 to 17 are the cancelled counts: tickets; the A, B, C and M
            /// counts; overall credit notes and credit notes A to M; debit notes A to M; and
            /// receipts A to M.
            /// </summary>
            public int quantityCanceledTickets { get; private set; }
            public int quantityCanceledTicketsA { get; private set; }
            public int quantityCanceledTicketsB { get; private set; }
            public int quantityCanceledTicketsC { get; private set; }
            public int quantityCanceledTicketsM { get; private set; }
            /// <summary>
            /// Position 5. The overall credit note count precedes the lettered credit notes at 6 to
            /// 9, as in the first frame.
            /// </summary>
            public int quantityCanceledCreditNotes { get; private set; }
            public int quantityCanceledCreditNotesA { get; private set; }
            public int quantityCanceledCreditNotesB { get; private set; }
            public int quantityCanceledCreditNotesC { get; private set; }
            public int quantityCanceledCreditNotesM { get; private set; }
            /// <summary>
            /// Cancelled debit notes A to M take positions 10 to 13.
            /// </summary>
            public int quantityCanceledDebitNotesA { get; private set; }
            public int quantityCanceledDebitNotesB { get; private set; }
            public int quantityCanceledDebitNotesC { get; private set; }
            public int quantityCanceledDebitNotesM { get; private set; }
            /// <summary>
            /// Cancelled receipts A to M take positions 14 to 17, ending the cancelled group.
            /// </summary>
            public int quantityCanceledReceiptA { get; private set; }
            public int quantityCanceledReceiptB { get; private set; }
            public int quantityCanceledReceiptC { get; private set; }
            public int quantityCanceledReceiptM { get; private set; }
            /// <summary>
            /// Position 18 starts the issued counts. They repeat the cancelled layout over
            /// positions 18 to 35, so each issued property sits exactly eighteen positions after
            /// its cancelled counterpart.
            /// </summary>
            public int quantityTickets { get; private set; }
            public int quantityTicketsA { get; private set; }
            /// <summary>
            /// Position 20, the issued B count, found under the identifier quantityTicktesB.
            /// </summary>
            public int quantityTicktesB { get; private set; }
            public int quantityTicketsC { get; private set; }
            public int quantityTicketsM { get; private set; }
            /// <summary>
            /// Position 23, eighteen positions after quantityCanceledCreditNotes at 5.
            /// </summary>
            public int quantityCreditNotes { get; private set; }
            public int quantityCreditNotesA { get; private set; }
            public int quantityCreditNotesB { get; private set; }
            public int quantityCreditNotesC { get; private set; }
            public int quantityCreditNotesM { get; private set; }
            public int quantityDebitNotesA { get; private set; }
            public int quantityDebitNotesB { get; private set; }
            public int quantityDebitNotesC { get; private set; }
            public int quantityDebitNotesM { get; private set; }
            /// <summary>
            /// Issued receipts A to M take positions 32 to 35.
            /// </summary>
            public int quantityReceiptA { get; private set; }
            public int quantityReceiptB { get; private set; }
            public int quantityReceiptC { get; private set; }
            public int quantityReceiptM { get; private set; }
            /// <summary>
            /// Positions 36 to 47 hold twelve DNFH-related counts in declaration order, starting
            /// with this one at 36.
            /// </summary>
            public int quantityDNFHDate { get; private set; }
            public int quantityDNFHCancellation { get; private set; }
            public int quantityDNFHCreditOrDebitCard { get; private set; }
            public int quantityDNFHTicketRomotionalRaffleStub { get; private set; }
            /// <summary>
            /// Position 40.
            /// </summary>
            public int quantityDNFHPharmacy { get; private set; }
            public int quantityDNFHParkingRaffleStub { get; private set; }
            public int quantityDNFHDeliveryRaffleStub { get; private set; }
            /// <summary>
            /// Position 43.
            /// </summary>
            public int quantityDNFHJournalReport { get; private set; }
            public int quantityDNFHServicePaymentRaffleStub { get; private set; }
            public int quantityDNFHCreditNote { get; private set; }
            /// <summary>
            /// Position 46. This property has a public setter, so its parsed value can be replaced
            /// from outside the class.
            /// </summary>
            public int quantityDNFHReportCounter { get; set; }
            /// <summary>
            /// Position 47, the last of the DNFH-related group.
            /// </summary>
            public int quantityDNFHGenericDocument { get; private set; }
            /// <summary>
            /// Position 48, the last value read. The frame needs at least 49 pieces when parsing
            /// runs.
            /// </summary>
            public int quantityTechnicalInterventions { get; private set; }
            
            /// <summary>
            /// Reads positions 0 to 48 as Int32 values, one property each. There are no dates and
            /// no conversions beyond Int32.Parse, so the only failures are a short frame, a
            /// non-numeric piece or a value outside the Int32 range (OverflowException).
            /// </summary>
            internal SecondPackageClass(string pTrama)
            {
                // A null frame leaves all 49 counts at zero without any error.
                if (pTrama != null)
                {
                    try
                    {
                        // A '\r' left by CRLF endings is accepted by Int32.Parse as trailing white
                        // space. An empty piece, such as one from a doubled '\n', throws
                        // FormatException, and the constructor stops there.
                        string[] secondPackage = pTrama.Split('\n');
                        // Fewer than two pieces means the frame has no '\n', and nothing is
                        // parsed. Two to forty-eight pieces pass this check but throw
                        // IndexOutOfRangeException once the index runs past the end.
                        if (secondPackage.Length > 1)
                        {
                            // Each line is read into its property in frame order, as in the first frame.
                            int index = 0;
                            // The post-increment reads the current piece and then advances. The
                            // first statement reads position 0 and leaves the index at 1, and
                            // after the last statement the index is 49.
                            quantityCanceledTickets = Int32.Parse(secondPackage[index++]);
                            quantityCanceledTicketsA = Int32.Parse(secondPackage[index++]);
                            quantityCanceledTicketsB = Int32.Parse(secondPackage[index++]);
                            quantityCanceledTicketsC = Int32.Parse(secondPackage[index++]);
                            quantityCanceledTicketsM = Int32.Parse(secondPackage[index++]);
                            // Position 5.
                            quantityCanceledCreditNotes = Int32.Parse(secondPackage[index++]);
                            quantityCanceledCreditNotesA = Int32.Parse(secondPackage[index++]);
                            quantityCanceledCreditNotesB = Int32.Parse(secondPackage[index++]);
                            quantityCanceledCreditNotesC = Int32.Parse(secondPackage[index++]);
                            quantityCanceledCreditNotesM = Int32.Parse(secondPackage[index++]);
                            quantityCanceledDebitNotesA = Int32.Parse(secondPackage[index++]);
                            quantityCanceledDebitNotesB = Int32.Parse(secondPackage[index++]);
                            quantityCanceledDebitNotesC = Int32.Parse(secondPackage[index++]);
                            quantityCanceledDebitNotesM = Int32.Parse(secondPackage[index++]);
                            quantityCanceledReceiptA = Int32.Parse(secondPackage[index++]);
                            quantityCanceledReceiptB = Int32.Parse(secondPackage[index++]);
                            quantityCanceledReceiptC = Int32.Parse(secondPackage[index++]);
                            quantityCanceledReceiptM = Int32.Parse(secondPackage[index++]);
                            // Position 18, right after the eighteen cancelled counts at 0 to 17.
                            // Removing a cancelled read would shift every issued count down by
                            // one.
                            quantityTickets = Int32.Parse(secondPackage[index++]);
                            quantityTicketsA = Int32.Parse(secondPackage[index++]);
                            quantityTicktesB = Int32.Parse(secondPackage[index++]);
                            quantityTicketsC = Int32.Parse(secondPackage[index++]);
                            quantityTicketsM = Int32.Parse(secondPackage[index++]);
                            // Position 23.
                            quantityCreditNotes = Int32.Parse(secondPackage[index++]);
                            quantityCreditNotesA = Int32.Parse(secondPackage[index++]);
                            quantityCreditNotesB = Int32.Parse(secondPackage[index++]);
                            quantityCreditNotesC = Int32.Parse(secondPackage[index++]);
                            quantityCreditNotesM = Int32.Parse(secondPackage[index++]);
                            quantityDebitNotesA = Int32.Parse(secondPackage[index++]);
                            quantityDebitNotesB = Int32.Parse(secondPackage[index++]);
                            quantityDebitNotesC = Int32.Parse(secondPackage[index++]);
                            quantityDebitNotesM = Int32.Parse(secondPackage[index++]);
                            // Position 32.
                            quantityReceiptA = Int32.Parse(secondPackage[index++]);
                            quantityReceiptB = Int32.Parse(secondPackage[index++]);
                            quantityReceiptC = Int32.Parse(secondPackage[index++]);
                            quantityReceiptM = Int32.Parse(secondPackage[index++]);
                            // Position 36, the first DNFH-related count.
                            quantityDNFHDate = Int32.Parse(secondPackage[index++]);
                            quantityDNFHCancellation = Int32.Parse(secondPackage[index++]);
                            quantityDNFHCreditOrDebitCard = Int32.Parse(secondPackage[index++]);
                            quantityDNFHTicketRomotionalRaffleStub = Int32.Parse(secondPackage[index++]);
                            quantityDNFHPharmacy = Int32.Parse(secondPackage[index++]);
                            quantityDNFHParkingRaffleStub = Int32.Parse(secondPackage[index++]);
                            quantityDNFHDeliveryRaffleStub = Int32.Parse(secondPackage[index++]);
                            quantityDNFHJournalReport = Int32.Parse(secondPackage[index++]);
                            quantityDNFHServicePaymentRaffleStub = Int32.Parse(secondPackage[index++]);
                            quantityDNFHCreditNote = Int32.Parse(secondPackage[index++]);
                            // Position 46. This is the property with the public setter, so a later
                            // assignment from outside can overwrite it.
                            quantityDNFHReportCounter = Int32.Parse(secondPackage[index++]);
                            quantityDNFHGenericDocument = Int32.Parse(secondPackage[index++]);
                            // Position 48. Pieces after it, including an empty one from a final
                            // '\n', are never read.
                            quantityTechnicalInterventions = Int32.Parse(secondPackage[index++]);
                        }
                    }
                    catch (Exception)
                    {
                        // Rethrows with the stack trace kept, so the caller sees the original
                        // parse or index error.
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Clase para la tercera trama
        /// </summary>
        public class ThirdPackageClass
        {
            /// <summary>
            /// Position 0 of the third frame: the first value of the ticket block.
            /// </summary>
            public double ExemptTicket { get; private set; }
            /// <summary>
            /// Position 1, read directly after the exempt value.
            /// </summary>
            public double NotImposedTicket { get; private set; }
            /// <summary>
            /// From position 2, the ticket block alternates income and rate. TaxableIncomeN comes
            /// from position 2N and TicketTaxRateN from 2N+1, so TaxableIncome1 is 2 and
            /// TicketTaxRate10 is 21.
            /// </summary>
            public double TaxableIncome1 { get; private set; }
            public double TicketTaxRate1 { get; private set; }
            public double TaxableIncome2 { get; private set; }
            public double TicketTaxRate2 { get; private set; }
            public double TaxableIncome3 { get; private set; }
            public double TicketTaxRate3 { get; private set; }
            public double TaxableIncome4 { get; private set; }
            public double TicketTaxRate4 { get; private set; }
            /// <summary>
            /// TaxableIncome5 comes from position 10 and TicketTaxRate5 from 11.
            /// </summary>
            public double TaxableIncome5 { get; private set; }
            public double TicketTaxRate5 { get; private set; }
            public double TaxableIncome6 { get; private set; }
            public double TicketTaxRate6 { get; private set; }
            public double TaxableIncome7 { get; private set; }
            public double TicketTaxRate7 { get; private set; }
            public double TaxableIncome8 { get; private set; }
            public double TicketTaxRate8 { get; private set; }
            public double TaxableIncome9 { get; private set; }
            public double TicketTaxRate9 { get; private set; }
            public double TaxableIncome10 { get; private set; }
            /// <summary>
            /// Position 21, the last value of the ticket block.
            /// </summary>
            public double TicketTaxRate10 { get; private set; }

            /// <summary>
            /// Position 22 starts the invoice A block, with the ticket layout shifted by 22: exempt
            /// 22, not imposed 23, TicketInvoiceATaxableIncomeN at 22+2N and TicketinvoiceATaxRateN
            /// at 23+2N.
            /// </summary>
            public double ExemptTicketInvoiceA { get; private set; }
            public double NotImposedInvoiceA { get; private set; }
            /// <summary>
            /// Position 24, which is 22 plus 2 for pair 1. The matching rate is at position 25.
            /// </summary>
            public double TicketInvoiceATaxableIncome1 { get; private set; }
            public double TicketinvoiceATaxRate1 { get; private set; }
            public double TicketInvoiceATaxableIncome2 { get; private set; }
            public double TicketinvoiceATaxRate2 { get; private set; }
            public double TicketInvoiceATaxableIncome3 { get; private set; }
            public double TicketinvoiceATaxRate3 { get; private set; }
            public double TicketInvoiceATaxableIncome4 { get; private set; }
            public double TicketinvoiceATaxRate4 { get; private set; }
            public double TicketInvoiceATaxableIncome5 { get; private set; }
            public double TicketinvoiceATaxRate5 { get; private set; }
            public double TicketInvoiceATaxableIncome6 { get; private set; }
            public double TicketinvoiceATaxRate6 { get; private set; }
            public double TicketInvoiceATaxableIncome7 { get; private set; }
            public double TicketinvoiceATaxRate7 { get; private set; }
            public double TicketInvoiceATaxableIncome8 { get; private set; }
            public double TicketinvoiceATaxRate8 { get; private set; }
            public double TicketInvoiceATaxableIncome9 { get; private set; }
            public double TicketinvoiceATaxRate9 { get; private set; }
            public double TicketInvoiceATaxableIncome10 { get; private set; }
            /// <summary>
            /// Position 43, the last value of the frame.
            /// </summary>
            public double TicketinvoiceATaxRate10 { get; private set; }

            /// <summary>
            /// Unlike the first two frame classes, this constructor has no null check, so a null
            /// pTrama throws NullReferenceException at Split. ReportData never passes null here,
            /// because it rejects null frames before building any package.
            /// </summary>
            internal ThirdPackageClass(string pTrama)
            {
                try
                {
                    // A '\r' left by CRLF endings is tolerated, because Double.Parse accepts
                    // trailing white space. An empty piece throws FormatException.
                    string[] thirdPackage = pTrama.Split('\n');
                    // Fewer than two pieces skips parsing and leaves all 44 values at 0.0. Between
                    // two and forty-three pieces, parsing throws IndexOutOfRangeException partway.
                    if (thirdPackage.Length > 1)
                    {
                        // Positions 0 to 21 are the ticket block and positions 22 to 43 are the
                        // invoice A block, matching the line order of the frame.
                        // Double.Parse uses the current thread culture, so the decimal separator
                        // expected in the frame depends on the culture of the process. Example:
                        // "1234.56" is read as 1234.56 under a culture that uses '.', but fails or
                        // is misread under one that uses ','.
                        int index = 0;
                        // Position 0. Double.Parse's default style also accepts a leading sign, an
                        // exponent and the current culture's group separator.
                        ExemptTicket = Double.Parse(thirdPackage[index++]);
                        NotImposedTicket = Double.Parse(thirdPackage[index++]);
                        // Position 2, the first of ten income and rate pairs.
                        TaxableIncome1 = Double.Parse(thirdPackage[index++]);
                        TicketTaxRate1 = Double.Parse(thirdPackage[index++]);
                        TaxableIncome2 = Double.Parse(thirdPackage[index++]);
                        TicketTaxRate2 = Double.Parse(thirdPackage[index++]);
                        TaxableIncome3 = Double.Parse(thirdPackage[index++]);
                        TicketTaxRate3 = Double.Parse(thirdPackage[index++]);
                        TaxableIncome4 = Double.Parse(thirdPackage[index++]);
                        TicketTaxRate4 = Double.Parse(thirdPackage[index++]);
                        TaxableIncome5 = Double.Parse(thirdPackage[index++]);
                        // Position 11, the rate of pair 5.
                        TicketTaxRate5 = Double.Parse(thirdPackage[index++]);
                        TaxableIncome6 = Double.Parse(thirdPackage[index++]);
                        TicketTaxRate6 = Double.Parse(thirdPackage[index++]);
                        TaxableIncome7 = Double.Parse(thirdPackage[index++]);
                        TicketTaxRate7 = Double.Parse(thirdPackage[index++]);
                        TaxableIncome8 = Double.Parse(thirdPackage[index++]);
                        TicketTaxRate8 = Double.Parse(thirdPackage[index++]);
                        TaxableIncome9 = Double.Parse(thirdPackage[index++]);
                        TicketTaxRate9 = Double.Parse(thirdPackage[index++]);
                        TaxableIncome10 = Double.Parse(thirdPackage[index++]);
                        // Position 21. After this read the index is 22, exactly where the invoice
                        // A block starts.
                        TicketTaxRate10 = Double.Parse(thirdPackage[index++]);
                        // Position 22. The index keeps counting from the ticket block rather than
                        // restarting, so the ticket block must be exactly twenty-two reads long.
                        ExemptTicketInvoiceA = Double.Parse(thirdPackage[index++]);
                        NotImposedInvoiceA = Double.Parse(thirdPackage[index++]);
                        // Position 24.
                        TicketInvoiceATaxableIncome1 = Double.Parse(thirdPackage[index++]);
                        TicketinvoiceATaxRate1 = Double.Parse(thirdPackage[index++]);
                        TicketInvoiceATaxableIncome2 = Double.Parse(thirdPackage[index++]);
                        TicketinvoiceATaxRate2 = Double.Parse(thirdPackage[index++]);
                        TicketInvoiceATaxableIncome3 = Double.Parse(thirdPackage[index++]);
                        TicketinvoiceATaxRate3 = Double.Parse(thirdPackage[index++]);
                        TicketInvoiceATaxableIncome4 = Double.Parse(thirdPackage[index++]);
                        TicketinvoiceATaxRate4 = Double.Parse(thirdPackage[index++]);
                        TicketInvoiceATaxableIncome5 = Double.Parse(thirdPackage[index++]);
                        TicketinvoiceATaxRate5 = Double.Parse(thirdPackage[index++]);
                        TicketInvoiceATaxableIncome6 = Double.Parse(thirdPackage[index++]);
                        TicketinvoiceATaxRate6 = Double.Parse(thirdPackage[index++]);
                        TicketInvoiceATaxableIncome7 = Double.Parse(thirdPackage[index++]);
                        TicketinvoiceATaxRate7 = Double.Parse(thirdPackage[index++]);
                        TicketInvoiceATaxableIncome8 = Double.Parse(thirdPackage[index++]);
                        TicketinvoiceATaxRate8 = Double.Parse(thirdPackage[index++]);
                        TicketInvoiceATaxableIncome9 = Double.Parse(thirdPackage[index++]);
                        TicketinvoiceATaxRate9 = Double.Parse(thirdPackage[index++]);
                        TicketInvoiceATaxableIncome10 = Double.Parse(thirdPackage[index++]);
                        // Position 43, the last value read. The frame needs at least forty-four
                        // pieces, and later pieces are ignored.
                        TicketinvoiceATaxRate10 = Double.Parse(thirdPackage[index++]);
                    }
                }
                catch (Exception)
                {
                    // Rethrows unchanged with its stack trace.
                    throw;
                }

            }
        }
        
        /// <summary>
        /// Clase para obtener la cuarta trama
        /// </summary>
        public class FourthPackageClass
        {
            /// <summary>
            /// Position 0 of the fourth frame, opening the invoice B block.
            /// </summary>
            public double ExemptTicketInvoiceB { get; private set; }
            public double NotImposedTicketB { get; private set; }
            /// <summary>
            /// TicketInvoiceBTaxableIncomeN comes from position 2N and TicketInvoiceBTaxRateN from
            /// 2N+1. For example, pair 5 is positions 10 and 11.
            /// </summary>
            public double TicketInvoiceBTaxableIncome1 { get; private set; }
            public double TicketInvoiceBTaxRate1 { get; private set; }
            public double TicketInvoiceBTaxableIncome2 { get; private set; }
            public double TicketInvoiceBTaxRate2 { get; private set; }
            public double TicketInvoiceBTaxableIncome3 { get; private set; }
            public double TicketInvoiceBTaxRate3 { get; private set; }
            public double TicketInvoiceBTaxableIncome4 { get; private set; }
            public double TicketInvoiceBTaxRate4 { get; private set; }
            public double TicketInvoiceBTaxableIncome5 { get; private set; }
            public double TicketInvoiceBTaxRate5 { get; private set; }
            public double TicketInvoiceBTaxableIncome6 { get; private set; }
            public double TicketInvoiceBTaxRate6 { get; private set; }
            public double TicketInvoiceBTaxableIncome7 { get; private set; }
            public double TicketInvoiceBTaxRate7 { get; private set; }
            public double TicketInvoiceBTaxableIncome8 { get; private set; }
            public double TicketInvoiceBTaxRate8 { get; private set; }
            public double TicketInvoiceBTaxableIncome9 { get; private set; }
            public double TicketInvoiceBTaxRate9 { get; private set; }
            public double TicketInvoiceBTaxableIncome10 { get; private set; }
            /// <summary>
            /// Position 21, closing the invoice B block.
            /// </summary>
            public double TicketInvoiceBTaxRate10 { get; private set; }

            /// <summary>
            /// Position 22 starts the invoice C block: exempt 22, not imposed 23, and pair N at
            /// 22+2N and 23+2N, so pair 10 ends at position 43.
            /// </summary>
            public double ExemptTicketInvoiceC { get; private set; }
            public double NotImposedInvoiceC { get; private set; }
            public double TicketInvoiceCTaxableIncome1 { get; private set; }
            public double TicketInvoiceCTaxRate1 { get; private set; }
            public double TicketInvoiceCTaxableIncome2 { get; private set; }
            public double TicketInvoiceCTaxRate2 { get; private set; }
            public double TicketInvoiceCTaxableIncome3 { get; private set; }
            public double TicketInvoiceCTaxRate3 { get; private set; }
            public double TicketInvoiceCTaxableIncome4 { get; private set; }
            public double TicketInvoiceCTaxRate4 { get; private set; }
            public double TicketInvoiceCTaxableIncome5 { get; private set; }
            public double TicketInvoiceCTaxRate5 { get; private set; }
            public double TicketInvoiceCTaxableIncome6 { get; private set; }
            public double TicketInvoiceCTaxRate6 { get; private set; }
            public double TicketInvoiceCTaxableIncome7 { get; private set; }
            public double TicketInvoiceCTaxRate7 { get; private set; }
            public double TicketInvoiceCTaxableIncome8 { get; private set; }
            public double TicketInvoiceCTaxRate8 { get; private set; }
            public double TicketInvoiceCTaxableIncome9 { get; private set; }
            public double TicketInvoiceCTaxRate9 { get; private set; }
            public double TicketInvoiceCTaxableIncome10 { get; private set; }
            public double TicketInvoiceCTaxRate10 { get; private set; }

            /// <summary>
            /// Parses the fourth frame with the same scheme as the third. A null argument throws
            /// NullReferenceException at Split, while a frame without '\n' leaves every value at
            /// 0.0.
            /// </summary>
            internal FourthPackageClass(string pTrama)
            {
                try
                {
                    // Each '\n' ends a piece, and a trailing '\r' is tolerated as white space by
                    // Double.Parse.
                    string[] fourthPackage = pTrama.Split('\n');
                    if (fourthPackage.Length > 1)
                    {
                        // Entry order equals line order: 0 to 21 are invoice B and 22 to 43 are
                        // invoice C.
                        // The frame needs at least 44 lines or IndexOutOfRangeException is thrown.
                        // Parsing depends on the current culture's decimal separator.
                        int index = 0;
                        // Position 0. Values may carry a leading sign or the current culture's
                        // group separator, which Double.Parse's default style accepts.
                        ExemptTicketInvoiceB = Double.Parse(fourthPackage[index++]);
                        NotImposedTicketB = Double.Parse(fourthPackage[index++]);
                        // Position 2, the first income of invoice B.
                        TicketInvoiceBTaxableIncome1 = Double.Parse(fourthPackage[index++]);
                        TicketInvoiceBTaxRate1 = Double.Parse(fourthPackage[index++]);
                        TicketInvoiceBTaxableIncome2 = Double.Parse(fourthPackage[index++]);
                        TicketInvoiceBTaxRate2 = Double.Parse(fourthPackage[index++]);
                        TicketInvoiceBTaxableIncome3 = Double.Parse(fourthPackage[index++]);
                        TicketInvoiceBTaxRate3 = Double.Parse(fourthPackage[index++]);
                        TicketInvoiceBTaxableIncome4 = Double.Parse(fourthPackage[index++]);
                        TicketInvoiceBTaxRate4 = Double.Parse(fourthPackage[index++]);
                        TicketInvoiceBTaxableIncome5 = Double.Parse(fourthPackage[index++]);
                        TicketInvoiceBTaxRate5 = Double.Parse(fourthPackage[index++]);
                        TicketInvoiceBTaxableIncome6 = Double.Parse(fourthPackage[index++]);
                        TicketInvoiceBTaxRate6 = Double.Parse(fourthPackage[index++]);
                        TicketInvoiceBTaxableIncome7 = Double.Parse(fourthPackage[index++]);
                        TicketInvoiceBTaxRate7 = Double.Parse(fourthPackage[index++]);
                        TicketInvoiceBTaxableIncome8 = Double.Parse(fourthPackage[index++]);
                        TicketInvoiceBTaxRate8 = Double.Parse(fourthPackage[index++]);
                        TicketInvoiceBTaxableIncome9 = Double.Parse(fourthPackage[index++]);
                        TicketInvoiceBTaxRate9 = Double.Parse(fourthPackage[index++]);
                        TicketInvoiceBTaxableIncome10 = Double.Parse(fourthPackage[index++]);
                        TicketInvoiceBTaxRate10 = Double.Parse(fourthPackage[index++]);
                        // Position 22. Reading continues without resetting the index, so the B
                        // block must hold exactly twenty-two pieces for the C values to land in
                        // the right properties.
                        ExemptTicketInvoiceC = Double.Parse(fourthPackage[index++]);
                        NotImposedInvoiceC = Double.Parse(fourthPackage[index++]);
                        // Position 24.
                        TicketInvoiceCTaxableIncome1 = Double.Parse(fourthPackage[index++]);
                        TicketInvoiceCTaxRate1 = Double.Parse(fourthPackage[index++]);
                        TicketInvoiceCTaxableIncome2 = Double.Parse(fourthPackage[index++]);
                        TicketInvoiceCTaxRate2 = Double.Parse(fourthPackage[index++]);
                        TicketInvoiceCTaxableIncome3 = Double.Parse(fourthPackage[index++]);
                        TicketInvoiceCTaxRate3 = Double.Parse(fourthPackage[index++]);
                        TicketInvoiceCTaxableIncome4 = Double.Parse(fourthPackage[index++]);
                        TicketInvoiceCTaxRate4 = Double.Parse(fourthPackage[index++]);
                        TicketInvoiceCTaxableIncome5 = Double.Parse(fourthPackage[index++]);
                        TicketInvoiceCTaxRate5 = Double.Parse(fourthPackage[index++]);
                        TicketInvoiceCTaxableIncome6 = Double.Parse(fourthPackage[index++]);
                        TicketInvoiceCTaxRate6 = Double.Parse(fourthPackage[index++]);
                        TicketInvoiceCTaxableIncome7 = Double.Parse(fourthPackage[index++]);
                        TicketInvoiceCTaxRate7 = Double.Parse(fourthPackage[index++]);
                        TicketInvoiceCTaxableIncome8 = Double.Parse(fourthPackage[index++]);
                        TicketInvoiceCTaxRate8 = Double.Parse(fourthPackage[index++]);
                        TicketInvoiceCTaxableIncome9 = Double.Parse(fourthPackage[index++]);
                        TicketInvoiceCTaxRate9 = Double.Parse(fourthPackage[index++]);
                        TicketInvoiceCTaxableIncome10 = Double.Parse(fourthPackage[index++]);
                        // Position 43, the last value read. Pieces after it are ignored.
                        TicketInvoiceCTaxRate10 = Double.Parse(fourthPackage[index++]);
                    }
                }
                catch (Exception)
                {
                    // Rethrows unchanged.
                    throw;
                }

            }
        }
        
        /// <summary>
        /// Clase para obtener la quinta trama
        /// </summary>
        public class FifthPackageClass
        {
            /// <summary>
            /// Position 0 of the fifth frame, opening the invoice M block.
            /// </summary>
            public double ExemptTicketInvoiceM { get; private set; }
            public double NotImposedTicketM { get; private set; }
            /// <summary>
            /// TicketInvoiceMTaxableIncomeN comes from position 2N and TicketInvoiceMTaxRateN from
            /// 2N+1. For example, pair 3 is positions 6 and 7.
            /// </summary>
            public double TicketInvoiceMTaxableIncome1 { get; private set; }
            public double TicketInvoiceMTaxRate1 { get; private set; }
            public double TicketInvoiceMTaxableIncome2 { get; private set; }
            public double TicketInvoiceMTaxRate2 { get; private set; }
            public double TicketInvoiceMTaxableIncome3 { get; private set; }
            public double TicketInvoiceMTaxRate3 { get; private set; }
            public double TicketInvoiceMTaxableIncome4 { get; private set; }
            public double TicketInvoiceMTaxRate4 { get; private set; }
            public double TicketInvoiceMTaxableIncome5 { get; private set; }
            public double TicketInvoiceMTaxRate5 { get; private set; }
            public double TicketInvoiceMTaxableIncome6 { get; private set; }
            public double TicketInvoiceMTaxRate6 { get; private set; }
            public double TicketInvoiceMTaxableIncome7 { get; private set; }
            public double TicketInvoiceMTaxRate7 { get; private set; }
            public double TicketInvoiceMTaxableIncome8 { get; private set; }
            public double TicketInvoiceMTaxRate8 { get; private set; }
            public double TicketInvoiceMTaxableIncome9 { get; private set; }
            public double TicketInvoiceMTaxRate9 { get; private set; }
            public double TicketInvoiceMTaxableIncome10 { get; private set; }
            public double TicketInvoiceMTaxRate10 { get; private set; }

            /// <summary>
            /// Position 22 starts the credit note block, which carries no letter. Its exempt value
            /// is at 22, not imposed at 23, and pair N at 22+2N and 23+2N.
            /// </summary>
            public double ExemptCreditNote { get; private set; }
            public double NotImposedCreditNote { get; private set; }
            /// <summary>
            /// Position 24, the first credit note income.
            /// </summary>
            public double CreditNoteTaxableIncome1 { get; private set; }
            public double CreditNoteTaxRate1 { get; private set; }
            public double CreditNoteTaxableIncome2 { get; private set; }
            public double CreditNoteTaxRate2 { get; private set; }
            public double CreditNoteTaxableIncome3 { get; private set; }
            public double CreditNoteTaxRate3 { get; private set; }
            public double CreditNoteTaxableIncome4 { get; private set; }
            public double CreditNoteTaxRate4 { get; private set; }
            public double CreditNoteTaxableIncome5 { get; private set; }
            public double CreditNoteTaxRate5 { get; private set; }
            public double CreditNoteTaxableIncome6 { get; private set; }
            public double CreditNoteTaxRate6 { get; private set; }
            public double CreditNoteTaxableIncome7 { get; private set; }
            public double CreditNoteTaxRate7 { get; private set; }
            public double CreditNoteTaxableIncome8 { get; private set; }
            public double CreditNoteTaxRate8 { get; private set; }
            public double CreditNoteTaxableIncome9 { get; private set; }
            public double CreditNoteTaxRate9 { get; private set; }
            public double CreditNoteTaxableIncome10 { get; private set; }
            public double CreditNoteTaxRate10 { get; private set; }

            /// <summary>
            /// Parses the fifth frame positionally into forty-four doubles. There is no null check,
            /// so a null pTrama throws NullReferenceException at Split.
            /// </summary>
            internal FifthPackageClass(string pTrama)
            {
                try
                {
                    // An empty piece from consecutive '\n' throws FormatException, while a '\r' at
                    // the end of a piece is accepted.
                    string[] fifthPackage = pTrama.Split('\n');
                    // A frame without '\n' leaves every value at 0.0. Two to forty-three pieces
                    // throw IndexOutOfRangeException.
                    if (fifthPackage.Length > 1)
                    {
                        // Positions 0 to 21 are invoice M and 22 to 43 are credit notes.
                        // The value is parsed with the current culture, as in every total
                        // frame.
                        int index = 0;
                        // Position 0.
                        ExemptTicketInvoiceM = Double.Parse(fifthPackage[index++]);
                        NotImposedTicketM = Double.Parse(fifthPackage[index++]);
                        // Position 2.
                        TicketInvoiceMTaxableIncome1 = Double.Parse(fifthPackage[index++]);
                        TicketInvoiceMTaxRate1 = Double.Parse(fifthPackage[index++]);
                        TicketInvoiceMTaxableIncome2 = Double.Parse(fifthPackage[index++]);
                        TicketInvoiceMTaxRate2 = Double.Parse(fifthPackage[index++]);
                        TicketInvoiceMTaxableIncome3 = Double.Parse(fifthPackage[index++]);
                        TicketInvoiceMTaxRate3 = Double.Parse(fifthPackage[index++]);
                        TicketInvoiceMTaxableIncome4 = Double.Parse(fifthPackage[index++]);
                        TicketInvoiceMTaxRate4 = Double.Parse(fifthPackage[index++]);
                        TicketInvoiceMTaxableIncome5 = Double.Parse(fifthPackage[index++]);
                        TicketInvoiceMTaxRate5 = Double.Parse(fifthPackage[index++]);
                        TicketInvoiceMTaxableIncome6 = Double.Parse(fifthPackage[index++]);
                        TicketInvoiceMTaxRate6 = Double.Parse(fifthPackage[index++]);
                        TicketInvoiceMTaxableIncome7 = Double.Parse(fifthPackage[index++]);
                        TicketInvoiceMTaxRate7 = Double.Parse(fifthPackage[index++]);
                        TicketInvoiceMTaxableIncome8 = Double.Parse(fifthPackage[index++]);
                        TicketInvoiceMTaxRate8 = Double.Parse(fifthPackage[index++]);
                        TicketInvoiceMTaxableIncome9 = Double.Parse(fifthPackage[index++]);
                        TicketInvoiceMTaxRate9 = Double.Parse(fifthPackage[index++]);
                        TicketInvoiceMTaxableIncome10 = Double.Parse(fifthPackage[index++]);
                        // Position 21. The index is now 22, the start of the credit note block.
                        TicketInvoiceMTaxRate10 = Double.Parse(fifthPackage[index++]);
                        // Position 22.
                        ExemptCreditNote = Double.Parse(fifthPackage[index++]);
                        NotImposedCreditNote = Double.Parse(fifthPackage[index++]);
                        CreditNoteTaxableIncome1 = Double.Parse(fifthPackage[index++]);
                        CreditNoteTaxRate1 = Double.Parse(fifthPackage[index++]);
                        CreditNoteTaxableIncome2 = Double.Parse(fifthPackage[index++]);
                        CreditNoteTaxRate2 = Double.Parse(fifthPackage[index++]);
                        CreditNoteTaxableIncome3 = Double.Parse(fifthPackage[index++]);
                        CreditNoteTaxRate3 = Double.Parse(fifthPackage[index++]);
                        CreditNoteTaxableIncome4 = Double.Parse(fifthPackage[index++]);
                        CreditNoteTaxRate4 = Double.Parse(fifthPackage[index++]);
                        CreditNoteTaxableIncome5 = Double.Parse(fifthPackage[index++]);
                        CreditNoteTaxRate5 = Double.Parse(fifthPackage[index++]);
                        CreditNoteTaxableIncome6 = Double.Parse(fifthPackage[index++]);
                        CreditNoteTaxRate6 = Double.Parse(fifthPackage[index++]);
                        CreditNoteTaxableIncome7 = Double.Parse(fifthPackage[index++]);
                        CreditNoteTaxRate7 = Double.Parse(fifthPackage[index++]);
                        CreditNoteTaxableIncome8 = Double.Parse(fifthPackage[index++]);
                        CreditNoteTaxRate8 = Double.Parse(fifthPackage[index++]);
                        CreditNoteTaxableIncome9 = Double.Parse(fifthPackage[index++]);
                        CreditNoteTaxRate9 = Double.Parse(fifthPackage[index++]);
                        CreditNoteTaxableIncome10 = Double.Parse(fifthPackage[index++]);
                        // Position 43, the final read of this frame.
                        CreditNoteTaxRate10 = Double.Parse(fifthPackage[index++]);
                    }
                }
                catch (Exception)
                {
                    // Rethrows unchanged.
                    throw;
                }

            }
        }
        
        /// <summary>
        /// Clase para obtener la sexta trama
        /// </summary>
        public class SixthPackageClass
        {

            /// <summary>
            /// Position 0 of the sixth frame, opening the credit note A block.
            /// </summary>
            public double ExemptCreditNoteA { get; private set; }
            public double NotImposedCreditNoteA { get; private set; }
            /// <summary>
            /// CreditNoteATaxableIncomeN comes from position 2N and CreditNoteATaxRateN from 2N+1.
            /// For example, pair 10 is positions 20 and 21.
            /// </summary>
            public double CreditNoteATaxableIncome1 { get; private set; }
            public double CreditNoteATaxRate1 { get; private set; }
            public double CreditNoteATaxableIncome2 { get; private set; }
            public double CreditNoteATaxRate2 { get; private set; }
            public double CreditNoteATaxableIncome3 { get; private set; }
            public double CreditNoteATaxRate3 { get; private set; }
            public double CreditNoteATaxableIncome4 { get; private set; }
            public double CreditNoteATaxRate4 { get; private set; }
            public double CreditNoteATaxableIncome5 { get; private set; }
            public double CreditNoteATaxRate5 { get; private set; }
            public double CreditNoteATaxableIncome6 { get; private set; }
            public double CreditNoteATaxRate6 { get; private set; }
            public double CreditNoteATaxableIncome7 { get; private set; }
            public double CreditNoteATaxRate7 { get; private set; }
            public double CreditNoteATaxableIncome8 { get; private set; }
            public double CreditNoteATaxRate8 { get; private set; }
            public double CreditNoteATaxableIncome9 { get; private set; }
            public double CreditNoteATaxRate9 { get; private set; }
            public double CreditNoteATaxableIncome10 { get; private set; }
            public double CreditNoteATaxRate10 { get; private set; }

            /// <summary>
            /// Position 22 starts the credit note B block: exempt 22, not imposed 23, and pair N at
            /// 22+2N and 23+2N.
            /// </summary>
            public double ExemptCreditNoteB { get; private set; }
            public double NotImposedCreditNoteB { get; private set; }
            /// <summary>
            /// Position 24.
            /// </summary>
            public double CreditNoteBTaxableIncome1 { get; private set; }
            public double CreditNoteBTaxRate1 { get; private set; }
            public double CreditNoteBTaxableIncome2 { get; private set; }
            public double CreditNoteBTaxRate2 { get; private set; }
            public double CreditNoteBTaxableIncome3 { get; private set; }
            public double CreditNoteBTaxRate3 { get; private set; }
            public double CreditNoteBTaxableIncome4 { get; private set; }
            public double CreditNoteBTaxRate4 { get; private set; }
            public double CreditNoteBTaxableIncome5 { get; private set; }
            public double CreditNoteBTaxRate5 { get; private set; }
            public double CreditNoteBTaxableIncome6 { get; private set; }
            public double CreditNoteBTaxRate6 { get; private set; }
            public double CreditNoteBTaxableIncome7 { get; private set; }
            public double CreditNoteBTaxRate7 { get; private set; }
            public double CreditNoteBTaxableIncome8 { get; private set; }
            public double CreditNoteBTaxRate8 { get; private set; }
            public double CreditNoteBTaxableIncome9 { get; private set; }
            public double CreditNoteBTaxRate9 { get; private set; }
            public double CreditNoteBTaxableIncome10 { get; private set; }
            public double CreditNoteBTaxRate10 { get; private set; }

            /// <summary>
            /// Reads the sixth frame as forty-four doubles by position. As in the other totals
            /// frames, a null pTrama throws NullReferenceException, and parsing uses the current
            /// culture's decimal separator.
            /// </summary>
            internal SixthPackageClass(string pTrama)
            {
                try
                {
                    // A '\r' left at the end of a piece is accepted by Double.Parse, but an empty
                    // piece throws FormatException.
                    string[] sixthPackage = pTrama.Split('\n');
                    // With no '\n' in the frame, nothing is parsed and every value stays 0.0. With
                    // two to forty-three pieces, an IndexOutOfRangeException is thrown partway.
                    if (sixthPackage.Length > 1)
                    {
                        // One running index over both blocks. The B block starts only after
                        // exactly twenty-two A reads.
                        int index = 0;
                        // Position 0.
                        ExemptCreditNoteA = Double.Parse(sixthPackage[index++]);
                        NotImposedCreditNoteA = Double.Parse(sixthPackage[index++]);
                        // Position 2, the first income of credit note A.
                        CreditNoteATaxableIncome1 = Double.Parse(sixthPackage[index++]);
                        CreditNoteATaxRate1 = Double.Parse(sixthPackage[index++]);
                        CreditNoteATaxableIncome2 = Double.Parse(sixthPackage[index++]);
                        CreditNoteATaxRate2 = Double.Parse(sixthPackage[index++]);
                        CreditNoteATaxableIncome3 = Double.Parse(sixthPackage[index++]);
                        CreditNoteATaxRate3 = Double.Parse(sixthPackage[index++]);
                        CreditNoteATaxableIncome4 = Double.Parse(sixthPackage[index++]);
                        CreditNoteATaxRate4 = Double.Parse(sixthPackage[index++]);
                        CreditNoteATaxableIncome5 = Double.Parse(sixthPackage[index++]);
                        CreditNoteATaxRate5 = Double.Parse(sixthPackage[index++]);
                        CreditNoteATaxableIncome6 = Double.Parse(sixthPackage[index++]);
                        CreditNoteATaxRate6 = Double.Parse(sixthPackage[index++]);
                        CreditNoteATaxableIncome7 = Double.Parse(sixthPackage[index++]);
                        CreditNoteATaxRate7 = Double.Parse(sixthPackage[index++]);
                        CreditNoteATaxableIncome8 = Double.Parse(sixthPackage[index++]);
                        CreditNoteATaxRate8 = Double.Parse(sixthPackage[index++]);
                        CreditNoteATaxableIncome9 = Double.Parse(sixthPackage[index++]);
                        CreditNoteATaxRate9 = Double.Parse(sixthPackage[index++]);
                        CreditNoteATaxableIncome10 = Double.Parse(sixthPackage[index++]);
                        // Position 21, the last value of credit note A.
                        CreditNoteATaxRate10 = Double.Parse(sixthPackage[index++]);
                        // Position 22, the first value of credit note B.
                        ExemptCreditNoteB = Double.Parse(sixthPackage[index++]);
                        NotImposedCreditNoteB = Double.Parse(sixthPackage[index++]);
                        CreditNoteBTaxableIncome1 = Double.Parse(sixthPackage[index++]);
                        CreditNoteBTaxRate1 = Double.Parse(sixthPackage[index++]);
                        CreditNoteBTaxableIncome2 = Double.Parse(sixthPackage[index++]);
                        CreditNoteBTaxRate2 = Double.Parse(sixthPackage[index++]);
                        CreditNoteBTaxableIncome3 = Double.Parse(sixthPackage[index++]);
                        CreditNoteBTaxRate3 = Double.Parse(sixthPackage[index++]);
                        CreditNoteBTaxableIncome4 = Double.Parse(sixthPackage[index++]);
                        CreditNoteBTaxRate4 = Double.Parse(sixthPackage[index++]);
                        CreditNoteBTaxableIncome5 = Double.Parse(sixthPackage[index++]);
                        CreditNoteBTaxRate5 = Double.Parse(sixthPackage[index++]);
                        CreditNoteBTaxableIncome6 = Double.Parse(sixthPackage[index++]);
                        CreditNoteBTaxRate6 = Double.Parse(sixthPackage[index++]);
                        CreditNoteBTaxableIncome7 = Double.Parse(sixthPackage[index++]);
                        CreditNoteBTaxRate7 = Double.Parse(sixthPackage[index++]);
                        CreditNoteBTaxableIncome8 = Double.Parse(sixthPackage[index++]);
                        CreditNoteBTaxRate8 = Double.Parse(sixthPackage[index++]);
                        CreditNoteBTaxableIncome9 = Double.Parse(sixthPackage[index++]);
                        CreditNoteBTaxRate9 = Double.Parse(sixthPackage[index++]);
                        CreditNoteBTaxableIncome10 = Double.Parse(sixthPackage[index++]);
                        // Position 43, the last read. Later pieces are ignored.
                        CreditNoteBTaxRate10 = Double.Parse(sixthPackage[index++]);
                    }
                }
                catch (Exception)
                {
                    // Rethrows unchanged.
                    throw;
                }

            }
        }
        
        /// <summary>
        /// Clase para obtener la séptima trama
        /// </summary>
        public class SeventhPackageClass
        {

            /// <summary>
            /// Position 0 of the seventh frame, opening the credit note C block.
            /// </summary>
            public double ExemptCreditNoteC { get; private set; }
            public double NotImposedCreditNoteC { get; private set; }
            /// <summary>
            /// CreditNoteCTaxableIncomeN comes from position 2N and CreditNoteCTaxRateN from 2N+1.
            /// For example, pair 4 is positions 8 and 9.
            /// </summary>
            public double CreditNoteCTaxableIncome1 { get; private set; }
            public double CreditNoteCTaxRate1 { get; private set; }
            public double CreditNoteCTaxableIncome2 { get; private set; }
            public double CreditNoteCTaxRate2 { get; private set; }
            public double CreditNoteCTaxableIncome3 { get; private set; }
            public double CreditNoteCTaxRate3 { get; private set; }
            public double CreditNoteCTaxableIncome4 { get; private set; }
            public double CreditNoteCTaxRate4 { get; private set; }
            public double CreditNoteCTaxableIncome5 { get; private set; }
            public double CreditNoteCTaxRate5 { get; private set; }
            public double CreditNoteCTaxableIncome6 { get; private set; }
            public double CreditNoteCTaxRate6 { get; private set; }
            public double CreditNoteCTaxableIncome7 { get; private set; }
            public double CreditNoteCTaxRate7 { get; private set; }
            public double CreditNoteCTaxableIncome8 { get; private set; }
            public double CreditNoteCTaxRate8 { get; private set; }
            public double CreditNoteCTaxableIncome9 { get; private set; }
            public double CreditNoteCTaxRate9 { get; private set; }
            public double CreditNoteCTaxableIncome10 { get; private set; }
            public double CreditNoteCTaxRate10 { get; private set; }

            /// <summary>
            /// Position 22 starts the credit note M block, with pair N at 22+2N and 23+2N.
            /// </summary>
            public double ExemptCreditNoteM { get; private set; }
            public double NotImposedCreditNoteM { get; private set; }
            /// <summary>
            /// Position 24.
            /// </summary>
            public double CreditNoteMTaxableIncome1 { get; private set; }
            public double CreditNoteMTaxRate1 { get; private set; }
            public double CreditNoteMTaxableIncome2 { get; private set; }
            public double CreditNoteMTaxRate2 { get; private set; }
            public double CreditNoteMTaxableIncome3 { get; private set; }
            public double CreditNoteMTaxRate3 { get; private set; }
            public double CreditNoteMTaxableIncome4 { get; private set; }
            public double CreditNoteMTaxRate4 { get; private set; }
            public double CreditNoteMTaxableIncome5 { get; private set; }
            public double CreditNoteMTaxRate5 { get; private set; }
            public double CreditNoteMTaxableIncome6 { get; private set; }
            public double CreditNoteMTaxRate6 { get; private set; }
            public double CreditNoteMTaxableIncome7 { get; private set; }
            public double CreditNoteMTaxRate7 { get; private set; }
            public double CreditNoteMTaxableIncome8 { get; private set; }
            public double CreditNoteMTaxRate8 { get; private set; }
            public double CreditNoteMTaxableIncome9 { get; private set; }
            public double CreditNoteMTaxRate9 { get; private set; }
            public double CreditNoteMTaxableIncome10 { get; private set; }
            public double CreditNoteMTaxRate10 { get; private set; }

            /// <summary>
            /// Reads the seventh frame as forty-four doubles by position. A null pTrama throws
            /// NullReferenceException at Split, and numbers are parsed with the current culture.
            /// </summary>
            internal SeventhPackageClass(string pTrama)
            {
                try
                {
                    // A trailing '\r' on a piece is tolerated, and an empty piece throws
                    // FormatException.
                    string[] seventhPackage = pTrama.Split('\n');
                    // No '\n' means no parsing and all values 0.0. Two to forty-three pieces throw
                    // IndexOutOfRangeException.
                    if (seventhPackage.Length > 1)
                    {
                        int index = 0;
                        // Position 0.
                        ExemptCreditNoteC = Double.Parse(seventhPackage[index++]);
                        NotImposedCreditNoteC = Double.Parse(seventhPackage[index++]);
                        // Position 2.
                        CreditNoteCTaxableIncome1 = Double.Parse(seventhPackage[index++]);
                        CreditNoteCTaxRate1 = Double.Parse(seventhPackage[index++]);
                        CreditNoteCTaxableIncome2 = Double.Parse(seventhPackage[index++]);
                        CreditNoteCTaxRate2 = Double.Parse(seventhPackage[index++]);
                        CreditNoteCTaxableIncome3 = Double.Parse(seventhPackage[index++]);
                        CreditNoteCTaxRate3 = Double.Parse(seventhPackage[index++]);
                        CreditNoteCTaxableIncome4 = Double.Parse(seventhPackage[index++]);
                        CreditNoteCTaxRate4 = Double.Parse(seventhPackage[index++]);
                        CreditNoteCTaxableIncome5 = Double.Parse(seventhPackage[index++]);
                        CreditNoteCTaxRate5 = Double.Parse(seventhPackage[index++]);
                        CreditNoteCTaxableIncome6 = Double.Parse(seventhPackage[index++]);
                        CreditNoteCTaxRate6 = Double.Parse(seventhPackage[index++]);
                        CreditNoteCTaxableIncome7 = Double.Parse(seventhPackage[index++]);
                        CreditNoteCTaxRate7 = Double.Parse(seventhPackage[index++]);
                        CreditNoteCTaxableIncome8 = Double.Parse(seventhPackage[index++]);
                        CreditNoteCTaxRate8 = Double.Parse(seventhPackage[index++]);
                        CreditNoteCTaxableIncome9 = Double.Parse(seventhPackage[index++]);
                        CreditNoteCTaxRate9 = Double.Parse(seventhPackage[index++]);
                        CreditNoteCTaxableIncome10 = Double.Parse(seventhPackage[index++]);
                        // Position 21. The next read begins the M block at position 22.
                        CreditNoteCTaxRate10 = Double.Parse(seventhPackage[index++]);
                        // Position 22.
                        ExemptCreditNoteM = Double.Parse(seventhPackage[index++]);
                        NotImposedCreditNoteM = Double.Parse(seventhPackage[index++]);
                        CreditNoteMTaxableIncome1 = Double.Parse(seventhPackage[index++]);
                        CreditNoteMTaxRate1 = Double.Parse(seventhPackage[index++]);
                        CreditNoteMTaxableIncome2 = Double.Parse(seventhPackage[index++]);
                        CreditNoteMTaxRate2 = Double.Parse(seventhPackage[index++]);
                        CreditNoteMTaxableIncome3 = Double.Parse(seventhPackage[index++]);
                        CreditNoteMTaxRate3 = Double.Parse(seventhPackage[index++]);
                        CreditNoteMTaxableIncome4 = Double.Parse(seventhPackage[index++]);
                        CreditNoteMTaxRate4 = Double.Parse(seventhPackage[index++]);
                        CreditNoteMTaxableIncome5 = Double.Parse(seventhPackage[index++]);
                        CreditNoteMTaxRate5 = Double.Parse(seventhPackage[index++]);
                        CreditNoteMTaxableIncome6 = Double.Parse(seventhPackage[index++]);
                        CreditNoteMTaxRate6 = Double.Parse(seventhPackage[index++]);
                        CreditNoteMTaxableIncome7 = Double.Parse(seventhPackage[index++]);
                        CreditNoteMTaxRate7 = Double.Parse(seventhPackage[index++]);
                        CreditNoteMTaxableIncome8 = Double.Parse(seventhPackage[index++]);
                        CreditNoteMTaxRate8 = Double.Parse(seventhPackage[index++]);
                        CreditNoteMTaxableIncome9 = Double.Parse(seventhPackage[index++]);
                        CreditNoteMTaxRate9 = Double.Parse(seventhPackage[index++]);
                        CreditNoteMTaxableIncome10 = Double.Parse(seventhPackage[index++]);
                        // Position 43, the final read.
                        CreditNoteMTaxRate10 = Double.Parse(seventhPackage[index++]);
                    }
                }
                catch (Exception)
                {
                    // Rethrows unchanged.
                    throw;
                }

            }
        }
        /// <summary>
        /// Clase para obtener la octava trama
        /// </summary>
        public class EightPackageClass
        {
            /// <summary>
            /// Position 0 of the eighth frame, opening the debit note A block.
            /// </summary>
            public double ExemptDebitNoteA { get; private set; }
            public double NotImposedDebitNoteA { get; private set; }
            /// <summary>
            /// DebitNoteATaxableIncomeN comes from position 2N and DebitNoteATaxRateN from 2N+1.
            /// For example, pair 6 is positions 12 and 13.
            /// </summary>
            public double DebitNoteATaxableIncome1 { get; private set; }
            public double DebitNoteATaxRate1 { get; private set; }
            public double DebitNoteATaxableIncome2 { get; private set; }
            public double DebitNoteATaxRate2 { get; private set; }
            public double DebitNoteATaxableIncome3 { get; private set; }
            public double DebitNoteATaxRate3 { get; private set; }
            public double DebitNoteATaxableIncome4 { get; private set; }
            public double DebitNoteATaxRate4 { get; private set; }
            public double DebitNoteATaxableIncome5 { get; private set; }
            public double DebitNoteATaxRate5 { get; private set; }
            public double DebitNoteATaxableIncome6 { get; private set; }
            public double DebitNoteATaxRate6 { get; private set; }
            public double DebitNoteATaxableIncome7 { get; private set; }
            public double DebitNoteATaxRate7 { get; private set; }
            public double DebitNoteATaxableIncome8 { get; private set; }
            public double DebitNoteATaxRate8 { get; private set; }
            public double DebitNoteATaxableIncome9 { get; private set; }
            public double DebitNoteATaxRate9 { get; private set; }
            public double DebitNoteATaxableIncome10 { get; private set; }
            public double DebitNoteATaxRate10 { get; private set; }

            /// <summary>
            /// Position 22 starts the debit note B block, with pair N at 22+2N and 23+2N.
            /// </summary>
            public double ExemptDebitNoteB { get; private set; }
            public double NotImposedDebitNoteB { get; private set; }
            /// <summary>
            /// Position 24.
            /// </summary>
            public double DebitNoteBTaxableIncome1 { get; private set; }
            public double DebitNoteBTaxRate1 { get; private set; }
            public double DebitNoteBTaxableIncome2 { get; private set; }
            public double DebitNoteBTaxRate2 { get; private set; }
            public double DebitNoteBTaxableIncome3 { get; private set; }
            public double DebitNoteBTaxRate3 { get; private set; }
            public double DebitNoteBTaxableIncome4 { get; private set; }
            public double DebitNoteBTaxRate4 { get; private set; }
            public double DebitNoteBTaxableIncome5 { get; private set; }
            public double DebitNoteBTaxRate5 { get; private set; }
            public double DebitNoteBTaxableIncome6 { get; private set; }
            public double DebitNoteBTaxRate6 { get; private set; }
            public double DebitNoteBTaxableIncome7 { get; private set; }
            public double DebitNoteBTaxRate7 { get; private set; }
            public double DebitNoteBTaxableIncome8 { get; private set; }
            public double DebitNoteBTaxRate8 { get; private set; }
            public double DebitNoteBTaxableIncome9 { get; private set; }
            public double DebitNoteBTaxRate9 { get; private set; }
            public double DebitNoteBTaxableIncome10 { get; private set; }
            public double DebitNoteBTaxRate10 { get; private set; }

            /// <summary>
            /// Reads the eighth frame, stored by ReportData in EigthPackage, as forty-four doubles
            /// by position. A null pTrama throws NullReferenceException at Split.
            /// </summary>
            internal EightPackageClass(string pTrama)
            {
                try
                {
                    // A '\r' at the end of a piece is accepted, and an empty piece throws
                    // FormatException.
                    string[] eighthPackage = pTrama.Split('\n');
                    // No '\n' leaves every value at 0.0. Two to forty-three pieces throw
                    // IndexOutOfRangeException.
                    if (eighthPackage.Length > 1)
                    {
                        int index = 0;
                        // Position 0. The current culture decides which decimal separator is
                        // expected, as in every totals frame.
                        ExemptDebitNoteA = Double.Parse(eighthPackage[index++]);
                        NotImposedDebitNoteA = Double.Parse(eighthPackage[index++]);
                        // Position 2.
                        DebitNoteATaxableIncome1 = Double.Parse(eighthPackage[index++]);
                        DebitNoteATaxRate1 = Double.Parse(eighthPackage[index++]);
                        DebitNoteATaxableIncome2 = Double.Parse(eighthPackage[index++]);
                        DebitNoteATaxRate2 = Double.Parse(eighthPackage[index++]);
                        DebitNoteATaxableIncome3 = Double.Parse(eighthPackage[index++]);
                        DebitNoteATaxRate3 = Double.Parse(eighthPackage[index++]);
                        DebitNoteATaxableIncome4 = Double.Parse(eighthPackage[index++]);
                        DebitNoteATaxRate4 = Double.Parse(eighthPackage[index++]);
                        DebitNoteATaxableIncome5 = Double.Parse(eighthPackage[index++]);
                        DebitNoteATaxRate5 = Double.Parse(eighthPackage[index++]);
                        DebitNoteATaxableIncome6 = Double.Parse(eighthPackage[index++]);
                        DebitNoteATaxRate6 = Double.Parse(eighthPackage[index++]);
                        DebitNoteATaxableIncome7 = Double.Parse(eighthPackage[index++]);
                        DebitNoteATaxRate7 = Double.Parse(eighthPackage[index++]);
                        DebitNoteATaxableIncome8 = Double.Parse(eighthPackage[index++]);
                        DebitNoteATaxRate8 = Double.Parse(eighthPackage[index++]);
                        DebitNoteATaxableIncome9 = Double.Parse(eighthPackage[index++]);
                        DebitNoteATaxRate9 = Double.Parse(eighthPackage[index++]);
                        DebitNoteATaxableIncome10 = Double.Parse(eighthPackage[index++]);
                        // Position 21, the last debit note A value.
                        DebitNoteATaxRate10 = Double.Parse(eighthPackage[index++]);
                        // Position 22.
                        ExemptDebitNoteB = Double.Parse(eighthPackage[index++]);
                        NotImposedDebitNoteB = Double.Parse(eighthPackage[index++]);
                        DebitNoteBTaxableIncome1 = Double.Parse(eighthPackage[index++]);
                        DebitNoteBTaxRate1 = Double.Parse(eighthPackage[index++]);
                        DebitNoteBTaxableIncome2 = Double.Parse(eighthPackage[index++]);
                        DebitNoteBTaxRate2 = Double.Parse(eighthPackage[index++]);
                        DebitNoteBTaxableIncome3 = Double.Parse(eighthPackage[index++]);
                        DebitNoteBTaxRate3 = Double.Parse(eighthPackage[index++]);
                        DebitNoteBTaxableIncome4 = Double.Parse(eighthPackage[index++]);
                        DebitNoteBTaxRate4 = Double.Parse(eighthPackage[index++]);
                        DebitNoteBTaxableIncome5 = Double.Parse(eighthPackage[index++]);
                        DebitNoteBTaxRate5 = Double.Parse(eighthPackage[index++]);
                        DebitNoteBTaxableIncome6 = Double.Parse(eighthPackage[index++]);
                        DebitNoteBTaxRate6 = Double.Parse(eighthPackage[index++]);
                        DebitNoteBTaxableIncome7 = Double.Parse(eighthPackage[index++]);
                        DebitNoteBTaxRate7 = Double.Parse(eighthPackage[index++]);
                        DebitNoteBTaxableIncome8 = Double.Parse(eighthPackage[index++]);
                        DebitNoteBTaxRate8 = Double.Parse(eighthPackage[index++]);
                        DebitNoteBTaxableIncome9 = Double.Parse(eighthPackage[index++]);
                        DebitNoteBTaxRate9 = Double.Parse(eighthPackage[index++]);
                        DebitNoteBTaxableIncome10 = Double.Parse(eighthPackage[index++]);
                        // Position 43, the last read.
                        DebitNoteBTaxRate10 = Double.Parse(eighthPackage[index++]);
                    }
                }
                catch (Exception)
                {
                    // Rethrows unchanged.
                    throw;
                }

            }
        }

        /// <summary>
        /// Clase para obtener la novena trama
        /// </summary>
        public class NinthPackageClass
        {

            /// <summary>
            /// Position 0 of the ninth frame, opening the debit note C block.
            /// </summary>
            public double ExemptDebitNoteC { get; private set; }
            public double NotImposedDebitNoteC { get; private set; }
            /// <summary>
            /// DebitNoteCTaxableIncomeN comes from position 2N and DebitNoteCTaxRateN from 2N+1.
            /// For example, pair 7 is positions 14 and 15.
            /// </summary>
            public double DebitNoteCTaxableIncome1 { get; private set; }
            public double DebitNoteCTaxRate1 { get; private set; }
            public double DebitNoteCTaxableIncome2 { get; private set; }
            public double DebitNoteCTaxRate2 { get; private set; }
            public double DebitNoteCTaxableIncome3 { get; private set; }
            public double DebitNoteCTaxRate3 { get; private set; }
            public double DebitNoteCTaxableIncome4 { get; private set; }
            public double DebitNoteCTaxRate4 { get; private set; }
            public double DebitNoteCTaxableIncome5 { get; private set; }
            public double DebitNoteCTaxRate5 { get; private set; }
            public double DebitNoteCTaxableIncome6 { get; private set; }
            public double DebitNoteCTaxRate6 { get; private set; }
            public double DebitNoteCTaxableIncome7 { get; private set; }
            public double DebitNoteCTaxRate7 { get; private set; }
            public double DebitNoteCTaxableIncome8 { get; private set; }
            public double DebitNoteCTaxRate8 { get; private set; }
            public double DebitNoteCTaxableIncome9 { get; private set; }
            public double DebitNoteCTaxRate9 { get; private set; }
            public double DebitNoteCTaxableIncome10 { get; private set; }
            public double DebitNoteCTaxRate10 { get; private set; }

            /// <summary>
            /// Position 22 starts the debit note M block, with pair N at 22+2N and 23+2N.
            /// </summary>
            public double ExemptDebitNoteM { get; private set; }
            public double NotImposedDebitNoteM { get; private set; }
            /// <summary>
            /// Position 24.
            /// </summary>
            public double DebitNoteMTaxableIncome1 { get; private set; }
            public double DebitNoteMTaxRate1 { get; private set; }
            public double DebitNoteMTaxableIncome2 { get; private set; }
            public double DebitNoteMTaxRate2 { get; private set; }
            public double DebitNoteMTaxableIncome3 { get; private set; }
            public double DebitNoteMTaxRate3 { get; private set; }
            public double DebitNoteMTaxableIncome4 { get; private set; }
            public double DebitNoteMTaxRate4 { get; private set; }
            public double DebitNoteMTaxableIncome5 { get; private set; }
            public double DebitNoteMTaxRate5 { get; private set; }
            public double DebitNoteMTaxableIncome6 { get; private set; }
            public double DebitNoteMTaxRate6 { get; private set; }
            public double DebitNoteMTaxableIncome7 { get; private set; }
            public double DebitNoteMTaxRate7 { get; private set; }
            public double DebitNoteMTaxableIncome8 { get; private set; }
            public double DebitNoteMTaxRate8 { get; private set; }
            public double DebitNoteMTaxableIncome9 { get; private set; }
            public double DebitNoteMTaxRate9 { get; private set; }
            public double DebitNoteMTaxableIncome10 { get; private set; }
            public double DebitNoteMTaxRate10 { get; private set; }

            /// <summary>
            /// Reads the ninth frame as forty-four doubles by position. A null pTrama throws
            /// NullReferenceException at Split.
            /// </summary>
            internal NinthPackageClass(string pTrama)
            {
                try
                {
                    // A trailing '\r' is tolerated, and an empty piece throws FormatException.
                    string[] ninthPackage = pTrama.Split('\n');
                    // No '\n' leaves every value at 0.0. Two to forty-three pieces throw
                    // IndexOutOfRangeException.
                    if (ninthPackage.Length > 1)
                    {
                        int index = 0;
                        // Position 0.
                        ExemptDebitNoteC = Double.Parse(ninthPackage[index++]);
                        NotImposedDebitNoteC = Double.Parse(ninthPackage[index++]);
                        // Position 2.
                        DebitNoteCTaxableIncome1 = Double.Parse(ninthPackage[index++]);
                        DebitNoteCTaxRate1 = Double.Parse(ninthPackage[index++]);
                        DebitNoteCTaxableIncome2 = Double.Parse(ninthPackage[index++]);
                        DebitNoteCTaxRate2 = Double.Parse(ninthPackage[index++]);
                        DebitNoteCTaxableIncome3 = Double.Parse(ninthPackage[index++]);
                        DebitNoteCTaxRate3 = Double.Parse(ninthPackage[index++]);
                        DebitNoteCTaxableIncome4 = Double.Parse(ninthPackage[index++]);
                        DebitNoteCTaxRate4 = Double.Parse(ninthPackage[index++]);
                        DebitNoteCTaxableIncome5 = Double.Parse(ninthPackage[index++]);
                        DebitNoteCTaxRate5 = Double.Parse(ninthPackage[index++]);
                        DebitNoteCTaxableIncome6 = Double.Parse(ninthPackage[index++]);
                        DebitNoteCTaxRate6 = Double.Parse(ninthPackage[index++]);
                        DebitNoteCTaxableIncome7 = Double.Parse(ninthPackage[index++]);
                        DebitNoteCTaxRate7 = Double.Parse(ninthPackage[index++]);
                        DebitNoteCTaxableIncome8 = Double.Parse(ninthPackage[index++]);
                        DebitNoteCTaxRate8 = Double.Parse(ninthPackage[index++]);
                        DebitNoteCTaxableIncome9 = Double.Parse(ninthPackage[index++]);
                        DebitNoteCTaxRate9 = Double.Parse(ninthPackage[index++]);
                        DebitNoteCTaxableIncome10 = Double.Parse(ninthPackage[index++]);
                        // Position 21.
                        DebitNoteCTaxRate10 = Double.Parse(ninthPackage[index++]);
                        // Position 22, the start of the M block. The shared index means this read
                        // depends on exactly twenty-two C reads before it.
                        ExemptDebitNoteM = Double.Parse(ninthPackage[index++]);
                        NotImposedDebitNoteM = Double.Parse(ninthPackage[index++]);
                        DebitNoteMTaxableIncome1 = Double.Parse(ninthPackage[index++]);
                        DebitNoteMTaxRate1 = Double.Parse(ninthPackage[index++]);
                        DebitNoteMTaxableIncome2 = Double.Parse(ninthPackage[index++]);
                        DebitNoteMTaxRate2 = Double.Parse(ninthPackage[index++]);
                        DebitNoteMTaxableIncome3 = Double.Parse(ninthPackage[index++]);
                        DebitNoteMTaxRate3 = Double.Parse(ninthPackage[index++]);
                        DebitNoteMTaxableIncome4 = Double.Parse(ninthPackage[index++]);
                        DebitNoteMTaxRate4 = Double.Parse(ninthPackage[index++]);
                        DebitNoteMTaxableIncome5 = Double.Parse(ninthPackage[index++]);
                        DebitNoteMTaxRate5 = Double.Parse(ninthPackage[index++]);
                        DebitNoteMTaxableIncome6 = Double.Parse(ninthPackage[index++]);
                        DebitNoteMTaxRate6 = Double.Parse(ninthPackage[index++]);
                        DebitNoteMTaxableIncome7 = Double.Parse(ninthPackage[index++]);
                        DebitNoteMTaxRate7 = Double.Parse(ninthPackage[index++]);
                        DebitNoteMTaxableIncome8 = Double.Parse(ninthPackage[index++]);
                        DebitNoteMTaxRate8 = Double.Parse(ninthPackage[index++]);
                        DebitNoteMTaxableIncome9 = Double.Parse(ninthPackage[index++]);
                        DebitNoteMTaxRate9 = Double.Parse(ninthPackage[index++]);
                        DebitNoteMTaxableIncome10 = Double.Parse(ninthPackage[index++]);
                        // Position 43, the final read.
                        DebitNoteMTaxRate10 = Double.Parse(ninthPackage[index++]);
                    }
                }
                catch (Exception)
                {
                    // Rethrows unchanged.
                    throw;
                }

            }
        }
        
        /// <summary>
        /// Clase para obtener la décima trama
        /// </summary>
        public class TenthPackageClass
        {
            /// <summary>
            /// Position 0 of the tenth frame, opening the receipt A block.
            /// </summary>
            public double ExemptReceiptA { get; private set; }
            public double NotImposedReceiptA { get; private set; }
            /// <summary>
            /// ReceiptATaxableIncomeN comes from position 2N and ReceiptATaxRateN from 2N+1. For
            /// example, pair 8 is positions 16 and 17.
            /// </summary>
            public double ReceiptATaxableIncome1 { get; private set; }
            public double ReceiptATaxRate1 { get; private set; }
            public double ReceiptATaxableIncome2 { get; private set; }
            public double ReceiptATaxRate2 { get; private set; }
            public double ReceiptATaxableIncome3 { get; private set; }
            public double ReceiptATaxRate3 { get; private set; }
            public double ReceiptATaxableIncome4 { get; private set; }
            public double ReceiptATaxRate4 { get; private set; }
            public double ReceiptATaxableIncome5 { get; private set; }
            public double ReceiptATaxRate5 { get; private set; }
            public double ReceiptATaxableIncome6 { get; private set; }
            public double ReceiptATaxRate6 { get; private set; }
            public double ReceiptATaxableIncome7 { get; private set; }
            public double ReceiptATaxRate7 { get; private set; }
            public double ReceiptATaxableIncome8 { get; private set; }
            public double ReceiptATaxRate8 { get; private set; }
            public double ReceiptATaxableIncome9 { get; private set; }
            public double ReceiptATaxRate9 { get; private set; }
            public double ReceiptATaxableIncome10 { get; private set; }
            public double ReceiptATaxRate10 { get; private set; }

            /// <summary>
            /// Position 22 starts the receipt B block, with pair N at 22+2N and 23+2N.
            /// </summary>
            public double ExemptReceiptB { get; private set; }
            public double NotImposedReceiptB { get; private set; }
            /// <summary>
            /// Position 24.
            /// </summary>
            public double ReceiptBTaxableIncome1 { get; private set; }
            public double ReceiptBTaxRate1 { get; private set; }
            public double ReceiptBTaxableIncome2 { get; private set; }
            public double ReceiptBTaxRate2 { get; private set; }
            public double ReceiptBTaxableIncome3 { get; private set; }
            public double ReceiptBTaxRate3 { get; private set; }
            public double ReceiptBTaxableIncome4 { get; private set; }
            public double ReceiptBTaxRate4 { get; private set; }
            public double ReceiptBTaxableIncome5 { get; private set; }
            public double ReceiptBTaxRate5 { get; private set; }
            public double ReceiptBTaxableIncome6 { get; private set; }
            public double ReceiptBTaxRate6 { get; private set; }
            public double ReceiptBTaxableIncome7 { get; private set; }
            public double ReceiptBTaxRate7 { get; private set; }
            public double ReceiptBTaxableIncome8 { get; private set; }
            public double ReceiptBTaxRate8 { get; private set; }
            public double ReceiptBTaxableIncome9 { get; private set; }
            public double ReceiptBTaxRate9 { get; private set; }
            public double ReceiptBTaxableIncome10 { get; private set; }
            public double ReceiptBTaxRate10 { get; private set; }

            /// <summary>
            /// Reads the tenth frame as forty-four doubles by position. A null pTrama throws
            /// NullReferenceException at Split.
            /// </summary>
            internal TenthPackageClass(string pTrama)
            {
                try
                {
                    // A trailing '\r' is tolerated by Double.Parse, and an empty piece throws
                    // FormatException.
                    string[] tenthPackage = pTrama.Split('\n');
                    // No '\n' leaves every value at 0.0. Two to forty-three pieces throw
                    // IndexOutOfRangeException.
                    if (tenthPackage.Length > 1)
                    {
                        int index = 0;
                        // Position 0.
                        ExemptReceiptA = Double.Parse(tenthPackage[index++]);
                        NotImposedReceiptA = Double.Parse(tenthPackage[index++]);
                        // Position 2.
                        ReceiptATaxableIncome1 = Double.Parse(tenthPackage[index++]);
                        ReceiptATaxRate1 = Double.Parse(tenthPackage[index++]);
                        ReceiptATaxableIncome2 = Double.Parse(tenthPackage[index++]);
                        ReceiptATaxRate2 = Double.Parse(tenthPackage[index++]);
                        ReceiptATaxableIncome3 = Double.Parse(tenthPackage[index++]);
                        ReceiptATaxRate3 = Double.Parse(tenthPackage[index++]);
                        ReceiptATaxableIncome4 = Double.Parse(tenthPackage[index++]);
                        ReceiptATaxRate4 = Double.Parse(tenthPackage[index++]);
                        ReceiptATaxableIncome5 = Double.Parse(tenthPackage[index++]);
                        ReceiptATaxRate5 = Double.Parse(tenthPackage[index++]);
                        ReceiptATaxableIncome6 = Double.Parse(tenthPackage[index++]);
                        ReceiptATaxRate6 = Double.Parse(tenthPackage[index++]);
                        ReceiptATaxableIncome7 = Double.Parse(tenthPackage[index++]);
                        ReceiptATaxRate7 = Double.Parse(tenthPackage[index++]);
                        ReceiptATaxableIncome8 = Double.Parse(tenthPackage[index++]);
                        ReceiptATaxRate8 = Double.Parse(tenthPackage[index++]);
                        ReceiptATaxableIncome9 = Double.Parse(tenthPackage[index++]);
                        ReceiptATaxRate9 = Double.Parse(tenthPackage[index++]);
                        ReceiptATaxableIncome10 = Double.Parse(tenthPackage[index++]);
                        // Position 21.
                        ReceiptATaxRate10 = Double.Parse(tenthPackage[index++]);
                        // Position 22.
                        ExemptReceiptB = Double.Parse(tenthPackage[index++]);
                        NotImposedReceiptB = Double.Parse(tenthPackage[index++]);
                        ReceiptBTaxableIncome1 = Double.Parse(tenthPackage[index++]);
                        ReceiptBTaxRate1 = Double.Parse(tenthPackage[index++]);
                        ReceiptBTaxableIncome2 = Double.Parse(tenthPackage[index++]);
                        ReceiptBTaxRate2 = Double.Parse(tenthPackage[index++]);
                        ReceiptBTaxableIncome3 = Double.Parse(tenthPackage[index++]);
                        ReceiptBTaxRate3 = Double.Parse(tenthPackage[index++]);
                        ReceiptBTaxableIncome4 = Double.Parse(tenthPackage[index++]);
                        ReceiptBTaxRate4 = Double.Parse(tenthPackage[index++]);
                        ReceiptBTaxableIncome5 = Double.Parse(tenthPackage[index++]);
                        ReceiptBTaxRate5 = Double.Parse(tenthPackage[index++]);
                        ReceiptBTaxableIncome6 = Double.Parse(tenthPackage[index++]);
                        ReceiptBTaxRate6 = Double.Parse(tenthPackage[index++]);
                        ReceiptBTaxableIncome7 = Double.Parse(tenthPackage[index++]);
                        ReceiptBTaxRate7 = Double.Parse(tenthPackage[index++]);
                        ReceiptBTaxableIncome8 = Double.Parse(tenthPackage[index++]);
                        ReceiptBTaxRate8 = Double.Parse(tenthPackage[index++]);
                        ReceiptBTaxableIncome9 = Double.Parse(tenthPackage[index++]);
                        ReceiptBTaxRate9 = Double.Parse(tenthPackage[index++]);
                        ReceiptBTaxableIncome10 = Double.Parse(tenthPackage[index++]);
                        // Position 43, the last read.
                        ReceiptBTaxRate10 = Double.Parse(tenthPackage[index++]);
                    }
                }
                catch (Exception)
                {
                    // Rethrows unchanged.
                    throw;
                }

            }
        }
        
        /// <summary>
        /// Clase para obtener la onceava trama
        /// </summary>
        public class EleventhPackageClass
        {
            /// <summary>
            /// Position 0 of the eleventh frame, opening the receipt C block.
            /// </summary>
            public double ExemptReceiptC { get; private set; }
            public double NotImposedReceiptC { get; private set; }
            /// <summary>
            /// ReceiptCTaxableIncomeN comes from position 2N and ReceiptCTaxRateN from 2N+1. For
            /// example, pair 9 is positions 18 and 19.
            /// </summary>
            public double ReceiptCTaxableIncome1 { get; private set; }
            public double ReceiptCTaxRate1 { get; private set; }
            public double ReceiptCTaxableIncome2 { get; private set; }
            public double ReceiptCTaxRate2 { get; private set; }
            public double ReceiptCTaxableIncome3 { get; private set; }
            public double ReceiptCTaxRate3 { get; private set; }
            public double ReceiptCTaxableIncome4 { get; private set; }
            public double ReceiptCTaxRate4 { get; private set; }
            public double ReceiptCTaxableIncome5 { get; private set; }
            public double ReceiptCTaxRate5 { get; private set; }
            public double ReceiptCTaxableIncome6 { get; private set; }
            public double ReceiptCTaxRate6 { get; private set; }
            public double ReceiptCTaxableIncome7 { get; private set; }
            public double ReceiptCTaxRate7 { get; private set; }
            public double ReceiptCTaxableIncome8 { get; private set; }
            public double ReceiptCTaxRate8 { get; private set; }
            public double ReceiptCTaxableIncome9 { get; private set; }
            public double ReceiptCTaxRate9 { get; private set; }
            public double ReceiptCTaxableIncome10 { get; private set; }
            public double ReceiptCTaxRate10 { get; private set; }

            /// <summary>
            /// Position 22, the first value of the second block. That block continues with the
            /// ReceiptM pairs from position 24.
            /// </summary>
            public double ExemptDebitNoteM { get; private set; }
            /// <summary>
            /// Position 23, read just before the first ReceiptM pair.
            /// </summary>
            public double NotImposedDebitNoteM { get; private set; }
            /// <summary>
            /// Position 24. ReceiptMTaxableIncomeN comes from 22+2N and ReceiptMTaxRateN from
            /// 23+2N.
            /// </summary>
            public double ReceiptMTaxableIncome1 { get; private set; }
            public double ReceiptMTaxRate1 { get; private set; }
            public double ReceiptMTaxableIncome2 { get; private set; }
            public double ReceiptMTaxRate2 { get; private set; }
            public double ReceiptMTaxableIncome3 { get; private set; }
            public double ReceiptMTaxRate3 { get; private set; }
            public double ReceiptMTaxableIncome4 { get; private set; }
            public double ReceiptMTaxRate4 { get; private set; }
            public double ReceiptMTaxableIncome5 { get; private set; }
            public double ReceiptMTaxRate5 { get; private set; }
            public double ReceiptMTaxableIncome6 { get; private set; }
            public double ReceiptMTaxRate6 { get; private set; }
            public double ReceiptMTaxableIncome7 { get; private set; }
            public double ReceiptMTaxRate7 { get; private set; }
            public double ReceiptMTaxableIncome8 { get; private set; }
            public double ReceiptMTaxRate8 { get; private set; }
            public double ReceiptMTaxableIncome9 { get; private set; }
            public double ReceiptMTaxRate9 { get; private set; }
            public double ReceiptMTaxableIncome10 { get; private set; }
            public double ReceiptMTaxRate10 { get; private set; }

            /// <summary>
            /// Reads the eleventh and last frame as forty-four doubles by position. A null pTrama
            /// throws NullReferenceException at Split.
            /// </summary>
            internal EleventhPackageClass(string pTrama)
            {
                try
                {
                    // A trailing '\r' is tolerated, and an empty piece throws FormatException.
                    string[] eleventhPackage = pTrama.Split('\n');
                    // No '\n' leaves every value at 0.0. Two to forty-three pieces throw
                    // IndexOutOfRangeException.
                    if (eleventhPackage.Length > 1)
                    {
                        int index = 0;
                        // Position 0.
                        ExemptReceiptC = Double.Parse(eleventhPackage[index++]);
                        NotImposedReceiptC = Double.Parse(eleventhPackage[index++]);
                        // Position 2.
                        ReceiptCTaxableIncome1 = Double.Parse(eleventhPackage[index++]);
                        ReceiptCTaxRate1 = Double.Parse(eleventhPackage[index++]);
                        ReceiptCTaxableIncome2 = Double.Parse(eleventhPackage[index++]);
                        ReceiptCTaxRate2 = Double.Parse(eleventhPackage[index++]);
                        ReceiptCTaxableIncome3 = Double.Parse(eleventhPackage[index++]);
                        ReceiptCTaxRate3 = Double.Parse(eleventhPackage[index++]);
                        ReceiptCTaxableIncome4 = Double.Parse(eleventhPackage[index++]);
                        ReceiptCTaxRate4 = Double.Parse(eleventhPackage[index++]);
                        ReceiptCTaxableIncome5 = Double.Parse(eleventhPackage[index++]);
                        ReceiptCTaxRate5 = Double.Parse(eleventhPackage[index++]);
                        ReceiptCTaxableIncome6 = Double.Parse(eleventhPackage[index++]);
                        ReceiptCTaxRate6 = Double.Parse(eleventhPackage[index++]);
                        ReceiptCTaxableIncome7 = Double.Parse(eleventhPackage[index++]);
                        ReceiptCTaxRate7 = Double.Parse(eleventhPackage[index++]);
                        ReceiptCTaxableIncome8 = Double.Parse(eleventhPackage[index++]);
                        ReceiptCTaxRate8 = Double.Parse(eleventhPackage[index++]);
                        ReceiptCTaxableIncome9 = Double.Parse(eleventhPackage[index++]);
                        ReceiptCTaxRate9 = Double.Parse(eleventhPackage[index++]);
                        ReceiptCTaxableIncome10 = Double.Parse(eleventhPackage[index++]);
                        // Position 21. The index now stands at 22 for the second block.
                        ReceiptCTaxRate10 = Double.Parse(eleventhPackage[index++]);
                        // Position 22 is stored in ExemptDebitNoteM of this class, which is a
                        // separate property from the one of the same name in NinthPackageClass.
                        ExemptDebitNoteM = Double.Parse(eleventhPackage[index++]);
                        NotImposedDebitNoteM = Double.Parse(eleventhPackage[index++]);
                        // Position 24.
                        ReceiptMTaxableIncome1 = Double.Parse(eleventhPackage[index++]);
                        ReceiptMTaxRate1 = Double.Parse(eleventhPackage[index++]);
                        ReceiptMTaxableIncome2 = Double.Parse(eleventhPackage[index++]);
                        ReceiptMTaxRate2 = Double.Parse(eleventhPackage[index++]);
                        ReceiptMTaxableIncome3 = Double.Parse(eleventhPackage[index++]);
                        ReceiptMTaxRate3 = Double.Parse(eleventhPackage[index++]);
                        ReceiptMTaxableIncome4 = Double.Parse(eleventhPackage[index++]);
                        ReceiptMTaxRate4 = Double.Parse(eleventhPackage[index++]);
                        ReceiptMTaxableIncome5 = Double.Parse(eleventhPackage[index++]);
                        ReceiptMTaxRate5 = Double.Parse(eleventhPackage[index++]);
                        ReceiptMTaxableIncome6 = Double.Parse(eleventhPackage[index++]);
                        ReceiptMTaxRate6 = Double.Parse(eleventhPackage[index++]);
                        ReceiptMTaxableIncome7 = Double.Parse(eleventhPackage[index++]);
                        ReceiptMTaxRate7 = Double.Parse(eleventhPackage[index++]);
                        ReceiptMTaxableIncome8 = Double.Parse(eleventhPackage[index++]);
                        ReceiptMTaxRate8 = Double.Parse(eleventhPackage[index++]);
                        ReceiptMTaxableIncome9 = Double.Parse(eleventhPackage[index++]);
                        ReceiptMTaxRate9 = Double.Parse(eleventhPackage[index++]);
                        ReceiptMTaxableIncome10 = Double.Parse(eleventhPackage[index++]);
                        // Position 43, the final read of the whole report. Pieces after it are
                        // ignored.
                        ReceiptMTaxRate10 = Double.Parse(eleventhPackage[index++]);
                    }
                }
                catch (Exception)
                {
                    // Rethrows unchanged, so ReportData's constructor receives the original
                    // exception.
                    throw;
                }

            }
        }
    }
}
