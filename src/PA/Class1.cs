using System;
using System.IO.Ports;

namespace EllaDex.IF.PA
{
    /// <summary>
	/// This class holds the S4 status report information
	/// </summary>
	public class S4PrinterData
	{
        #region Properties
        private double[] accumulatedMountsAllMeansOfPayment;
        public double[] AccumulatedMountsAllMeansOfPayment { get { return accumulatedMountsAllMeansOfPayment; } }
        #endregion

        private void setAccumulatedMountsAllMeansOfPayment(double[] pAccumulatedMountsAllMeansOfPayment)
        {
            accumulatedMountsAllMeansOfPayment = pAccumulatedMountsAllMeansOfPayment;
        }

        /// <summary>
        /// Parses the S4 reply as newline-separated amounts, one for each means of payment. The
        /// first line carries two leading characters that are skipped. The text after the final
        /// '\n' is empty and is not stored. For example, "xx1.5\n2\n" gives {1.5, 2}.
        /// </summary>
        internal S4PrinterData(string trama)
        {
            // A reply with no '\n' leaves the array null. Substring on a first line shorter than
            // two characters is caught and leaves the array allocated but partly filled.
            if (trama != null)
            {
                if (trama.Length > 0)
                {
                    try
                    {
                        string[] words = trama.Split('\n');

                        if (words.Length > 1)
                        {
                            // The -1 leaves out the empty element that follows the trailing "\n".
                            int size = words.Length - 1; //Se agregó -1 por el caracter de final "\n"
                            accumulatedMountsAllMeansOfPayment = new double[size];

                            int i = 0;
                            double valor = 0;

                            foreach (string word in words)
                            {
                                if (i < size) //Se agregó el "if" para quitar el último caracter "\n"
                                {
                                    if (i == 0)
                                    {
                                        valor = Utilities.ToDouble(word.Substring(2));
                                    }
                                    else
                                    {
                                        valor = Utilities.ToDouble(word);
                                    }

                                    accumulatedMountsAllMeansOfPayment[i] = valor;
                                    i++;
                                }
                            }

                            setAccumulatedMountsAllMeansOfPayment(accumulatedMountsAllMeansOfPayment);
                        }

                    }
                    catch (ArgumentOutOfRangeException)
                    {
                    }
                }
            }
            else if (trama != null)
            {
                if (trama.Length >= 16 * 10 + 2)
                {
                    accumulatedMountsAllMeansOfPayment = new double[16];

                    int i = 0, ini = 2, fin = 10;

                    double valor = 0;

                    while (i < 16)
                    {
                        valor = double.Parse(trama.Substring(ini, 8));
                        if (valor < 0)
                            valor = valor - double.Parse(trama.Substring(fin, 2)) / 100;
                        else
                            valor = valor + double.Parse(trama.Substring(fin, 2)) / 100;

                        accumulatedMountsAllMeansOfPayment[i] = valor;

                        // Each field is 10 characters long, so the next integer part starts just
                        // after the current cents.
                        ini = 2 + fin;
                        fin = ini + 8;

                        i++;
                    }
                    setAccumulatedMountsAllMeansOfPayment(accumulatedMountsAllMeansOfPayment);
                }
            } 
        }

    }

    /// <summary>
    /// This class holds the S5 status report information
    /// </summary>
    public class S5PrinterData
    {
        #region Properties
        private string ruc;
        private string dv;
        private string registeredMachineNumber;
        private int auditMemoryNumber;
        private int auditMemoryTotalCapacity;
        private int auditMemoryFreeCapacity;
        private int numberRegisteredDocuments;

        public string RUC { get { return ruc; } }
        public string DV { get { return dv; } }
        public string RegisteredMachineNumber { get { return registeredMachineNumber; } }
        public int AuditMemoryNumber { get { return auditMemoryNumber; } }
        public double AuditMemoryTotalCapacity { get { return auditMemoryTotalCapacity; } }
        public double AuditMemoryFreeCapacity { get { return auditMemoryFreeCapacity; } }
        public int NumberRegisteredDocuments { get { return numberRegisteredDocuments; } }
        #endregion

        #region private set methods
        private void setRUC(string pRUC)
        {
            ruc = pRUC;
        }

        private void setDV(string dv)
        {
            this.dv = dv;
        }

