using System;

namespace EllaDex.IF.DO
{
    public class ReportData
    {
        /// <summary>
        /// Holds the counters and the two timestamps of the basic report reply. Only the
        /// constructor writes the fields, so an instance does not change after parsing.
        /// </summary>
        public class BasicInfoClass
        {
            private int numberOfLastZReport;
            /// <summary>
            /// Stays the default DateTime, year 1, January 1 at 00:00, when the reply is empty or
            /// parsing stops before this date is built.
            /// </summary>
            private DateTime zReportDate;
            private int numberOfLastTransaction;
            private DateTime lastTransactionDate;
            private int numberOfLastNonFiscal;
            private int quantityOfCancelledInvoices;
            private int quantityOfSaleDocuments;
            private int quantityOfNoSaleDocuments;
            private int quantityOfTechnicalInterventions;

            internal BasicInfoClass(string trama)
            {
                // A null or empty reply leaves every counter at 0 and both dates at year 1,
                // January 1, 00:00.
                if ((trama != null) && (trama.Length > 0))
                {
                    // Only ArgumentOutOfRangeException, from a short Substring or a bad date part,
                    // and IndexOutOfRangeException, from a missing line, are caught. A
                    // FormatException or OverflowException from int.Parse is not caught and leaves
                    // the constructor.
                    try
                    {
                        string[] strArray = trama.Split(new char[] { '\n' });
                        // A reply without any '\n' splits into one line and is not parsed, so it
                        // gives the same defaults as an empty reply.
                        if (strArray.Length > 1)
                        {
                            if (strArray.Length < 14)
                            {
                                this.numberOfLastZReport = int.Parse(strArray[0]);
                                // The date comes as YYMMDD and the year is offset by 2000.
                                // For example, "240315" gives 15 March 2024. The time comes as
                                // HHMM on the next line.
                                int year = int.Parse(strArray[1].Substring(0, 2)) + 2000;
                                int month = int.Parse(strArray[1].Substring(2, 2));
                                int day = int.Parse(strArray[1].Substring(4, 2));
                                // Only the first four characters of the time line are read, so
                                // anything after HHMM is ignored. A time line shorter than four
                                // characters throws ArgumentOutOfRangeException, which is caught.
                                int hour = int.Parse(strArray[2].Substring(0, 2));
                                int minute = int.Parse(strArray[2].Substring(2, 2));
                                // An all-zero date, "000000", is mapped to year 1, January 1 at
                                // 00:00, because month 0 and day 0 would make new DateTime throw.
                                // The time is reset as well, so "000000" with "0915" still gives
                                // 00:00.
                                if ((month == 0) && (day == 0) && (year == 2000))
                                {
                                    month = 1;
                                    day = 1;
                                    year = 1;
                                    hour = 0;
                                    minute = 0;
                                }
                                // A date that is not all zero but out of range, such as month 13,
                                // makes new DateTime throw ArgumentOutOfRangeException. It is
                                // caught, so this date and every later field keep their defaults.
                                this.zReportDate = new DateTime(year, month, day, hour, minute, 0);
                                this.numberOfLastTransaction = int.Parse(strArray[3]);
                                year = int.Parse(strArray[4].Substring(0, 2)) + 2000;
                                month = int.Parse(strArray[4].Substring(2, 2));
                                day = int.Parse(strArray[4].Substring(4, 2));
                                hour = int.Parse(strArray[5].Substring(0, 2));
                                minute = int.Parse(strArray[5].Substring(2, 2));
                                // Unlike the Z report date, the all-zero case here keeps the
                                // parsed hour and minute: "000000" with "1430" gives year 1,
                                // January 1 at 14:30.
                                if ((month == 0) && (day == 0) && (year == 2000))
                                {
                                    month = 1;
                                    day = 1;
                                    year = 1;
                                }
                                this.lastTransactionDate = new DateTime(year, month, day, hour, minute, 0);
                                this.numberOfLastNonFiscal = int.Parse(strArray[6]);
                                this.quantityOfCancelledInvoices = int.Parse(strArray[7]);
                                this.quantityOfSaleDocuments = int.Parse(strArray[8]);
                                this.quantityOfNoSaleDocuments = int.Parse(strArray[9]);
                                this.quantityOfTechnicalInterventions = int.Parse(strArray[10]);
                            }
                            else
                            {
                                this.numberOfLastZReport = int.Parse(strArray[2]);
                                int year = int.Parse(strArray[3].Substring(0, 2)) + 2000;
                                int month = int.Parse(strArray[3].Substring(2, 2));
                                int day = int.Parse(strArray[3].Substring(4, 2));
                                int hour = int.Parse(strArray[4].Substring(0, 2));
                                int minute = int.Parse(strArray[4].Substring(2, 2));
                                // Same all-zero mapping as in the short layout, including the
                                // reset of hour and minute to 00:00.
                                if ((month == 0) && (day == 0) && (year == 2000))
                                {
                                    month = 1;
                                    day = 1;
                                    year = 1;
                                    hour = 0;
                                    minute = 0;
                                }
                                this.zReportDate = new DateTime(year, month, day, hour, minute, 0);
                                this.numberOfLastTransaction = int.Parse(strArray[5]);
                                year = int.Parse(strArray[6].Substring(0, 2)) + 2000;
                                month = int.Parse(strArray[6].Substring(2, 2));
                                day = int.Parse(strArray[6].Substring(4, 2));
                                hour = int.Parse(strArray[7].Substring(0, 2));
                                minute = int.Parse(strArray[7].Substring(2, 2));
                                if ((month == 0) && (day == 0) && (year == 2000))
                                {
                                    month = 1;
                                    day = 1;
                                    year = 1;
                                }
                                this.lastTransactionDate = new DateTime(year, month, day, hour, minute, 0);
                                this.numberOfLastNonFiscal = int.Parse(strArray[8]);
                                this.quantityOfCancelledInvoices = int.Parse(strArray[9]);
                                this.quantityOfSaleDocuments = int.Parse(strArray[10]);
                                this.quantityOfNoSaleDocuments = int.Parse(strArray[11]);
                                this.quantityOfTechnicalInterventions = int.Parse(strArray[12]);
                            }
                        }
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                    }
                    catch (IndexOutOfRangeException)
                    {
                    }
                }
            }

