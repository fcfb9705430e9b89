/*
 * Builds fiscal-printer command strings and turns the printer's replies into typed report and
 * status objects. Report reads send a "U…" command through SubirDataReport and parse the lines
 * collected in dataLectorFisc. Status reads send an "S…" code through SubirDataStatus and parse
 * its out string. Network reads use StringReportCmd_WIFI, and print methods use SendCmd. Each
 * data-returning method calls ReiniciarVariables on every path before it returns or throws. A
 * failed report read returns null, while a failed status read, network read or print throws
 * PrinterException built from Estado.
 */
using System;

namespace EllaDex.IF.VE
{
    /// <summary>
    /// The transport and the shared state (dataLectorFisc, estado, Estado) come from
    /// BranevioCommon. This class only composes command codes and wraps the answers.
    /// </summary>
    public class Branevio : BranevioCommon
    {
        /// <summary>
        /// Adds nothing of its own and only runs the base constructor.
        /// </summary>
        public Branevio() : base() { }

        /// <summary>
        /// Sends "U0X" and parses one reply line into ReportData. The result is null when the
        /// upload does not succeed.
        /// </summary>
        public ReportData GetXReport()
        {
            ReportData xVar;

            // Only a result above zero counts as success. Zero or a negative value takes the else
            // branch.
            if (SubirDataReport("U0X") > 0)
            {
                string dataCmd = null;
                // Each pass overwrites dataCmd, so after the loop it holds the last element only.
                // With several lines, only the final one is parsed, and with an empty collection
                // ReportData receives null.
                foreach (object currObj in dataLectorFisc)
                {
                    dataCmd = (string)currObj;
                }
                xVar = new ReportData(dataCmd);
                // The reset runs only after dataLectorFisc has been read into xVar, so the parsed
                // object is built before any shared state is reset.
                ReiniciarVariables();
            }
            else
            {
                ReiniciarVariables();
                // A failed upload does not throw. The caller gets null and can read Estado for the
                // reason.
                return null;
            }
            return xVar;
        }

        /// <summary>
        /// Same flow as GetXReport, but with the "U1X" code.
        /// </summary>
        public ReportData GetX2Report()
        {
            ReportData xVar;

            if (SubirDataReport("U1X") > 0)
            {
                string dataCmd = null;
                foreach (object currObj in dataLectorFisc)
                {
                    dataCmd = (string)currObj;
                }
                xVar = new ReportData(dataCmd);
                ReiniciarVariables();
            }
            else
            {
                ReiniciarVariables();
                return null;
            }
            return xVar;
        }

        /// <summary>
        /// Same last-line rule as GetXReport, but "U0X4" and the reply is parsed into AcumuladosX
        /// instead of ReportData.
        /// </summary>
        public AcumuladosX GetX4Report()
        {
            AcumuladosX xVar;

            if (SubirDataReport("U0X4") > 0)
            {
                string dataCmd = null;
                foreach (object currObj in dataLectorFisc)
                {
                    dataCmd = (string)currObj;
                }
                xVar = new AcumuladosX(dataCmd);
                ReiniciarVariables();
            }
            else
            {
                ReiniciarVariables();
                return null;
            }
            return xVar;
        }

        /// <summary>
        /// Same as GetX4Report with the "U0X5" code.
        /// </summary>
        public AcumuladosX GetX5Report()
        {
            AcumuladosX xVar;

            if (SubirDataReport("U0X5") > 0)
            {
                string dataCmd = null;
                foreach (object currObj in dataLectorFisc)
                {
                    dataCmd = (string)currObj;
                }
                xVar = new AcumuladosX(dataCmd);
                ReiniciarVariables();
            }
            else
            {
                ReiniciarVariables();
                return null;
            }
            return xVar;
        }

        /// <summary>
        /// Same as GetX4Report with the "U0X7" code.
        /// </summary>
        public AcumuladosX GetX7Report()
        {
            AcumuladosX xVar;

            if (SubirDataReport("U0X7") > 0)
            {
                string dataCmd = null;
                foreach (object currObj in dataLectorFisc)
                {
                    dataCmd = (string)currObj;
                }
                xVar = new AcumuladosX(dataCmd);
                ReiniciarVariables();
            }
            else
            {
                ReiniciarVariables();
                return null;
            }
            return xVar;
        }

