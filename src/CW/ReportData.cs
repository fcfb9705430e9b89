/*
 * Turns six newline-separated text frames into typed report sections. The ReportData constructor
 * hands each frame to its own nested section class. Each section splits its frame on '\n' and uses
 * the number of pieces to choose between a long layout, which starts with a package number, and a
 * short layout without one. It then parses the values by position into private fields, which are
 * exposed only through getters. Sections share no state, and each is built once in the ReportData
 * constructor and never changed afterwards.
 */
using System;

namespace EllaDex.IF.CW
{
    /// <summary>
    /// Holds the six parsed sections in readonly fields. They are assigned only inside the
    /// constructor, so a ReportData either has all six sections or has none of them.
    /// </summary>
    public class ReportData
    {
        //Informacion Basica
        public readonly ReportData.BasicInfoClass BasicInfo;
        //Documentos fiscales (Ventas al Consumidor Final)
        public readonly ReportData.FiscalInvoicesClass FiscalInvoices;
        //Documentos fiscales (Ventas a Credito Fiscal)
        public readonly ReportData.FiscalInvoicesFiscalCreditClass FiscalInvoicesFiscalCredit;
        //Notas de Credito (Ventas al Consumidor Final)
        public readonly ReportData.CreditNotesClass CreditNotes;
        //Notas de Credito (Ventas a Credito Fiscal)
        public readonly ReportData.CreditNotesFiscalCreditClass CreditNotesFiscalCredit;
        //Otros Acumulados
        public readonly ReportData.OtherAccumulatedClass OtherAccumulated;