            // Properties
            public int NumberOfLastZReport
            { get { return numberOfLastZReport; } }

            /// <summary>
            /// Year 1, January 1 here comes either from an all-zero date line or from a reply too
            /// short or malformed to reach this date.
            /// </summary>
            public DateTime ZReportDate
            { get { return zReportDate; } }

            public int NumberOfLastTransaction
            { get { return numberOfLastTransaction; } }

            /// <summary>
            /// For an all-zero date line the time part can still be nonzero, because the HHMM line
            /// is kept.
            /// </summary>
            public DateTime LastTransactionDate
            { get { return lastTransactionDate; } }

            public int NumberOfLastNonFiscal
            { get { return numberOfLastNonFiscal; } }

            public int QuantityOfCancelledInvoices
            { get { return quantityOfCancelledInvoices; } }

            public int QuantityOfSaleDocuments
            { get { return quantityOfSaleDocuments; } }

            public int QuantityOfNoSaleDocuments
            { get { return quantityOfNoSaleDocuments; } }

            public int QuantityOfTechnicalInterventions
            { get { return quantityOfTechnicalInterventions; } }
        }

        /// <summary>
        /// Holds fourteen values from the invoice reply: a total, five taxes and an accumulated
        /// total for final client, then the same seven for fiscal credit.
        /// </summary>
        public class InvoicesAccumulatedClass
        {
            private double totalInvoiceFinalClient;
            /// <summary>
            /// The fields are declared in the order tax 4, 1, 5, 2, 3, but the constructor reads
            /// taxes 1 to 5 from consecutive lines. Declaration order says nothing about line
            /// order.
            /// </summary>
            private double tax4InvoiceFinalClient;
            private double tax1InvoiceFinalClient;
            private double tax5InvoiceFinalClient;
            private double tax2InvoiceFinalClient;
            private double tax3InvoiceFinalClient;
            private double totalAccumulatedInvoicesFinalClient;
            private double totalInvoiceFiscalCredit;
            private double tax4InvoiceFiscalCredit;
            private double tax1InvoiceFiscalCredit;
            private double tax5InvoiceFiscalCredit;
            private double tax2InvoiceFiscalCredit;
            private double tax3InvoiceFiscalCredit;
            private double totalAccumulatedInvoicesFiscalCredit;