        /// <summary>
        /// Same as GetXReport with the "U1Z" code, returning a ReportData or null.
        /// </summary>
        public ReportData GetZ2Report()
        {
            ReportData xVar;

            if (SubirDataReport("U1Z") > 0)
            {
                string dataCmd = null;
                foreach (object currObj in dataLectorFisc)
                {
                    dataCmd = (string)currObj;
                }
                xVar = new ReportData(dataCmd);
                ReiniciarVariables();
            }
            else
            {
                ReiniciarVariables();
                return null;
            }
            return xVar;
        }

        /// <summary>
        /// Reads the Z data with "U0Z" without printing it. PrintZReport sends the printing
        /// counterpart "I0Z".
        /// </summary>
        public ReportData GetZReport()
        {
            ReportData xVar;

            if (SubirDataReport("U0Z") > 0)
            {
                string dataCmd = null;
                foreach (object currObj in dataLectorFisc)
                {
                    dataCmd = (string)currObj;
                }
                xVar = new ReportData(dataCmd);
                ReiniciarVariables();
            }
            else
            {
                ReiniciarVariables();
                return null;
            }
            return xVar;
        }

        /// <summary>
        /// Requests a range of reports by number. For example, 12 and 15 become "U3A000012000015".
        /// Each element of dataLectorFisc becomes one ReportData, in collection order.
        /// </summary>
        public ReportData[] GetZReport(int StartReportNumber, int EndReportNumber)
        {
            ReportData[] zVar;

            // PadLeft only adds zeros. A number with more than six digits is sent at full length
            // and lengthens the command.
            string startReport = StartReportNumber.ToString().PadLeft(6, '0');
            string endReport = EndReportNumber.ToString().PadLeft(6, '0');

            if (SubirDataReport("U3A" + startReport + endReport) > 0)
            {
                int j = 0;

                // The array is sized to the collection count so that index j stays in step with
                // the foreach.
                zVar = new ReportData[dataLectorFisc.Count];
                foreach (string currStr in dataLectorFisc)
                {
                    zVar[j] = new ReportData(currStr);
                    j++;
                }
            }
            else
            {
                // The order of the numbers is only checked after a failed upload, to replace
                // estado with a clearer message. When the numbers are in order, estado stays as it
                // was after SubirDataReport.
                if (StartReportNumber > EndReportNumber)
                {
                    estado = "The initial number can not be greater than the final number.";
                }
                ReiniciarVariables();
                return null;
            }

            // On success the reset comes after the array is filled, so every element is parsed
            // before shared state is reset.
            ReiniciarVariables();
            return zVar;
        }

        /// <summary>
        /// Requests reports by date range, encoding each date as ddMMyy. For example, 5 March 2024
        /// to 10 March 2024 gives "U2A050324100324".
        /// </summary>
        public ReportData[] GetZReport(DateTime StartDate, DateTime EndDate)
        {
            ReportData[] zVar;

            // Only the calendar parts are used, so any time-of-day in the DateTime values is
            // ignored.
            int year =  StartDate.Year;
            int month = StartDate.Month;
            int day = StartDate.Day;
            int year2 = EndDate.Year;
            int month2 = EndDate.Month;
            int day2 = EndDate.Day;

            // Each loop left-pads to two digits, so day 5 becomes "05". Values that already have
            // two digits are unchanged.
            string strDay = day.ToString();
            while (strDay.Length < 2)
                strDay = '0' + strDay;

            string strMonth = month.ToString();
            while (strMonth.Length < 2)
                strMonth = '0' + strMonth;

            // Keeps the last two digits of the four-digit year, so 2024 gives "24".
            string strYear = year.ToString().Substring(2, 2);

            string strDay2 = day2.ToString();
            while (strDay2.Length < 2)
                strDay2 = '0' + strDay2;

            string strMonth2 = month2.ToString();
            while (strMonth2.Length < 2)
                strMonth2 = '0' + strMonth2;

            string strYear2 = year2.ToString().Substring(2, 2);

            // Day comes first, then month, then year, which is the layout placed after the "U2A"
            // prefix.
            string startDate = strDay + strMonth + strYear;
            string endDate = strDay2 + strMonth2 + strYear2;

            if (SubirDataReport("U2A" + startDate + endDate) > 0)
            {
                int j = 0;

                // Each reply line becomes one ReportData, and the array length equals the
                // collection count.
                zVar = new ReportData[dataLectorFisc.Count];
                foreach (string currStr in dataLectorFisc)
                {
                    zVar[j] = new ReportData(currStr);
                    j++;
                }
            }
            else
            {
                // The parts are reordered as yyMMdd so that integer order follows calendar order.
                // For example, start 240305 against end 240201 is greater, which sets the message.
                if (Int32.Parse((strYear + strMonth + strDay)) > Int32.Parse(strYear2 + strMonth2 + strDay2))
                {
                    estado = "The date can not be larger than the final date";
                }
                ReiniciarVariables();
                return null;
            }

            ReiniciarVariables();
            return zVar;
        }

