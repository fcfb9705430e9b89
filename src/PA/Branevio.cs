/*
 * Turns report, print and status requests into short command strings for a printer and turns the
 * replies into typed data objects, using helpers inherited from BranevioCommon. Report queries go
 * through SubirDataReport and then read the reply entries from the inherited dataLectorFisc list.
 * Status queries go through SubirDataStatus or StringReportCmd_WIFI, and print requests go through
 * SendCmd and return nothing. A positive count, a true result or a non-empty string counts as
 * success; any other outcome throws PrinterException carrying the Estado text. The query methods
 * call ReiniciarVariables on both paths, while the print methods call it only when their string
 * input fails validation.
 */
using System;
using System.IO.Ports;

namespace EllaDex.IF.PA
{
    /// <summary>
    /// Declares no fields of its own. Every member works on the inherited dataLectorFisc list and
    /// estado status, so two calls running at once on one instance would share that state.
    /// </summary>
    public class Branevio:BranevioCommon
    {
        #region constructor
        /// <summary>
        /// Adds no setup beyond the base constructor.
        /// </summary>
        public Branevio()
        { }
        #endregion

        #region Reports methods
        /// <summary>
        /// Sends "U0X" and builds one ReportData from the reply. When SubirDataReport returns zero
        /// or less, PrinterException is thrown instead.
        /// </summary>
        public ReportData GetXReport()
        {
            // Only the success branch assigns this; the other branch always throws, so the return
            // below is reached only with a value.
            ReportData reportData;
            // Zero and negative results are both treated as failure and take the throwing branch.
            if (SubirDataReport("U0X") > 0)
            {
                string data = null;
                // Only the last entry in dataLectorFisc is kept. If the list is empty, data stays
                // null and is passed to ReportData as null.
                foreach (Object item in dataLectorFisc)
                {
                    // The direct cast throws InvalidCastException for an entry that is not a
                    // string, and nothing here catches it, so the reset below would be skipped.
                    data = (string)item;
                }
                // ReportData is built before the reset, while data still holds the text taken from
                // the list.
                reportData = new ReportData(data);
                // Every path resets the shared state, both after success and before throwing. This
                // keeps one request from leaking into the next.
                ReiniciarVariables();
            }
            else
            {
                ReiniciarVariables();
                // Estado holds the status text from the failed exchange and is read before the
                // exception is created.
                throw new PrinterException(Estado);
            }
            return reportData;
        }

        /// <summary>
        /// Follows the same flow as GetXReport but sends "U0Z". When several entries come back,
        /// only the last one becomes the report.
        /// </summary>
        public ReportData GetZReport()
        {
            ReportData reportData;
            if (SubirDataReport("U0Z") > 0)
            {
                string data = null;
                foreach (Object item in dataLectorFisc)
                {
                    data = (string)item;
                }
                reportData = new ReportData(data);
                ReiniciarVariables();
            }
            else
            {
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }
            return reportData;
        }

        /// <summary>
        /// Asks for the stored reports whose numbers lie between the two arguments and returns one
        /// ReportData for each reply entry.
        /// </summary>
        public ReportData[] GetZReport(Int32 StartReportNumber, Int32 EndReportNumber)
        {
            // Report numbers are padded on the left with zeros to six digits, for example 42 gives
            // "000042". The command is "U3A" followed by the 12 digits. A negative number keeps
            // its minus sign, and a number longer than six digits is not shortened.
            string sStartReportNumber = StartReportNumber.ToString();

            while (sStartReportNumber.Length < 6)
            {
                sStartReportNumber = "0" + sStartReportNumber;
            }

            string sEndReportNumber = EndReportNumber.ToString();

            while (sEndReportNumber.Length < 6)
            {
                sEndReportNumber = "0" + sEndReportNumber;
            }
            // Assigned only on the success branch; the failure branch always throws.
            ReportData[] reportData;

            // The digits are joined without separators. For example, 1 and 42 give
            // "U3A000001000042".
            if (SubirDataReport("U3A" + sStartReportNumber + sEndReportNumber) > 0)
            {
                int i = 0;
                // One ReportData is built for each entry the printer returned, in the order they
                // were received. The loop casts every entry to string.
                reportData = new ReportData[dataLectorFisc.Count];
                // Using string as the loop variable type casts each entry. The counter i supplies
                // the array slot because the list is enumerated, not indexed.
                foreach (string item in dataLectorFisc)
                {
                    reportData[i] = new ReportData(item);
                    i = i + 1;
                }
            }
            else
            {
                // This runs only after the printer has rejected the request. If the range is
                // reversed, the printer's status text is replaced with a clearer message before
                // the exception is thrown.
                if (StartReportNumber > EndReportNumber)
                {
                    // This message is set only for a strictly reversed range. Equal numbers, such
                    // as 5 and 5, keep the printer's own status text.
                    estado = "The original number can not be greater than the final number";
                }
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }

            // Variables are reset only after the shared dataLectorFisc list has been copied out.
            // Resetting first would lose the entries.
            ReiniciarVariables();
            return reportData;
        }