            internal InvoicesAccumulatedClass(string trama)
            {
                if ((trama != null) && (trama.Length > 0))
                {
                    try
                    {
                        string[] strArray = trama.Split(new char[] { '\n' });
                        // Below 17 lines, the fields start at line 0. With 17 or more
                        // lines, two leading lines are skipped and the fields start at line 2.
                        if (strArray.Length < 17)
                        {
                            // With 15 or 16 lines the short layout still applies, so the first 14
                            // lines are read and the last one or two are ignored. With fewer than
                            // 14 lines, reading stops at the first missing line. For example, 8
                            // lines set the seven final client values and the fiscal credit total,
                            // and leave the fiscal credit taxes and accumulated total at 0.
                            this.totalInvoiceFinalClient = Utilities.ToDouble(strArray[0]);
                            this.tax1InvoiceFinalClient = Utilities.ToDouble(strArray[1]);
                            this.tax2InvoiceFinalClient = Utilities.ToDouble(strArray[2]);
                            this.tax3InvoiceFinalClient = Utilities.ToDouble(strArray[3]);
                            this.tax4InvoiceFinalClient = Utilities.ToDouble(strArray[4]);
                            this.tax5InvoiceFinalClient = Utilities.ToDouble(strArray[5]);
                            this.totalAccumulatedInvoicesFinalClient = Utilities.ToDouble(strArray[6]);
                            this.totalInvoiceFiscalCredit = Utilities.ToDouble(strArray[7]);
                            this.tax1InvoiceFiscalCredit = Utilities.ToDouble(strArray[8]);
                            this.tax2InvoiceFiscalCredit = Utilities.ToDouble(strArray[9]);
                            this.tax3InvoiceFiscalCredit = Utilities.ToDouble(strArray[10]);
                            this.tax4InvoiceFiscalCredit = Utilities.ToDouble(strArray[11]);
                            this.tax5InvoiceFiscalCredit = Utilities.ToDouble(strArray[12]);
                            this.totalAccumulatedInvoicesFiscalCredit = Utilities.ToDouble(strArray[13]);
                        }
                        else
                        {
                            this.totalInvoiceFinalClient = Utilities.ToDouble(strArray[2]);
                            this.tax1InvoiceFinalClient = Utilities.ToDouble(strArray[3]);
                            this.tax2InvoiceFinalClient = Utilities.ToDouble(strArray[4]);
                            this.tax3InvoiceFinalClient = Utilities.ToDouble(strArray[5]);
                            this.tax4InvoiceFinalClient = Utilities.ToDouble(strArray[6]);
                            this.tax5InvoiceFinalClient = Utilities.ToDouble(strArray[7]);
                            this.totalAccumulatedInvoicesFinalClient = Utilities.ToDouble(strArray[8]);
                            this.totalInvoiceFiscalCredit = Utilities.ToDouble(strArray[9]);
                            this.tax1InvoiceFiscalCredit = Utilities.ToDouble(strArray[10]);
                            this.tax2InvoiceFiscalCredit = Utilities.ToDouble(strArray[11]);
                            this.tax3InvoiceFiscalCredit = Utilities.ToDouble(strArray[12]);
                            this.tax4InvoiceFiscalCredit = Utilities.ToDouble(strArray[13]);
                            this.tax5InvoiceFiscalCredit = Utilities.ToDouble(strArray[14]);
                            this.totalAccumulatedInvoicesFiscalCredit = Utilities.ToDouble(strArray[15]);
                        }
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                    }
                    catch (IndexOutOfRangeException)
                    {
                    }
                }
            }

            // Properties
            public double TotalInvoiceFinalClient
            { get { return totalInvoiceFinalClient; } }


            public double Tax1InvoiceFinalClient
            { get { return tax1InvoiceFinalClient; } }