        /// <summary>
        /// The string overload expects yyyyMMdd text. For example, "20240305" is cut into day "05",
        /// month "03" and year "24", giving "050324". The command is the same "U2A" form the
        /// DateTime overload sends.
        /// </summary>
        public ReportData[] GetZReport(string StartDate, string EndDate)
        {
            string startDate = "";
            string endDate = "";
            string day, month, year, day2, month2, year2;

            try
            {
                // The parsed values are discarded, so these calls only validate the input.
                // Non-numeric text raises FormatException, null raises ArgumentNullException, and
                // a number beyond Int32 raises OverflowException.
                Int32.Parse(StartDate);
                Int32.Parse(EndDate);

                // The offsets are fixed, so input shorter than eight characters raises
                // ArgumentOutOfRangeException. Characters after the eighth are ignored.
                day = StartDate.Substring(6, 2);
                month = StartDate.Substring(4, 2);
                year = StartDate.Substring(2, 2);

                day2 = EndDate.Substring(6, 2);
                month2 = EndDate.Substring(4, 2);
                year2 = EndDate.Substring(2, 2);

                startDate = day + month + year;
                endDate = day2 + month2 + year2;
            }

            catch (ArgumentOutOfRangeException e)
            {
                // Each catch copies the exception message into estado and resets before leaving.
                // This catch and the next two turn the error into a PrinterException, so the
                // caller sees one exception type.
                estado = e.Message;
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }

            catch (FormatException e)
            {
                estado = e.Message;
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }

            catch (ArgumentNullException e)
            {
                estado = e.Message;
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }

            catch (OverflowException e)
            {
                // An overflow is handled differently: it returns null instead of throwing. The
                // matching catch in PrintZReport(string, string) throws.
                estado = e.Message;
                ReiniciarVariables();
                return null;
            }

            // Reaching this line means no catch fired, so all six date parts are assigned for the
            // comparison in the else branch.
            ReportData[] zVar;

            if (SubirDataReport("U2A" + startDate + endDate) > 0)
            {
                int j = 0;

                zVar = new ReportData[dataLectorFisc.Count];
                foreach (string currStr in dataLectorFisc)
                {
                    zVar[j] = new ReportData(currStr);
                    j++;
                }
            }
            else
            {
                // The same yyMMdd reordering as the DateTime overload, built from the substrings
                // taken earlier, so "240305" compared with "240201" gives the message.
                if (Int32.Parse((year + month + day)) > Int32.Parse(year2 + month2 + day2))
                {
                    estado = "The date can not be larger than the final date";
                }
                ReiniciarVariables();
                return null;
            }

            // The reset comes after the array is filled, as in the other range reads.
            ReiniciarVariables();
            return zVar;
        }

        /// <summary>
        /// Prints reports for a date range with the "I2A" prefix and the same ddMMyy encoding as
        /// GetZReport(DateTime, DateTime). Nothing is returned, and this method never calls
        /// ReiniciarVariables.
        /// </summary>
        public void PrintZReport(DateTime StartDate, DateTime EndDate)
        {
            int year = StartDate.Year;
            int month = StartDate.Month;
            int day = StartDate.Day;
            int year2 = EndDate.Year;
            int month2 = EndDate.Month;
            int day2 = EndDate.Day;

            string strDay = day.ToString();
            while (strDay.Length < 2)
                strDay = '0' + strDay;

            string strMonth = month.ToString();
            while (strMonth.Length < 2)
                strMonth = '0' + strMonth;

            // Two-digit year, so 2024 gives "24".
            string strYear = year.ToString().Substring(2, 2);

            string strDay2 = day2.ToString();
            while (strDay2.Length < 2)
                strDay2 = '0' + strDay2;

            string strMonth2 = month2.ToString();
            while (strMonth2.Length < 2)
                strMonth2 = '0' + strMonth2;

            string strYear2 = year2.ToString().Substring(2, 2);

            string startDate = strDay + strMonth + strYear;
            string endDate = strDay2 + strMonth2 + strYear2;

            // A false SendCmd result is the only failure signal. The date order is checked
            // afterward just to refine estado before throwing.
            if (!SendCmd("I2A" + startDate + endDate))
            {
                if (Int32.Parse((strYear + strMonth + strDay)) > Int32.Parse(strYear2 + strMonth2 + strDay2))
                {
                    estado = "The date can not be larger than the final date";
                }
                throw new PrinterException(Estado);
            }
        }