        /// <summary>
        /// Asks for the reports between two dates and sends each date as DDMMYY after "U2A". Only
        /// the date parts are used; the time of day has no effect.
        /// </summary>
        public ReportData[] GetZReport(DateTime StartDate, DateTime EndDate)
        {
            int startYear = StartDate.Year;
            int startMonth = StartDate.Month;
            int startDay = StartDate.Day;

            int endYear = EndDate.Year;
            int endMonth = EndDate.Month;
            int endDay = EndDate.Day;

            string sStartDay = startDay.ToString();

            // Day and month are padded to two digits. For example, day 3 gives "03" and month 11
            // stays "11".
            while (sStartDay.Length < 2)
            {
                sStartDay = "0" + sStartDay;
            }

            string sStartMonth = startMonth.ToString();

            while (sStartMonth.Length < 2)
            {
                sStartMonth = "0" + sStartMonth;
            }

            // The year is cut to its third and fourth digits, for example 2024 gives "24". Years
            // below 1000 have fewer than four digits and make Substring throw.
            string sStartYear = startYear.ToString().Substring(2, 2);

            string sEndDay = endDay.ToString();

            while (sEndDay.Length < 2)
            {
                sEndDay = "0" + sEndDay;
            }

            string sEndMonth = endMonth.ToString();

            while (sEndMonth.Length < 2)
            {
                sEndMonth = "0" + sEndMonth;
            }

            string sEndYear = endYear.ToString().Substring(2, 2);

            // For example, 5 March 2024 and 1 April 2024 give "050324" and "010424", so the
            // command is "U2A050324010424".
            string sFirstDate = sStartDay + sStartMonth + sStartYear;
            string sFinalDate = sEndDay + sEndMonth + sEndYear;
            ReportData[] reportData;

            if (SubirDataReport("U2A" + sFirstDate + sFinalDate) > 0)
            {
                int i = 0;
                // The array size comes from the shared list, so it must be read before
                // ReiniciarVariables runs below.
                reportData = new ReportData[dataLectorFisc.Count];
                foreach (string item in dataLectorFisc)
                {
                    reportData[i] = new ReportData(item);
                    i = i + 1;
                }
            }
            else
            {
                // The parts are reordered to YYMMDD so the integer comparison follows date order,
                // for example "240315" and "240401". DDMMYY would compare the day first.
                if (Int32.Parse(sStartYear + sStartMonth + sStartDay) > Int32.Parse(sEndYear + sEndMonth + sEndDay))
                {
                    // Equal dates do not set this message; only a start date strictly later than
                    // the end date replaces the status text.
                    estado = "The date can not be larger than the final date";
                }
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }
            ReiniciarVariables();
            return reportData;
        }