        private void setRegisteredMachineNumber(string registeredMachineNumber)
        {
            this.registeredMachineNumber = registeredMachineNumber;
        }

        private void setNumberMemoryAudit(int numberMemoryAudit)
        {
            this.auditMemoryNumber = numberMemoryAudit;
        }

        private void setCapacityTotalMemoryAudit(int capacityTotalMemoryAudit)
        {
            this.auditMemoryTotalCapacity = capacityTotalMemoryAudit;
        }

        private void setDisponyCapacityMemoryAudit(int disponyCapacityMemoryAudit)
        {
            this.auditMemoryFreeCapacity = disponyCapacityMemoryAudit;
        }

        private void setNumberDocumentRegisters(int numberDocumentRegisters)
        {
            this.numberRegisteredDocuments = numberDocumentRegisters;
        }
        #endregion

        /// <summary>
        /// Parses the S5 reply as newline-separated fields: RUC (with a 2-character prefix
        /// removed), DV, machine number, audit memory number, total capacity, free capacity and
        /// document count.
        /// </summary>
        internal S5PrinterData(string trama)
        {
            // A null reply throws NullReferenceException here, before any null test is made.
            if (trama.Length > 0)
            {
                try
                {
                    string[] words = trama.Split('\n');

                    // Seven fields are read, indexes 0 to 6, but only six are required. With six
                    // lines the document count stays 0.
                    if (words.Length >= 6)
                    {
                        setRUC(words[0].Substring(2));
                        setDV(words[1]);
                        setRegisteredMachineNumber(words[2]);
                        int numberMemoryAudit = 0;
                        // Only the audit memory number falls back to 0 on bad input. The other
                        // numeric fields use int.Parse and throw FormatException.
                        int.TryParse(words[3], out numberMemoryAudit);
                        setNumberMemoryAudit(numberMemoryAudit);
                        setCapacityTotalMemoryAudit(int.Parse(words[4]));
                        setDisponyCapacityMemoryAudit(int.Parse(words[5]));
                        setNumberDocumentRegisters(int.Parse(words[6]));
                    }
                }
                catch (ArgumentOutOfRangeException)
                {
                }
                catch (IndexOutOfRangeException)
                {
                }
            }
            else if (trama != null)
            {
                if (trama.Length >= 55)
                {
                    setRUC(trama.Substring(2, 20));
                    setDV(trama.Substring(22, 2));
                    setRegisteredMachineNumber(trama.Substring(24, 13));
                    setNumberMemoryAudit(int.Parse(trama.Substring(37, 4)));
                    setCapacityTotalMemoryAudit(int.Parse(trama.Substring(41, 4)));
                    setDisponyCapacityMemoryAudit(int.Parse(trama.Substring(45, 4)));
                    setNumberDocumentRegisters(int.Parse(trama.Substring(49, 6)));
                }
            } 
        }
    }

    public class S6PrinterData
    {
        #region Properties
        private string bit_Facturacion;
        private string bit_Slip;
        private string bit_Validacion;

        public string Bit_Facturacion { get { return bit_Facturacion; } }
        public string Bit_Slip { get { return bit_Slip; } }
        public string Bit_Validacion { get { return bit_Validacion; } }
        #endregion

        #region private set methods
        private void setBit_Facturacion(string Bit_Facturacion)
        {
            this.bit_Facturacion = Bit_Facturacion;
        }

        private void setBit_Slip(string Bit_Slip)
        {
            this.bit_Slip = Bit_Slip;
        }

        private void setBit_Validacion(string Bit_Validacion)
        {
            this.bit_Validacion = Bit_Validacion;
        }
        #endregion

        /// <summary>
        /// S6 holds exactly five characters: a two-character prefix followed by three one-character
        /// flags. Any other length leaves all three properties null.
        /// </summary>
        internal S6PrinterData(string trama)
        {
            if (trama != null)
            {
                if (trama.Length == 5)
                {
                    setBit_Facturacion(trama.Substring(2, 1));
                    setBit_Slip(trama.Substring(3, 1));
                    setBit_Validacion(trama.Substring(4, 1));
                }
            } 
        }
    }

    public class S7PrinterData
    {
        #region Properties
        private string micr;

        public string MICR { get { return micr; } }
        #endregion