            public double Tax2InvoiceFinalClient
            { get { return tax2InvoiceFinalClient; } }

            public double Tax3InvoiceFinalClient
            { get { return tax3InvoiceFinalClient; } }

            public double Tax4InvoiceFinalClient
            { get { return tax4InvoiceFinalClient; } }

            public double Tax5InvoiceFinalClient
            { get { return tax5InvoiceFinalClient; } }

            public double TotalAccumulatedInvoicesFinalClient
            { get { return totalAccumulatedInvoicesFinalClient; } }

            public double TotalInvoiceFiscalCredit
            { get { return totalInvoiceFiscalCredit; } }

            public double Tax1InvoiceFiscalCredit
            { get { return tax1InvoiceFiscalCredit; } }


            public double Tax2InvoiceFiscalCredit
            { get { return tax2InvoiceFiscalCredit; } }


            public double Tax3InvoiceFiscalCredit
            { get { return tax3InvoiceFiscalCredit; } }


            public double Tax4InvoiceFiscalCredit
            { get { return tax4InvoiceFiscalCredit; } }


            public double Tax5InvoiceFiscalCredit
            { get { return tax5InvoiceFiscalCredit; } }


            public double TotalAccumulatedInvoicesFiscalCredit
            { get { return totalAccumulatedInvoicesFiscalCredit; } }
        }

        /// <summary>
        /// Parses the credit note reply with the same fourteen-value, two-layout scheme as the
        /// invoice section: seven final client values, then seven fiscal credit values.
        /// </summary>
        public class CreditNotesAccumulatedClass
        {
            private double totalCreditNoteFinalClient;
            private double tax4CreditNoteFinalClient;
            /// <summary>
            /// As in the invoice section, the fields are declared in the order tax 4, 1, 5, 2, 3,
            /// while the lines hold taxes 1 to 5 in order.
            /// </summary>
            private double tax1CreditNoteFinalClient;
            private double tax5CreditNoteFinalClient;
            private double tax2CreditNoteFinalClient;
            private double tax3CreditNoteFinalClient;
            private double totalAcumulatesCreditNotesFinalClient;
            private double totalCreditNoteFiscalCredit;
            private double tax4CreditNoteFiscalCredit;
            private double tax1CreditNoteFiscalCredit;
            private double tax5CreditNoteFiscalCredit;
            private double tax2CreditNoteFiscalCredit;
            private double tax3CreditNoteFiscalCredit;
            private double totalAcumulatesCreditNotesFiscalCredit;