        //Constructor
        internal ReportData(string trama1, string trama2, string trama3, string trama4, string trama5, string trama6)
        {
            // Any exception raised while building a section is passed on to the caller, so a
            // half-parsed ReportData is never handed back.
            try
            {
                // If any one of the six frames is null, no section is built and all six fields
                // stay null. A caller reading a property through one of them then gets a
                // NullReferenceException.
                if (trama1 != null && trama2 != null && trama3 != null && trama4 != null && trama5 != null && trama6 != null)
                {
                    // Each frame goes to one section in a fixed order: the first frame is basic
                    // info, the next four are invoices and credit notes (consumer and
                    // fiscal-credit variants), and the sixth is other accumulated totals. Swapping
                    // two arguments silently parses a frame against the wrong field layout.
                    BasicInfo = new ReportData.BasicInfoClass(trama1);
                    FiscalInvoices = new ReportData.FiscalInvoicesClass(trama2);
                    FiscalInvoicesFiscalCredit = new ReportData.FiscalInvoicesFiscalCreditClass(trama3);
                    CreditNotes = new ReportData.CreditNotesClass(trama4);
                    CreditNotesFiscalCredit = new ReportData.CreditNotesFiscalCreditClass(trama5);
                    OtherAccumulated = new ReportData.OtherAccumulatedClass(trama6);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        //Informacion Basica
        public class BasicInfoClass
        {
            /// <summary>
            /// Filled only by the long layout. In the short layout it keeps its default of 0.
            /// </summary>
            int packageNumber;
            int numberOfLastZReport;
            int numberOfReadingZReport;
            /// <summary>
            /// Built from a six-digit YYMMDD field plus a four-digit HHMM field. An all-zero date
            /// becomes DateTime.MinValue, which is also the value left when the frame is null or
            /// empty.
            /// </summary>
            DateTime zReportDate;
            int numberOfLastTransaction;
            /// <summary>
            /// Uses the same parsing as zReportDate. An all-zero date here is reset to year 1,
            /// January 1, but the parsed hour and minute are kept.
            /// </summary>
            DateTime lastTransactionDate;
            int numberOfLastNonFiscal;
            int quantityOfCancelledInvoices;
            int quantityOfSaleDocuments;
            int quantityOfNoSaleDocuments;
            int quantityOfCopiesToday;
            /// <summary>
            /// A double because the raw integer from the frame is divided by 100 before it is
            /// stored.
            /// </summary>
            double quantityOfItemsSold;
            int quantityOfCashTransactions;
            int counterOfDrawerOpenings;
            int quantityOfTechnicalInterventions;

            /// <summary>
            /// Parses the basic-info frame. Seventeen or more pieces select the long layout and
            /// fewer select the short one. A parse failure partway through leaves the fields
            /// already assigned with their parsed values and all later ones at their defaults.
            /// </summary>
            internal BasicInfoClass(string trama)
            {
                // A null or empty frame skips parsing entirely: counters stay 0,
                // quantityOfItemsSold stays 0.0 and both dates stay DateTime.MinValue.
                if (trama != null && trama.Length > 0)
                {
                    // Only ArgumentOutOfRangeException is swallowed, which covers a date or time
                    // field too short for Substring and a DateTime with an impossible month, day,
                    // hour or minute. FormatException and OverflowException from int.Parse, and
                    // IndexOutOfRangeException from reading past the array, propagate up through
                    // the ReportData constructor.
                    try
                    {
                        // A trailing '\n' produces one extra empty piece, which counts toward the
                        // layout threshold below. For example, "a\nb\n" splits into three pieces.
                        string[] strsTemp = trama.Split('\n');
                        // More than 16 pieces means at least 17, exactly the indexes 0 to 16 read
                        // by the long layout. Anything shorter takes the short layout, which reads
                        // indexes 0 to 14 and so needs at least 15 pieces.
                        if (strsTemp.Length > 16)
                        {
                            // Long layout order: 0 is the package number, 1 the last Z report, 2
                            // the reading Z report, 3 and 4 the Z report date and time, 5 the last
                            // transaction number, 6 and 7 its date and time, and 8 to 16 the
                            // counters.
                            packageNumber = int.Parse(strsTemp[0]);
                            numberOfLastZReport = int.Parse(strsTemp[1]);
                            numberOfReadingZReport = int.Parse(strsTemp[2]);
                            // The date field is read as three two-digit pairs, with the year
                            // offset by 2000. For example, a leading pair 15 becomes year 2015,
                            // and the next pairs 03 and 09 give month 3 and day 9. A field shorter
                            // than six characters makes Substring throw
                            // ArgumentOutOfRangeException.
                            int year = int.Parse(strsTemp[3].Substring(0, 2)) + 2000;
                            int month = int.Parse(strsTemp[3].Substring(2, 2));
                            int day = int.Parse(strsTemp[3].Substring(4, 2));
                            // Only the first four characters of the time field are used, as hour
                            // then minute. For example, "1430" gives 14:30, and any seconds digits
                            // after them are ignored.
                            int hour = int.Parse(strsTemp[4].Substring(0, 2));
                            int min = int.Parse(strsTemp[4].Substring(2, 2));
                            // The check matches the date field "000000": pair 00 plus 2000 gives
                            // year 2000, with month 0 and day 0. The date and time are reset to
                            // DateTime.MinValue because DateTime rejects month 0. A date with only
                            // one of month or day at zero is not reset, so it throws and is
                            // caught.
                            if (month == 0 && day == 0 && year == 2000)
                            {
                                month = 1;
                                day = 1;
                                year = 1;
                                hour = 0;
                                min = 0;
                            }
                            // The DateTime constructor throws ArgumentOutOfRangeException for
                            // values such as month 13 or hour 25. The catch below swallows it,
                            // leaving the transaction fields and counters at 0.
                            zReportDate = new DateTime(year, month, day, hour, min, 0);
                            numberOfLastTransaction = int.Parse(strsTemp[5]);
                            year = int.Parse(strsTemp[6].Substring(0, 2)) + 2000;
                            month = int.Parse(strsTemp[6].Substring(2, 2));
                            day = int.Parse(strsTemp[6].Substring(4, 2));
                            hour = int.Parse(strsTemp[7].Substring(0, 2));
                            min = int.Parse(strsTemp[7].Substring(2, 2));
                            // Unlike the Z report date, hour and minute are not reset here. For
                            // example, "000000" with "0915" yields year 1, January 1 at 09:15
                            // rather than DateTime.MinValue.
                            if (month == 0 && day == 0 && year == 2000)
                            {
                                month = 1;
                                day = 1;
                                year = 1;
                            }
                            lastTransactionDate = new DateTime(year, month, day, hour, min, 0);
                            numberOfLastNonFiscal = int.Parse(strsTemp[8]);
                            quantityOfCancelledInvoices = int.Parse(strsTemp[9]);
                            quantityOfSaleDocuments = int.Parse(strsTemp[10]);
                            quantityOfNoSaleDocuments = int.Parse(strsTemp[11]);
                            quantityOfCopiesToday = int.Parse(strsTemp[12]);
                            // The raw value is an integer count scaled by 100: "1250" becomes
                            // 12.5. Because int.Parse runs first, a raw value above int.MaxValue
                            // throws OverflowException, which is not caught.
                            quantityOfItemsSold = int.Parse(strsTemp[13]) / 100.0;
                            quantityOfCashTransactions = int.Parse(strsTemp[14]);
                            counterOfDrawerOpenings = int.Parse(strsTemp[15]);
                            quantityOfTechnicalInterventions = int.Parse(strsTemp[16]);
                        }
                        else
                        {
                            // The short layout has no package number and a single Z report number.
                            // Index 0 therefore feeds both numberOfReadingZReport and
                            // numberOfLastZReport, and every later field sits two positions
                            // earlier than in the long layout. For example, the date moves from
                            // index 3 to index 1, and the last counter from index 16 to index 14.
                            numberOfReadingZReport = int.Parse(strsTemp[0]);
                            numberOfLastZReport = int.Parse(strsTemp[0]);
                            // Same YYMMDD parsing as in the long layout, read from index 1 instead
                            // of index 3.
                            int year = int.Parse(strsTemp[1].Substring(0, 2)) + 2000;
                            int month = int.Parse(strsTemp[1].Substring(2, 2));
                            int day = int.Parse(strsTemp[1].Substring(4, 2));
                            int hour = int.Parse(strsTemp[2].Substring(0, 2));
                            int min = int.Parse(strsTemp[2].Substring(2, 2));
                            // Same all-zero reset as in the long layout: the Z report date becomes
                            // DateTime.MinValue, including hour and minute.
                            if (month == 0 && day == 0 && year == 2000)
                            {
                                month = 1;
                                day = 1;
                                year = 1;
                                hour = 0;
                                min = 0;
                            }
                            zReportDate = new DateTime(year, month, day, hour, min, 0);
                            numberOfLastTransaction = int.Parse(strsTemp[3]);
                            year = int.Parse(strsTemp[4].Substring(0, 2)) + 2000;
                            month = int.Parse(strsTemp[4].Substring(2, 2));
                            day = int.Parse(strsTemp[4].Substring(4, 2));
                            hour = int.Parse(strsTemp[5].Substring(0, 2));
                            min = int.Parse(strsTemp[5].Substring(2, 2));
                            // As in the long layout, the transaction date's reset keeps the parsed
                            // hour and minute.
                            if (month == 0 && day == 0 && year == 2000)
                            {
                                month = 1;
                                day = 1;
                                year = 1;
                            }
                            lastTransactionDate = new DateTime(year, month, day, hour, min, 0);
                            numberOfLastNonFiscal = int.Parse(strsTemp[6]);
                            quantityOfCancelledInvoices = int.Parse(strsTemp[7]);
                            quantityOfSaleDocuments = int.Parse(strsTemp[8]);
                            quantityOfNoSaleDocuments = int.Parse(strsTemp[9]);
                            quantityOfCopiesToday = int.Parse(strsTemp[10]);
                            // Same scaling by 100 as in the long layout, read from index 11
                            // instead of index 13.
                            quantityOfItemsSold = int.Parse(strsTemp[11]) / 100.0;
                            quantityOfCashTransactions = int.Parse(strsTemp[12]);
                            counterOfDrawerOpenings = int.Parse(strsTemp[13]);
                            // Index 14 is the last one read. A short frame of 15 pieces fills
                            // every field, a 16th piece is ignored, and fewer than 15 pieces
                            // throws an uncaught IndexOutOfRangeException.
                            quantityOfTechnicalInterventions = int.Parse(strsTemp[14]);
                        }

                    }
                    catch (ArgumentOutOfRangeException) { }

                }
            }

            /// <summary>
            /// 0 whenever the frame used the short layout, so 0 cannot tell a short frame apart
            /// from a long frame carrying package number 0.
            /// </summary>
            public int PackageNumber
            {
                get { return packageNumber; }
            }
            /// <summary>
            /// Read from index 2 in the long layout and index 0 in the short layout.
            /// </summary>
            public int NumberOfReadingZReport
            {
                get { return numberOfReadingZReport; }
            }
            /// <summary>
            /// DateTime.MinValue when the frame carried an all-zero date, when the frame was null
            /// or empty, or when parsing stopped before this field.
            /// </summary>
            public DateTime ZReportDate
            {
                get { return zReportDate; }
            }
            public int NumberOfLastTransaction
            {
                get { return numberOfLastTransaction; }
            }
            /// <summary>
            /// For an all-zero date this holds year 1, January 1 with the frame's hour and minute,
            /// so comparing it with DateTime.MinValue only matches when the time was also 0000.
            /// </summary>
            public DateTime LastTransactionDate
            {
                get { return lastTransactionDate; }
            }
            public int NumberOfLastNonFiscal
            {
                get { return numberOfLastNonFiscal; }
            }
            public int QuantityOfCancelledInvoices
            {
                get { return quantityOfCancelledInvoices; }
            }
            public int QuantityOfSaleDocuments
            {
                get { return quantityOfSaleDocuments; }
            }
            public int QuantityOfNoSaleDocuments
            {
                get { return quantityOfNoSaleDocuments; }
            }
            public int QuantityOfCopiesToday
            {
                get { return quantityOfCopiesToday; }
            }

            public int QuantityOfTechnicalInterventions
            {
                get { return quantityOfTechnicalInterventions; }
            }
            /// <summary>
            /// Already divided by 100 during parsing, so callers must not scale it again.
            /// </summary>
            public double QuantityOfItemsSold
            {
                get { return quantityOfItemsSold; }
            }
            public int QuantityOfCashTransactions
            {
                get { return quantityOfCashTransactions; }
            }
            public int CounterOfDrawerOpenings
            {
                get { return counterOfDrawerOpenings; }
            }

        }

        //Documentos fiscales (Ventas al Consumidor Final)
        public class FiscalInvoicesClass
        {
            #region Variables a nivel de clase
            /// <summary>
            /// Set only by the long layout; the short layout leaves it at 0.
            /// </summary>
            private Int32 packageNumber;
            private Int32 numberOfLastZReport; 
            private Int32 zReportReadingNumber;
            private double totalInvoice;
            private double tax1Invoice;
            private double tax2Invoice;
            private double tax3Invoice;
            private double tax4Invoice;
            private double tax5Invoice;
            private double tax6Invoice;
            private double tax7Invoice;
            private double tax8Invoice;
            private double tax9Invoice;
            private double tax10Invoice;
            private double totalAccumulatedInvoices;
            #endregion

            #region Constructor
            /// <summary>
            /// Parses the consumer-sale invoice frame. The long layout has 14 values: package
            /// number, reading number, total, ten tax amounts and an accumulated total. The short
            /// layout drops the package number and has 13 values.
            /// </summary>
            internal FiscalInvoicesClass(string pTrama)
            {
                // A null or empty frame leaves every field at 0.
                if (pTrama != null && pTrama.Length > 0)
                {
                    // Only ArgumentOutOfRangeException is swallowed, keeping whatever was assigned
                    // before it. FormatException or OverflowException from Int32.Parse, and
                    // IndexOutOfRangeException from a frame with too few pieces, propagate to the
                    // ReportData constructor.
                    try
                    {
                        string[] strsTemp;
                        strsTemp = pTrama.Split('\n');

                        // More than 13 pieces means at least 14, matching the indexes 0 to 13 read
                        // below. With 13 pieces or fewer, the short layout reads indexes 0 to 12,
                        // so fewer than 13 pieces throws when it runs off the array.
                        if (strsTemp.Length > 13)
                        {
                            int i = 0;
                            packageNumber = Int32.Parse(strsTemp[i++]);
                            zReportReadingNumber = Int32.Parse(strsTemp[i++]);
                            totalInvoice = Utilities.ToDouble(strsTemp[i++]);
                            tax1Invoice = Utilities.ToDouble(strsTemp[i++]);
                            tax2Invoice = Utilities.ToDouble(strsTemp[i++]);
                            tax3Invoice = Utilities.ToDouble(strsTemp[i++]);
                            tax4Invoice = Utilities.ToDouble(strsTemp[i++]);
                            tax5Invoice = Utilities.ToDouble(strsTemp[i++]);
                            tax6Invoice = Utilities.ToDouble(strsTemp[i++]);
                            tax7Invoice = Utilities.ToDouble(strsTemp[i++]);
                            tax8Invoice = Utilities.ToDouble(strsTemp[i++]);
                            tax9Invoice = Utilities.ToDouble(strsTemp[i++]);
                            tax10Invoice = Utilities.ToDouble(strsTemp[i++]);
                            // Index 13, the last value in the long layout. Any pieces after it are
                            // ignored.
                            totalAccumulatedInvoices = Utilities.ToDouble(strsTemp[i++]);
                        }
                        else
                        {
                            int i = 0;


                            // Same field order as the long layout without the leading package
                            // number. The reading number comes from index 0 and the accumulated
                            // total from index 12.
                            zReportReadingNumber = Int32.Parse(strsTemp[i++]);
                            totalInvoice = Utilities.ToDouble(strsTemp[i++]);
                            tax1Invoice = Utilities.ToDouble(strsTemp[i++]);
                            tax2Invoice = Utilities.ToDouble(strsTemp[i++]);
                            tax3Invoice = Utilities.ToDouble(strsTemp[i++]);
                            tax4Invoice = Utilities.ToDouble(strsTemp[i++]);
                            tax5Invoice = Utilities.ToDouble(strsTemp[i++]);
                            tax6Invoice = Utilities.ToDouble(strsTemp[i++]);
                            tax7Invoice = Utilities.ToDouble(strsTemp[i++]);
                            tax8Invoice = Utilities.ToDouble(strsTemp[i++]);
                            tax9Invoice = Utilities.ToDouble(strsTemp[i++]);
                            tax10Invoice = Utilities.ToDouble(strsTemp[i++]);
                            totalAccumulatedInvoices = Utilities.ToDouble(strsTemp[i++]);
                        }
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                    }
                }
            }
            #endregion

            #region Propiedades
            /// <summary>
            /// 0 for short-layout frames and for null or empty input.
            /// </summary>
            public Int32 PackageNumber
            {
                get { return packageNumber; }
            }
            /// <summary>
            /// Index 1 in the long layout, index 0 in the short layout.
            /// </summary>
            public Int32 ZReportReadingNumber
            {
                get { return zReportReadingNumber; }
            }
            public double TotalInvoice
            {
                get { return totalInvoice; }
            }
            public double Tax1Invoice
            {
                get { return tax1Invoice; }
            }
            public double Tax2Invoice
            {
                get { return tax2Invoice; }
            }
            public double Tax3Invoice
            {
                get { return tax3Invoice; }
            }
            public double Tax4Invoice
            {
                get { return tax4Invoice; }
            }
            public double Tax5Invoice
            {
                get { return tax5Invoice; }
            }
            public double Tax6Invoice
            {
                get { return tax6Invoice; }
            }
            public double Tax7Invoice
            {
                get { return tax7Invoice; }
            }
            public double Tax8Invoice
            {
                get { return tax8Invoice; }
            }
            public double Tax9Invoice
            {
                get { return tax9Invoice; }
            }
            public double Tax10Invoice
            {
                get { return tax10Invoice; }
            }
            /// <summary>
            /// Index 13 in the long layout, index 12 in the short layout.
            /// </summary>
            public double TotalAccumulatedInvoices
            {
                get { return totalAccumulatedInvoices; }
            }
            #endregion
        }

        //Documentos fiscales (Ventas a Credito Fiscal)
        public class FiscalInvoicesFiscalCreditClass
        {
            #region Variables a nivel de clase
            /// <summary>
            /// Set only by the long layout; the short layout leaves it at 0.
            /// </summary>
            private Int32 packageNumber;
            private Int32 numberOfLastZReport;
            private Int32 zReportReadingNumber;
            private double totalInvoiceFiscalValue;
            private double tax1InvoiceFiscalValue;
            private double tax2InvoiceFiscalValue;
            private double tax3InvoiceFiscalValue;
            private double tax4InvoiceFiscalValue;
            private double tax5InvoiceFiscalValue;
            private double tax6InvoiceFiscalValue;
            private double tax7InvoiceFiscalValue;
            private double tax8InvoiceFiscalValue;
            private double tax9InvoiceFiscalValue;
            private double tax10InvoiceFiscalValue;
            private double totalAccumulatedInvoicesFiscalCredit;
            #endregion

            #region Constructor
            /// <summary>
            /// Parses the fiscal-credit invoice frame with the same 14-value long layout and
            /// 13-value short layout as FiscalInvoicesClass, including the same threshold and catch
            /// behaviour.
            /// </summary>
            internal FiscalInvoicesFiscalCreditClass(string pTrama)
            {
                // Only the empty string is skipped here. Null is not tested; ReportData never
                // passes null.
                if (pTrama != string.Empty)
                {
                    // As in the consumer-sale section, only ArgumentOutOfRangeException is
                    // swallowed. Parse failures and reads past the end of the array reach the
                    // ReportData constructor.
                    try
                    {
                        string[] strsTemp = pTrama.Split('\n');

                        // At least 14 pieces select the long layout, with the package number at
                        // index 0. Otherwise at least 13 pieces are needed for the short layout.
                        if (strsTemp.Length > 13)
                        {
                            int i = 0;
                            // The index advances per read, so the positions follow the order of
                            // the assignments below: package number, reading number, total, ten
                            // tax amounts, accumulated total.
                            packageNumber = Int32.Parse(strsTemp[i++]);
                            zReportReadingNumber = Int32.Parse(strsTemp[i++]);
                            totalInvoiceFiscalValue = Utilities.ToDouble(strsTemp[i++]);
                            tax1InvoiceFiscalValue = Utilities.ToDouble(strsTemp[i++]);
                            tax2InvoiceFiscalValue = Utilities.ToDouble(strsTemp[i++]);
                            tax3InvoiceFiscalValue = Utilities.ToDouble(strsTemp[i++]);
                            tax4InvoiceFiscalValue = Utilities.ToDouble(strsTemp[i++]);
                            tax5InvoiceFiscalValue = Utilities.ToDouble(strsTemp[i++]);
                            tax6InvoiceFiscalValue = Utilities.ToDouble(strsTemp[i++]);
                            tax7InvoiceFiscalValue = Utilities.ToDouble(strsTemp[i++]);
                            tax8InvoiceFiscalValue = Utilities.ToDouble(strsTemp[i++]);
                            tax9InvoiceFiscalValue = Utilities.ToDouble(strsTemp[i++]);
                            tax10InvoiceFiscalValue = Utilities.ToDouble(strsTemp[i++]);
                            totalAccumulatedInvoicesFiscalCredit = Utilities.ToDouble(strsTemp[i++]);
                        }
                        else
                        {
                            int i = 0;

                            // Short layout: the reading number is at index 0 and every amount sits
                            // one position earlier than in the long layout, ending with the
                            // accumulated total at index 12.
                            zReportReadingNumber = Int32.Parse(strsTemp[i++]);
                            totalInvoiceFiscalValue = Utilities.ToDouble(strsTemp[i++]);
                            tax1InvoiceFiscalValue = Utilities.ToDouble(strsTemp[i++]);
                            tax2InvoiceFiscalValue = Utilities.ToDouble(strsTemp[i++]);
                            tax3InvoiceFiscalValue = Utilities.ToDouble(strsTemp[i++]);
                            tax4InvoiceFiscalValue = Utilities.ToDouble(strsTemp[i++]);
                            tax5InvoiceFiscalValue = Utilities.ToDouble(strsTemp[i++]);
                            tax6InvoiceFiscalValue = Utilities.ToDouble(strsTemp[i++]);
                            tax7InvoiceFiscalValue = Utilities.ToDouble(strsTemp[i++]);
                            tax8InvoiceFiscalValue = Utilities.ToDouble(strsTemp[i++]);
                            tax9InvoiceFiscalValue = Utilities.ToDouble(strsTemp[i++]);
                            tax10InvoiceFiscalValue = Utilities.ToDouble(strsTemp[i++]);
                            totalAccumulatedInvoicesFiscalCredit = Utilities.ToDouble(strsTemp[i++]);
                        }

                    }
                    catch (ArgumentOutOfRangeException)
                    {

                    }
                }
            }
            #endregion

            #region Propiedades
            /// <summary>
            /// 0 for short-layout frames and for empty input.
            /// </summary>
            public Int32 PackageNumber
            {
                get { return packageNumber; }
            }
            public Int32 ZReportReadingNumber
            {
                get { return zReportReadingNumber; }
            }
            //Total de ventas a credito fiscal sin descuentos ITBIS
            public double TotalInvoiceFiscalValue
            {
                get { return totalInvoiceFiscalValue; }
            }
            //Total por ITBIS1 de Ventas a Credito Fiscal
            public double Tax1InvoiceFiscalValue
            {
                get { return tax1InvoiceFiscalValue; }
            }
            //Total por ITBIS2 de Ventas a Credito Fiscal
            public double Tax2InvoiceFiscalValue
            {
                get { return tax2InvoiceFiscalValue; }
            }
            //Total por ITBIS3 de Ventas a Credito Fiscal
            public double Tax3InvoiceFiscalValue
            {
                get { return tax3InvoiceFiscalValue; }
            }
            //Total por ITBIS4 de Ventas a Credito Fiscal
            public double Tax4InvoiceFiscalValue
            {
                get { return tax4InvoiceFiscalValue; }
            }
            //Total por ITBIS5 de Ventas a Credito Fiscal
            public double Tax5InvoiceFiscalValue
            {
                get { return tax5InvoiceFiscalValue; }
            }
            //Total por ITBIS6 de Ventas a Credito Fiscal
            public double Tax6InvoiceFiscalValue
            {
                get { return tax6InvoiceFiscalValue; }
            }
            //Total por ITBIS7 de Ventas a Credito Fiscal
            public double Tax7InvoiceFiscalValue
            {
                get { return tax7InvoiceFiscalValue; }
            }
            //Total por ITBIS8 de Ventas a Credito Fiscal
            public double Tax8InvoiceFiscalValue
            {
                get { return tax8InvoiceFiscalValue; }
            }
            //Total por ITBIS9 de Ventas a Credito Fiscal
            public double Tax9InvoiceFiscalValue
            {
                get { return tax9InvoiceFiscalValue; }
            }
            //Total por ITBIS10 de Ventas a Credito Fiscal
            public double Tax10InvoiceFiscalValue
            {
                get { return tax10InvoiceFiscalValue; }
            }
            /// <summary>
            /// Index 13 in the long layout, index 12 in the short layout.
            /// </summary>
            public double TotalAccumulatedInvoiceFiscalValue
            {
                get { return totalAccumulatedInvoicesFiscalCredit; }
            }
            #endregion
        }

        //Notas de Credito (Ventas al Consumidor Final)
        public class CreditNotesClass
        {
            #region Variables a nivel de clase
            /// <summary>
            /// Set only by the long layout; the short layout leaves it at 0.
            /// </summary>
            private Int32 packageNumber;
            private Int32 numberOfLastZReport;
            private Int32 zReportReadingNumber;
            private double totalCreditNote;
            private double tax1CreditNote;
            private double tax2CreditNote;
            private double tax3CreditNote;
            private double tax4CreditNote;
            private double tax5CreditNote;
            private double tax6CreditNote;
            private double tax7CreditNote;
            private double tax8CreditNote;
            private double tax9CreditNote;
            private double tax10CreditNote;
            private double totalAcumulatesCreditNotes;
            #endregion

            #region Constructor
            /// <summary>
            /// Parses the consumer-sale credit note frame with the same positional layouts as the
            /// invoice sections: 14 values with a package number, or 13 without it.
            /// </summary>
            internal CreditNotesClass(string trama)
            {
                // A null or empty frame leaves every field at 0.
                if (trama != null && trama.Length > 0)
                {
                    // Only ArgumentOutOfRangeException is swallowed. Format, overflow and
                    // index-out-of-range failures propagate to the ReportData constructor.
                    try
                    {
                        string[] strsTemp;
                        strsTemp = trama.Split('\n');

                        // At least 14 pieces select the long layout. Otherwise the short layout
                        // reads indexes 0 to 12, needing at least 13 pieces.
                        if (strsTemp.Length > 13)
                        {
                            int i = 0;
                            // Positions follow the assignment order below, with the index
                            // advancing once per field.
                            packageNumber = Int32.Parse(strsTemp[i++]);
                            zReportReadingNumber = Int32.Parse(strsTemp[i++]);
                            totalCreditNote = Utilities.ToDouble(strsTemp[i++]);
                            tax1CreditNote = Utilities.ToDouble(strsTemp[i++]);
                            tax2CreditNote = Utilities.ToDouble(strsTemp[i++]);
                            tax3CreditNote = Utilities.ToDouble(strsTemp[i++]);
                            tax4CreditNote = Utilities.ToDouble(strsTemp[i++]);
                            tax5CreditNote = Utilities.ToDouble(strsTemp[i++]);
                            tax6CreditNote = Utilities.ToDouble(strsTemp[i++]);
                            tax7CreditNote = Utilities.ToDouble(strsTemp[i++]);
                            tax8CreditNote = Utilities.ToDouble(strsTemp[i++]);
                            tax9CreditNote = Utilities.ToDouble(strsTemp[i++]);
                            tax10CreditNote = Utilities.ToDouble(strsTemp[i++]);
                            totalAcumulatesCreditNotes = Utilities.ToDouble(strsTemp[i++]);
                        }
                        else
                        {
                            int i = 0;

                            // Short layout: every field sits one index earlier because the package
                            // number is absent.
                            zReportReadingNumber = Int32.Parse(strsTemp[i++]);
                            totalCreditNote = Utilities.ToDouble(strsTemp[i++]);
                            tax1CreditNote = Utilities.ToDouble(strsTemp[i++]);
                            tax2CreditNote = Utilities.ToDouble(strsTemp[i++]);
                            tax3CreditNote = Utilities.ToDouble(strsTemp[i++]);
                            tax4CreditNote = Utilities.ToDouble(strsTemp[i++]);
                            tax5CreditNote = Utilities.ToDouble(strsTemp[i++]);
                            tax6CreditNote = Utilities.ToDouble(strsTemp[i++]);
                            tax7CreditNote = Utilities.ToDouble(strsTemp[i++]);
                            tax8CreditNote = Utilities.ToDouble(strsTemp[i++]);
                            tax9CreditNote = Utilities.ToDouble(strsTemp[i++]);
                            tax10CreditNote = Utilities.ToDouble(strsTemp[i++]);
                            totalAcumulatesCreditNotes = Utilities.ToDouble(strsTemp[i++]);
                        }
                    }
                    catch (ArgumentOutOfRangeException)
                    { }
                }
            }
            #endregion

            #region Propiedades
            /// <summary>
            /// 0 for short-layout frames and for null or empty input.
            /// </summary>
            public Int32 PackageNumber
            {
                get { return packageNumber; }
            }
            public Int32 ZReportReadingNumber
            {
                get { return zReportReadingNumber; }
            }
            public double TotalCreditNote
            {
                get { return totalCreditNote; }
            }
            public double Tax1CreditNote
            {
                get { return tax1CreditNote; }
            }
            public double Tax2CreditNote
            {
                get { return tax2CreditNote; }
            }
            public double Tax3CreditNote
            {
                get { return tax3CreditNote; }
            }
            public double Tax4CreditNote
            {
                get { return tax4CreditNote; }
            }
            public double Tax5CreditNote
            {
                get { return tax5CreditNote; }
            }
            public double Tax6CreditNote
            {
                get { return tax6CreditNote; }
            }
            public double Tax7CreditNote
            {
                get { return tax7CreditNote; }
            }
            public double Tax8CreditNote
            {
                get { return tax8CreditNote; }
            }
            public double Tax9CreditNote
            {
                get { return tax9CreditNote; }
            }
            public double Tax10CreditNote
            {
                get { return tax10CreditNote; }
            }
            /// <summary>
            /// Index 13 in the long layout, index 12 in the short layout.
            /// </summary>
            public double TotalAcumulatesCreditNotes
            {
                get { return totalAcumulatesCreditNotes; }
            }
            #endregion
        }

        //Notas de Credito (Ventas a Credito Fiscal)
        public class CreditNotesFiscalCreditClass
        {
            #region Variables a nivel de clase
            /// <summary>
            /// Set only by the long layout; the short layout leaves it at 0.
            /// </summary>
            private Int32 packageNumber;
            private Int32 numberOfLastZReport;
            private Int32 zReportReadingNumber;
            private double totalCreditNoteFiscalValue;
            private double tax1CreditNoteFiscalValue;
            private double tax2CreditNoteFiscalValue;
            private double tax3CreditNoteFiscalValue;
            private double tax4CreditNoteFiscalValue;
            private double tax5CreditNoteFiscalValue;
            private double tax6CreditNoteFiscalValue;
            private double tax7CreditNoteFiscalValue;
            private double tax8CreditNoteFiscalValue;
            private double tax9CreditNoteFiscalValue;
            private double tax10CreditNoteFiscalValue;
            private double totalAcumulatesCreditNotesFiscalCredit;
            #endregion

            #region Constructor
            /// <summary>
            /// Parses the fiscal-credit credit note frame with the same 14-value and 13-value
            /// layouts as the other document sections. Unlike them, it swallows no exception at
            /// all.
            /// </summary>
            internal CreditNotesFiscalCreditClass(string pTrama)
            {
                // Every exception is rethrown, so any parse or index failure here makes the whole
                // ReportData construction fail.
                try
                {
                    // Only null is skipped. An empty frame splits into one empty piece, takes the
                    // short layout and makes Int32.Parse throw FormatException. Because the
                    // ReportData constructor passes any non-null frame, an empty fifth frame makes
                    // that constructor throw.
                    if (pTrama != null)
                    {
                        string[] strsTemp;
                        strsTemp = pTrama.Split('\n');

                        // At least 14 pieces select the long layout. Otherwise the short layout
                        // needs at least 13 pieces, and fewer throws IndexOutOfRangeException.
                        if (strsTemp.Length > 13)
                        {
                            int i = 0;
                            // Positions follow the assignment order below, with the package number
                            // at index 0 and the accumulated total at index 13.
                            packageNumber = Int32.Parse(strsTemp[i++]);
                            zReportReadingNumber = Int32.Parse(strsTemp[i++]);
                            totalCreditNoteFiscalValue = Utilities.ToDouble(strsTemp[i++]);
                            tax1CreditNoteFiscalValue = Utilities.ToDouble(strsTemp[i++]);
                            tax2CreditNoteFiscalValue = Utilities.ToDouble(strsTemp[i++]);
                            tax3CreditNoteFiscalValue = Utilities.ToDouble(strsTemp[i++]);
                            tax4CreditNoteFiscalValue = Utilities.ToDouble(strsTemp[i++]);
                            tax5CreditNoteFiscalValue = Utilities.ToDouble(strsTemp[i++]);
                            tax6CreditNoteFiscalValue = Utilities.ToDouble(strsTemp[i++]);
                            tax7CreditNoteFiscalValue = Utilities.ToDouble(strsTemp[i++]);
                            tax8CreditNoteFiscalValue = Utilities.ToDouble(strsTemp[i++]);
                            tax9CreditNoteFiscalValue = Utilities.ToDouble(strsTemp[i++]);
                            tax10CreditNoteFiscalValue = Utilities.ToDouble(strsTemp[i++]);
                            totalAcumulatesCreditNotesFiscalCredit = Utilities.ToDouble(strsTemp[i++]);
                        }
                        else
                        {
                            int i = 0;


                            // Short layout: the reading number is at index 0 and the accumulated
                            // total at index 12.
                            zReportReadingNumber = Int32.Parse(strsTemp[i++]);
                            totalCreditNoteFiscalValue = Utilities.ToDouble(strsTemp[i++]);
                            tax1CreditNoteFiscalValue = Utilities.ToDouble(strsTemp[i++]);
                            tax2CreditNoteFiscalValue = Utilities.ToDouble(strsTemp[i++]);
                            tax3CreditNoteFiscalValue = Utilities.ToDouble(strsTemp[i++]);
                            tax4CreditNoteFiscalValue = Utilities.ToDouble(strsTemp[i++]);
                            tax5CreditNoteFiscalValue = Utilities.ToDouble(strsTemp[i++]);
                            tax6CreditNoteFiscalValue = Utilities.ToDouble(strsTemp[i++]);
                            tax7CreditNoteFiscalValue = Utilities.ToDouble(strsTemp[i++]);
                            tax8CreditNoteFiscalValue = Utilities.ToDouble(strsTemp[i++]);
                            tax9CreditNoteFiscalValue = Utilities.ToDouble(strsTemp[i++]);
                            tax10CreditNoteFiscalValue = Utilities.ToDouble(strsTemp[i++]);
                            totalAcumulatesCreditNotesFiscalCredit = Utilities.ToDouble(strsTemp[i++]);
                        }
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
            #endregion

            #region Propiedades
            /// <summary>
            /// 0 for short-layout frames, and also for a null frame, which skips parsing.
            /// </summary>
            public Int32 PackageNumber
            {
                get { return packageNumber; }
            }
            public Int32 ZReportReadingNumber
            {
                get { return zReportReadingNumber; }
            }
            public double TotalCreditNoteFiscalValue
            {
                get { return totalCreditNoteFiscalValue; }
            }
            public double Tax1CreditNoteFiscalValue
            {
                get { return tax1CreditNoteFiscalValue; }
            }
            public double Tax2CreditNoteFiscalValue
            {
                get { return tax2CreditNoteFiscalValue; }
            }
            public double Tax3CreditNoteFiscalValue
            {
                get { return tax3CreditNoteFiscalValue; }
            }
            public double Tax4CreditNoteFiscalValue
            {
                get { return tax4CreditNoteFiscalValue; }
            }
            public double Tax5CreditNoteFiscalValue
            {
                get { return tax5CreditNoteFiscalValue; }
            }
            public double Tax6CreditNoteFiscalValue
            {
                get { return tax6CreditNoteFiscalValue; }
            }
            public double Tax7CreditNoteFiscalValue
            {
                get { return tax7CreditNoteFiscalValue; }
            }
            public double Tax8CreditNoteFiscalValue
            {
                get { return tax8CreditNoteFiscalValue; }
            }
            public double Tax9CreditNoteFiscalValue
            {
                get { return tax9CreditNoteFiscalValue; }
            }
            public double Tax10CreditNoteFiscalValue
            {
                get { return tax10CreditNoteFiscalValue; }
            }
            /// <summary>
            /// Index 13 in the long layout, index 12 in the short layout.
            /// </summary>
            public double TotalAcumulatesCreditNotesFiscalCredit
            {
                get { return totalAcumulatesCreditNotesFiscalCredit; }
            }
            #endregion
        }
        
        //Otros Acumulados
        public class OtherAccumulatedClass
        {
            
                /// <summary>
                /// Set only by the long layout; the short layout leaves it at 0.
                /// </summary>
                int packageNumber;
                /// <summary>
                /// Read from index 1 in the long layout and index 0 in the short layout.
                /// </summary>
                int numberOfCurrentZReport;
                double _ITBISInvoiceExoneration;
                double _ITBISCreditNoteExoneration;
                double _CancelledDocuments;
                double _ItemsReturns;
                double _ItemsDiscounts;
                double _ItemsSurcharges;
                double _SubTotalDiscounts;
                double _SubTotalSurcharges;
                /// <summary>
                /// The ten payment totals sit in consecutive positions: indexes 10 to 19 in the
                /// long layout and 9 to 18 in the short layout.
                /// </summary>
                double _TotalMeanOfPayment1;
                double _TotalMeanOfPayment2;
                double _TotalMeanOfPayment3;
                double _TotalMeanOfPayment4;
                double _TotalMeanOfPayment5;
                double _TotalMeanOfPayment6;
                double _TotalMeanOfPayment7;
                double _TotalMeanOfPayment8;
                double _TotalMeanOfPayment9;
                double _TotalMeanOfPayment10;
                /// <summary>
                /// The last value in both layouts: index 20 in the long layout and index 19 in the
                /// short layout.
                /// </summary>
                double _TotalDonations;
        /// <summary>
        /// Parses the other-accumulated frame. The long layout has 21 values: package number, Z
        /// report number, two exoneration amounts, six adjustment totals, ten payment totals and
        /// donations. The short layout drops the package number and has 20 values.
        /// </summary>
        internal OtherAccumulatedClass(string trama)
        {

            // A null or empty frame leaves every field at 0.
            if (trama != null && trama.Length > 0)
            {
                // Only ArgumentOutOfRangeException is swallowed, keeping the fields already
                // assigned. Format, overflow and index-out-of-range failures propagate to the
                // ReportData constructor.
                try
                {

                    string[] strsTemp;
                    strsTemp = trama.Split('\n');

                    // More than 20 pieces means at least 21, exactly the indexes 0 to 20 read
                    // below. Otherwise the short layout reads indexes 0 to 19 and needs at least
                    // 20 pieces. A trailing '\n' adds an empty piece that counts toward this
                    // threshold.
                    if (strsTemp.Length > 20)
                    {
                        int i = 0;
                        // The index advances once per field, so the order of these assignments is
                        // the frame's field order. Moving one line shifts the meaning of every
                        // later value.
                        packageNumber = int.Parse(strsTemp[i++]);
                        numberOfCurrentZReport = int.Parse(strsTemp[i++]);
                        _ITBISInvoiceExoneration = Utilities.ToDouble(strsTemp[i++]);
                        _ITBISCreditNoteExoneration = Utilities.ToDouble(strsTemp[i++]);
                        _CancelledDocuments = Utilities.ToDouble(strsTemp[i++]);
                        _ItemsReturns = Utilities.ToDouble(strsTemp[i++]);
                        _ItemsDiscounts = Utilities.ToDouble(strsTemp[i++]);
                        _ItemsSurcharges = Utilities.ToDouble(strsTemp[i++]);
                        _SubTotalDiscounts = Utilities.ToDouble(strsTemp[i++]);
                        _SubTotalSurcharges = Utilities.ToDouble(strsTemp[i++]);
                        _TotalMeanOfPayment1 = Utilities.ToDouble(strsTemp[i++]);
                        _TotalMeanOfPayment2 = Utilities.ToDouble(strsTemp[i++]);
                        _TotalMeanOfPayment3 = Utilities.ToDouble(strsTemp[i++]);
                        _TotalMeanOfPayment4 = Utilities.ToDouble(strsTemp[i++]);
                        _TotalMeanOfPayment5 = Utilities.ToDouble(strsTemp[i++]);
                        _TotalMeanOfPayment6 = Utilities.ToDouble(strsTemp[i++]);
                        _TotalMeanOfPayment7 = Utilities.ToDouble(strsTemp[i++]);
                        _TotalMeanOfPayment8 = Utilities.ToDouble(strsTemp[i++]);
                        _TotalMeanOfPayment9 = Utilities.ToDouble(strsTemp[i++]);
                        _TotalMeanOfPayment10 = Utilities.ToDouble(strsTemp[i++]);
                        _TotalDonations = Utilities.ToDouble(strsTemp[i++]);
                    }
                    else
                    {
                        int i = 0;

                        // Short layout: there is no package number, so every field sits one index
                        // earlier than in the long layout, ending with donations at index 19.
                        numberOfCurrentZReport = int.Parse(strsTemp[i++]);
                        _ITBISInvoiceExoneration = Utilities.ToDouble(strsTemp[i++]);
                        _ITBISCreditNoteExoneration = Utilities.ToDouble(strsTemp[i++]);
                        _CancelledDocuments = Utilities.ToDouble(strsTemp[i++]);
                        _ItemsReturns = Utilities.ToDouble(strsTemp[i++]);
                        _ItemsDiscounts = Utilities.ToDouble(strsTemp[i++]);
                        _ItemsSurcharges = Utilities.ToDouble(strsTemp[i++]);
                        _SubTotalDiscounts = Utilities.ToDouble(strsTemp[i++]);
                        _SubTotalSurcharges = Utilities.ToDouble(strsTemp[i++]);
                        _TotalMeanOfPayment1 = Utilities.ToDouble(strsTemp[i++]);
                        _TotalMeanOfPayment2 = Utilities.ToDouble(strsTemp[i++]);
                        _TotalMeanOfPayment3 = Utilities.ToDouble(strsTemp[i++]);
                        _TotalMeanOfPayment4 = Utilities.ToDouble(strsTemp[i++]);
                        _TotalMeanOfPayment5 = Utilities.ToDouble(strsTemp[i++]);
                        _TotalMeanOfPayment6 = Utilities.ToDouble(strsTemp[i++]);
                        _TotalMeanOfPayment7 = Utilities.ToDouble(strsTemp[i++]);
                        _TotalMeanOfPayment8 = Utilities.ToDouble(strsTemp[i++]);
                        _TotalMeanOfPayment9 = Utilities.ToDouble(strsTemp[i++]);
                        _TotalMeanOfPayment10 = Utilities.ToDouble(strsTemp[i++]);
                        _TotalDonations = Utilities.ToDouble(strsTemp[i++]);
                    }

                }
                catch (ArgumentOutOfRangeException)
                { }
            }

        }
                 #region Propiedades
                /// <summary>
                /// 0 for short-layout frames and for null or empty input.
                /// </summary>
                public int PackageNumber
                {
                    get { return packageNumber; }
                }
                /// <summary>
                /// The Z report number as read from the frame: index 1 in the long layout, index 0
                /// in the short layout.
                /// </summary>
                public int NumberOfCurrentZReport
                {
                    get { return numberOfCurrentZReport; }
                }
                public double ITBISInvoiceExoneration
                {
                    get { return _ITBISInvoiceExoneration; }
                }
                public double ITBISCreditNoteExoneration
                {
                    get { return _ITBISCreditNoteExoneration; }
                }
                public double CancelledDocuments
                {
                    get { return _CancelledDocuments; }
                }
                public double ItemsReturns
                {
                    get { return _ItemsReturns; }
                }
                public double ItemsDiscounts
                {
                    get { return _ItemsDiscounts; }
                }
                public double ItemsSurcharges
                {
                    get { return _ItemsSurcharges; }
                }
                public double SubTotalDiscounts
                {
                    get { return _SubTotalDiscounts; }
                }
                public double SubTotalSurcharges
                {
                    get { return _SubTotalSurcharges; }
                }
                /// <summary>
                /// Payment total 1 is at index 10 in the long layout or index 9 in the short
                /// layout. Payment totals 2 to 10 follow in consecutive positions.
                /// </summary>
                public double TotalMeanOfPayment1
                {
                    get { return _TotalMeanOfPayment1; }
                }
                public double TotalMeanOfPayment2
                {
                    get { return _TotalMeanOfPayment2; }
                }
                public double TotalMeanOfPayment3
                {
                    get { return _TotalMeanOfPayment3; }
                }
                public double TotalMeanOfPayment4
                {
                    get { return _TotalMeanOfPayment4; }
                }
                public double TotalMeanOfPayment5
                {
                    get { return _TotalMeanOfPayment5; }
                }
                public double TotalMeanOfPayment6
                {
                    get { return _TotalMeanOfPayment6; }
                }
                public double TotalMeanOfPayment7
                {
                    get { return _TotalMeanOfPayment7; }
                }
                public double TotalMeanOfPayment8
                {
                    get { return _TotalMeanOfPayment8; }
                }
                public double TotalMeanOfPayment9
                {
                    get { return _TotalMeanOfPayment9; }
                }
                public double TotalMeanOfPayment10
                {
                    get { return _TotalMeanOfPayment10; }
                }
                /// <summary>
                /// Read from the final position of the frame, so a frame cut short by one piece
                /// either shifts to the short layout or throws IndexOutOfRangeException before this
                /// is set.
                /// </summary>
                public double TotalDonations
                {
                    get { return _TotalDonations; }
                }
                #endregion

                }
        
    }
}