        /// <summary>
        /// Takes both dates as eight-character YYYYMMDD strings, converts them to the DDMMYY form
        /// used by the DateTime overload, and sends "U2A". Bad input is turned into
        /// PrinterException before anything is sent.
        /// </summary>
        public ReportData[] GetZReport(string StartDate, string EndDate)
        {
            #region Variables
            string firstDDate = "";
            string finalDDate = "";
            string FirstDate, FinalDate, FirstADate, FinalADate, FirstMDate, FinalMDate;
            #endregion
            try
            {
                // These parses only validate the input. A non-numeric string raises
                // FormatException, and a value beyond Int32 raises OverflowException, before any
                // substring is taken. The parsed values are discarded.
                Int32.Parse(StartDate);
                Int32.Parse(EndDate);
                
                // Substring(6, 2) needs at least eight characters. A shorter string, such as
                // "2024315", passes the parse but throws ArgumentOutOfRangeException here, which
                // is caught below. Characters after the eighth are ignored.
                FirstDate = StartDate.Substring(6, 2);
                FirstMDate = StartDate.Substring(4, 2);
                // The century is dropped, so "19990101" and "20990101" both give year "99".
                FirstADate = StartDate.Substring(2, 2);

                
                FinalDate = EndDate.Substring(6, 2);
                FinalMDate = EndDate.Substring(4, 2);
                FinalADate = EndDate.Substring(2, 2);

                // The input is read as YYYYMMDD. For example, "20240315" gives day "15", month
                // "03" and year "24", so the command carries "150324".
                firstDDate = FirstDate + FirstMDate + FirstADate;
                finalDDate = FinalDate + FinalMDate + FinalADate;
            }
            catch (ArgumentOutOfRangeException ae)
            {
                estado = ae.Message;
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }
            catch (FormatException fe)
            {
                estado = fe.Message;
                // The DateTime overload takes the two-digit year from the year's third and fourth
                // digits; both date overloads send the dates to the printer as DDMMYY.
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }
            catch (ArgumentNullException ane)
            {
                estado = ane.Message;
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }
            catch (OverflowException oe)
            {
                estado = oe.Message;
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }
            ReportData[] reportData;
            // For "20240315" and "20240401" the command is "U2A150324010424".
            if (SubirDataReport("U2A" + firstDDate + finalDDate) > 0)
            {
                int i = 0;
                // One slot is created for each entry in the shared list, in the order the list
                // enumerates them.
                reportData = new ReportData[dataLectorFisc.Count];
                foreach (string item in dataLectorFisc)
                {
                    reportData[i] = new ReportData(item);
                    i = i + 1;
                }
            }
            else
            {
                // This check runs only after the printer has rejected the request. It reorders the
                // parts to YYMMDD so the two dates compare in date order. If the start date is
                // later, the printer's status text is replaced with this message.
                if (Int32.Parse(FirstADate + FirstMDate + FirstDate) > Int32.Parse(FinalADate + FinalMDate + FinalDate))
                {
                    estado = "The date can not be larger than the final date";
                }
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }
            ReiniciarVariables();
            return reportData;
        }
        #endregion

        #region Print methods
        /// <summary>
        /// Prints the reports between two dates with "I2A" and builds the dates in the same way as
        /// GetZReport(DateTime, DateTime). Nothing is returned, and failure raises
        /// PrinterException.
        /// </summary>
        public void PrintZReport(DateTime StartDate, DateTime EndDate)
        {
            int startYear = StartDate.Year;
            int startMonth = StartDate.Month;
            int startDay = StartDate.Day;
            int endYear = EndDate.Year;
            int endMonth = EndDate.Month;
            int endDay = EndDate.Day;

            string sStartDay = startDay.ToString();
            while (sStartDay.Length < 2)
            {
                sStartDay = "0" + sStartDay;
            }

            string sStartMonth = startMonth.ToString();
            while (sStartMonth.Length < 2)
            {
                sStartMonth = "0" + sStartMonth;
            }

            // This method has no catch. A year below 1000 makes Substring throw
            // ArgumentOutOfRangeException directly instead of PrinterException.
            string sStartYear = startYear.ToString().Substring(2, 2);
            string sEndDay = endDay.ToString();
            while (sEndDay.Length < 2)
            {
                sEndDay = "0" + sEndDay;
            }

            string sEndMonth = endMonth.ToString();
            while (sEndMonth.Length < 2)
            {
                sEndMonth = "0" + sEndMonth;
            }

            string sEndYear = endYear.ToString().Substring(2, 2);

            // For example, 10 May 2024 gives "100524".
            string FirstDate = sStartDay + sStartMonth + sStartYear;
            string FinalDate = sEndDay + sEndMonth + sEndYear;

            // The print overloads do not call ReiniciarVariables. When SendCmd fails, the date
            // comparison is used only to improve the error message.
            if (!SendCmd("I2A" + FirstDate + FinalDate))
            {
                // Reordered to YYMMDD as in the query overload. For example, 10 May 2024 to 2 May
                // 2024 gives 240510 > 240502, so the range message is set.
                if (Int32.Parse(sStartYear + sStartMonth + sStartDay) > Int32.Parse(sEndYear + sEndMonth + sEndDay))
                {
                    estado = "The date can not be larger than the final date";
                }
                // No ReiniciarVariables call comes before this throw, so whatever SendCmd left in
                // the shared state stays until another method resets it.
                throw new PrinterException(Estado);
            }
        }