        /// <summary>
        /// String counterpart of PrintZReport(DateTime, DateTime). It expects yyyyMMdd input and
        /// cuts it into ddMMyy exactly like GetZReport(string, string).
        /// </summary>
        public void PrintZReport(string StartDate, string EndDate)
        {
            string startDate = "";
            string endDate = "";
            string day, month, year, day2, month2, year2;

            try
            {
                // Used only as a digit check, with the parsed values thrown away. Which exception
                // is raised decides which catch handles it.
                Int32.Parse(StartDate);
                Int32.Parse(EndDate);

                day = StartDate.Substring(6, 2);
                month = StartDate.Substring(4, 2);
                year = StartDate.Substring(2, 2);

                day2 = EndDate.Substring(6, 2);
                month2 = EndDate.Substring(4, 2);
                year2 = EndDate.Substring(2, 2);

                startDate = day + month + year;
                endDate = day2 + month2 + year2;
            }

            catch (ArgumentOutOfRangeException e)
            {
                estado = e.Message;
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }

            catch (FormatException e)
            {
                estado = e.Message;
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }

            catch (ArgumentNullException e)
            {
                estado = e.Message;
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }

            catch (OverflowException e)
            {
                // Unlike GetZReport(string, string), an overflow here also throws
                // PrinterException, so every input error ends in an exception.
                estado = e.Message;
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }


            // Sends "I2A" plus both six-character dates. For example, "20240305" and "20240310"
            // give "I2A050324100324".
            if (!SendCmd("I2A" + startDate + endDate))
            {
                // Same yyMMdd integer comparison as the read overloads, run only after SendCmd
                // fails.
                if (Int32.Parse((year + month + day)) > Int32.Parse(year2 + month2 + day2))
                {
                    estado = "The date can not be larger than the final date";
                }
                throw new PrinterException(Estado);
            }
        }

        /// <summary>
        /// Prints a range of reports by number. The while loops pad to six digits like PadLeft(6,
        /// '0'), so 7 and 9 give "I3A000007000009".
        /// </summary>
        public void PrintZReport(int StartReportNumber, int EndReportNumber)
        {
            string startReport = StartReportNumber.ToString();
            while (startReport.Length < 6)
                startReport = '0' + startReport;

            string endReport = EndReportNumber.ToString();
            while (endReport.Length < 6)
                endReport = '0' + endReport;

            if (!SendCmd("I3A" + startReport + endReport))
            {
                // This message says "original" where GetZReport(int, int) says "initial". Callers
                // matching on the text see different strings.
                if (StartReportNumber > EndReportNumber)
                {
                    estado = "The original number can not be greater than the final number";
                }
                throw new PrinterException(Estado);
            }
        }

        /// <summary>
        /// Sends "I0X" and reads no reply. A false SendCmd result becomes a PrinterException.
        /// </summary>
        public void PrintXReport()
        {
            if (!SendCmd("I0X"))
            {
                throw new PrinterException(Estado);
            }
        }

        /// <summary>
        /// Printing counterpart of GetZReport(): sends "I0Z" and throws when SendCmd returns false.
        /// </summary>
        public void PrintZReport()
        {
            if (!SendCmd("I0Z"))
            {
                throw new PrinterException(Estado);
            }
        }