        #region private set methods
        private void setMICR(string MICR)
        {
            this.micr = MICR;
        }
        #endregion

        /// <summary>
        /// S7 must be exactly 40 characters long. The 38 characters after the two-character prefix
        /// are stored as MICR.
        /// </summary>
        internal S7PrinterData(string trama)
        {
            if (trama != null)
            {
                if (trama.Length == 40)
                {
                    setMICR(trama.Substring(2, 38));
                }
            } 
        }
    }

    public class S8EPrinterData
    {
        #region Properties
        private string encabezado1, encabezado2, encabezado3, encabezado4, encabezado5, encabezado6, encabezado7, encabezado8;
        public string Header1 { get { return encabezado1; } }
        public string Header2 { get { return encabezado2; } }
        public string Header3 { get { return encabezado3; } }
        public string Header4 { get { return encabezado4; } }
        public string Header5 { get { return encabezado5; } }
        public string Header6 { get { return encabezado6; } }
        public string Header7 { get { return encabezado7; } }
        public string Header8 { get { return encabezado8; } }
        #endregion

        #region private set methods
        private void setEncabezado1(string Encabezado1)
        {
            this.encabezado1 = Encabezado1;
        }

        private void setEncabezado2(string Encabezado2)
        {
            this.encabezado2 = Encabezado2;
        }

        private void setEncabezado3(string Encabezado3)
        {
            this.encabezado3 = Encabezado3;
        }

        private void setEncabezado4(string Encabezado4)
        {
            this.encabezado4 = Encabezado4;
        }

        private void setEncabezado5(string Encabezado5)
        {
            this.encabezado5 = Encabezado5;
        }

        private void setEncabezado6(string Encabezado6)
        {
            this.encabezado6 = Encabezado6;
        }

        private void setEncabezado7(string Encabezado7)
        {
            this.encabezado7 = Encabezado7;
        }

        private void setEncabezado8(string Encabezado8)
        {
            this.encabezado8 = Encabezado8;
        }
        #endregion

        /// <summary>
        /// Exactly eight lines are expected, and the first has a 3-character prefix. A reply with
        /// fewer lines leaves every header null.
        /// </summary>
        internal S8EPrinterData(string trama)
        {
            if (trama != null)
            {
                string[] words = trama.Split('\n');
                if (words.Length >= 8)
                {
                    setEncabezado1(words[0].Substring(3));
                    setEncabezado2(words[1]);
                    setEncabezado3(words[2]);
                    setEncabezado4(words[3]);
                    setEncabezado5(words[4]);
                    setEncabezado6(words[5]);
                    setEncabezado7(words[6]);
                    setEncabezado8(words[7]);
                }
            } 
        }
    }

    public class S8PPrinterData
    {
        #region Properties
        private string piedeTicket1, piedeTicket2, piedeTicket3, piedeTicket4, piedeTicket5, piedeTicket6, piedeTicket7, piedeTicket8;
        public string Footer1 { get { return piedeTicket1; } }
        public string Footer2 { get { return piedeTicket2; } }
        public string Footer3 { get { return piedeTicket3; } }
        public string Footer4 { get { return piedeTicket4; } }
        public string Footer5 { get { return piedeTicket5; } }
        public string Footer6 { get { return piedeTicket6; } }
        public string Footer7 { get { return piedeTicket7; } }
        public string Footer8 { get { return piedeTicket8; } }
        #endregion

        #region private set methods
        private void setPiedeTicket1(string PiedeTicket1)
        {
            this.piedeTicket1 = PiedeTicket1;
        }

        private void setPiedeTicket2(string PiedeTicket2)
        {
            this.piedeTicket2 = PiedeTicket2;
        }

        private void setPiedeTicket3(string PiedeTicket3)
        {
            this.piedeTicket3 = PiedeTicket3;
        }

        private void setPiedeTicket4(string PiedeTicket4)
        {
            this.piedeTicket4 = PiedeTicket4;
        }

        private void setPiedeTicket5(string PiedeTicket5)
        {
            this.piedeTicket5 = PiedeTicket5;
        }

        private void setPiedeTicket6(string PiedeTicket6)
        {
            this.piedeTicket6 = PiedeTicket6;
        }

