/*
 * Turns a newline-separated reply string into a read-only snapshot of counters, sales and
 * credit-note subtotals, two identifier strings and the printer clock. The internal constructor
 * splits the text on '\n', parses each field by its fixed position, and stores it through a
 * private setter. The public getters then return those values unchanged, and nothing in the class
 * writes to them after construction. When the text is null or empty, has fewer than 16 segments,
 * or hits a range error partway, the fields not yet reached keep their defaults of zero, null or
 * DateTime.MinValue.
 */
using System;

namespace EllaDex.IF.CW
{
    public class S1PrinterData
    {
        private int cashierNumber;
        private double subTotalSalesFinalClient;
        private double subTotalSalesFiscalCredit;
        private double subTotalCreditNoteFinalClient;
        private double subTotalCreditNoteFiscalCredit;
        private int lastNumberFiscalTransaction;
        private int quantityTransactionToday;
        private int lastNumberNonFiscalDocument;
        private int quantityNonFiscalDocuments;
        private int auditReportsCounter;
        private int dailyClosureCounter;
        /// <summary>
        /// Holds the raw text of the segment at index 11 of the split reply, with no trimming or
        /// validation.
        /// </summary>
        private string crib;
        private string registeredMachineNumber;
        /// <summary>
        /// Built from the hhmmss segment at index 13 and the ddmmyy segment at index 14. It stays
        /// DateTime.MinValue when those segments are too short or form an impossible date.
        /// </summary>
        private DateTime currentPrinterDateTime;

   #region  Getter 
        public int CashierNumber
        {
            get { return cashierNumber; }
        }

        public int LastNonFiscalDocNumber
        {
            get { return lastNumberNonFiscalDocument; }
        }

        public int QuantityNonFiscalDocuments
        {
            get { return quantityNonFiscalDocuments; }
        }

        public int DailyClosureCounter
        {
            get { return dailyClosureCounter; }
        }

        public int AuditReportsCounter
        {
            get { return auditReportsCounter; }
        }

        public string CRIB
        {
            get { return crib; }
        }

        public string RegisteredMachineNumber
        {
            get { return registeredMachineNumber; }
        }

        public DateTime CurrentPrinterDateTime
        {
            get { return currentPrinterDateTime; }
        }

        public double SubTotalSalesFinalClient
        {
            get { return subTotalSalesFinalClient; }
        }
        
        public double SubTotalSalesFiscalCredit
        {
            get { return subTotalSalesFiscalCredit; }
        }

        public double SubTotalCreditNoteFinalClient
        {
            get { return subTotalCreditNoteFinalClient; }
        }

        public double SubTotalCreditNoteFiscalCredit
        {
            get { return subTotalCreditNoteFiscalCredit; }
        }

        public int LastFiscalTransactionNumber
        {
            get { return lastNumberFiscalTransaction; }
        }

        public int QuantityTransactionToday
        {
            get { return quantityTransactionToday; }
        }
#endregion


#region Setter
        private void setQuantityTransactionToday(int value)
        {
            this.quantityTransactionToday = value;
        }

        private void setLastNumberFiscalTransaction(int value)
        {
            this.lastNumberFiscalTransaction = value;
        }

        private void setSubTotalCreditNoteFiscalCredit(double value)
        {
            this.subTotalCreditNoteFiscalCredit = value;
        }

        private void setSubTotalCreditNoteFinalClient(double value)
        {
            this.subTotalCreditNoteFinalClient = value;
        }

        private void setSubTotalSalesFiscalCredit(double value)
        {
            this.subTotalSalesFiscalCredit = value;
        }

        private void setSubTotalSalesFinalClient(double value)
        {
            this.subTotalSalesFinalClient = value;
        }

        private void setCashierNumber(int cashierNumber)
        {
            this.cashierNumber = cashierNumber;
        }

        private void setLastNumberNonFiscalDocument(int lastNumberNonFiscalDocuments)
        {
            this.lastNumberNonFiscalDocument = lastNumberNonFiscalDocuments;
        }