        /// <summary>
        /// Obtiene (lee) y retorna un <code>S1PrinterData</code>; el cual contiene los datos del
        /// status 'S1' de la impresora fiscal.
        /// </summary>
        /// <returns></returns>
        public S1PrinterData GetS1PrinterData()
        {
            S1PrinterData spData;
            string dataStatus = string.Empty;// es la respuesta de la impresora
            // SubirDataStatus returns an int and places the printer's reply text in dataStatus
            // through the out parameter.
            int status = SubirDataStatus("S1",out dataStatus);

            // This method requires a status of at least 103, while the other status reads accept
            // any value above zero. A reply below 103 is never parsed.
            if (status >= 103)
            {
                // trama respuesta
                spData = new S1PrinterData(dataStatus);

                // The reset runs after S1PrinterData is built from dataStatus.
                ReiniciarVariables();
            }
            else
            {
                ReiniciarVariables();
                // The reset runs before the throw, so shared state is reset even when the caller
                // receives the exception.
                throw new PrinterException(Estado);
            }

            return spData;
        }// fin de GetS1PrinterData

        /// <summary>
        /// Sends "S2" and parses the reply into S2PrinterData. A status of zero or less throws
        /// PrinterException.
        /// </summary>
        public S2PrinterData GetS2PrinterData()
        {
            S2PrinterData s2Data;
            string dataStatus = string.Empty;// es la respuesta de la impresora

                int status = SubirDataStatus("S2", out dataStatus);

                if (status > 0)
                {
                    // trama respuesta
                    s2Data = new S2PrinterData(dataStatus);

                    ReiniciarVariables();
                }
                else
                {
                    ReiniciarVariables();
                    throw new PrinterException(Estado);
                }

            return s2Data;
        }// fin de GetS2PrinterData

        /// <summary>
        /// "S2E" replies are parsed by the same S2PrinterData type as "S2".
        /// </summary>
        public S2PrinterData GetS2EPrinterData()
        {
            S2PrinterData s2Data;
            string dataStatus = string.Empty;// es la respuesta de la impresora

                int status = SubirDataStatus("S2E", out dataStatus);

                if (status > 0)
                {
                    // trama respuesta
                    s2Data = new S2PrinterData(dataStatus);

                    ReiniciarVariables();
                }
                else
                {
                    ReiniciarVariables();
                    throw new PrinterException(Estado);
                }

            return s2Data;
        }// fin de GetS2EPrinterData

        /// <summary>
        /// Same as GetS2PrinterData with the code "S21". The reply shares the S2PrinterData parser.
        /// </summary>
        public S2PrinterData GetS21PrinterData()
        {
            S2PrinterData s2Data;
            string dataStatus = string.Empty;// es la respuesta de la impresora

                int status = SubirDataStatus("S21", out dataStatus);
                if (status > 0)
                {
                    // trama respuesta
                    s2Data = new S2PrinterData(dataStatus);

                    ReiniciarVariables();
                }
                else
                {
                    ReiniciarVariables();
                    throw new PrinterException(Estado);
                }

            return s2Data;
        }// fin de GetS21PrinterData

        /// <summary>
        /// Same as GetS2PrinterData with the code "S22".
        /// </summary>
        public S2PrinterData GetS22PrinterData()
        {
            S2PrinterData s2Data;
            string dataStatus = string.Empty;// es la respuesta de la impresora

                int status = SubirDataStatus("S22", out dataStatus);

                if (status > 0)
                {
                    // trama respuesta
                    s2Data = new S2PrinterData(dataStatus);

                    ReiniciarVariables();
                }
                else
                {
                    ReiniciarVariables();
                    throw new PrinterException(Estado);
                }

            return s2Data;
        }// fin de GetS22PrinterData

        /// <summary>
        /// Same as GetS2PrinterData with the code "S23".
        /// </summary>
        public S2PrinterData GetS23PrinterData()
        {
            S2PrinterData s2Data;
            string dataStatus = string.Empty;// es la respuesta de la impresora

                int status = SubirDataStatus("S23", out dataStatus);

                if (status > 0)
                {
                    // trama respuesta
                    s2Data = new S2PrinterData(dataStatus);

                    ReiniciarVariables();
                }
                else
                {
                    ReiniciarVariables();
                    throw new PrinterException(Estado);
                }

            return s2Data;
        }// fin de GetS23PrinterData

        /// <summary>
        /// Same as GetS2PrinterData with the code "S24".
        /// </summary>
        public S2PrinterData GetS24PrinterData()
        {
            S2PrinterData s2Data;
            string dataStatus = string.Empty;// es la respuesta de la impresora

                int status = SubirDataStatus("S24", out dataStatus);

                if (status > 0)
                {
                    // trama respuesta
                    s2Data = new S2PrinterData(dataStatus);

                    ReiniciarVariables();
                }
                else
                {
                    ReiniciarVariables();
                    throw new PrinterException(Estado);
                }

            return s2Data;
        }// fin de GetS24PrinterData