            /// <summary>
            /// Needs 14 lines in the short layout and 16 in the long one. Anything less stops at
            /// the first missing line with IndexOutOfRangeException, which is caught, so all later
            /// values stay 0.
            /// </summary>
            internal CreditNotesAccumulatedClass(string trama)
            {
                if ((trama != null) && (trama.Length > 0))
                {
                    try
                    {
                        string[] strArray = trama.Split(new char[] { '\n' });
                        // Below 17 lines, the fields start at line 0. Otherwise they start
                        // at line 2, after the two leading lines.
                        if (strArray.Length < 17)
                        {
                            this.totalCreditNoteFinalClient = Utilities.ToDouble(strArray[0]);
                            this.tax1CreditNoteFinalClient = Utilities.ToDouble(strArray[1]);
                            this.tax2CreditNoteFinalClient = Utilities.ToDouble(strArray[2]);
                            this.tax3CreditNoteFinalClient = Utilities.ToDouble(strArray[3]);
                            this.tax4CreditNoteFinalClient = Utilities.ToDouble(strArray[4]);
                            this.tax5CreditNoteFinalClient = Utilities.ToDouble(strArray[5]);
                            this.totalAcumulatesCreditNotesFinalClient = Utilities.ToDouble(strArray[6]);
                            this.totalCreditNoteFiscalCredit = Utilities.ToDouble(strArray[7]);
                            this.tax1CreditNoteFiscalCredit = Utilities.ToDouble(strArray[8]);
                            this.tax2CreditNoteFiscalCredit = Utilities.ToDouble(strArray[9]);
                            this.tax3CreditNoteFiscalCredit = Utilities.ToDouble(strArray[10]);
                            this.tax4CreditNoteFiscalCredit = Utilities.ToDouble(strArray[11]);
                            this.tax5CreditNoteFiscalCredit = Utilities.ToDouble(strArray[12]);
                            this.totalAcumulatesCreditNotesFiscalCredit = Utilities.ToDouble(strArray[13]);
                        }
                        else
                        {
                            this.totalCreditNoteFinalClient = Utilities.ToDouble(strArray[2]);
                            this.tax1CreditNoteFinalClient = Utilities.ToDouble(strArray[3]);
                            this.tax2CreditNoteFinalClient = Utilities.ToDouble(strArray[4]);
                            this.tax3CreditNoteFinalClient = Utilities.ToDouble(strArray[5]);
                            this.tax4CreditNoteFinalClient = Utilities.ToDouble(strArray[6]);
                            this.tax5CreditNoteFinalClient = Utilities.ToDouble(strArray[7]);
                            this.totalAcumulatesCreditNotesFinalClient = Utilities.ToDouble(strArray[8]);
                            this.totalCreditNoteFiscalCredit = Utilities.ToDouble(strArray[9]);
                            this.tax1CreditNoteFiscalCredit = Utilities.ToDouble(strArray[10]);
                            this.tax2CreditNoteFiscalCredit = Utilities.ToDouble(strArray[11]);
                            this.tax3CreditNoteFiscalCredit = Utilities.ToDouble(strArray[12]);
                            this.tax4CreditNoteFiscalCredit = Utilities.ToDouble(strArray[13]);
                            this.tax5CreditNoteFiscalCredit = Utilities.ToDouble(strArray[14]);
                            this.totalAcumulatesCreditNotesFiscalCredit = Utilities.ToDouble(strArray[15]);
                        }
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                    }
                    catch (IndexOutOfRangeException)
                    {
                    }
                }
            }

            // Properties
            public double TotalCreditNoteFinalClient
            { get { return totalCreditNoteFinalClient; } }


            public double Tax1CreditNoteFinalClient
            { get { return tax1CreditNoteFinalClient; } }


            public double Tax2CreditNoteFinalClient
            { get { return tax2CreditNoteFinalClient; } }

            public double Tax3CreditNoteFinalClient
            { get { return tax3CreditNoteFinalClient; } }

            public double Tax4CreditNoteFinalClient
            { get { return tax4CreditNoteFinalClient; } }

            public double Tax5CreditNoteFinalClient
            { get { return tax5CreditNoteFinalClient; } }

            public double TotalAcumulatesCreditNotesFinalClient
            { get { return totalAcumulatesCreditNotesFinalClient; } }


            public double TotalCreditNoteFiscalCredit
            { get { return totalCreditNoteFiscalCredit; } }

            public double Tax1CreditNoteFiscalCredit
            { get { return tax1CreditNoteFiscalCredit; } }

            public double Tax2CreditNoteFiscalCredit
            { get { return tax2CreditNoteFiscalCredit; } }

            public double Tax3CreditNoteFiscalCredit
            { get { return tax3CreditNoteFiscalCredit; } }

            public double Tax4CreditNoteFiscalCredit
            { get { return tax4CreditNoteFiscalCredit; } }

            public double Tax5CreditNoteFiscalCredit
            { get { return tax5CreditNoteFiscalCredit; } }

            public double TotalAcumulatesCreditNotesFiscalCredit
            { get { return totalAcumulatesCreditNotesFiscalCredit; } }
        }

        /// <summary>
        /// Holds twenty values from the fourth reply: two ITBIS exoneration values, cancelled
        /// documents, item returns, discounts and surcharges, subtotal discounts and surcharges,
        /// ten payment-mean totals, a credit note payment total and donations.
        /// </summary>
        public class OtherAccumulatedClass
        {
            private double _ITBISInvoiceExoneration;        
            private double _ITBISCreditNoteExoneration;    
            private double _CancelledDocuments;    
            private double _ItemsReturns;    
            private double _ItemsDiscounts;    
            private double _ItemsSurcharges;    
            private double _SubTotalDiscounts;    
            private double _SubTotalSurcharges;    
            private double _TotalMeanOfPayment1;    
            private double _TotalMeanOfPayment2;    
            private double _TotalMeanOfPayment3;    
            private double _TotalMeanOfPayment4;    
            private double _TotalMeanOfPayment5;    
            private double _TotalMeanOfPayment6;    
            private double _TotalMeanOfPayment7;    
            private double _TotalMeanOfPayment8;    
            private double _TotalMeanOfPayment9;    
            private double _TotalMeanOfPayment10;    
            private double _TotalMeanOfPaymentCreditNote;    
            private double _TotalDonations;    