        /// <summary>
        /// Validates and reorders YYYYMMDD strings as GetZReport(string, string) does, then sends
        /// "I2A". Only the validation failures reset the shared state.
        /// </summary>
        public void PrintZReport(string StartDate, string EndDate)
        {
            #region Variables
            string firstDDate = "";
            string finalDDate = "";
            string FirstDate, FinalDate, FirstADate, FinalADate, FirstMDate, FinalMDate;
            #endregion
            try
            {
                Int32.Parse(StartDate);
                Int32.Parse(EndDate);
                
                // The same slicing as the query overload: characters 7 to 8 are the day, 5 to 6
                // the month, and 3 to 4 the year.
                FirstDate = StartDate.Substring(6, 2);
                FirstMDate = StartDate.Substring(4, 2);
                FirstADate = StartDate.Substring(2, 2);

                FinalDate = EndDate.Substring(6, 2);
                FinalMDate = EndDate.Substring(4, 2);
                FinalADate = EndDate.Substring(2, 2);

                firstDDate = FirstDate + FirstMDate + FirstADate;
                finalDDate = FinalDate + FinalMDate + FinalADate;
            }
            catch (ArgumentOutOfRangeException ae)
            {
                estado = ae.Message;
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }
            catch (FormatException fe)
            {
                estado = fe.Message;
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }
            catch (ArgumentNullException ane)
            {
                estado = ane.Message;
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }
            catch (OverflowException oe)
            {
                estado = oe.Message;
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }
            // For "20240315" and "20240401" the command is "I2A150324010424".
            if (!SendCmd("I2A" + firstDDate + finalDDate))
            {
                // The parts used here are definitely assigned, because every catch above ends by
                // throwing.
                if (Int32.Parse(FirstADate + FirstMDate + FirstDate) > Int32.Parse(FinalADate + FinalMDate + FinalDate))
                {
                    estado = "The date can not be larger than the final date";
                }
                throw new PrinterException(Estado);
            }
        }

        /// <summary>
        /// Prints a range of reports chosen by number. A failed SendCmd raises PrinterException
        /// without resetting the shared state.
        /// </summary>
        public void PrintZReport(Int32 StartReportNumber, Int32 EndReportNumber)
        {
            string sStartReportNumber = StartReportNumber.ToString();
            while (sStartReportNumber.Length < 6)
            {
                sStartReportNumber = "0" + sStartReportNumber;
            }

            string sEndReportNumber = EndReportNumber.ToString();
            while (sEndReportNumber.Length < 6)
            {
                sEndReportNumber = "0" + sEndReportNumber;
            }

            // "I3A" prints the range of reports by number. Its arguments use the same six-digit
            // zero-padded format as the "U3A" query.
            if (!SendCmd("I3A" + sStartReportNumber + sEndReportNumber))
            {
                // Equal numbers, such as 7 and 7, do not set this message and keep the printer's
                // status text.
                if (StartReportNumber > EndReportNumber)
                {
                    estado = "The original number can not be greater than the final number";
                }
                throw new PrinterException(Estado);
            }
        }