        private void setPiedeTicket7(string PiedeTicket7)
        {
            this.piedeTicket7 = PiedeTicket7;
        }

        private void setPiedeTicket8(string PiedeTicket8)
        {
            this.piedeTicket8 = PiedeTicket8;
        }
        #endregion

        /// <summary>
        /// The same layout as S8E: eight footer lines, and the first has a 3-character prefix.
        /// </summary>
        internal S8PPrinterData(string trama)
        {
            if (trama != null)
            {
                string[] words = trama.Split('\n');
                if (words.Length >= 8)
                {
                    setPiedeTicket1(words[0].Substring(3));
                    setPiedeTicket2(words[1]);
                    setPiedeTicket3(words[2]);
                    setPiedeTicket4(words[3]);
                    setPiedeTicket5(words[4]);
                    setPiedeTicket6(words[5]);
                    setPiedeTicket7(words[6]);
                    setPiedeTicket8(words[7]);
                }
            }
        }
    }

    public class SGPrinterData
    {
        #region Properties

        private string moduleResponse;
        private string transmisionStatus;
        private string errorSignal;
        private string errorDetail;
        private string deliveryStatus;
        private int signalLevel;
        private double batteryLevel;
        private int lastUploadedReport;
        private string primaryServerCheckResult;
        private string imei;
        private string firmwarever;
        private string protolover;
        private string transact;
        

        public string ModuleResponse { get { return moduleResponse; } }
        public string TransmisionStatus { get { return transmisionStatus; } }
        public string ErrorSignal { get { return errorSignal; } }
        public string ErrorDetail { get { return errorDetail; } }
        public string DeliveryStatus { get { return deliveryStatus; } }
        public int SignalLevel { get { return signalLevel; } }
        public double BatteryLevel { get { return batteryLevel; } }
        public int LastUploadedReport { get { return lastUploadedReport; } }
        public string PrimaryServerCheck { get { return primaryServerCheckResult; } }
        public string IMEI { get { return imei; } }
        public string FirmwareVer { get { return firmwarever; } }
        public string ProtocoloVer { get { return protolover; } }
        public string TransAct { get { return transact; } }
        #endregion
        #region Constructor