            internal OtherAccumulatedClass(string trama)
            {
                if ((trama != null) && (trama.Length > 0))
                {
                    try
                    {
                        string[] strArray = trama.Split(new char[] { '\n' });
                        // Below 23 lines, the fields start at line 0. Otherwise the two
                        // leading lines are skipped.
                        if (strArray.Length < 23)
                        {
                            // With fewer than 20 lines reading stops at the first missing index.
                            // For example, 12 lines fill the eight adjustment values and payment
                            // means 1 to 4, leaving means 5 to 10, the credit note payment total
                            // and donations at 0.
                            this._ITBISInvoiceExoneration = Utilities.ToDouble(strArray[0]);
                            this._ITBISCreditNoteExoneration = Utilities.ToDouble(strArray[1]);
                            this._CancelledDocuments = Utilities.ToDouble(strArray[2]);
                            this._ItemsReturns = Utilities.ToDouble(strArray[3]);
                            this._ItemsDiscounts = Utilities.ToDouble(strArray[4]);
                            this._ItemsSurcharges = Utilities.ToDouble(strArray[5]);
                            this._SubTotalDiscounts = Utilities.ToDouble(strArray[6]);
                            this._SubTotalSurcharges = Utilities.ToDouble(strArray[7]);
                            this._TotalMeanOfPayment1 = Utilities.ToDouble(strArray[8]);
                            this._TotalMeanOfPayment2 = Utilities.ToDouble(strArray[9]);
                            this._TotalMeanOfPayment3 = Utilities.ToDouble(strArray[10]);
                            this._TotalMeanOfPayment4 = Utilities.ToDouble(strArray[11]);
                            this._TotalMeanOfPayment5 = Utilities.ToDouble(strArray[12]);
                            this._TotalMeanOfPayment6 = Utilities.ToDouble(strArray[13]);
                            this._TotalMeanOfPayment7 = Utilities.ToDouble(strArray[14]);
                            this._TotalMeanOfPayment8 = Utilities.ToDouble(strArray[15]);
                            // Payment means 9 and 10, the credit note payment total and donations
                            // are on lines 16-19.
                            this._TotalMeanOfPayment9 = Utilities.ToDouble(strArray[16]);
                            this._TotalMeanOfPayment10 = Utilities.ToDouble(strArray[17]);
                            this._TotalMeanOfPaymentCreditNote = Utilities.ToDouble(strArray[18]);
                            this._TotalDonations = Utilities.ToDouble(strArray[19]);
                        }
                        else
                        {
                            this._ITBISInvoiceExoneration = Utilities.ToDouble(strArray[2]);
                            this._ITBISCreditNoteExoneration = Utilities.ToDouble(strArray[3]);
                            this._CancelledDocuments = Utilities.ToDouble(strArray[4]);
                            this._ItemsReturns = Utilities.ToDouble(strArray[5]);
                            this._ItemsDiscounts = Utilities.ToDouble(strArray[6]);
                            this._ItemsSurcharges = Utilities.ToDouble(strArray[7]);
                            this._SubTotalDiscounts = Utilities.ToDouble(strArray[8]);
                            this._SubTotalSurcharges = Utilities.ToDouble(strArray[9]);
                            this._TotalMeanOfPayment1 = Utilities.ToDouble(strArray[10]);
                            this._TotalMeanOfPayment2 = Utilities.ToDouble(strArray[11]);
                            this._TotalMeanOfPayment3 = Utilities.ToDouble(strArray[12]);
                            this._TotalMeanOfPayment4 = Utilities.ToDouble(strArray[13]);
                            this._TotalMeanOfPayment5 = Utilities.ToDouble(strArray[14]);
                            this._TotalMeanOfPayment6 = Utilities.ToDouble(strArray[15]);
                            this._TotalMeanOfPayment7 = Utilities.ToDouble(strArray[16]);
                            this._TotalMeanOfPayment8 = Utilities.ToDouble(strArray[17]);
                            this._TotalMeanOfPayment9 = Utilities.ToDouble(strArray[18]);
                            this._TotalMeanOfPayment10 = Utilities.ToDouble(strArray[19]);
                            this._TotalMeanOfPaymentCreditNote = Utilities.ToDouble(strArray[20]);
                            // Donations is the last value, on line 21.
                            this._TotalDonations = Utilities.ToDouble(strArray[21]);
                        }
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                    }
                    catch (IndexOutOfRangeException)
                    {
                    }
                }
            }