        /// <summary>
        /// Prints the X report with "I0X". Unlike GetXReport, it reads no reply data and calls no
        /// reset.
        /// </summary>
        public void PrintXReport()
        {
            if (!SendCmd("I0X"))
            {
                throw new PrinterException(Estado);
            }
        }

        /// <summary>
        /// Prints the Z report with "I0Z"; failure raises PrinterException with the current Estado
        /// text.
        /// </summary>
        public void PrintZReport()
        {
            if (!SendCmd("I0Z"))
            {
                throw new PrinterException(Estado);
            }
        }
        #endregion

        #region Status Reguest
        /// <summary>
        /// The status queries share one shape: send the code, hand the text from the out parameter
        /// to the matching parser, reset, and return. A result of zero or less throws.
        /// </summary>
        public S1PrinterData GetS1PrinterData()
        {
            S1PrinterData s1PrinterData;
            // The empty default is replaced by the out argument of SubirDataStatus before it is
            // read.
            String dataStatus = String.Empty;
            //We request to the printer the S1 status report
            if (SubirDataStatus("S1", out dataStatus) > 0)
            {
                // If the S1PrinterData constructor throws, the reset on the next line is skipped.
                s1PrinterData = new S1PrinterData(dataStatus);
                ReiniciarVariables();
            }
            else
            {
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }
            return s1PrinterData;
        }

        /// <summary>
        /// Sends "S2" and parses the reply with S2PrinterData.
        /// </summary>
        public S2PrinterData GetS2PrinterData()
        {
            S2PrinterData s2PrinterData;
            String dataStatus = String.Empty;
            //We request to the printer the S2 status report
            if (SubirDataStatus("S2", out dataStatus) > 0)
            {
                s2PrinterData = new S2PrinterData(dataStatus);
                ReiniciarVariables();
            }
            else
            {
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }
            return s2PrinterData;
        }

        /// <summary>
        /// Parsed with S2PrinterData, as the plain S2 reply is. The S2A, S2B, S2C and S2I queries
        /// below do the same.
        /// </summary>
        public S2PrinterData GetS2EPrinterData()
        {
            S2PrinterData s2PrinterData;
            String dataStatus = String.Empty;
            //We request to the printer the S2E status report
            if (SubirDataStatus("S2E", out dataStatus) > 0)
            {
                s2PrinterData = new S2PrinterData(dataStatus);
                ReiniciarVariables();
            }
            else
            {
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }
            return s2PrinterData;
        }

        public S2PrinterData GetS2APrinterData()
        {
            S2PrinterData s2PrinterData;
            String dataStatus = String.Empty;
            //We request to the printer the S2A status report
            if (SubirDataStatus("S2A", out dataStatus) > 0)
            {
                s2PrinterData = new S2PrinterData(dataStatus);
                ReiniciarVariables();
            }
            else
            {
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }
            return s2PrinterData;
        }
        public S2PrinterData GetS2BPrinterData()
        {
            S2PrinterData s2PrinterData;
            String dataStatus = String.Empty;
            //We request to the printer the S2B status report
            if (SubirDataStatus("S2B", out dataStatus) > 0)
            {
                s2PrinterData = new S2PrinterData(dataStatus);
                ReiniciarVariables();
            }
            else
            {
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }
            return s2PrinterData;
        }
        public S2PrinterData GetS2CPrinterData()
        {
            S2PrinterData s2PrinterData;
            String dataStatus = String.Empty;
            //We request to the printer the S2C status report
            if (SubirDataStatus("S2C", out dataStatus) > 0)
            {
                s2PrinterData = new S2PrinterData(dataStatus);
                ReiniciarVariables();
            }
            else
            {
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }
            return s2PrinterData;
        }
        public S2PrinterData GetS2IPrinterData()
        {
            S2PrinterData s2PrinterData;
            String dataStatus = String.Empty;
            //We request to the printer the S2I status report
            if (SubirDataStatus("S2I", out dataStatus) > 0)
            {
                s2PrinterData = new S2PrinterData(dataStatus);
                ReiniciarVariables();
            }
            else
            {
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }
            return s2PrinterData;
        }