        /// <summary>
        /// Line 0 is skipped, and lines 1 to 13 are codes or values in a fixed order. Coded fields
        /// are mapped through GPRSDictionaries. An unknown code throws KeyNotFoundException, which
        /// is not caught here; fewer lines leave the later fields at their defaults.
        /// </summary>
        internal SGPrinterData(string trama)
        {
            GPRSDictionaries gprsDict = new GPRSDictionaries();
            if (trama != null)
            {
                // Replies shorter than 18 characters leave every field at its default.
                if (trama.Length >= 18)
                {
                    try
                    {
                        string[] words = trama.Split('\n');
                        if (words.Length > 1)
                        {
                            setModuleResponse(gprsDict.dictionaryModuleResponse[words[1]]);
                            setTransmisionStatus(gprsDict.dictionaryTransmisionStatus[words[2]]);
                            setErrorSignal(gprsDict.dictionaryErrorSignal[words[3]]);
                            setErrorDetail(gprsDict.dictionaryErrorDetail[words[4]]);
                            setDeliveryStatus(gprsDict.dictionaryDeliveryStatus[words[5]]);
                            setSignalLevel(int.Parse(words[6]));
                            setBatteryLevel(Utilities.ToDouble(words[7]));
                            setLastUploadedReport(int.Parse(words[8]));
                            setPrimaryServerCheckResult(gprsDict.dictionaryPrimaryServerCheckResult[words[9]]);
                            setIMEI(words[10]);
                            setFirmwareVer(words[11]);
                            setProtocoloVer(words[12]);
                            setTransAct(gprsDict.dictionaryTransmisionAct[words[13]]);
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
        }
        
        #endregion

        #region private set methods
        private void setModuleResponse(string value)
        {
            this.moduleResponse = value;
        }

        private void setTransmisionStatus(string value)
        {
            this.transmisionStatus = value;
        }

        private void setErrorSignal(string value)
        {
            this.errorSignal = value;
        }

        private void setErrorDetail(string value)
        {
            this.errorDetail = value;
        }

        private void setDeliveryStatus(string value)
        {
            this.deliveryStatus = value;
        }

        private void setSignalLevel(int value)
        {
            this.signalLevel = value;
        }

        private void setBatteryLevel(double value)
        {
            this.batteryLevel = value;
        }

        private void setLastUploadedReport(int value)
        {
            this.lastUploadedReport = value;
        }

        private void setPrimaryServerCheckResult(string value)
        {
            this.primaryServerCheckResult = value;
        }

        private void setIMEI(string value)
        {
            this.imei = value;
        }

        private void setFirmwareVer(string value)
        {
            this.firmwarever = value;
        }

        private void setProtocoloVer(string value)
        {
            this.protolover = value;
        }

        private void setTransAct(string value)
        {
            this.transact = value;
        }
        #endregion
    }

    public class SMPrinterData
    {
        #region private properties

        private string version_firmware_w;
        private string estado_ismart_w;
        private string modo_operacion;

        public string Version_firmware_w
        {
            get { return version_firmware_w; }
            set { this.version_firmware_w = value; }
        }
        public string Estado_ismart_w
        {
            get { return estado_ismart_w; }
            set { this.estado_ismart_w = value; }
        }
        public string Modo_operacion
        {
            get { return modo_operacion; }
            set { this.modo_operacion = value; }
        }
        #endregion
        /// <summary>
        /// Lines 1 to 3 hold the state code, the operating mode code and the firmware version. A
        /// reply with only two lines leaves the later fields unset.
        /// </summary>
        internal SMPrinterData(string trama)
        {

            try
            {
                if (trama != null)
                {
                    string[] words = trama.Split('\n');
                    if (words.Length > 1)
                    {
                        estado_ismart_w = estado_ismart( words[1]);
                        modo_operacion = modooperacion(words[2]);
                        version_firmware_w = words[3];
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

        /// <summary>
        /// Unknown codes, including "04", map to "NO IDENTIFICADO." and never throw.
        /// </summary>
        internal string modooperacion(string modo) 
        {
            switch (modo)
            {
                case "00": return "Desconocido.";
                case "01": return "GPRS FTP.";
                case "02": return "GPRS HTTP.";
                case "03": return "WIFI HTTPS.";
                case "05": return "WIFI HTTPS..";
                default: return "NO IDENTIFICADO.";
            }

        }
        /// <summary>
        /// Code "11" has no entry and falls to the default.
        /// </summary>
        internal string estado_ismart(string tipo)
        {
        
            switch (tipo)
            {
                case "00": return "En espera de inicialización.";
                case "01": return "Enviando comando.";
                case "02": return "Esperando respuesta.";
                case "03": return "Obteniendo respuesta.";
                case "04": return "Seleccionando módulo.";
                case "05": return "Inicializando módulo.";
                case "06": return "Obteniendo ID del módulo.";
                case "07": return "Módulo inicializado.";
                case "08": return "Se agotó tiempo de espera de respuesta.";
                case "09": return "Error en respuesta.";
                case "10": return "Esperando reinicio.";
                case "12": return "Modo de configuración.";
                default: return "NO IDENTIFICADO.";
            }
        }

    }
    public class Branevio:BranevioCommon
    {
        #region constructor
        public Branevio()
        { }
        #endregion

        #region Reports methods
        public ReportData GetXReport()
        {
            ReportData reportData;
            if (SubirDataReport("U0X") > 0)
            {
                string data = null;
                // Only the last entry in dataLectorFisc is kept. If the list is empty, data stays
                // null and is passed to ReportData as null.
                foreach (Object item in dataLectorFisc)
                {
                    data = (string)item;
                }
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
            ReportData[] reportData;

            if (SubirDataReport("U3A" + sStartReportNumber + sEndReportNumber) > 0)
            {
                int i = 0;
                // One ReportData is built for each entry the printer returned, in the order they
                // were received. The loop casts every entry to string.
                reportData = new ReportData[dataLectorFisc.Count];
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

        public ReportData[] GetZReport(DateTime StartDate, DateTime EndDate)
        {
            int startDDate = StartDate.Year;
            int startMDate = StartDate.Month;
            int startADate = StartDate.Day;

            int endDDate = EndDate.Year;
            int endMDate = EndDate.Month;
            int endADate = EndDate.Day;

            string sStartADate = startADate.ToString();

            while (sStartADate.Length < 2)
            {
                sStartADate = "0" + sStartADate;
            }

            string sStartMDate = startMDate.ToString();

            while (sStartMDate.Length < 2)
            {
                sStartMDate = "0" + sStartMDate;
            }

            // The year is cut to its third and fourth digits, for example 2024 gives "24". Years
            // below 1000 have fewer than four digits and make Substring throw.
            string sStartDDate = startDDate.ToString().Substring(2, 2);

            string sEndADate = endADate.ToString();

            while (sEndADate.Length < 2)
            {
                sEndADate = "0" + sEndADate;
            }

            string sEndMDate = endMDate.ToString();

            while (sEndMDate.Length < 2)
            {
                sEndMDate = "0" + sEndMDate;
            }

            string sEndDDate = endDDate.ToString().Substring(2, 2);

            string sFirstDate = sStartADate + sStartMDate + sStartDDate;
            string sFinalDate = sEndADate + sEndMDate + sEndDDate;
            ReportData[] reportData;

            if (SubirDataReport("U2A" + sFirstDate + sFinalDate) > 0)
            {
                int i = 0;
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
                if (Int32.Parse(sStartDDate + sStartMDate + sStartADate) > Int32.Parse(sEndDDate + sEndMDate + sEndADate))
                {
                    estado = "The date can not be larger than the final date";
                }
                ReiniciarVariables();
                throw new PrinterException(Estado);
            }
            ReiniciarVariables();
            return reportData;
        }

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
                
                FirstDate = StartDate.Substring(6, 2);
                FirstMDate = StartDate.Substring(4, 2);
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
            if (SubirDataReport("U2A" + firstDDate + finalDDate) > 0)
            {
                int i = 0;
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
        public void PrintZReport(DateTime StartDate, DateTime EndDate)
        {
            int E = StartDate.Year;
            int D = StartDate.Month;
            int A = StartDate.Day;
            int E1 = EndDate.Year;
            int D1 = EndDate.Month;
            int A1 = EndDate.Day;

            string aDate = A.ToString();
            while (aDate.Length < 2)
            {
                aDate = "0" + aDate;
            }

            string dDate = D.ToString();
            while (dDate.Length < 2)
            {
                dDate = "0" + dDate;
            }

            string eDate = E.ToString().Substring(2, 2);
            string aDateF = A1.ToString();
            while (aDateF.Length < 2)
            {
                aDateF = "0" + aDateF;
            }

            string dDateF = D1.ToString();
            while (dDateF.Length < 2)
            {
                dDateF = "0" + dDateF;
            }

            string eDateF = E1.ToString().Substring(2, 2);

            string FirstDate = aDate + dDate + eDate;
            string FinalDate = aDateF + dDateF + eDateF;

            // The print overloads do not call ReiniciarVariables. When SendCmd fails, the date
            // comparison is used only to improve the error message.
            if (!SendCmd("I2A" + FirstDate + FinalDate))
            {
                if (Int32.Parse(eDate + dDate + aDate) > Int32.Parse(eDateF + dDateF + aDateF))
                {
                    estado = "The date can not be larger than the final date";
                }
                throw new PrinterException(Estado);
            }
        }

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
            if (!SendCmd("I2A" + firstDDate + finalDDate))
            {
                if (Int32.Parse(FirstADate + FirstMDate + FirstDate) > Int32.Parse(FinalADate + FinalMDate + FinalDate))
                {
                    estado = "The date can not be larger than the final date";
                }
                throw new PrinterException(Estado);
            }
        }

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
                if (StartReportNumber > EndReportNumber)
                {
                    estado = "The original number can not be greater than the final number";
                }
                throw new PrinterException(Estado);
            }
        }

        public void PrintXReport()
        {
            if (!SendCmd("I0X"))
            {
                throw new PrinterException(Estado);
            }
        }

        public void PrintZReport()
        {
            if (!SendCmd("I0Z"))
            {
                throw new PrinterException(Estado);
            }
        }
        #endregion

        #region Status Reguest
        public S1PrinterData GetS1PrinterData()
        {
            S1PrinterData s1PrinterData;
            String dataStatus = String.Empty;
            //We request to the printer the S1 status report
            if (SubirDataStatus("S1", out dataStatus) > 0)
            {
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
