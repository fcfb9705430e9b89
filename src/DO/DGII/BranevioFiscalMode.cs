/*
 * Drives a fiscal printer over a serial port and turns its replies into headers, transactions and
 * daily Z reports, then writes one sales book file per day from them. Every command is framed as
 * STX, command text, ETX and a check char from CalcBcc, then sent through the inherited
 * SerialPortWriteAndRead. Its length result is read as data when positive, no answer at -1 and a
 * hardware flow-control error at -2. Multi-packet queries answer each data packet with ACK to ask
 * for the next, until a 6-byte reply containing "RFR" ends the stream. OpenPortFiscalMode must
 * succeed before any query. GenerateDailyBooks then chains GetFMHeader, GetReportZ,
 * GetTransactionByDate, GetTransactionByNumber and BuscaTransacciónFaltante to match each Z report
 * to its run of transactions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO.Ports;
using System.Threading;

using System.Globalization;
using System.IO;



namespace EllaDex.IF.DO.DGII
{
    /// <summary>
    /// All methods share the one inherited Port and its receive state as set up by the
    /// constructors, so commands run one after another on that port.
    /// </summary>
    public class BranevioFiscalMode : BranevioSerialPortControl
    {
        public delegate void FiscalModeEventHandler(object sender, FiscalModeEventArgs e);
        public event FiscalModeEventHandler Resultado;
        /// <summary>
        /// Set by GetFMHeader to the header parsed from its reply, which GetFMHeader also returns.
        /// </summary>
        EncabezadoFiscal encabezadoFiscal;
        /// <summary>
        /// Set by GetEJHeader to the header parsed from its reply, which GetEJHeader also returns.
        /// </summary>
        EncabezadoFiscal encabezadoAuditoria;
        ShPrinterData shPrinter;

        /// <summary>
        /// Resets the receive state and fixes the line at 9600 baud, 8 data bits, one stop bit, no
        /// parity and no handshake. The port name is left for OpenPortFiscalMode to set.
        /// </summary>
        public BranevioFiscalMode()
            : base()
        {
            // Receive bookkeeping starts clean: a 1000-byte working buffer, a waiting status, no
            // data ready and zero byte counts.
            tempBuffer = new byte[1000];
            PortReceiveStatus = _SerialPortReceiveStatus.Espera;
            _dataReady = false;
            _bytesRecibidos = 0;
            _auxBytesRecibidos = 0;
            // A failed command is not resent automatically; 1000 is kept as the retry interval.
            SendCmdRetryAttempts = 0;
            SendCmdRetryInterval = 1000;

            Port.BaudRate = 9600;
            Port.DataBits = 8;
            Port.StopBits = StopBits.One;
            Port.ReadBufferSize = 256;
            Port.WriteBufferSize = 256;
            Port.WriteTimeout = 4000;
            // Latin-9 text encoding, so each char written, including the check char from CalcBcc,
            // goes out as one byte.
            Port.Encoding = Encoding.GetEncoding("iso-8859-15");
            Port.Parity = Parity.None;

            // Replies arrive through the DataReceived handler rather than blocking reads. Pin
            // changes are observed too, while UsandoLineasControl is set false below.
            Port.DataReceived += new SerialDataReceivedEventHandler(SerialPortFiscalModeReceiveEvent);
            Port.PinChanged += new SerialPinChangedEventHandler(pin_changedEvent);
            Port.Handshake = Handshake.None;
            UsandoLineasControl = false;
            // The receive timeout field starts at 20; OpenPortFiscalMode lowers it only for its
            // probe.
            _SerialPortReceiveTimeout = 20;
        }

        /// <summary>
        /// Same setup as the parameterless constructor, except that the caller chooses the parity.
        /// </summary>
        public BranevioFiscalMode(Parity parity)
            : base()
        {
            tempBuffer = new byte[1000];
            PortReceiveStatus = _SerialPortReceiveStatus.Espera;
            _dataReady = false;
            _bytesRecibidos = 0;
            _auxBytesRecibidos = 0;
            SendCmdRetryAttempts = 0;
            SendCmdRetryInterval = 1000;

            Port.BaudRate = 9600;
            Port.DataBits = 8;
            Port.StopBits = StopBits.One;
            Port.ReadBufferSize = 256;
            Port.WriteBufferSize = 256;
            Port.WriteTimeout = 4000;
            Port.Encoding = Encoding.GetEncoding("iso-8859-15");
            Port.Parity = parity;

            Port.DataReceived += new SerialDataReceivedEventHandler(SerialPortFiscalModeReceiveEvent);
            Port.PinChanged += new SerialPinChangedEventHandler(pin_changedEvent);
            Port.Handshake = Handshake.None;
            UsandoLineasControl = false;
            _SerialPortReceiveTimeout = 20;
        }

        /// <summary>
        /// Opens the named port and checks that a printer answers. It sends a single SO byte and
        /// keeps the port only if the first byte back is ACK. On any failure the port is closed
        /// again and false is returned, so callers need no cleanup.
        /// </summary>
        public bool OpenPortFiscalMode( string Puerto)
        {
            Port.PortName = Puerto;
            if (Open() == false)
            {
                ClosePort();
                return false;
            }
            byte[] tmpRespuesta;
            int tmpRespuestaLength = 0;

            int timeoutOriginal = this.SerialPortReceiveTimeout;
            // A short timeout of 3 during the probe keeps a silent port from stalling the open.
            // The value saved above is put back before the reply is judged, so later commands use
            // the normal wait.
            this._SerialPortReceiveTimeout = 3;

            tmpRespuestaLength = SerialPortWriteAndRead(new char[] { SO }, out tmpRespuesta, false, false);
            if (tmpRespuestaLength < 0)  //Envío un segundo comando necesario para ciertas impresoras
                tmpRespuestaLength = SerialPortWriteAndRead(new char[] { SO }, out tmpRespuesta, false, false);

            this.SerialPortReceiveTimeout = timeoutOriginal;

            // Length is tested first, so an empty or failed reply never reads element 0.
            if (tmpRespuestaLength > 0 && tmpRespuesta[0] == ACK)
                return true;
            else
            {
                ClosePort();
                return false;
            }
        }


        /// <summary>
        /// An InvalidOperationException from Close is reported as false; any other exception from
        /// Close passes to the caller.
        /// </summary>
        public bool ClosePort()
        {
            try
            {
                Port.Close();
                return true;
            }
            catch (InvalidOperationException)
            {
                return false;
            }

        }
       

        /// <summary>
        /// Sends the one-letter command Z in a frame. Any reply of positive length counts as
        /// success, and its contents are not read. -1 and -2 become NoAnswerException, and any
        /// other result becomes a general exception.
        /// </summary>
        public void GetOutOfFiscalMode()
        {
            string CMDHeader = "Z";
            byte[] tmpRespuesta;
            int tmpRespuestaLength = 0;
            string Respuesta = string.Empty;

            // The trailing space is a placeholder that the check char then replaces. For Z the
            // frame holds four chars: STX, Z, ETX and the check char.
            char[] ByteEnvio = (STX + CMDHeader + ETX + " ").ToCharArray();
            ByteEnvio[ByteEnvio.Length - 1] = CalcBcc(CMDHeader);

            tmpRespuestaLength = SerialPortWriteAndRead(ByteEnvio, out tmpRespuesta, false, true);
            if (tmpRespuestaLength > 0)
                return;
            else if (tmpRespuestaLength == -1)
                throw new NoAnswerException("No hubo respuesta de la impresora.");
            else if (tmpRespuestaLength == -2)
                throw new NoAnswerException("Error de control de flujo por hardware.");
            else
                throw new Exception("Respuesta inválida de la impresora.");

        }


        /// <summary>
        /// Sends command R and parses its single reply into an EncabezadoFiscal. Unlike
        /// GetFMHeader, it sends no ACK afterwards and does not wait for an end marker.
        /// </summary>
        public EncabezadoFiscal GetEJHeader()
        {
            string CMDHeader = "R";
            byte[] tmpRespuesta;
            int tmpRespuestaLength = 0;
            int aux;
            int indexLast2;
            int indexLast1;

            string Respuesta = string.Empty;
            char[] ByteEnvio = (STX + CMDHeader + ETX + " ").ToCharArray();
            ByteEnvio[ByteEnvio.Length - 1] = CalcBcc(CMDHeader);

            tmpRespuestaLength = SerialPortWriteAndRead(ByteEnvio, out tmpRespuesta, false, true);
            if (tmpRespuestaLength > 0)
            {
                // The try covers both the stripping and the EncabezadoFiscal constructor, so a
                // reply the constructor cannot read ends as the generic invalid-reply exception.
                try
                {
                    // The first byte and the last two are dropped, as are any ETX or LF bytes in
                    // between. Each remaining byte becomes the char with the same code. For a
                    // 10-byte reply, indexes 1 to 7 are kept unless one of them is ETX or LF.
                    indexLast2 = tmpRespuestaLength - 2;
                    indexLast1 = tmpRespuestaLength - 1;
                    for (int i = 0; i < tmpRespuestaLength; i++)
                    {
                        aux = tmpRespuesta[i];
                        if (i != 0 && i != indexLast2 && i != indexLast1 && aux != ETX && aux != LF)
                        {
                            Respuesta += ((char)aux).ToString();
                        }
                    }
                    encabezadoAuditoria = new EncabezadoFiscal(Respuesta);
                    return encabezadoAuditoria;
                }
                catch
                {
                    throw new Exception("Respuesta inválida de la impresora.");
                }

            }
            else if (tmpRespuestaLength == -1)
                throw new NoAnswerException("No hubo respuesta de la impresora.");
            else if (tmpRespuestaLength == -2)
                throw new NoAnswerException("Error de control de flujo por hardware.");
            else
                throw new Exception("Respuesta inválida de la impresora.");


        }


        /// <summary>
        /// Sends an F command with a fixed argument, parses the one data packet into
        /// encabezadoFiscal, then ACKs it. The header is returned only when the answer to that ACK
        /// is the 6-byte RFR marker. A second data packet instead ends in the invalid-reply
        /// exception, so this query expects exactly one packet.
        /// </summary>
        public EncabezadoFiscal GetFMHeader()
        {
            string CMDHeader = "F000101991231";
            byte[] tmpRespuesta;
            int tmpRespuestaLength = 0;
            int aux;
            int indexLast2;
            int indexLast1;

            string Respuesta = string.Empty;
            char[] ByteEnvio = (STX + CMDHeader + ETX + " ").ToCharArray();
            ByteEnvio[ByteEnvio.Length - 1] = CalcBcc(CMDHeader);

            tmpRespuestaLength = SerialPortWriteAndRead(ByteEnvio, out tmpRespuesta, false, true);
            if (tmpRespuestaLength > 0)
            {
                indexLast2 = tmpRespuestaLength - 2;
                indexLast1 = tmpRespuestaLength - 1;
                for (int i = 0; i < tmpRespuestaLength; i++)
                {
                    aux = tmpRespuesta[i];
                    if (i != 0 && i != indexLast2 && i != indexLast1 && aux != ETX && aux != LF)
                    {
                        Respuesta += ((char)aux).ToString();
                    }
                }
                encabezadoFiscal = new EncabezadoFiscal(Respuesta);


                // The ACK confirms the packet, and the printer's end marker must be what comes
                // back.
                tmpRespuestaLength = SerialPortWriteAndRead(new char[] { ACK }, out tmpRespuesta, false, true);
                if (tmpRespuestaLength == 6 && System.Text.Encoding.UTF8.GetString(tmpRespuesta).Contains("RFR"))
                    return encabezadoFiscal;
                else if (tmpRespuestaLength == -1)
                    throw new NoAnswerException("No hubo respuesta de la impresora.");
                else if (tmpRespuestaLength == -2)
                    throw new NoAnswerException("Error de control de flujo por hardware.");
                else
                    throw new Exception("Respuesta inválida de la impresora.");

            }
            else if (tmpRespuestaLength == -1)
                throw new NoAnswerException("No hubo respuesta de la impresora.");
            else if (tmpRespuestaLength == -2)
                throw new NoAnswerException("Error de control de flujo por hardware.");
            else
                throw new Exception("Respuesta inválida de la impresora.");

        }



        /// <summary>
        /// Collects transactions from the start day to the end day, both given as yyMMdd. The
        /// command is At, then 0 and the start date, then 0 and the end date. Repeats found by
        /// RemoveDuplicates are dropped. A printer with no data in the range gives null rather than
        /// an empty array, so callers must test for null.
        /// </summary>
        public Transaccion[] GetTransactionByDate(string Start_Date_YYMMDD, string End_Date_YYMMDD)
        {
            List<Transaccion> Lst_Transaccion = new List<Transaccion>();
            Transaccion transaccion;
            // One RemoveDuplicates instance spans the whole packet loop, so Compare sees every
            // transaction of this call through the same object.
            RemoveDuplicates removeDuplicates = new RemoveDuplicates();
            string CMDHeader = "At" + "0" + Start_Date_YYMMDD + "0" + End_Date_YYMMDD;
            byte[] tmpRespuesta;
            string[] strSplit;
            int tmpRespuestaLength = 0;
            int aux;
            int indexLast2;
            int indexLast1;
            string Respuesta = string.Empty;
            char[] ByteEnvio = (STX + CMDHeader + ETX + " ").ToCharArray();
            ByteEnvio[ByteEnvio.Length - 1] = CalcBcc(CMDHeader);

            tmpRespuestaLength = SerialPortWriteAndRead(ByteEnvio, out tmpRespuesta, false, true);
            // Each reply longer than 6 bytes is one transaction packet. A first reply of 1 to 6
            // bytes skips the loop and is judged by the checks after it.
            while (tmpRespuestaLength > 6)
            {
                indexLast2 = tmpRespuestaLength - 2;
                indexLast1 = tmpRespuestaLength - 1;
                for (int i = 0; i < tmpRespuestaLength; i++)
                {
                    aux = tmpRespuesta[i];
                    if (i != 0 && i != indexLast2 && i != indexLast1 && aux != ETX && aux != LF)
                    {
                        Respuesta += ((char)aux).ToString();
                    }
                }
                // Fields are separated by a double bar. A packet needs at least four fields, or
                // the index 3 access throws.
                strSplit = Respuesta.Split(new string[] { "||" }, StringSplitOptions.None);
                strSplit[3] = removeDuplicates.removeTwiceSpaceRNC(strSplit[3]);//verifica si el rnc tiene doble espacio


                transaccion = new Transaccion(strSplit);
                // Compare returns null for a repeat, which is not added to the list.
                Transaccion temp = removeDuplicates.Compare(transaccion);
                // A dropped repeat costs only a 1 ms pause before the next packet is requested.
                if (temp == null)
                    Thread.Sleep(1);
                if (temp != null)
                    Lst_Transaccion.Add(temp);
                // The text buffer is cleared so that fields from this packet do not carry into the
                // next one.
                Respuesta = string.Empty;

                tmpRespuestaLength = SerialPortWriteAndRead(new char[] { ACK }, out tmpRespuesta, false, true); //Solicitando proximo paquete
                // A reply over 6 bytes loops back and is parsed as the next packet. A reply of 0
                // to 6 bytes that is not the marker ends the loop and reaches the checks below,
                // which throw.
                if (tmpRespuestaLength == 6 && System.Text.Encoding.UTF8.GetString(tmpRespuesta).Contains("RFR"))
                {
                    // The collected list is returned on the end marker, also when the last packet
                    // was a repeat that Compare dropped.
                    return Lst_Transaccion.ToArray();
                }
                else if (tmpRespuestaLength == -1)
                    throw new NoAnswerException("No hubo respuesta de la impresora.");
                else if (tmpRespuestaLength == -2)
                    throw new NoAnswerException("Error de control de flujo por hardware.");
            }

            // A marker here can only be the answer to the first request, meaning the range holds
            // nothing; null is returned for it.
            if (tmpRespuestaLength == 6 && System.Text.Encoding.UTF8.GetString(tmpRespuesta).Contains("RFR"))
                return null;
            else if (tmpRespuestaLength == -1)
                throw new NoAnswerException("No hubo respuesta de la impresora.");
            else if (tmpRespuestaLength == -2)
                throw new NoAnswerException("Error de control de flujo por hardware.");
            else
                throw new Exception("Respuesta inválida de la impresora.");
        }

        /// <summary>
        /// Fetches transactions by number range, with both numbers padded to 7 digits, so 42 to 45
        /// gives the command AT00000420000045. Unlike GetTransactionByDate, it removes no repeats
        /// and cleans no field before each Transaccion is built.
        /// </summary>
        public Transaccion[] GetTransactionByNumber(string Start_Number, string End_Number)
        {
            List<Transaccion> Lst_Transaccion = new List<Transaccion>();
            Transaccion transaccion;
            string CMDHeader = "AT" + Start_Number.PadLeft(7, '0') + End_Number.PadLeft(7, '0');
            byte[] tmpRespuesta;
            int tmpRespuestaLength = 0;
            int aux;
            int indexLast2;
            int indexLast1;
            string Respuesta = string.Empty;
            char[] ByteEnvio = (STX + CMDHeader + ETX + " ").ToCharArray();
            ByteEnvio[ByteEnvio.Length - 1] = CalcBcc(CMDHeader);

            tmpRespuestaLength = SerialPortWriteAndRead(ByteEnvio, out tmpRespuesta, false, true);
            while (tmpRespuestaLength > 6)
            {
                indexLast2 = tmpRespuestaLength - 2;
                indexLast1 = tmpRespuestaLength - 1;
                for (int i = 0; i < tmpRespuestaLength; i++)
                {
                    aux = tmpRespuesta[i];
                    if (i != 0 && i != indexLast2 && i != indexLast1 && aux != ETX && aux != LF)
                    {
                        Respuesta += ((char)aux).ToString();
                    }
                }
                string[] strSplit = Respuesta.Split(new string[] { "||" }, StringSplitOptions.None);
                Respuesta = string.Empty;
                transaccion = new Transaccion(strSplit);
                Lst_Transaccion.Add(transaccion);
                tmpRespuestaLength = SerialPortWriteAndRead(new char[] { ACK }, out tmpRespuesta, false, true); //Solicitando proximo paquete

                if (tmpRespuestaLength == 6 && System.Text.Encoding.UTF8.GetString(tmpRespuesta).Contains("RFR"))
                    return Lst_Transaccion.ToArray();
                else if (tmpRespuestaLength == -1)
                    throw new NoAnswerException("No hubo respuesta de la impresora.");
                else if (tmpRespuestaLength == -2)
                    throw new NoAnswerException("Error de control de flujo por hardware.");
            }

            // A no-answer to the first request is returned as null here, while a no-answer after a
            // packet throws inside the loop. BuscaTransacciónFaltante and GenerateDailyBooks both
            // read null as the number not being found.
            if (tmpRespuestaLength == 6 && System.Text.Encoding.UTF8.GetString(tmpRespuesta).Contains("RFR"))
                return null;
            else if (tmpRespuestaLength == -1)
                return null;
            else if (tmpRespuestaLength == -2)
                throw new NoAnswerException("Error de control de flujo por hardware.");
            else
                throw new Exception("Respuesta inválida de la impresora.");
        }

        /// <summary>
        /// Reads Z reports from the start day to the end day, each given as yyMMdd, with command F
        /// followed by both dates. Each packet is one ReporteDiarioZ, and the ACK loop is the same
        /// as in GetTransactionByNumber. No data and a first-request no-answer both give null.
        /// </summary>
        public ReporteDiarioZ[] GetReportZ(string Start_Date_YYMMDD, string End_Date_YYMMDD)
        {
            List<ReporteDiarioZ> Lst_ReporteDiarioZ = new List<ReporteDiarioZ>();
            ReporteDiarioZ reporteDiarioZ;
            string CMDHeader = "F" + Start_Date_YYMMDD + End_Date_YYMMDD;
            byte[] tmpRespuesta;
            int tmpRespuestaLength = 0;
            int aux;
            int indexLast2;
            int indexLast1;
            string Respuesta = string.Empty;
            char[] ByteEnvio = (STX + CMDHeader + ETX + " ").ToCharArray();
            ByteEnvio[ByteEnvio.Length - 1] = CalcBcc(CMDHeader);

            tmpRespuestaLength = SerialPortWriteAndRead(ByteEnvio, out tmpRespuesta, false, true);
            while (tmpRespuestaLength > 6)
            {
                indexLast2 = tmpRespuestaLength - 2;
                indexLast1 = tmpRespuestaLength - 1;
                for (int i = 0; i < tmpRespuestaLength; i++)
                {
                    aux = tmpRespuesta[i];
                    if (i != 0 && i != indexLast2 && i != indexLast1 && aux != ETX && aux != LF)
                    {
                        Respuesta += ((char)aux).ToString();
                    }
                }
                string[] strSplit = Respuesta.Split(new string[] { "||" }, StringSplitOptions.None);
                Respuesta = string.Empty;
                reporteDiarioZ = new ReporteDiarioZ(strSplit);
                Lst_ReporteDiarioZ.Add(reporteDiarioZ);
                tmpRespuestaLength = SerialPortWriteAndRead(new char[] { ACK }, out tmpRespuesta, false, true); //Solicitando proximo paquete

                if (tmpRespuestaLength == 6 && System.Text.Encoding.UTF8.GetString(tmpRespuesta).Contains("RFR"))
                    return Lst_ReporteDiarioZ.ToArray();
                else if (tmpRespuestaLength == -1)
                    throw new NoAnswerException("No hubo respuesta de la impresora.");
                else if (tmpRespuestaLength == -2)
                    throw new NoAnswerException("Error de control de flujo por hardware.");
            }

            if (tmpRespuestaLength == 6 && System.Text.Encoding.UTF8.GetString(tmpRespuesta).Contains("RFR"))
                return null;
            else if (tmpRespuestaLength == -1)
                return null;
            else if (tmpRespuestaLength == -2)
                throw new NoAnswerException("Error de control de flujo por hardware.");
            else
                throw new Exception("Respuesta inválida de la impresora.");
        }


        /// <summary>
        /// Writes one sales book file per day in the range from the printer header, that day's Z
        /// reports and the transactions each Z covers, and returns how many files were kept. Any
        /// exception, including the checks below, stops the whole run and returns -1. Files already
        /// written for earlier days stay on disk.
        /// </summary>
        public int GenerateDailyBooks(DateTime inicio, DateTime final)
        {
            bool mustBreak = true;
            bool mustBreakSecond = true;
            bool hayReporteDelDia = false;
            int idxNifInicial = 0;
            int idxNifFinal = 0;
            int NumLibrosDiarios = 0;
            int NumLibrosDiariosGenerados = 0;
            int diasdelrango = 0;
            int diasBuscados = 0;
            DateTime tempFecha;
            TimeSpan diasHabiles;
            // This holds every calendar day from inicio to final inclusive, and at least one day
            // even when final is earlier than inicio.
            DateTime[] rangofechas = RangoDeDiasEntreDosFechas(inicio, final);
            StreamWriter archivoLibro; //StreamWriter para el libro diario
            EncabezadoFiscal encabezadoLD; //Encabezado del libro Diario
            LibroDiario LibroD;
            Transaccion[] transDelZ;
            Transaccion[] trans, transDelDia, tempTransArray;
            List<Transaccion> tempTransList = new List<Transaccion>();

            try
            {
                // The header supplies the printer ID used as the file extension and is passed to
                // every LibroDiario.
                encabezadoLD = GetFMHeader();
                for (int a = 0; a < rangofechas.Length; a++)
                {
                    NumLibrosDiarios++;
                    // Start and end are the same yyMMdd day, so only that day's Z reports are
                    // requested. A null answer means no file is made for the day.
                    ReporteDiarioZ[] reportez = GetReportZ(rangofechas[a].ToString("yy") + rangofechas[a].ToString("MM") + rangofechas[a].ToString("dd"), rangofechas[a].ToString("yy") + rangofechas[a].ToString("MM") + rangofechas[a].ToString("dd"));
                    // Reset for each day so that the backward search can run once per day.
                    mustBreak = true;
                    if (reportez != null)
                    {
                        // This may be null when the day has no transactions; the backward search
                        // below can still fill it from earlier days.
                        transDelDia = GetTransactionByDate(rangofechas[a].ToString("yy") + rangofechas[a].ToString("MM") + rangofechas[a].ToString("dd"), rangofechas[a].ToString("yy") + rangofechas[a].ToString("MM") + rangofechas[a].ToString("dd"));
                        // The folder is C:\lventas\, then the four-digit year, then the month
                        // abbreviation in the ES-VE culture, passed through Util.LocalPath. The
                        // file is named LV plus yyMMdd, with the printer ID as its extension.
                        Directory.CreateDirectory(Util.LocalPath(@"C:\lventas\" + rangofechas[a].ToString("yyyy") + @"\" + rangofechas[a].ToString("MMM", CultureInfo.CreateSpecificCulture("ES-VE")) + @"\"));
                        // With append set to false, an existing book for the day is overwritten.
                        // The writer is disposed before the file is kept or deleted below.
                        using (archivoLibro = new StreamWriter(Util.LocalPath(@"C:\lventas\" + rangofechas[a].ToString("yyyy") + @"\" + rangofechas[a].ToString("MMM", CultureInfo.CreateSpecificCulture("ES-VE")) + @"\LV" + rangofechas[a].ToString("yy") + rangofechas[a].ToString("MM") + rangofechas[a].ToString("dd") + "." + encabezadoLD.ID_Impresora), false, Encoding.GetEncoding("ISO-8859-15")))
                        {
                            hayReporteDelDia = false;
                            foreach (ReporteDiarioZ z in reportez)
                            {
                                // Only reports whose Fecha_Del_Z equals this day are written; any
                                // other report in the answer is skipped.
                                if (z.Fecha_Del_Z == rangofechas[a])
                                {
                                    hayReporteDelDia = true;
                                    if (z.Cantidad_Documentos_Fiscales != 0)
                                    {
                                        // mustBreak limits the backward search to the first Z
                                        // report of the day that has fiscal documents. Later
                                        // reports of that day reuse the transDelDia built for it.
                                        if (mustBreak)
                                        {
                                            mustBreak = false;
                                            if (transDelDia != null)
                                            {
                                                // First the day's own transactions are searched for
                                                // the report's starting NIF.
                                                idxNifInicial = Array.FindIndex(transDelDia, item => item.NIF == z.Número_De_NIF_Inicial);
                                            }
                                            else
                                            {
                                                idxNifInicial = -1;
                                            }
                                            if (idxNifInicial < 0)
                                            {
                                                // When the starting NIF is not in the day, its
                                                // transaction is fetched by number to learn its
                                                // date, and the gap in days bounds how far back to
                                                // search. If that transaction is two days earlier,
                                                // the gap is 2 and the loop below fetches at most
                                                // two earlier days.
                                                Transaccion[] q = GetTransactionByNumber(z.Número_De_NIF_Inicial.ToString(), z.Número_De_NIF_Inicial.ToString());
                                                if (q != null)
                                                {
                                                    // Fecha is read as yyyyMMdd: chars 0 to 3 are the
                                                    // year, 4 to 5 the month and 6 to 7 the day.
                                                    // Math.Abs makes the gap positive whichever side the
                                                    // date falls on.
                                                    diasHabiles = (new DateTime(int.Parse(q[0].Fecha.Substring(0, 4)), int.Parse(q[0].Fecha.Substring(4, 2)), int.Parse(q[0].Fecha.Substring(6, 2)))) - rangofechas[a];
                                                    diasdelrango = Math.Abs(diasHabiles.Days);
                                                }
                                                else { diasdelrango = 61; }
                                                tempFecha = rangofechas[a];
                                                diasBuscados = 0;
                                                // The loop runs at least once, so even a gap of 0
                                                // checks the previous day. It stops when the NIF is
                                                // found or when diasBuscados reaches the gap.
                                                do
                                                {
                                                    mustBreakSecond = false;
                                                    tempFecha = tempFecha.AddDays(-1);
                                                    trans = GetTransactionByDate(tempFecha.ToString("yy") + tempFecha.ToString("MM") + tempFecha.ToString("dd"), tempFecha.ToString("yy") + tempFecha.ToString("MM") + tempFecha.ToString("dd"));
                                                    if (trans != null)
                                                    {
                                                        // The earlier day's transactions are put in front of
                                                        // those already held, so transDelDia stays in ascending date
                                                        // order as the walk goes back.
                                                        tempTransList.Clear();
                                                        tempTransList.AddRange(trans);
                                                        if (transDelDia != null) tempTransList.AddRange(transDelDia);
                                                        tempTransArray = tempTransList.ToArray();

                                                        if (tempTransArray != null)
                                                        {
                                                            idxNifInicial = Array.FindIndex(tempTransArray, item => item.NIF == z.Número_De_NIF_Inicial);
                                                        }

                                                        // If the NIF is still not found the walk continues;
                                                        // once found, it ends after this day is merged in.
                                                        if (idxNifInicial < 0)
                                                        {
                                                            mustBreakSecond = true;
                                                        }
                                                        else
                                                        {
                                                            mustBreakSecond = false;
                                                        }
                                                        transDelDia = tempTransList.ToArray();
                                                    }
                                                    else
                                                    {
                                                        // A day with no transactions does not stop the walk;
                                                        // it only uses up one of the allowed days.
                                                        mustBreakSecond = true;
                                                    }
                                                    diasBuscados++;
                                                } while (mustBreakSecond && diasdelrango > diasBuscados);
                                            }
                                        }

                                        // Both indexes are looked up again because transDelDia may
                                        // have grown, and later reports of the same day search the
                                        // same array. If transDelDia is still null here,
                                        // Array.FindIndex throws and the run ends with -1.
                                        idxNifInicial = Array.FindIndex(transDelDia, item => item.NIF == z.Número_De_NIF_Inicial);
                                        idxNifFinal = Array.FindIndex(transDelDia, item => item.NIF == z.Número_De_NIF_Final);

                                        // Each failed check throws, and the outer catch turns it
                                        // into a -1 result for the whole range.
                                        if (idxNifInicial < 0)
                                        {
                                            throw new Exception(string.Format("No se encontró el NIF inicial '{0}' del reporte Z '{1}'.", z.Número_De_NIF_Inicial, z.Número_Del_Informe_Z));
                                        }
                                        if (idxNifFinal < 0)
                                        {
                                            throw new Exception(string.Format("No se encontró el NIF final '{0}' del reporte Z '{1}'.", z.Número_De_NIF_Final, z.Número_Del_Informe_Z));
                                        }
                                        if (idxNifInicial > idxNifFinal)
                                        {
                                            throw new Exception(string.Format("Error de secuencia del reporte Z '{0}', idxNifInicial={1}, idxNifFinal={2}.", z.Número_Del_Informe_Z, idxNifInicial, idxNifFinal));
                                        }
                                        // The NIFs in the span must be consecutive. For example,
                                        // NIF 100 at index 3 and NIF 104 at index 7 expect 5
                                        // entries and hold 5. When the counts differ, the missing
                                        // NIFs are fetched one at a time, and both indexes are
                                        // found again on the new array.
                                        if (transDelDia[idxNifFinal].NIF - transDelDia[idxNifInicial].NIF + 1 != idxNifFinal - idxNifInicial + 1)
                                        {
                                            // BuscaTransacciónFaltante fetches the NIFs missing
                                            // from the span by number and returns a sorted array.
                                            // If a gap remains after that, the book for this
                                            // report cannot be written and the run fails.
                                            transDelDia = BuscaTransacciónFaltante(z, transDelDia);
                                            idxNifInicial = Array.FindIndex(transDelDia, item => item.NIF == z.Número_De_NIF_Inicial);
                                            idxNifFinal = Array.FindIndex(transDelDia, item => item.NIF == z.Número_De_NIF_Final);
                                            if (transDelDia[idxNifFinal].NIF - transDelDia[idxNifInicial].NIF + 1 != idxNifFinal - idxNifInicial + 1)
                                            {
                                                throw new Exception(string.Format("Error, Cantidad anormal de transacciones del reporte Z '{0}',  Esperadas={1}, Recibidas={2}", z.Número_Del_Informe_Z, (transDelDia[idxNifFinal].NIF - transDelDia[idxNifInicial].NIF + 1), (idxNifFinal - idxNifInicial + 1)));
                                            }
                                        }

                                        // The Z report's transactions are the slice from the
                                        // starting index to the final index inclusive; indexes 3
                                        // to 7 give 5 entries.
                                        transDelZ = new Transaccion[idxNifFinal - idxNifInicial + 1];
                                        Array.Copy(transDelDia, idxNifInicial, transDelZ, 0, idxNifFinal - idxNifInicial + 1);
                                        LibroD = new LibroDiario(encabezadoLD, z, transDelZ);
                                    }
                                    else
                                    {
                                        // A Z report with no fiscal documents still gets its
                                        // header in the book, with no transaction lines.
                                        LibroD = new LibroDiario(encabezadoLD, z, null);
                                    }
                                    // Header and transactions are written per report, so a day
                                    // with several Z reports holds them in one file, in the order
                                    // the query returned them.
                                    archivoLibro.Write(LibroD.EncabezadoLibro);
                                    if (z.Cantidad_Documentos_Fiscales != 0)
                                    {
                                        archivoLibro.Write(LibroD.Transacciones);
                                    }
                                }
                            }
                        }
                        // A file in which no report matched the day is deleted rather than left
                        // empty, and only kept files are counted.
                        if (hayReporteDelDia) NumLibrosDiariosGenerados++;
                        else
                        {
                            File.Delete(Util.LocalPath(@"C:\lventas\" + rangofechas[a].ToString("yyyy") + @"\" + rangofechas[a].ToString("MMM", CultureInfo.CreateSpecificCulture("ES-VE")) + @"\LV" + rangofechas[a].ToString("yy") + rangofechas[a].ToString("MM") + rangofechas[a].ToString("dd") + "." + encabezadoLD.ID_Impresora));
                        }
                    }
                }
            }
            catch (Exception) { return -1; }
            return NumLibrosDiariosGenerados;
        }

        #region Metodos_MiniDriver
        

        /// <summary>
        /// Metodo para Calcular la Suma de Comprobacion
        /// </summary>
        /// <param name="sCMD"></param>
        /// <returns></returns>
        private char CalcBcc(string sCMD)
        {
            // The check char makes the byte sum of STX, the command, ETX and the check byte come
            // to zero modulo 256, since (byte)(~x + 1) is -x kept to 8 bits. If STX, the command
            // and ETX add up to 300, the check byte is 212, because 300 + 212 = 512. Summing stops
            // at any ETX inside the command, and a leading STX in the command is not counted
            // twice.
            char[] tmpCMD = sCMD.ToCharArray();
            int suma = STX;
            for (int x = 0; x < tmpCMD.Length; x++)
            {
                if (x == 0 && tmpCMD[x] == STX)
                    suma = tmpCMD[x];
                else if (tmpCMD[x] != ETX)
                    suma += tmpCMD[x];
                else
                    break;
            }
            // The byte is decoded through Latin-9, as Do_XOR maps its result, so that the port
            // encodes the char back to the same byte (0xA4 is '€', not '¤').
            return LATIN9.GetString(new byte[] { (byte)((~(suma + ETX)) + 1) })[0];
        }

        /// <summary>
        /// Lists each date from inicial to final with the time of day removed. The do-while always
        /// adds inicial, so a reversed range gives just that one day, and three consecutive days
        /// give three entries.
        /// </summary>
        private DateTime[] RangoDeDiasEntreDosFechas(DateTime inicial, DateTime final)
        {
            List<DateTime> array = new List<DateTime>();
            inicial = inicial.Date;
            final = final.Date;
            do
            {
                array.Add(inicial);
                inicial = inicial.AddDays(1);
            } while (inicial <= final);
            return array.ToArray();
        }

        /// <summary>
        /// Fills gaps in the NIF sequence from the Z report's starting NIF onward. If that NIF is
        /// not in the array, the array is returned unchanged.
        /// </summary>
        private Transaccion[] BuscaTransacciónFaltante(ReporteDiarioZ pRepZ, Transaccion[] pTransaccionesDelDia)
        {
            long nifActual = pRepZ.Número_De_NIF_Inicial;
            int tempIdxNifInicial = -1;
            List<long> NifFaltantes = new List<long>();
            List<Transaccion> Correcion = new List<Transaccion>();

            tempIdxNifInicial = Array.FindIndex(pTransaccionesDelDia, item => item.NIF == pRepZ.Número_De_NIF_Inicial);
            if (tempIdxNifInicial < 0)
            {
                return pTransaccionesDelDia;
            }

            // nifActual climbs from the starting NIF, and each number skipped below the current
            // element's NIF is recorded as missing; for NIFs 100, 101 and 104 it records 102 and
            // 103. An element at or below nifActual adds nothing but still moves nifActual on. The
            // walk runs to the end of the array, past the report's final NIF.
            for (int i = tempIdxNifInicial; i < pTransaccionesDelDia.Length; i++)
            {
                while (nifActual < pTransaccionesDelDia[i].NIF)
                {
                    NifFaltantes.Add(nifActual);
                    nifActual++;
                }
                nifActual++;
            }

            foreach (long nif in NifFaltantes)
            {
                // Each missing NIF is fetched on its own and only the first transaction of a reply
                // is used. A null answer leaves that NIF missing.
                Transaccion[] trans = GetTransactionByNumber(nif.ToString(), nif.ToString());
                if (trans != null)
                {
                    Correcion.Add(trans[0]);
                }
            }
            // Fetched and existing transactions are merged and ordered by Transaccion's own
            // comparison, so the caller's index lookups work on the new array.
            Correcion.AddRange(pTransaccionesDelDia);
            Correcion.Sort();
            return Correcion.ToArray();
        }

        #endregion
    }

}