        /// <summary>
        /// Sends "S3" and parses the reply with S3PrinterData, following the same success and reset
        /// rules.
        /// </summary>
        public S3PrinterData GetS3PrinterData()
        {
            S3PrinterData s3PrinterData;
            String dataStatus = String.Empty;
            //We request to the printer the S3 status report
            if (SubirDataStatus("S3", out dataStatus) > 0)
            {
                s3PrinterData = new S3PrinterData(dataStatus);
                ReiniciarVariables();
            }
            else
            {
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }
            return s3PrinterData;
        }

        /// <summary>
        /// Sends "S4"; the reply text goes to S4PrinterData.
        /// </summary>
        public S4PrinterData GetS4PrinterData()
        {
            S4PrinterData s4PrinterData;
            string dataStatus = String.Empty;
            //We request to the printer the S4 status report
            if (SubirDataStatus("S4", out dataStatus) > 0)
            {
                s4PrinterData = new S4PrinterData(dataStatus);
                ReiniciarVariables();
            }
            else
            {
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }
            return s4PrinterData;
        }

        public S5PrinterData GetS5PrinterData()
        {
            S5PrinterData s5PrinterData;
            string dataStatus = String.Empty;
            //We request to the printer the S5 status report
            if (SubirDataStatus("S5", out dataStatus) > 0)
            {
                s5PrinterData = new S5PrinterData(dataStatus);
                ReiniciarVariables();
            }
            else
            {
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }
            return s5PrinterData;
        }

        public S6PrinterData GetS6PrinterData()
        {
            S6PrinterData s6PrinterData;
            string dataStatus = String.Empty;
            //We request to the printer the S6 status report
            if (SubirDataStatus("S6", out dataStatus) > 0)
            {
                s6PrinterData = new S6PrinterData(dataStatus);
                ReiniciarVariables();
            }
            else
            {
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }
            return s6PrinterData;
        }

        /// <summary>
        /// Same pattern with "S7" and S7PrinterData.
        /// </summary>
        public S7PrinterData GetS7PrinterData()
        {
            S7PrinterData s7PrinterData;
            string dataStatus = String.Empty;

            if (SubirDataStatus("S7", out dataStatus) > 0)
            {
                s7PrinterData = new S7PrinterData(dataStatus);
                ReiniciarVariables();
            }
            else
            {
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }
            return s7PrinterData;
        }

        /// <summary>
        /// Sends "S8E"; its reply has its own parser, S8EPrinterData.
        /// </summary>
        public S8EPrinterData GetS8EPrinterData()
        {
            S8EPrinterData s8EPrinterData;
            string dataStatus = String.Empty;

            if (SubirDataStatus("S8E", out dataStatus) > 0)
            {
                s8EPrinterData = new S8EPrinterData(dataStatus);
                ReiniciarVariables();
            }
            else
            {
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }
            return s8EPrinterData;
        }

        public S8PPrinterData GetS8PPrinterData()
        {
            S8PPrinterData s8PPrinterData;
            string dataStatus = String.Empty;

            if (SubirDataStatus("S8P", out dataStatus) > 0)
            {
                s8PPrinterData = new S8PPrinterData(dataStatus);
                ReiniciarVariables();
            }
            else
            {
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }
            return s8PPrinterData;
        }

        /// <summary>
        /// Sends "SG" and parses the reply with SGPrinterData.
        /// </summary>
        public SGPrinterData GetSGPrinterData()
        {
            SGPrinterData sgPrinterData;
            string dataStatus = String.Empty;

            if (SubirDataStatus("SG", out dataStatus) > 0)
            {
                sgPrinterData = new SGPrinterData(dataStatus);
                ReiniciarVariables();
            }
            else
            {
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }
            return sgPrinterData;
        }