        /// <summary>
        /// Same as GetS2PrinterData with the code "S25".
        /// </summary>
        public S2PrinterData GetS25PrinterData()
        {
            S2PrinterData s2Data;
            string dataStatus = string.Empty;// es la respuesta de la impresora

                int status = SubirDataStatus("S25", out dataStatus);

                if (status > 0)
                {
                    // trama respuesta
                    s2Data = new S2PrinterData(dataStatus);

                    ReiniciarVariables();
                }
                else
                {
                    ReiniciarVariables();
                    throw new PrinterException(Estado);
                }

            return s2Data;
        }// fin de GetS25PrinterData

        /// <summary>
        /// Sends "S3" and parses the reply into S3PrinterData, throwing when the status is not
        /// above zero.
        /// </summary>
        public S3PrinterData GetS3PrinterData()
        {
            S3PrinterData s3Data;
            string dataStatus = string.Empty;// es la respuesta de la impresora

                int status = SubirDataStatus("S3", out dataStatus);

                if (status > 0)
                {
                    // trama respuesta
                    s3Data = new S3PrinterData(dataStatus);

                    ReiniciarVariables();
                }
                else
                {
                    ReiniciarVariables();
                    throw new PrinterException(Estado);
                }

            return s3Data;
        }// fin de GetS3PrinterData

        public S4PrinterData GetS4PrinterData()
        {
            S4PrinterData s4Data;
            string dataStatus = string.Empty;// es la respuesta de la impresora

                int status = SubirDataStatus("S4", out dataStatus);

                if (status > 0)
                {
                    // trama respuesta
                    s4Data = new S4PrinterData(dataStatus);

                    ReiniciarVariables();
                }
                else
                {
                    ReiniciarVariables();
                    throw new PrinterException(Estado);
                }

            return s4Data;
        }// fin de GetS4PrinterData

        /// <summary>
        /// S5PrinterData needs at least six reply lines. Fewer lines leave its values at their
        /// defaults.
        /// </summary>
        public S5PrinterData GetS5PrinterData()
        {
            S5PrinterData s5Data;
            string dataStatus = string.Empty;// es la respuesta de la impresora

                int status = SubirDataStatus("S5", out dataStatus);

                if (status > 0)
                {
                    // trama respuesta
                    s5Data = new S5PrinterData(dataStatus);

                    ReiniciarVariables();
                }
                else
                {
                    ReiniciarVariables();
                    throw new PrinterException(Estado);
                }

            return s5Data;
        }// fin de GetS5PrinterData

        public S6PrinterData GetS6PrinterData()
        {
            S6PrinterData s6Data;
            string dataStatus = string.Empty;// es la respuesta de la impresora

                int status = SubirDataStatus("S6", out dataStatus);

                if (status > 0)
                {
                    // trama respuesta
                    s6Data = new S6PrinterData(dataStatus);

                    ReiniciarVariables();
                }
                else
                {
                    ReiniciarVariables();
                    throw new PrinterException(Estado);
                }

            return s6Data;
        }// fin de GetS6PrinterData

        /// <summary>
        /// S7PrinterData keeps only the first reply line, minus its first two characters.
        /// </summary>
        public S7PrinterData GetS7PrinterData()
        {
            S7PrinterData s7Data;
            string dataStatus = string.Empty;// es la respuesta de la impresora

                int status = SubirDataStatus("S7", out dataStatus);

                if (status > 0)
                {
                    // trama respuesta S7
                    s7Data = new S7PrinterData(dataStatus);

                    ReiniciarVariables();
                }
                else
                {
                    ReiniciarVariables();
                    throw new PrinterException(Estado);
                }

            return s7Data;
        }// fin de GetS7PrinterData

        /// <summary>
        /// Sends "S8E" and wraps the reply in S8EPrinterData, following the same status-above-zero
        /// rule.
        /// </summary>
        public S8EPrinterData GetS8EPrinterData()
        {
            S8EPrinterData s8PoData;
            string dataStatus = string.Empty;// es la respuesta de la impresora

                int status = SubirDataStatus("S8E", out dataStatus);

                if (status > 0)
                {
                    // trama respuesta
                    s8PoData = new S8EPrinterData(dataStatus);

                    ReiniciarVariables();
                }
                else
                {
                    ReiniciarVariables();
                    throw new PrinterException(Estado);
                }

            return s8PoData;
        }// fin de GetS8EPrinterData