        private void setQuantityNonFiscalDocuments(int quantityNonFiscalDocuments)
        {
            this.quantityNonFiscalDocuments = quantityNonFiscalDocuments;
        }

        private void setDailyClosureCounter(int dailyClosureCounter)
        {
            this.dailyClosureCounter = dailyClosureCounter;
        }

        private void setAuditReportsCounter(int auditReportsCounter)
        {
            this.auditReportsCounter = auditReportsCounter;
        }

        private void setCRIB(string CRIB)
        {
            this.crib = CRIB;
        }

        private void setRegisteredMachineNumber(string registeredMachineNumber)
        {
            this.registeredMachineNumber = registeredMachineNumber;
        }

        private void setCurrentPrinterDateTime(DateTime currentPrinterDateTime)
        {
            this.currentPrinterDateTime = currentPrinterDateTime;
        }
#endregion


        /// <summary>
        /// Fields are set in index order, so an exception partway leaves the earlier fields set and
        /// the later ones at their defaults.
        /// </summary>
        internal S1PrinterData(string trama)
        {
            if ((trama != null) && (trama.Length > 0))
            {
                try
                {
                    string[] temp = trama.Split('\n');

                    // At least 16 segments are required, but only indices 0 through 14 are read. A
                    // shorter reply is skipped entirely, so the object keeps every default rather
                    // than being partly filled.
                    if (temp.Length >= 16)
                    {
                        // The first two characters of the first segment are dropped before
                        // parsing. If that segment has fewer than two characters, Substring throws
                        // ArgumentOutOfRangeException, which is caught below. Non-numeric text
                        // makes Int32.Parse throw FormatException, which this constructor does not
                        // catch, so construction fails.
                        setCashierNumber(Int32.Parse(temp[0].Substring(2)));
                        setSubTotalSalesFinalClient(Utilities.ToDouble(temp[1]));
                        setSubTotalSalesFiscalCredit(Utilities.ToDouble(temp[2]));
                        setSubTotalCreditNoteFinalClient(Utilities.ToDouble(temp[3]));
                        setSubTotalCreditNoteFiscalCredit(Utilities.ToDouble(temp[4]));
                        // Int32.Parse accepts a leading sign and surrounding white space. It
                        // throws OverflowException for values outside the Int32 range, and that
                        // exception is not caught here either.
                        setLastNumberFiscalTransaction(Int32.Parse(temp[5]));
                        setQuantityTransactionToday(Int32.Parse(temp[6]));

                        setLastNumberNonFiscalDocument(Int32.Parse(temp[7]));
                        setQuantityNonFiscalDocuments(Int32.Parse(temp[8]));
                        setAuditReportsCounter(Int32.Parse(temp[9]));
                        setDailyClosureCounter(Int32.Parse(temp[10]));
                        setCRIB((temp[11]));
                        // Like CRIB, the registered machine number is stored as the raw segment
                        // text at index 12.
                        setRegisteredMachineNumber(temp[12]);                        

                        // Each of these Substring calls needs six characters in its segment. A
                        // shorter segment throws ArgumentOutOfRangeException, which leaves
                        // CurrentPrinterDateTime at its default.
                        string hh = temp[13].Substring(0,2);
                        string mm = temp[13].Substring(2, 2);
                        string ss = temp[13].Substring(4, 2);
                        string dd = temp[14].Substring(0, 2);
                        string mn = temp[14].Substring(2, 2);
                        string yy = temp[14].Substring(4, 2);
                        // The two-digit year is offset by 2000, so only years 2000 to 2099 can
                        // result; for example, a time segment of "143005" gives 14:30:05. An
                        // impossible value such as month 13 or hour 25 makes the DateTime
                        // constructor throw ArgumentOutOfRangeException, which the catch below
                        // absorbs.
                        setCurrentPrinterDateTime(new DateTime(Int32.Parse(yy) + 2000, Int32.Parse(mn), Int32.Parse(dd), Int32.Parse(hh), Int32.Parse(mm), Int32.Parse(ss)));
                    }
                }
                catch (ArgumentOutOfRangeException )
                {

                }
            }
        }
    }
}