            // Properties
            public double ITBISInvoiceExoneration
            { get { return _ITBISInvoiceExoneration; } }

            public double ITBISCreditNoteExoneration
            { get { return _ITBISCreditNoteExoneration; } }

            public double CancelledDocuments
            { get { return _CancelledDocuments; } }

            public double ItemsReturns
            { get { return _ItemsReturns; } }

            public double ItemsDiscounts
            { get { return _ItemsDiscounts; } }

            public double ItemsSurcharges
            { get { return _ItemsSurcharges; } }

            public double SubTotalDiscounts
            { get { return _SubTotalDiscounts; } }

            public double SubTotalSurcharges
            { get { return _SubTotalSurcharges; } }

            public double TotalMeanOfPayment1
            { get { return _TotalMeanOfPayment1; } }

            public double TotalMeanOfPayment2
            { get { return _TotalMeanOfPayment2; } }

            public double TotalMeanOfPayment3
            { get { return _TotalMeanOfPayment3; } }

            public double TotalMeanOfPayment4
            { get { return _TotalMeanOfPayment4; } }

            public double TotalMeanOfPayment5
            { get { return _TotalMeanOfPayment5; } }

            public double TotalMeanOfPayment6
            { get { return _TotalMeanOfPayment6; } }

            public double TotalMeanOfPayment7
            { get { return _TotalMeanOfPayment7; } }

            public double TotalMeanOfPayment8
            { get { return _TotalMeanOfPayment8; } }

            public double TotalMeanOfPayment9
            { get { return _TotalMeanOfPayment9; } }

            public double TotalMeanOfPayment10
            { get { return _TotalMeanOfPayment10; } }

            public double TotalMeanOfPaymentCreditNote
            { get { return _TotalMeanOfPaymentCreditNote; } }

            public double TotalDonations
            { get { return _TotalDonations; } }
        }

        /// <summary>
        /// All four sections stay null unless every reply passed to the constructor is non-null, so
        /// callers must check for null before reading them.
        /// </summary>
        public readonly BasicInfoClass BasicInfo;
        public readonly InvoicesAccumulatedClass InvoicesAccumulated;
        public readonly CreditNotesAccumulatedClass CreditNotesAccumulated;
        public readonly OtherAccumulatedClass OtherAccumulated;

        /// <summary>
        /// Builds the sections in the order basic, invoices, credit notes, other, each from its own
        /// reply. A non-null empty reply still creates its section with all default values.
        /// </summary>
        internal ReportData(string trama1, string trama2, string trama3, string trama4)
        {
            // A single null reply skips all four sections, not only its own.
            if (((trama1 != null) && (trama2 != null)) && ((trama3 != null) && (trama4 != null)))
            {
                // An exception not caught inside a section constructor, such as a FormatException
                // from int.Parse in BasicInfoClass, leaves this constructor before the later
                // sections are built.
                this.BasicInfo = new BasicInfoClass(trama1);
                this.InvoicesAccumulated = new InvoicesAccumulatedClass(trama2);
                this.CreditNotesAccumulated = new CreditNotesAccumulatedClass(trama3);
                this.OtherAccumulated = new OtherAccumulatedClass(trama4);
            }
        }
    }
}