        /// <summary>
        /// Sends "S8P" and wraps the reply in S8PPrinterData.
        /// </summary>
        public S8PPrinterData GetS8PPrinterData()
        {
            S8PPrinterData s8PrintData;
            string dataStatus = string.Empty;// es la respuesta de la impresora

                int status = SubirDataStatus("S8P", out dataStatus);

                if (status > 0)
                {
                    // trama respuesta
                    s8PrintData = new S8PPrinterData(dataStatus);

                    ReiniciarVariables();
                }
                else
                {
                    ReiniciarVariables();
                    throw new PrinterException(Estado);
                }

            return s8PrintData;
        }// fin de GetS8PPrinterData

        /// <summary>
        /// Sends "SG" and wraps the reply in SGPrinterData.
        /// </summary>
        public SGPrinterData GetSGPrinterData()
        {
            SGPrinterData sgData;
            string dataStatus = string.Empty;// es la respuesta de la impresora

                int status = SubirDataStatus("SG", out dataStatus);

                if (status > 0)
                {
                    // trama respuesta
                    sgData = new SGPrinterData(dataStatus);

                    ReiniciarVariables();
                }
                else
                {
                    ReiniciarVariables();
                    throw new PrinterException(Estado);
                }

            return sgData;
        }// fin de GetSGPrinterData

        /// <summary>
        /// Network-interface read with "WM13". Success is judged by a non-empty reply string rather
        /// than an int status.
        /// </summary>
        public CWPrinterData GetCWPrinterData()
        {

            CWPrinterData cwDat;
            string dataStatus = null;
            // esta conexion es para comunicarse con Impresoras Fiscales que Posean interfaces electrónicas y dispongan de la red WIFI para interconectarse con otros dispositivos externos
            dataStatus = StringReportCmd_WIFI("WM13");// es la respuesta de la impresora
            // A null or empty reply is the only failure signal for StringReportCmd_WIFI.
            if (!String.IsNullOrEmpty(dataStatus))
            {
                // trama respuesta
                cwDat = new CWPrinterData(dataStatus);

                // ReiniciarVariables still runs even though SubirDataStatus was not used, keeping
                // every data-returning path consistent.
                ReiniciarVariables();
            }
            else
            {
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }

            return cwDat;
        }// fin de GetCWPrinterData

        /// <summary>
        /// Sends "SM" and wraps the reply in SMPrinterData.
        /// </summary>
        public SMPrinterData GetSMPrinterData()
        {
            SMPrinterData smDat;
            string dataStatus = string.Empty;// es la respuesta de la impresora

                int status = SubirDataStatus("SM", out dataStatus);

                if (status > 0)
                {
                    // trama respuesta
                    smDat = new SMPrinterData(dataStatus);

                    ReiniciarVariables();
                }
                else
                {
                    ReiniciarVariables();
                    throw new PrinterException(Estado);
                }

            return smDat;
        }// fin de GetSMPrinterData

        /// <summary>
        /// Sends "SR" and wraps the reply in SRPrinterData.
        /// </summary>
        public SRPrinterData GetSRPrinterData()
        {
            SRPrinterData srDat;
            string dataStatus = string.Empty;// es la respuesta de la impresora

                int status = SubirDataStatus("SR", out dataStatus);

                if (status > 0)
                {
                    // trama respuesta
                    srDat = new SRPrinterData(dataStatus);

                    ReiniciarVariables();
                }
                else
                {
                    ReiniciarVariables();
                    throw new PrinterException(Estado);
                }

            return srDat;
        }// fin de GetSRPrinterData

        /// <summary>
        /// Sends "SS" and wraps the reply in SSPrinterData.
        /// </summary>
        public SSPrinterData GetSSPrinterData()
        {
            SSPrinterData ssDat;
            string dataStatus = string.Empty;// es la respuesta de la impresora

                int status = SubirDataStatus("SS", out dataStatus);

                if (status > 0)
                {
                    // trama respuesta
                    ssDat = new SSPrinterData(dataStatus);

                    ReiniciarVariables();
                }
                else
                {
                    ReiniciarVariables();
                    throw new PrinterException(Estado);
                }

            return ssDat;
        }// fin de GetSSPrinterData