        public ISmart4GPrinterData GetISmart4GPrinterData()
        {
            ISmart4GPrinterData pISmart4GPrinterStatusData;
            // The WM commands go through StringReportCmd_WIFI instead of SubirDataStatus. A null
            // or empty reply is treated as failure.
            string dataStatus = StringReportCmd_WIFI("WM13");
            // Unlike SubirDataStatus, this call returns no count, so the text itself is tested. A
            // reply of only whitespace passes and goes to the parser.
            if (!string.IsNullOrEmpty(dataStatus))
            {
                pISmart4GPrinterStatusData = new ISmart4GPrinterData(dataStatus);
                ReiniciarVariables();
            }
            else
            {
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }
            return pISmart4GPrinterStatusData;
        }

        public ISmart4GNetworkData GetISmart4GNetworkData()
        {
            ISmart4GNetworkData pISmart4GNetworkData;
            string dataStatus = StringReportCmd_WIFI("WM15");
            if (!string.IsNullOrEmpty(dataStatus))
            {
                pISmart4GNetworkData = new ISmart4GNetworkData(dataStatus);
                ReiniciarVariables();
            }
            else
            {
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }
            return pISmart4GNetworkData;
        }

        /// <summary>
        /// Sends "WM13" and parses the reply with CWPrinterData. A null or empty reply throws
        /// PrinterException after the reset.
        /// </summary>
        public CWPrinterData GetCWPrinterData()
        {
            CWPrinterData pCWPrinterStatusData;
            string dataStatus = null;

            // CWPrinterData uses the same WM13 reply as GetISmart4GPrinterData and parses it
            // differently.
            dataStatus = StringReportCmd_WIFI("WM13");
            if (!string.IsNullOrEmpty(dataStatus))
            {
                pCWPrinterStatusData = new CWPrinterData(dataStatus);
                ReiniciarVariables();
            }
            else
            {
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }
            return pCWPrinterStatusData;
        }

        /// <summary>
        /// Goes back to SubirDataStatus with the "SM" code and uses the count test, not the text
        /// test.
        /// </summary>
        public SMPrinterData GetSMPrinterData()
        {
            SMPrinterData smPrinterData;
            string dataStatus = String.Empty;

            if (SubirDataStatus("SM", out dataStatus) > 0)
            {
                smPrinterData = new SMPrinterData(dataStatus);
                ReiniciarVariables();
            }
            else
            {
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }
            return smPrinterData;
        }

        /// <summary>
        /// Sends "WM14"; the reply is parsed by URLPrinterData.
        /// </summary>
        public URLPrinterData GetURLPrinterData()
        {
            URLPrinterData pURLPrinterStatusData;
            string dataStatus = null;

            dataStatus = StringReportCmd_WIFI("WM14");
            if (!string.IsNullOrEmpty(dataStatus))
            {
                pURLPrinterStatusData = new URLPrinterData(dataStatus);
                ReiniciarVariables();
            }
            else
            {
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }

            return pURLPrinterStatusData;
        }
        public REDPrinterData GetREDPrinterData()
        {
            REDPrinterData pREDPrinterStatusData;
            string dataStatus = null;

            // WM15 also feeds GetISmart4GNetworkData.
            dataStatus = StringReportCmd_WIFI("WM15");
            if (!string.IsNullOrEmpty(dataStatus))
            {
                pREDPrinterStatusData = new REDPrinterData(dataStatus);
                ReiniciarVariables();
            }
            else
            {
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }

            return pREDPrinterStatusData;
        }

        /// <summary>
        /// Sends "WM12"; the reply is parsed by IPPrinterData, and an empty reply throws.
        /// </summary>
        public IPPrinterData GetIPPrinterData()
        {
            IPPrinterData pIPPrinterStatusData;
            string dataStatus = null;

            dataStatus = StringReportCmd_WIFI("WM12");
            if (!string.IsNullOrEmpty(dataStatus))
            {
                pIPPrinterStatusData = new IPPrinterData(dataStatus);
                ReiniciarVariables();
            }
            else
            {
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }
            return pIPPrinterStatusData;
        }
    }
    #endregion
}