        /// <summary>
        /// Same network-read pattern as GetCWPrinterData, using "WM14" and URLPrinterData.
        /// </summary>
        public URLPrinterData GetURLPrinterData()
        {

            URLPrinterData urlDat;
            string dataStatus = null;// es la respuesta de la impresora
            // esta conexion es para comunicarse con Impresoras Fiscales que Posean interfaces electrónicas y dispongan de la red WIFI para interconectarse con otros dispositivos externos
            dataStatus = StringReportCmd_WIFI("WM14");
            if (!String.IsNullOrEmpty(dataStatus))
            {
                // trama respuesta
                urlDat = new URLPrinterData(dataStatus);

                ReiniciarVariables();
            }
            else
            {
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }

            return urlDat;
        }// fin de GetURLPrinterData

        /// <summary>
        /// Same network-read pattern, using "WM15" and REDPrinterData.
        /// </summary>
        public REDPrinterData GetREDPrinterData()
        {

            REDPrinterData redDat;
            string dataStatus = null;// es la respuesta de la impresora
            // esta conexion es para comunicarse con Impresoras Fiscales que Posean interfaces electrónicas y dispongan de la red WIFI para interconectarse con otros dispositivos externos
            dataStatus = StringReportCmd_WIFI("WM15");
            if (!String.IsNullOrEmpty(dataStatus))
            {
                // trama respuesta
                redDat = new REDPrinterData(dataStatus);

                ReiniciarVariables();
            }
            else
            {
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }

            return redDat;
        }// fin de GetREDPrinterData

        /// <summary>
        /// Same network-read pattern, using "WM12" and IPPrinterData.
        /// </summary>
        public IPPrinterData GetIPPrinterData()
        {
            IPPrinterData ipDat;
            string dataStatus = null;// es la respuesta de la impresora
            // esta conexion es para comunicarse con Impresoras Fiscales que Posean interfaces electrónicas y dispongan de la red WIFI para interconectarse con otros dispositivos externos
            dataStatus = StringReportCmd_WIFI("WM12");

            if (!String.IsNullOrEmpty(dataStatus))
            {
                // trama respuesta
                ipDat = new IPPrinterData(dataStatus);

                ReiniciarVariables();
            }
            else
            {
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }
            return ipDat;
        }// fin de GetIPPrinterData

        /// <summary>
        /// Same network-read pattern, using "WD13" and CDPrinterData.
        /// </summary>
        public CDPrinterData GetCDPrinterData()
        {

            CDPrinterData cdDat;
            string dataStatus = null;// es la respuesta de la impresora
            // esta conexion es para comunicarse con Impresoras Fiscales que Posean interfaces electrónicas y dispongan de la red WIFI para interconectarse con otros dispositivos externos
            dataStatus = StringReportCmd_WIFI("WD13");
            if (!String.IsNullOrEmpty(dataStatus))
            {
                // trama respuesta
                cdDat = new CDPrinterData(dataStatus);

                ReiniciarVariables();
            }
            else
            {
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }

            return cdDat;
        }// fin de GetCDPrinterData

        /// <summary>
        /// Same padding and range flow as GetZReport(int, int), but sends "U7A" and builds
        /// ReportDataImobile objects. For example, 3 and 4 give "U7A000003000004".
        /// </summary>
        public ReportDataImobile[] GetZReport_imobile(int StartReportNumber, int EndReportNumber)
        {
            ReportDataImobile[] zVar;

            string startReport = StartReportNumber.ToString().PadLeft(6, '0');
            string endReport = EndReportNumber.ToString().PadLeft(6, '0');

            if (SubirDataReport("U7A" + startReport + endReport) > 0)
            {
                int j = 0;

                zVar = new ReportDataImobile[dataLectorFisc.Count];
                foreach (string currStr in dataLectorFisc)
                {
                    zVar[j] = new ReportDataImobile(currStr);
                    j++;
                }
            }
            else
            {
                // Checked only after a failed upload, to give estado a clearer message when the
                // numbers are reversed.
                if (StartReportNumber > EndReportNumber)
                {
                    estado = "The initial number can not be greater than the final number.";
                }
                ReiniciarVariables();
                return null;
            }

            ReiniciarVariables();
            return zVar;
        }

    }
}
