/*
 * Drives a device over a serial port, or over TCP when a config file names a server address and
 * port. Commands are framed as STX + command + ETX + XOR checksum and written as ISO-8859-15
 * bytes. A DataReceived handler runs a small state machine that gathers one reply in tempBuffer
 * and publishes it through _dataBuffer, _bytesRecibidos and _dataReady. Each sender resets that
 * state to Espera, writes, then spins in getAnswer or getAnswerWIFI until the handler raises
 * _dataReady or the timeout passes. Report readers keep answering ACK to collect multi-frame data
 * in dataLectorFisc, and DarStatus_Error turns status and error bytes into code strings.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Collections;
using System.Diagnostics;

namespace EllaDex.IF
{
    /// <summary>
    /// Both receive handlers write into tempBuffer by index, so tempBuffer must already be
    /// allocated, with room for the longest frame, before either handler is attached to Port. The
    /// handlers run on the port's event thread, while the senders spin on another thread. They
    /// share PortReceiveStatus, _auxBytesRecibidos, _bytesRecibidos, _dataBuffer and the two ready
    /// flags.
    /// </summary>
    public abstract class BranevioSerialPortControl
    {
        #region Variables

        ///<summary>
        ///Serial Port Receive Status Flags
        ///</summary>
        protected enum _SerialPortReceiveStatus
        {
            ///<summary>
            ///Waiting for <STX> Character
            ///</summary>
            Espera,
            ///<summary>
            ///Recieving Characters
            ///</summary>
            Recibiendo,
            ///<summary>
            ///Message has arrived with only <ACK>
            ///</summary>
            Listo,
            ///<summary>
            ///Throw away trailing characters for a pending USB transfer.
            ///</summary>
            Trash
        }

        ///<summary>
        ///Serial Port Receive Status
        ///</summary>
        protected _SerialPortReceiveStatus PortReceiveStatus;

        /// <summary>
        /// Failure paths (closed port, handshake timeout, no reply, TCP error) return this same
        /// 20-byte zero array, so a caller must judge a reply by the returned count and never by
        /// the array's contents.
        /// </summary>
        protected byte[] _emptyBuffer = new byte[20];
        ///<summary>
        ///Active port connected to..
        ///</summary>
        protected SerialPortEx Port = new SerialPortEx();
        ///<summary>
        ///Serial Port Receive Timeout
        ///</summary>
        protected int _SerialPortReceiveTimeout;
        ///<summary>
        ///Serial Port Send Command Retry Attempts
        ///</summary>
        protected int _SendCmdRetryAttempts;
        ///<summary>
        ///Serial Port Send Command Retry Interval
        ///</summary>
        protected int _SendCmdRetryInterval;

        //Control Lines Flags
        ///<summary>
        ///Control Lines Active Flag
        ///</summary>
        protected bool UsandoLineasControl = false;
        ///<summary>
        ///Status CTS
        ///</summary>
        protected bool UsandoRTS_CTS = false;
        ///<summary>
        ///Status DSR
        ///</summary>
        protected bool UsandoDSR_DTR = false;
        ///<summary>
        ///Data Ready Flag
        ///</summary>
        protected bool _dataReady = false;
        ///<summary>
        ///Data for lectura Ready Flag
        ///</summary>
        protected bool _dataReadyForLecture = false;

        ///<summary>
        ///Número de Bytes Recibidos
        ///</summary>
        protected int _bytesRecibidos;
        ///<summary>
        ///Número de Bytes Recibidos Auxiliar
        ///</summary>
        protected int _auxBytesRecibidos;
        ///<summary>
        ///Buffer Temporal
        ///</summary>
        protected byte[] tempBuffer;
        ///<summary>
        ///Buffer de Datos
        ///</summary>
        protected byte[] _dataBuffer;


        //Control chars
        ///<summary>
        ///Start of Test (Command Frame)
        ///</summary>
        internal char STX = (char)0x02;
        ///<summary>
        ///End of Test (Command Frame)
        ///</summary>
        internal char ETX = (char)0x03;
        ///<summary>
        ///Line Feed (Response Frame)
        ///</summary>
        internal char LF = (char)0x0A;
        ///<summary>
        ///End of Transmission (Response Frame)
        ///</summary>
        internal char EOT = (char)0x04;
        ///<summary>
        ///Enq Control Character
        ///</summary>
        internal char ENQ = (char)0x05;
        ///<summary>
        ///Positive ACK (Response Frame)
        ///</summary>
        internal char ACK = (char)0x06;
        ///<summary>
        ///Control Character Shift Out
        ///</summary>
        internal char SO = (char)0x0E;
        ///<summary>
        ///Negative ACK (Response Frame)
        ///</summary>
        internal char NAK = (char)0x15;
        ///<summary>
        ///File Information Delimiter (ETB)
        ///</summary>
        internal char ETB = (char)0x17;

        /// <summary>
        /// '[' opens a bracketed reply that SerialPortReceiveEvent accepts as a frame start, in the
        /// same way as STX.
        /// </summary>
        internal char IJSON = (char)0x5B;
        /// <summary>
        /// ']' as the last byte received completes a frame in SerialPortReceiveEvent, whichever
        /// start byte opened it.
        /// </summary>
        internal char EJSON = (char)0x5D;

        /// <summary>
        /// SerialPortWriteAndReadWIFI holds this true around its write and wait. While it is true,
        /// SerialPortReceiveEvent keeps a frame ending in ETX, checksum, EOT whole instead of
        /// collapsing it to a lone EOT.
        /// </summary>
        protected bool isAnISmartReadingCommand = false;

        /// <summary>
        /// This initializer can find code page 28605 only because the static constructor has
        /// already registered the code-pages provider. Each char maps to exactly one byte, so a
        /// char count equals the encoded byte count.
        /// </summary>
        public Encoding LATIN9 = Encoding.GetEncoding("iso-8859-15");

        /// <summary>
        /// Mensaje holds the last frame built by SendCmd_Archivos, and dataLectorFisc collects one
        /// string per data frame read by the report routines.
        /// </summary>
        protected string Mensaje;
        protected ArrayList dataLectorFisc = new System.Collections.ArrayList();
        /// <summary>
        /// estado receives "Error... " plus the exception message when a send or report step fails,
        /// and status_Error holds the last string built by DarStatus_Error.
        /// </summary>
        protected string estado;
        protected string status_Error;

        protected string comPort;
        /// <summary>
        /// DarStatus_Error sets these four fields. If the error byte matches none of its checks,
        /// error and descripError keep the values from the previous call.
        /// </summary>
        protected string status;
        protected string error;
        protected string descripStatus;
        protected string descripError;

        /// <summary>
        /// Wait_CTS and Wait_DSR loop only while the cached CTS or DSR is false and never clear it.
        /// Once a line has been seen high, later waits return at once without reading the pin until
        /// UpdatePinState refreshes it.
        /// </summary>
        protected bool CTS;
        protected bool DSR;
        protected bool CD;
        protected bool ErroValid;
        protected bool DTR;
        protected bool RTS;

        ///<summary>
        ///Server Tpc  bool
        ///</summary>
        public bool _serverActivated = false;
        /// <summary>
        /// LeerArchivoServidorTcp can turn this on but never off, because it ORs the parsed DEBUG
        /// value with the current one. When it is on, every exchange is logged through AddLogTCP
        /// and AddLogTCPException.
        /// </summary>
        public bool _serverDebug = false;
        /// <summary>
        /// Configuration file read by LeerArchivoServidorTcp and created with empty keys by
        /// CrearArchivoServidorTcp, in the current working directory.
        /// </summary>
        private readonly string _pathFileTcp = Util.LocalPath(Directory.GetCurrentDirectory() + "\\config.txt");
        /// <summary>
        /// Holds only a string that IPAddress.Parse accepted, and is otherwise empty. Together with
        /// a nonzero _serverPort, it decides whether TCP mode is turned on.
        /// </summary>
        private string _serverAddress = String.Empty;
        private enum TypeLog
        {
            OpenPort = 0,
            ClosePort = 1,
            Exception = 2,
            EmptyData = 3,
            WriteData = 4,
            ReadData = 5
        }
        /// <summary>
        /// Directory for the daily debug log files that GetNameFileLogTCP names and the AddLogTCP*
        /// methods append to.
        /// </summary>
        private readonly string _pathLogTcp = Util.LocalPath(@"C:\CYTAVIA_Monitor\");
        #endregion

        /// <summary>
        /// Latin-9 (iso-8859-15) is only available on .NET once the code-pages provider is
        /// registered, so it is registered before the first driver is created.
        /// </summary>
        static BranevioSerialPortControl()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        #region COM Port Functions

        #region Receive Event
        /// <summary>
        /// The handler loops while input is pending, taking one state step per pass. In Espera a
        /// single ACK, NAK, ENQ or EOT is a complete one-byte reply, and STX or '[' starts a frame.
        /// In Recibiendo each pass appends all bytes that are ready and checks for an end. When no
        /// bytes are pending the handler returns, and the next event resumes in the saved state, so
        /// a frame may span several events. After a frame is published the state is Trash, and
        /// later input is discarded until a sender resets to Espera.
        /// </summary>
        internal void SerialPortReceiveEvent(object sender, SerialDataReceivedEventArgs e)
        {
            SerialPortEx sp = sender as SerialPortEx;
            if (!sp.IsOpen) return;
            // With a read timeout above 50000 ms the handler first sleeps 6 s, so any bytes that
            // arrive in that time are handled in this call.
            if (sp.ReadTimeout > 50000)
            {
                Thread.Sleep(6000);
            }

            while (sp.BytesToRead != 0)
            {
                switch (PortReceiveStatus)
                {
                    #region Waiting for 0x02 or 0xFF
                    case _SerialPortReceiveStatus.Espera:
                        // Each candidate start byte is stored at index 0, so any partial count
                        // left from an earlier frame is dropped here.
                        _auxBytesRecibidos = 0;

                        //Read one byte from communication line
                        byte bByte = (byte)sp.ReadChar();

                        //Save Read Byte
                        tempBuffer[_auxBytesRecibidos] = bByte;

                        // bByte en un END
                        if ((bByte == (byte)ACK) || (bByte == (byte)NAK) || (bByte == (byte)ENQ) || (bByte == (byte)EOT))
                        {
                            _auxBytesRecibidos++;
                            PortReceiveStatus = _SerialPortReceiveStatus.Listo;
                        }
                        else if (bByte == (byte)STX)
                        {
                            // Incrementing moves Espera (0) to Recibiendo (1), so this depends on
                            // the declared order of the enum members. The 2 ms pause comes before
                            // the loop checks BytesToRead again.
                            PortReceiveStatus++;
                            _auxBytesRecibidos++;
                            Thread.Sleep(2);
                        }
                        else if (bByte == (byte)IJSON)
                        {
                            PortReceiveStatus++;
                            _auxBytesRecibidos++;
                            Thread.Sleep(2);
                        }
                        else
                        {
                            // Any other byte is ignored, so noise in front of a frame is skipped
                            // one byte per pass.
                            PortReceiveStatus = _SerialPortReceiveStatus.Espera;
                        }
                        break;
                    #endregion

                    #region Waiting for 0x03
                    case _SerialPortReceiveStatus.Recibiendo:
                        int bTamanoBuffer = sp.BytesToRead;
                        // Read returns how many bytes it actually copied, and the count grows by
                        // that amount. Nothing bounds the write, so tempBuffer must hold the whole
                        // frame.
                        _auxBytesRecibidos += sp.Read(tempBuffer, _auxBytesRecibidos, bTamanoBuffer);

                        //Read until last Byte
                        if (tempBuffer[_auxBytesRecibidos - 1] == (byte)EOT)
                        {
                            if (_auxBytesRecibidos >= 3)
                            {
                                // Example: 02 41 03 42 04 has EOT at index 4 and ETX at index 2.
                                // With the flag false the reply becomes the single byte 04. With
                                // the flag true all five bytes are kept.
                                if ((tempBuffer[_auxBytesRecibidos - 3] == (byte)ETX) &&
                                    (isAnISmartReadingCommand == false))
                                {
                                    _auxBytesRecibidos = 1;
                                    tempBuffer[0] = (byte)EOT;
                                }
                            }
                            PortReceiveStatus = _SerialPortReceiveStatus.Listo;
                        }
                        //Wait for final frame sequence
                        else if (tempBuffer[_auxBytesRecibidos - 2] == (byte)ETX || tempBuffer[_auxBytesRecibidos - 2] == (byte)ETB)
                        {
                            PortReceiveStatus = _SerialPortReceiveStatus.Listo;
                        }
                        else if (tempBuffer[_auxBytesRecibidos - 1] == (byte)EJSON)
                        {
                            PortReceiveStatus = _SerialPortReceiveStatus.Listo;
                        }
                        else
                        {
                            // No end marker yet. The 10 ms pause lets more bytes arrive before
                            // BytesToRead is checked again, and if none are pending the handler
                            // returns still in Recibiendo.
                            Thread.Sleep(10);
                        }
                        break;
                    #endregion

                    #region Flush Buffer Data
                    // Reached in Trash, because Listo is turned into Trash within the same pass.
                    // Trailing bytes after a published frame are discarded here, and any error
                    // from the discard is ignored.
                    default:
                        try
                        {
                            sp.DiscardInBuffer();
                        }
                        catch
                        { }
                        break;
                        #endregion
                }

                // The frame is copied into a fresh array of the exact length, so the consumer's
                // buffer is not overwritten when tempBuffer is reused for the next frame.
                if (PortReceiveStatus == _SerialPortReceiveStatus.Listo)
                {
                    //Remember the size of the trama
                    _dataBuffer = new byte[_auxBytesRecibidos];
                    Array.Copy(tempBuffer, 0, _dataBuffer, 0, _auxBytesRecibidos);
                    _bytesRecibidos = _auxBytesRecibidos;
                    _auxBytesRecibidos = 0;

                    //Set dataReady Flag to True
                    _dataReady = true;
                    // The two flags are consumed on their own: getAnswer clears _dataReady, and
                    // SerialPortInputBuffer clears _dataReadyForLecture.
                    _dataReadyForLecture = true;
                    PortReceiveStatus = _SerialPortReceiveStatus.Trash;
                }
            }
        }

        /// <summary>
        /// Refreshes the cached CD, CTS and DSR values whenever a pin changes while the port is
        /// open.
        /// </summary>
        internal void pin_changedEvent(object sender, SerialPinChangedEventArgs e)
        {
            if (!Port.IsOpen) return;

            UpdatePinState();
        }
        #endregion

        #region Serial Port Special Commands

        // Fiscal Mode
        /// <summary>
        /// Receive Event in Fiscal Mode of the Serial Port
        /// </summary>
        /// <param name="sender">Serial Port</param>
        /// <param name="e">Data Received Event</param>
        internal void SerialPortFiscalModeReceiveEvent(object sender, SerialDataReceivedEventArgs e)
        {
            // Same state machine as SerialPortReceiveEvent with three differences. There is no 6 s
            // wait for long read timeouts. Only STX starts a frame, and ']' does not end one. A
            // frame ending in ETX, checksum, EOT is always collapsed to a lone EOT, whatever the
            // value of isAnISmartReadingCommand.
            SerialPortEx sp = sender as SerialPortEx;
            if (!sp.IsOpen) return;

            while (sp.BytesToRead != 0)
            {
                switch (PortReceiveStatus)
                {
                    #region Waiting for 0x02 or 0xFF

                    case _SerialPortReceiveStatus.Espera:

                        _auxBytesRecibidos = 0;

                        //Read one byte from communication line
                        byte bByte = (byte)sp.ReadChar();
                        //Save Read Byte
                        tempBuffer[_auxBytesRecibidos] = bByte;

                        // bByte en un END
                        if ((bByte == (byte)ACK) || (bByte == (byte)NAK) || (bByte == (byte)ENQ) || (bByte == (byte)EOT))
                        {
                            _auxBytesRecibidos++;
                            PortReceiveStatus = _SerialPortReceiveStatus.Listo;
                        }
                        else if (bByte == (byte)STX)
                        {
                            // Espera becomes Recibiendo through the enum order, as in
                            // SerialPortReceiveEvent.
                            PortReceiveStatus++;
                            _auxBytesRecibidos++;
                            Thread.Sleep(2);
                        }
                        else
                        {
                            PortReceiveStatus = _SerialPortReceiveStatus.Espera;
                        }
                        break;

                    #endregion

                    #region Waiting for 0x03
                    case _SerialPortReceiveStatus.Recibiendo:

                        int bTamanoBuffer = sp.BytesToRead;
                        _auxBytesRecibidos += sp.Read(tempBuffer, _auxBytesRecibidos, bTamanoBuffer);

                        //Read until last Byte
                        if (tempBuffer[_auxBytesRecibidos - 1] == (byte)EOT)
                        {
                            if (_auxBytesRecibidos >= 3)
                            {
                                // No flag check here, so in fiscal mode a frame closed by EOT
                                // after ETX and its checksum is always reported as the single byte
                                // EOT.
                                if (tempBuffer[_auxBytesRecibidos - 3] == (byte)ETX)
                                {
                                    _auxBytesRecibidos = 1;
                                    tempBuffer[0] = (byte)EOT;
                                }
                            }
                            PortReceiveStatus = _SerialPortReceiveStatus.Listo;
                        }
                        //Wait for final frame sequence
                        else if (tempBuffer[_auxBytesRecibidos - 2] == (byte)ETX || tempBuffer[_auxBytesRecibidos - 2] == (byte)ETB)
                        {
                            PortReceiveStatus = _SerialPortReceiveStatus.Listo;
                        }
                        else
                        {
                            Thread.Sleep(10);
                        }

                        break;
                    #endregion

                    #region Flush Buffer Data
                    // Covers Trash, and discards input until a sender resets the state to Espera.
                    default:
                        try
                        {
                            sp.DiscardInBuffer();
                        }
                        catch
                        { }
                        break;
                        #endregion
                }

                // Publishes exactly as SerialPortReceiveEvent does, leaving the state in Trash.
                if (PortReceiveStatus == _SerialPortReceiveStatus.Listo)
                {
                    //Remember the size of the trama
                    _dataBuffer = new byte[_auxBytesRecibidos];
                    Array.Copy(tempBuffer, 0, _dataBuffer, 0, _auxBytesRecibidos);
                    _bytesRecibidos = _auxBytesRecibidos;
                    _auxBytesRecibidos = 0;

                    //Set dataReady Flag to True
                    _dataReady = true;
                    _dataReadyForLecture = true;
                    PortReceiveStatus = _SerialPortReceiveStatus.Trash;
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Serial Port Receive Timeout
        /// </summary>
        public int SerialPortReceiveTimeout
        {
            // Both branches return the stored value, in seconds. getAnswer multiplies it by 1000.
            // Until a valid value is set the field is 0, so a wait gives up after about 1 ms.
            get
            {
                //Value for dongle
                if (UsandoLineasControl == true)
                    return _SerialPortReceiveTimeout;
                else
                    return _SerialPortReceiveTimeout;
            }
            // Only 5 to 180 seconds are stored, and other values are ignored without error.
            // SubirDataReport writes the field directly to bypass this range.
            set { if ((value >= 5) && (value <= 180)) _SerialPortReceiveTimeout = value; }
        }

        /// <summary>
        /// Serial Port Send Command Retry Attempts
        /// </summary>
        public int SendCmdRetryAttempts
        {
            // Without detected control lines the getter always returns 5, so SubirDataReportWIFI
            // makes up to 7 attempts. With control lines it returns the stored value.
            get
            {
                //Value for dongle
                if (UsandoLineasControl == true)
                    return _SendCmdRetryAttempts;
                else
                    return 5;
            }
            set
            {
                // Values outside 0 to 5 are ignored, leaving the previous value.
                if ((value >= 0) && (value <= 5))
                    _SendCmdRetryAttempts = value;
            }
        }

        /// <summary>
        /// Serial Port Send Command Retry Interval
        /// </summary>
        public int SendCmdRetryInterval
        {
            // Without control lines the getter always returns 10000. The stored value, between 50
            // and 10000, is used only when control lines are in use.
            get
            {
                //Value for dongle
                if (UsandoLineasControl == true)
                    return _SendCmdRetryInterval;
                else
                    return 10000;
            }
            set
            {
                if ((value >= 50) && (value <= 10000))
                    _SendCmdRetryInterval = value;
            }
        }

        /// <summary>
        /// Serial Port Input Buffer
        /// </summary>
        public byte[] SerialPortInputBuffer
        {
            // One-shot read: it returns the last published frame once, then null until the handler
            // publishes another. It does not touch _dataReady, so a pending getAnswer still sees
            // the frame.
            get
            {
                if (_dataReadyForLecture)
                {
                    _dataReadyForLecture = false;
                    return _dataBuffer;
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// Serial Port Data Ready
        /// </summary>
        public bool SerialPortDataReady
        {
            // Peeks at the flag without consuming it, unlike SerialPortInputBuffer.
            get { return _dataReadyForLecture; }
        }

        /// <summary>
        /// com port
        /// </summary>
        public string ComPort
        {
            get { return comPort; }
        }

        /// <summary>
        /// State Port close or open
        /// </summary>
        public bool StatusPort
        {
            // In TCP mode every read opens a connection and sends ENQ, so this costs a network
            // round trip and can block up to the receive timeout.
            get
            {
                if (_serverActivated == true)
                    return ServidorTcpConectado();
                else
                    return Port.IsOpen;
            }
        }

        /// <summary>
        /// State of port
        /// </summary>
        public string Estado
        {
            get { return estado; }
        }

        /// <summary>
        /// Status of printer and possible error
        /// </summary>
        public string Status_Error
        {
            get { return status_Error; }
        }

        #endregion

        #region Methodos
        /// <summary>
        /// Abre un puerto COM
        /// </summary>
        /// <returns>true: OK - false:ERROR </returns>
        protected bool Open()
        {
            // Returns false when the port is already open. After opening, ManipulaCTS_RTS raises
            // RTS and waits up to 350 ms for CTS. If CTS is seen, UsandoLineasControl becomes
            // true, which turns on handshake waits and the stored retry values. Open never sets
            // the flag back to false. IO, argument and access errors return false, and other
            // exceptions propagate.
            if (Port.IsOpen)
                return false;

            try
            {
                Port.Open();

                //Enable ports control lines if Printer has dongle
                if (ManipulaCTS_RTS())
                {
                    UsandoLineasControl = true;
                    return true;
                }
                else
                {
                    return true;
                }
            }
            catch (System.IO.IOException)
            {
                return false;
            }
            catch (ArgumentException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>
        /// Método para hacer la recepción de datos
        /// </summary>
        /// <param name="OutByteBuffer"></param>
        /// <param name="TimeoutSegunPropiedad"></param>
        /// <returns>El mensaje enviado por el port</returns>
        protected int getAnswer(out byte[] OutByteBuffer, bool TimeoutSegunPropiedad)
        {
            // With the getter shown, both choices give the same _SerialPortReceiveTimeout. The
            // flag matters only to how the value is read.
            int timeout;
            if (TimeoutSegunPropiedad)
                timeout = this.SerialPortReceiveTimeout;
            else
                timeout = this._SerialPortReceiveTimeout;
            bool timer_timeout_flag = false;
            Stopwatch SerialTimeout = new Stopwatch();
            SerialTimeout.Start();
            // The wait spins without sleeping and watches _dataReady, which the receive handler
            // sets on its own thread. With a timeout of 5 it stops once more than 5000 ms have
            // passed.
            while (_dataReady == false & timer_timeout_flag == false)
            {
                if (SerialTimeout.ElapsedMilliseconds > timeout * 1000)
                    timer_timeout_flag = true;
            }
            if (SerialTimeout.IsRunning)
                SerialTimeout.Stop();

            // A timeout returns -1 and leaves the receive state as it was. The next send resets it
            // before writing.
            if (timer_timeout_flag)
            {
                OutByteBuffer = _emptyBuffer;
                return -1;
            }
            else
            {
                // On success the caller gets _dataBuffer itself, and the count is cleared. Going
                // back to Espera lets the handler accept a new frame instead of discarding input
                // as Trash.
                OutByteBuffer = _dataBuffer;
                this._dataReady = false;
                int cantidad_retorno = _bytesRecibidos;
                _bytesRecibidos = 0;
                this.PortReceiveStatus = _SerialPortReceiveStatus.Espera;

                return cantidad_retorno;
            }
        }

        /// <summary>
        /// Método para poder enviar y recibir datos por el port
        /// </summary>
        /// <param name="cTrama"></param>
        /// <param name="bResp"></param>
        /// <param name="bEsperarHandshaking"></param>
        /// <param name="TimeoutSegunPropiedad"></param>
        /// <returns></returns>
        protected int SerialPortWriteAndRead(char[] cTrama, out byte[] bResp,
                                              bool bEsperarHandshaking, bool TimeoutSegunPropiedad)
        {
            //Para servidor tcp
            if (_serverActivated == true)
            {
                // In TCP mode the port and the handshake flag are ignored, and the exchange is
                // done by EnviarMensajeServidorTcp.
                return EnviarMensajeServidorTcp(cTrama, out bResp, TimeoutSegunPropiedad);
            }

            //Para serial port
            if (!Port.IsOpen)
            {
                // A closed port returns 0, which callers can tell apart from -1 (no reply in time)
                // and -2 (handshake or write timeout).
                bResp = _emptyBuffer;
                return (0);
            }
            int cantidad_resultado = (-1); //Para continuar hasta que se haya leido el dato (Mientras no sea -1 no ha leido)

            //Discard any trailing characters from last response
            Port.DiscardInBuffer();
            Port.DiscardOutBuffer();

            byte[] cTramaBytes = LATIN9.GetBytes(cTrama);

            // The reset must happen before the write. If the state were left in Trash, the handler
            // would discard the new reply and getAnswer would time out.
            _dataReady = false;
            PortReceiveStatus = _SerialPortReceiveStatus.Espera;

            //Envio datos para revision
            if (this.UsandoLineasControl == true)
            {
                // The handshake runs only when control lines were detected at Open and the caller
                // asks for it. It uses DSR/DTR when UsandoDSR_DTR is set and CTS/RTS otherwise,
                // waiting up to 4000 ms. On failure it returns -2 without writing.
                if (bEsperarHandshaking == true)
                {
                    if (this.UsandoDSR_DTR)
                    {
                        if (!Wait_DSR(4000))
                        {
                            bResp = _emptyBuffer;
                            return -2;
                        }
                    }
                    else
                    {
                        if (!Wait_CTS(4000))
                        {
                            bResp = _emptyBuffer;
                            return -2;
                        }
                    }
                }
            }

            try
            {
                //depurador
                if (_serverDebug)
                {
                    // With debugging on, the outgoing frame is logged before it is written.
                    byte[] bDataw = LATIN9.GetBytes(cTrama);
                    AddLogTCP(cTrama.Length, true, bDataw);
                }

                //envio dato
                Port.Write(cTramaBytes, 0, cTrama.Length);

                //Get Response
                cantidad_resultado = getAnswer(out bResp, TimeoutSegunPropiedad);

                //depurador1
                if (_serverDebug)
                {
                    // Only the first cantidad_resultado bytes are logged. A result of -1 is logged
                    // as a missing answer.
                    if (cantidad_resultado > 0)
                    {
                        byte[] bDatar = new byte[cantidad_resultado];
                        Array.Copy(bResp, bDatar, cantidad_resultado);
                        AddLogTCP(cantidad_resultado, false, bDatar);
                    }
                    else
                    {
                        AddLogTCPException("No hubo respuesta del equipo.", false);
                    }
                }

            }
            catch (TimeoutException)
            {
                // Only a write TimeoutException becomes -2. Other exceptions reach the caller,
                // where SendCmd_Archivos catches IO and null-argument errors.
                bResp = _emptyBuffer;
                return -2;
            }
            return cantidad_resultado;
        }

        /// <summary>
        /// Actualiza la información del Pin 
        /// </summary>
        protected void UpdatePinState()
        {
            // Errors while reading the pins are ignored, and the cached values stay as they were.
            try
            {
                if (Port.IsOpen)
                {
                    CD = Port.CDHolding;
                    CTS = Port.CtsHolding;
                    DSR = Port.DsrHolding;
                }
            }
            catch { }
        }

        /// <summary>
        /// Reinicia la lista de datos leídos
        /// </summary>
        protected void ReiniciarVariables()
        {
            // A new list replaces the old one, so any caller still holding the old reference keeps
            // its old data.
            dataLectorFisc = new System.Collections.ArrayList();
        }
        #endregion
        #endregion

        #region Higher-Level Serial Port Routines

        /// <summary>
        /// Detemrina el XOR del comanda a enviar
        /// </summary>
        /// <param name="sCMD">Comando a calcular su xor</param>
        /// <returns></returns>
        protected char Do_XOR(string sCMD)
        {
            // The checksum is the XOR of the command's bytes, skipping a leading STX and stopping
            // at the first ETX, then XORed with ETX. Example: "A1" gives 0x41^0x31 = 0x70, and
            // 0x70^0x03 = 0x73 ('s'). The single byte "A" gives 0x41^0x03 = 0x42 ('B'). For an
            // empty command xor stays -1.
            byte[] cTramaBytes = LATIN9.GetBytes(sCMD);
            int xor = -1;
            int scmdxor = 0;

            for (int i = 0; i < cTramaBytes.Length; i++)
            {
                // A STX is skipped only at index 0. A STX anywhere else takes part in the
                // checksum.
                if (i != 0 || cTramaBytes[i] != STX)
                {
                    if (xor == -1)
                        xor = cTramaBytes[i];
                    else if (cTramaBytes[i] != ETX)
                    {
                        xor ^= cTramaBytes[i];
                    }
                    else
                    {
                        // A command containing ETX returns here, before the remapping below.
                        scmdxor = xor ^ ETX;
                        return (char)scmdxor;
                    }
                }
            }
            scmdxor = xor ^ ETX;
            // The result is later written through LATIN9. For the eight byte values where
            // ISO-8859-15 differs from Latin-1, it is replaced by the Unicode code point of the
            // Latin-9 character at that byte, so encoding returns the original byte. For example,
            // 164 becomes char 8364, which LATIN9 writes as 0xA4.
            if (scmdxor == 164)
                scmdxor = 8364;
            else if (scmdxor == 166)
                scmdxor = 352;
            else if (scmdxor == 168)
                scmdxor = 353;
            else if (scmdxor == 180)
                scmdxor = 381;
            else if (scmdxor == 184)
                scmdxor = 382;
            else if (scmdxor == 188)
                scmdxor = 338;
            else if (scmdxor == 189)
                scmdxor = 339;
            else if (scmdxor == 190)
                scmdxor = 376;

            return (char)scmdxor;
        }

        /// <summary>
        /// Envía un comando a la impresora
        /// </summary>
        /// <param name="sCMD">Comando a enviar</param>
        /// <param name="bResp">Bytes de respuesta</param>
        /// <returns></returns>
        protected int SendCmd_Archivos(string sCMD, out byte[] bResp)
        {
            // The trailing space is a placeholder that the checksum overwrites. "A1" is sent as 02
            // 'A' '1' 03 's', with handshake and the property timeout. On an IO or null-argument
            // error, estado gets the message, bResp is null and 0 is returned, so callers must
            // check the count before indexing bResp.
            Mensaje = this.STX.ToString() + sCMD + this.ETX.ToString() + " ";
            char[] cTrama = Mensaje.ToCharArray();
            cTrama[cTrama.Length - 1] = Do_XOR(sCMD);
            try
            {
                return SerialPortWriteAndRead(cTrama, out bResp, true, true);
            }
            catch (System.IO.IOException ex)
            {
                estado = "Error... " + ex.Message;
                bResp = null;
                return 0;
            }
            catch (ArgumentNullException ex1)
            {
                estado = "Error... " + ex1.Message;
                bResp = null;
                return 0;
            }
        }

        /// <summary>
        /// Devuelve el strign del Status y Error
        /// </summary>
        /// <param name="st">Status</param>
        /// <param name="er">Error</param>
        /// <returns>Status_Error</returns>
        protected string DarStatus_Error(int st, int er)
        {
            // The original byte is kept so the buffer-full bit (0x04) can be tested at the end.
            // Clearing it first keeps it from changing the status code. Example: st 0x64 becomes
            // 0x60, which first matches the 0x60 branch and gives "04". The error is then
            // overridden to "112".
            int tempSt = st;
            st = st & ~0x04;
            //Ignore the Value Buffer Full Bit (clean Bit 2)
            if ((st & 0xE2) == 0xE2)
            {
                status = "14";
                descripStatus = "In Fiscal Mode, in Non Fiscal Transaction and Blocked by Annual Technical Inspection";
            }

            else if ((st & 0xE0) == 0xE0)
            {
                status = "13";
                descripStatus = "In Fiscal Mode and Blocked by Annual Technical Inspection";
            }


            else if ((st & 0x6A) == 0x6A)
            {
                status = "12";
                descripStatus = "In Fiscal Mode, Memory Full, in Non Fiscal Transaction";
            }
            else if ((st & 0x69) == 0x69)
            {
                status = "11";
                descripStatus = "In Fiscal Mode, Memory Full, in Fiscal Transaction";
            }
            else if ((st & 0x68) == 0x68)
            {
                status = "10";
                descripStatus = "In Fiscal Mode Memory Full and Waiting";
            }
            else if ((st & 0x72) == 0x72)
            {
                status = "09";
                descripStatus = "In Fiscal Mode, Fiscal Memory Almost Full, in Non Fiscal Transaction";
            }
            else if ((st & 0x71) == 0x71)
            {
                status = "08";
                descripStatus = "In Fiscal Mode, Fiscal Memory Almost Full, in Fiscal Transaction";
            }
            else if ((st & 0x70) == 0x70)
            {
                status = "07";
                descripStatus = "In Fiscal Mode, Fiscal Memory Almost Full and Wait";
            }
            else if ((st & 0x62) == 0x62)
            {
                status = "06";
                descripStatus = "In Fiscal Mode, in Non Fiscal Transaction";
            }
            else if ((st & 0x61) == 0x61)
            {
                status = "05";
                descripStatus = "In Fiscal Mode, in Fiscal Transaction";
            }
            else if ((st & 0x60) == 0x60)
            {
                status = "04";
                descripStatus = "In Fiscal Mode and Waiting";
            }

            else if ((st & 0x42) == 0x42)
            {
                status = "03";
                descripStatus = "In Non Fiscal Mode, in Non Fiscal Transaction";
            }
            else if ((st & 0x41) == 0x41)
            {
                status = "02";
                descripStatus = "In Non Fiscal Mode, in Fiscal Transaction";
            }
            else if ((st & 0x40) == 0x40)
            {
                status = "01";
                descripStatus = "In Non Fiscal Mode and Waiting";
            }
            else if ((st & 0x00) == 0x00)
            {
                status = "00";
                descripStatus = "Unknown Status";
            }

            //-------Error----------
            if ((er & 0x6C) == 0x6C)
            {
                error = "108";
                descripError = "Fiscal Memory Full";
                ErroValid = false;
            }
            else if ((er & 0x64) == 0x64)
            {
                error = "100";
                descripError = "Fiscal Memory Error";
                ErroValid = false;
            }
            else if ((er & 0x60) == 0x60)
            {
                error = "96";
                descripError = "Fiscal Error";
                ErroValid = false;
            }
            else if ((er & 0x5C) == 0x5C)
            {
                error = "92";
                descripError = "Invalid Command";
                ErroValid = false;
            }
            else if ((er & 0x58) == 0x58)
            {
                error = "88";
                descripError = "No Directives Assigned";
                ErroValid = false;
            }
            else if ((er & 0x54) == 0x54)
            {
                error = "84";
                descripError = "Invalid Tax";
                ErroValid = false;
            }
            else if ((er & 0x50) == 0x50)
            {
                error = "80";
                descripError = "Command Invalid / Invalid Value";
                ErroValid = false;
            }
            else if ((er & 0x43) == 0x43)
            {
                error = "03";
                descripError = "End of Paper and/or Mechanic Error";
                ErroValid = true;
            }
            else if ((er & 0x42) == 0x42)
            {
                error = "02";
                descripError = "Mechanic Error with Paper";
                ErroValid = true;
            }

            else if ((er & 0x41) == 0x41)
            {
                error = "01";
                descripError = "End of Paper";
                ErroValid = true;
            }
            else if ((er & 0x40) == 0x40)
            {
                error = "00";
                descripError = "No Error";
                ErroValid = true;
            }
            // This chain overrides the one above. A set buffer-full bit wins first. Otherwise
            // exact byte values set their decimal code: 0x80 gives 128, and 0x47 gives 71. For
            // 0x47 the code "03" from the first chain is replaced here.
            if ((tempSt & 0x04) == 0x04)
            {
                error = "112";
                descripError = "Buffer Full";
                ErroValid = false;
            }
            else if (er == 0x80)
            {
                error = "128";
                descripError = "Communication Error";
                ErroValid = false;
            }
            else if (er == 0x89)
            {
                error = "137";
                descripError = "No Answer";
                ErroValid = false;
            }
            else if (er == 0x90)
            {
                error = "144";
                descripError = "LRC Error";
                ErroValid = false;
            }
            else if (er == 0x91)
            {
                error = "145";
                descripError = "Intern API Error";
                ErroValid = false;
            }
            else if (er == 0x99)
            {
                error = "153";
                descripError = "Opening File Error";
                ErroValid = false;
            }
            else if (er == 0x47)
            {
                error = "71";
                descripError = "No paper detected";
                ErroValid = false;
            }
            // Status and error are joined by three spaces. For example, st 0x64 and er 0x40 give
            // "04   112".
            status_Error = status + "   " + error;
            return status_Error;
        }

        /// <summary>
        /// Configura CTS y RTS para lineas de control
        /// </summary>
        /// <returns></returns>
        protected bool ManipulaCTS_RTS()
        {
            // A false result means CTS did not appear within 350 ms. Only a null-argument error is
            // caught here.
            try
            {
                return this.Wait_CTS(350);
            }
            catch (ArgumentNullException ex)
            {
                estado = "Error... " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Configura DSR y DTR para lineas de control
        /// </summary>
        /// <returns></returns>
        protected bool ManipulaDSR_DTR()
        {
            try
            {
                // Same as ManipulaCTS_RTS but for DSR after raising DTR. Open calls only the CTS
                // variant.
                return this.Wait_DSR(350);
            }
            catch (ArgumentNullException ex)
            {
                estado = "Error... " + ex.Message;
                return false;
            }
        }


        /// <summary>
        /// Permite esperar por las lineas de control CTS (RTS/)
        /// </summary>
        /// <param name="timeoutInMilliseconds">Timeout para la espera</param>
        /// <returns></returns>
        private bool Wait_CTS(int timeoutInMilliseconds)
        {
            // RTS is raised and left raised. CtsHolding is read at most every 100 ms while the
            // loop spins in between. With 350 ms, reads happen near 101, 202 and 303 ms, and once
            // more than 350 ms have passed with CTS still false, it returns false. A closed port
            // returns false at once.
            if (!Port.IsOpen)
                return false;
            Port.RtsEnable = true;
            long time = timeoutInMilliseconds;
            long mark = 0;
            Stopwatch SerialTimeout = new Stopwatch();
            SerialTimeout.Start();
            while (CTS == false)
            {
                if (SerialTimeout.ElapsedMilliseconds > mark + 100)
                {
                    mark = SerialTimeout.ElapsedMilliseconds;
                    CTS = Port.CtsHolding;
                }
                if (SerialTimeout.ElapsedMilliseconds > time)
                    if (CTS == false)
                    {
                        CTS = false;
                        return false;
                    }
            }
            if (SerialTimeout.IsRunning)
                SerialTimeout.Stop();
            return true;
        }

        /// <summary>
        /// Permite esperar por las lineas de control DSR (DTR)
        /// </summary>
        /// <param name="timeoutInMilliseconds">Timeout</param>
        /// <returns></returns>
        private bool Wait_DSR(int timeoutInMilliseconds)
        {
            // Mirror of Wait_CTS for DTR and DSR, with the same 100 ms polling and the same
            // cached-true shortcut.
            if (!Port.IsOpen)
                return false;
            Port.DtrEnable = true;
            long time = timeoutInMilliseconds;
            long mark = 0;
            Stopwatch SerialTimeout = new Stopwatch();
            SerialTimeout.Start();
            while (DSR == false)
            {
                if (SerialTimeout.ElapsedMilliseconds > mark + 100)
                {
                    mark = SerialTimeout.ElapsedMilliseconds;
                    DSR = Port.DsrHolding;
                }
                if (SerialTimeout.ElapsedMilliseconds > time)
                    if (DSR == false)
                    {
                        DSR = false;
                        return false;
                    }
            }
            if (SerialTimeout.IsRunning)
                SerialTimeout.Stop();
            return true;
        }

        /// <summary>
        /// Permite lectura de la información
        /// </summary>
        /// <param name="sCMD">Comando a enviar</param>
        /// <returns></returns>
        protected int SubirDataReport(string sCMD)
        {
            // The device must answer the command with a reply starting with ENQ. After that, each
            // ACK draws one data frame until EOT, NAK or a failed read. Each frame's text is added
            // to dataLectorFisc, and the number of frames is returned, so 0 means the report did
            // not start.
            int contResul = 0;
            int cant = 0;
            string strTemp = "";
            int auxStrTemp = 0;
            int tempTamano = 0;
            byte[] bresp;

            cant = this.SendCmd_Archivos(sCMD, out bresp);
            if (cant > 0 && bresp[0] == ENQ)
            {
                this.ReiniciarVariables();
                Thread.Sleep(100);
                // The first ACK is sent without a handshake wait. The 100 ms pause comes before
                // it.
                cant = this.SerialPortWriteAndRead(new char[] { ACK }, out bresp, false, true);
                
                while (cant > 0 && (bresp[0] != EOT && bresp[0] != NAK))
                {
                    // A frame is STX, data, ETB or ETX, then checksum, so the terminator sits at
                    // cant-2. The loop drops index 0, the last two bytes and any ETX byte.
                    // Example: 02 'H' 'i' 17 cs gives "Hi". Each byte becomes the char with the
                    // same code and is not decoded through LATIN9.
                    int tam1 = cant - 2;
                    int tam2 = cant - 1;
                    tempTamano = 0;

                    for (; tempTamano < cant; tempTamano++)
                    {
                        auxStrTemp = bresp[tempTamano];
                        if (tempTamano != 0 && tempTamano != tam1 && tempTamano != tam2 && auxStrTemp != ETX)
                            strTemp += ((char)auxStrTemp).ToString();
                    }
                    this.dataLectorFisc.Add(strTemp);
                    strTemp = null;
                    byte tipolinea = bresp[tam1];
                    bresp = null;
                    // ETB means more frames follow, so the next ACK uses the normal timeout.
                    if (tipolinea == ETB)
                        cant = this.SerialPortWriteAndRead(new char[] { ACK }, out bresp, false, true);
                    else if (tipolinea == ETX)
                    {
                        // After the ETX frame the final ACK waits only 1 s. The field is written
                        // directly because the setter rejects values under 5, and the saved value
                        // is restored afterwards.
                        int Tout = SerialPortReceiveTimeout;
                        _SerialPortReceiveTimeout = 1;
                        cant = this.SerialPortWriteAndRead(new char[] { ACK }, out bresp, false, false);
                        _SerialPortReceiveTimeout = Tout;
                    }
                    contResul++;
                }
            }

            return contResul;
        }

        /// <summary>
        /// Función para enviar data Status
        /// </summary>
        /// <param name="sCMD">Comando</param>
        /// <param name="sDataSubida">var data status</param>
        /// <returns></returns>
        protected int SubirDataStatus(string sCMD, out string sDataSubida)
        {
            // Reads a single reply frame. Replies of 3 bytes or fewer, such as a lone ACK, NAK or
            // a failure count, leave sDataSubida empty and return 0. Otherwise the text is
            // stripped like a SubirDataReport frame and the returned count equals cant.
            int cant = 0;
            string strTemp = "";
            int auxStrTemp = 0;
            int tempTamano = 0;
            byte[] bresp;

            cant = this.SendCmd_Archivos(sCMD, out bresp);
            if (cant > 3)
            {
                this.ReiniciarVariables();
                int tam1 = cant - 2;
                int tam2 = cant - 1;
                tempTamano = 0;
                for (; tempTamano < cant; tempTamano++)
                {
                    auxStrTemp = bresp[tempTamano];
                    if (tempTamano != 0 && tempTamano != tam1 && tempTamano != tam2 && auxStrTemp != ETX)
                        strTemp += ((char)auxStrTemp).ToString();
                }
            }
            sDataSubida = strTemp;

            return tempTamano;
        }

        #region WiFi Functions
        /// <summary>
        /// Realiza el envío de un comando WiFi
        /// </summary>
        /// <param name="Cmd">Comando a enviar</param>
        /// <returns></returns>
        public string StringReportCmd_WIFI(string Cmd)
        {
            // Joins the first cant collected frames with CRLF, giving an empty line for a null
            // entry. On an IO or null-argument error the list is reset and "" is returned. Other
            // exceptions reach the caller.
            int cant = 0;
            string datos = "";
            try
            {
                cant = SubirDataReportWIFI(Cmd);

                for (int i = 0; i < cant; i++)
                {
                    datos += this.dataLectorFisc[i]?.ToString() + "\r\n";
                }

                return datos;
            }
            catch (System.IO.IOException ex)
            {
                estado = "Error... " + ex.Message;
                this.ReiniciarVariables();
                return "";
            }
            catch (ArgumentNullException ex1)
            {
                estado = "Error... " + ex1.Message;
                this.ReiniciarVariables();
                return "";
            }
        }

        /// <summary>
        /// Permite lectura de la información
        /// </summary>
        /// <param name="sCMD">Comando</param>
        /// <returns></returns>
        protected int SubirDataReportWIFI(string sCMD)
        {
            // cant starts at 1 so the first pass runs. The command is sent again whenever the last
            // reply of a pass was exactly one byte, up to SendCmdRetryAttempts + 2 attempts.
            // contResul counts frames across all attempts.
            int contResul = 0;
            int cant = 1;
            string strTemp = "";
            int auxStrTemp = 0;
            int tempTamano = 0;
            int intentos = 0;
            while (cant == 1 && intentos < SendCmdRetryAttempts + 2)
            {
                byte[] bresp;

                cant = this.SendCmd_Archivos(sCMD, out bresp);
                // Unlike SubirDataReport, any first reply except one starting with EOT or NAK
                // starts the transfer.
                if (cant > 0 && (bresp[0] != EOT && bresp[0] != NAK))
                {
                    this.ReiniciarVariables();
                    Thread.Sleep(50);
                    // The first ACK waits for the handshake. Later ACKs do not.
                    cant = this.SerialPortWriteAndReadWIFI(new char[] { ACK }, out bresp, true, true);

                    // Frames are read only while each reply begins with STX.
                    while (cant > 0 && bresp[0] == STX)
                    {
                        // The terminator is third from the end, because a reply kept whole under
                        // isAnISmartReadingCommand ends in terminator, checksum and one more byte.
                        // Indices cant-3 and cant-2 are dropped, but the last byte is not. In 02
                        // 'O' 'K' 03 cs 04, the 04 is appended after "OK".
                        int tam1 = cant - 3;
                        int tam2 = cant - 2;
                        tempTamano = 0;

                        for (; tempTamano < cant; tempTamano++)
                        {
                            auxStrTemp = bresp[tempTamano];
                            if (tempTamano != 0 && tempTamano != tam1 && tempTamano != tam2 && auxStrTemp != ETX)
                                strTemp += ((char)auxStrTemp).ToString();
                        }
                        this.dataLectorFisc.Add(strTemp);
                        strTemp = null;
                        byte tipolinea = bresp[tam1];
                        bresp = null;
                        if (tipolinea == ETB)
                            cant = this.SerialPortWriteAndReadWIFI(new char[] { ACK }, out bresp, false, true);
                        else if (tipolinea == ETX)
                        {
                            // As in SubirDataReport, the final ACK after an ETX frame uses a 1 s
                            // timeout set on the field, and the saved value is restored
                            // afterwards.
                            int Tout = SerialPortReceiveTimeout;
                            _SerialPortReceiveTimeout = 1;
                            cant = this.SerialPortWriteAndReadWIFI(new char[] { ACK }, out bresp, false, false);
                            _SerialPortReceiveTimeout = Tout;
                        }
                        contResul++;
                    }
                }
                // 20 ms pass between attempts.
                intentos++;
                System.Threading.Thread.Sleep(20);
            }
            return contResul;
        }

        /// <summary>
        /// Método para poder enviar y recibir datos por el port
        /// </summary>
        /// <param name="cTrama"></param>
        /// <param name="bResp"></param>
        /// <param name="bEsperarHandshaking"></param>
        /// <param name="TimeoutSegunPropiedad"></param>
        /// <returns></returns>
        protected int SerialPortWriteAndReadWIFI(char[] cTrama, out byte[] bResp,
                                              bool bEsperarHandshaking, bool TimeoutSegunPropiedad)
        {
            //Para servidor tcp
            if (_serverActivated == true)
            {
                // Same steps and return codes as SerialPortWriteAndRead, with two differences.
                // isAnISmartReadingCommand is held true around the write and wait. With debugging
                // on, the caller gets a copy of the reply.
                return EnviarMensajeServidorTcp(cTrama, out bResp, TimeoutSegunPropiedad);
            }

            //Para serial port
            if (!Port.IsOpen)
            {
                bResp = _emptyBuffer;
                return (0);
            }
            int cantidad_resultado = (-1); //Para continuar hasta que se haya leido el dato (Mientras no sea -1 no ha leido)

            //Discard any trailing characters from last response
            Port.DiscardInBuffer();
            Port.DiscardOutBuffer();

            byte[] cTramaBytes = LATIN9.GetBytes(cTrama);

            _dataReady = false;
            PortReceiveStatus = _SerialPortReceiveStatus.Espera;

            //Envio datos para revision
            if (this.UsandoLineasControl == true)
            {
                if (bEsperarHandshaking == true)
                {
                    if (this.UsandoDSR_DTR)
                    {
                        if (!Wait_DSR(4000))
                        {
                            bResp = _emptyBuffer;
                            return -2;
                        }
                    }
                    else
                    {
                        if (!Wait_CTS(4000))
                        {
                            bResp = _emptyBuffer;
                            return -2;
                        }
                    }
                }
            }

            try
            {
                //depurador
                if (_serverDebug)
                {
                    byte[] bDataw = LATIN9.GetBytes(cTrama);
                    AddLogTCP(cTrama.Length, true, bDataw);
                }

                // This is true from before the write until the reply is taken. The receive event
                // reads it on its own thread to keep ETX..EOT frames whole.
                this.isAnISmartReadingCommand = true;
                //envio dato
                Port.Write(cTramaBytes, 0, cTrama.Length);
                //Get Response
                cantidad_resultado = getAnswerWIFI(out bResp, TimeoutSegunPropiedad);
                // The flag is cleared once the wait ends, whether or not a reply came, so later
                // plain exchanges collapse ETX..EOT frames again.
                this.isAnISmartReadingCommand = false;
                //depurador1
                if (_serverDebug && cantidad_resultado > 0)
                {
                    // The copy has the same length and contents as _dataBuffer, which the handler
                    // already sized exactly.
                    byte[] bDatar = new byte[cantidad_resultado];
                    Array.Copy(bResp, bDatar, cantidad_resultado);
                    bResp = bDatar;
                    AddLogTCP(cantidad_resultado, false, bDatar);
                }

            }
            catch (TimeoutException)
            {
                // A write timeout also clears the flag before returning -2.
                this.isAnISmartReadingCommand = false;
                bResp = _emptyBuffer;
                return -2;
            }

            return cantidad_resultado;
        }

        /// <summary>
        /// Método para hacer la recepción de datos
        /// </summary>
        /// <param name="OutByteBuffer"></param>
        /// <param name="TimeoutSegunPropiedad"></param>
        /// <returns>El mensaje enviado por el port</returns>
        protected int getAnswerWIFI(out byte[] OutByteBuffer, bool TimeoutSegunPropiedad)
        {
            // Identical to getAnswer: it spins on _dataReady for up to the timeout in seconds,
            // returns -1 on timeout, and on success resets to Espera.
            int timeout;
            if (TimeoutSegunPropiedad)
                timeout = SerialPortReceiveTimeout;
            else
                timeout = _SerialPortReceiveTimeout;
            bool timer_timeout_flag = false;
            Stopwatch SerialTimeout = new Stopwatch();
            SerialTimeout.Start();
            while (_dataReady == false & timer_timeout_flag == false)
            {
                if (SerialTimeout.ElapsedMilliseconds > timeout * 1000)
                    timer_timeout_flag = true;
            }
            if (SerialTimeout.IsRunning)
                SerialTimeout.Stop();

            if (timer_timeout_flag)
            {
                OutByteBuffer = _emptyBuffer;
                return -1;
            }
            else
            {
                OutByteBuffer = _dataBuffer;
                _dataReady = false;
                int cantidad_retorno = _bytesRecibidos;
                _bytesRecibidos = 0;
                PortReceiveStatus = _SerialPortReceiveStatus.Espera;

                return cantidad_retorno;
            }
        }
        #endregion

        #endregion

        #region  Tcp server function

        /// <summary>
        /// A new socket is created for each message in EnviarMensajeServidorTcp, and cleared in its
        /// finally block.
        /// </summary>
        private Socket _clientSocket;
        /// <summary>
        /// Stays 0 until LeerArchivoServidorTcp parses a PORT value, and a 0 keeps TCP mode off.
        /// </summary>
        private int _serverPort;

        /// <summary>
        /// Conectar el server Tcp
        /// </summary>
        /// <returns></returns>
        protected bool ConectarServidorTcp()
        {
            // Any exception yields false. With debugging on, the attempt is logged as an open, and
            // a failure also as a close.
            var result = false;

            try
            {
                //Debug
                if (_serverDebug)
                {
                    AddLogTCPOpen(_serverAddress + ":" + _serverPort.ToString(), true);
                }

                if (_serverActivated == true)
                {
                    if (_clientSocket != null)
                    {
                        if (_clientSocket.Connected == true)
                        {
                            result = true;
                        }
                    }

                    if (String.IsNullOrEmpty(_serverAddress) && String.IsNullOrWhiteSpace(_serverAddress))
                    {
                        result = false;
                    }

                    if (_serverPort.Equals(0))
                    {
                        result = false;
                    }

                    byte[] bResp; //Esperamos un ENQ (OK)
                    char[] cTrama = new char[] { ENQ };

                    // The outcome is decided here: true when ENQ draws at least one byte back,
                    // which replaces any value set by the checks above.
                    if (EnviarMensajeServidorTcp(cTrama, out bResp, false) > 0)
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
                else
                {
                    result = false;
                }
            }
            catch (Exception)
            {
                result = false;
            }

            if (!result && _serverDebug)
            {
                AddLogTCPOpen(_serverAddress + ":" + _serverPort.ToString(), false);
            }


            return result;
        }

        /// <summary>
        /// Verificar si esta conectado el servidor o no
        /// </summary>
        /// <returns></returns>
        protected bool ServidorTcpConectado()
        {
            // Probes the server with ENQ over a new connection. Any reply byte means connected,
            // and any exception means not.
            var result = false;
            try
            {
                if (_serverActivated == true)
                {
                    byte[] bResp;
                    char[] cTrama = new char[] { ENQ };

                    if (EnviarMensajeServidorTcp(cTrama, out bResp, false) > 0)
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
                else
                {
                    result = false;
                }
            }
            catch (InvalidOperationException)
            {
                result = false;
            }
            catch (Exception)
            {
                result = false;
            }


            return result;
        }

        /// <summary>
        /// Desconectar el sevidor TCP
        /// </summary>
        protected void DesconectarServidorTcp()
        {
            // Any socket is closed. The finally block always clears the socket and turns TCP mode
            // off, so later sends use the serial port until LeerArchivoServidorTcp turns it on
            // again.
            try
            {
                if (_serverActivated == true)
                {
                    if (_clientSocket != null)
                    {
                        try
                        {
                            _clientSocket.Close();
                        }
                        catch (Exception) { }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                _clientSocket = null;
                _serverActivated = false;

                //Debug
                if (_serverDebug)
                {
                    AddLogTCPOpen(_serverAddress + ":" + _serverPort.ToString(), false);
                }

            }
        }

        /// <summary>
        /// Enviar y recibir datos byte[]
        /// </summary>
        /// <param name="cTrama"></param>
        /// <param name="bResp"></param>
        /// <param name="TimeoutSegunPropiedad"></param>
        /// <returns></returns>
        protected int EnviarMensajeServidorTcp(char[] cTrama, out byte[] bResp, bool TimeoutSegunPropiedad)
        {
            // Each call connects, sends, reads once and closes. The receive timeout is 180000 ms
            // when TimeoutSegunPropiedad is true, otherwise the property in seconds times 1000. A
            // single ReceiveFrom fills at most 51200 bytes, and that count is the result. No
            // reply, TCP mode off, or any exception (parse, connect, timeout) gives -2 with
            // _emptyBuffer.
            var result = 0;
            try
            {
                if (_serverActivated == true)
                {
                    _clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    _clientSocket.Connect(new IPEndPoint(IPAddress.Parse(_serverAddress), _serverPort));

                    if (TimeoutSegunPropiedad)
                        _clientSocket.ReceiveTimeout = (180000); //para fiscal directo
                    else
                        _clientSocket.ReceiveTimeout = (SerialPortReceiveTimeout * 1000);

                    //Depurador
                    if (_serverDebug)
                    {
                        byte[] bData = LATIN9.GetBytes(cTrama);
                        AddLogTCP(cTrama.Length, true, bData);
                    }

                    byte[] bytes = LATIN9.GetBytes(cTrama);

                    _clientSocket.Send(bytes);
                    EndPoint Remote = new IPEndPoint(IPAddress.Parse(_serverAddress), _serverPort);
                    byte[] bytes1 = new byte[51200];
                    int i = _clientSocket.ReceiveFrom(bytes1, ref Remote);
                    byte[] tramaToSent;
                    // A positive count is copied into an array of exactly that length. Otherwise
                    // the caller first gets a copy of _emptyBuffer.
                    if (i > 0)
                    {
                        tramaToSent = new byte[i];
                        Array.Copy(bytes1, tramaToSent, i);
                        bytes1 = null;
                    }

                    else
                    {
                        tramaToSent = new byte[_emptyBuffer.Length];
                        Array.Copy(_emptyBuffer, tramaToSent, _emptyBuffer.Length);
                    }

                    bResp = tramaToSent;

                    //dep
                    if (_serverDebug)
                    {
                        if (i > 0)
                        {
                            AddLogTCP(i, false, tramaToSent);
                        }
                        else
                        {
                            AddLogTCPException("No hubo respuesta del equipo.", false);
                        }
                    }

                    // With no bytes received, bResp becomes the shared _emptyBuffer and the result
                    // is -2, not -1 as on the serial path.
                    if (i < 1)
                    {
                        bResp = _emptyBuffer;

                        //dep
                        if (_serverDebug)
                        {
                            AddLogTCPException("No hubo respuesta del equipo.", false);
                        }
                        result = -2;
                    }
                    else
                    {
                        result = i;
                    }

                    _clientSocket.Close();
                }
                else
                {
                    bResp = _emptyBuffer;
                    //dep
                    if (_serverDebug)
                    {
                        AddLogTCPException("No hubo respuesta del equipo.", false);
                    }

                    result = -2;
                }

                return result;
            }
            catch (Exception ex)
            {
                bResp = _emptyBuffer;
                //dep
                if (_serverDebug)
                {
                    AddLogTCPException(ex.Message, true);
                }
                return result = -2;
            }
            finally
            {
                // The socket is closed and the field cleared after every call, so no connection
                // outlives one message.
                _clientSocket?.Close();
                // The socket is closed and the field cleared on every path, including exceptions,
                // so no connection outlives one message.
                _clientSocket = null;
            }
        }

        /// <summary>
        /// Leer archivo
        /// </summary>
        /// <returns></returns>
        protected bool LeerArchivoServidorTcp()
        {
            // Each line is tested for every key with Contains, and the key text is removed with
            // Replace, so a later line for the same key overrides an earlier one. A bad address
            // leaves it empty, and a bad port leaves 0. TCP mode turns on only when both are
            // valid. A missing file or any exception turns it off.
            try
            {
                //open file to read
                var ipServer = String.Empty;
                var ipPort = String.Empty;
                var debug = String.Empty;
                var desdebug = false;
                if (File.Exists(_pathFileTcp))
                {
                    // ReadAllLines also splits on a lone '\r', so the template written by
                    // CrearArchivoServidorTcp yields one line per key.
                    var Lines = File.ReadAllLines(_pathFileTcp, Encoding.UTF8);
                    foreach (var line in Lines)
                    {
                        if (line.Contains("DEBUG="))
                        {
                            debug = line.Replace("DEBUG=", "").Trim();
                        }

                        if (line.Contains("IPADDRESS="))
                        {
                            ipServer = line.Replace("IPADDRESS=", "").Trim();
                        }

                        if (line.Contains("PORT="))
                        {
                            ipPort = line.Replace("PORT=", "").Trim();
                        }
                    }

                    try
                    {
                        var address = IPAddress.Parse(ipServer);
                        _serverAddress = ipServer;
                    }
                    catch (Exception)
                    {
                        _serverAddress = String.Empty;
                    }

                    try
                    {
                        var port = Int32.Parse(ipPort);
                        _serverPort = port;
                    }
                    catch (Exception)
                    {
                        _serverPort = 0;
                    }

                    try
                    {
                        // bool.Parse ignores case, so the template's "FALSE" parses as false. A
                        // value that does not parse leaves debugging as it was.
                        var db = bool.Parse(debug);
                        _serverDebug = db || _serverDebug;
                        desdebug = db || desdebug;
                    }
                    catch (Exception)
                    {
                        _serverDebug = desdebug || _serverDebug;
                    }

                    if (!String.IsNullOrEmpty(_serverAddress) && !_serverPort.Equals(0))
                    {
                        _serverActivated = true;
                    }
                    else
                    {
                        _serverActivated = false;
                    }
                }
                else
                {
                    _serverActivated = false;
                }

                return _serverActivated;
            }
            catch (Exception)
            {
                _serverActivated = false;
                return _serverActivated;
            }
        }

        /// <summary>
        /// Crear archivo
        /// </summary>
        /// <returns></returns>
        protected bool CrearArchivoServidorTcp()
        {
            // The template is written only when no file exists, so an edited file is never
            // replaced. It returns true whether the file already existed or was created, and false
            // on any error.
            try
            {
                if (!File.Exists(_pathFileTcp))
                {
                    var infor = "##INFORMACION DE CONFIGURACION##\r" +
                        "DEBUG=FALSE\r" +
                        "IPADDRESS=\r" + "PORT=\r";

                    // Create the file, or overwrite if the file exists.
                    using (FileStream fs = File.Create(_pathFileTcp))
                    {
                        byte[] desc = new UTF8Encoding(true).GetBytes(infor);
                        fs.Write(desc, 0, desc.Length);
                        fs.Close();
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Registrar el trama en un archivo de texto
        /// </summary>
        /// <param name="bytesLeidos">bytes</param>
        /// <param name="isSend">isSend</param>
        /// <param name="bytesData">bytesData</param>
        protected void AddLogTCP(int bytesLeidos, bool isSend, byte[] bytesData = null)
        {
            // Appends two lines to today's log: a hex dump of the whole bytesData array and a
            // readable form built from the first bytesLeidos bytes. bytesData must hold at least
            // that many bytes. The readable form names a control first byte, prints bytes 1
            // through bytesLeidos-3 as LATIN9 text, skipping zeros, and marks ETX second from
            // last. Example: 02 41 42 03 cs gives "[STX]AB[ETX]".
            CreateDirectoryLogTCP();
            var filename = GetNameFileLogTCP();
            // The yyyyy pattern writes the year padded to five digits.
            var date = "[" + DateTime.Now.ToString("dd/MM/yyyyy HH:mm:ss.fff") + "]";
            var logDescription = string.Empty;
            var datostring = string.Empty;
            var ptrInText = " [Written data]";
            var prdoutText = " [Read data]   ";
            var ptrHexaText = " [WritHex data]";
            var prdoutHexaText = " [ReadHex data]";
            var penUltimaPosicion = bytesLeidos - 2;
            for (var i = 0; i < bytesLeidos; i++)
            {
                var pos = (int)bytesData[i];
                if (i == 0 && pos == STX && pos != 0)
                {
                    datostring += "[STX]";
                }
                if (i == 0 && pos == ACK && pos != 0)
                {
                    datostring += "[ACK]";
                }
                if (i == 0 && pos == NAK && pos != 0)
                {
                    datostring += "[NAK]";
                }
                if (i == 0 && pos == EOT && pos != 0)
                {
                    datostring += "[EOT]";
                }
                if (i == 0 && pos == ENQ && pos != 0)
                {
                    datostring += "[ENQ]";
                }
                if (i == 0 && pos == SO && pos != 0)
                {
                    datostring += "[SO]";
                }
                if (i == 0 && pos == ETB && pos != 0)
                {
                    datostring += "[ETB]";
                }
                if (i > 0 && i < (bytesLeidos - 2) && pos != 0)
                {
                    datostring += LATIN9.GetString(bytesData, i, 1);
                }
                if (i == penUltimaPosicion && pos == ETX && pos != 0)
                {
                    datostring += "[ETX]";
                }

                //JSON
                if (i == 0 && pos == 123 && pos != 0)
                {
                    datostring += "{";
                }
                if (i == 0 && pos == IJSON && pos != 0)
                {
                    datostring += "[";
                }
                if ((i == (bytesLeidos - 1)) && pos == 125 && pos != 0)
                {
                    datostring += "\"}";
                }
                if ((i == (bytesLeidos - 1)) && pos == EJSON && pos != 0)
                {
                    datostring += "}]";
                }
            }

            // Carriage returns and line feeds become '|', so each entry stays on one log line.
            if (datostring.Contains("\r"))
            {
                datostring = datostring.Replace('\r', '|');
            }

            if (datostring.Contains("\n"))
            {
                datostring = datostring.Replace('\n', '|');
            }

            // The hex dump covers the whole array, which can be longer than bytesLeidos, for
            // example _emptyBuffer.
            var hexString = BitConverter.ToString(bytesData);
            if (isSend)
            {
                logDescription += date + ptrHexaText + " - " + hexString + Environment.NewLine;
                logDescription += date + ptrInText + " - " + datostring + Environment.NewLine;
            }
            else
            {
                logDescription += date + prdoutHexaText + " - " + hexString + Environment.NewLine;
                logDescription += date + prdoutText + " - " + datostring + Environment.NewLine;
                // Read entries get a blank line after them, separating one exchange from the next.
                logDescription += Environment.NewLine;
            }

            // A writer is opened in append mode for each entry and closed afterwards, so the daily
            // file is created on first use.
            StreamWriter sw = new StreamWriter(_pathLogTcp + "/" + filename, true);
            sw.Write(logDescription);
            sw.Close();
        }

        /// <summary>
        /// Registrar el trama en un archivo de texto
        /// </summary>
        /// <param name="mensaje">Texto que se le quiere añadir al archivo del log</param>
        /// <param name="isException">Si es una excepción o no</param>
        protected void AddLogTCPException(string mensaje, bool isException)
        {
            // Writes one line tagged as an exception or as empty data, with line breaks in the
            // message turned into '|'.
            CreateDirectoryLogTCP();
            var filename = GetNameFileLogTCP();
            var date = "[" + DateTime.Now.ToString("dd/MM/yyyyy HH:mm:ss.fff") + "]";
            var logDescription = string.Empty;
            var excText = " [Excep   data]";
            var prdoutText = " [Empty   data]";

            if (mensaje.Contains("\r"))
            {
                mensaje = mensaje.Replace('\r', '|');
            }

            if (mensaje.Contains("\n"))
            {
                mensaje = mensaje.Replace('\n', '|');
            }

            if (isException)
            {
                logDescription += date + excText + " - " + mensaje + Environment.NewLine;
            }
            else
            {
                logDescription += date + prdoutText + " - " + mensaje + Environment.NewLine;
            }

            StreamWriter sw = new StreamWriter(_pathLogTcp + "/" + filename, true);
            sw.Write(logDescription);
            sw.Close();
        }

        /// <summary>
        /// Registrar el trama en un archivo de texto
        /// </summary>
        /// <param name="port">port</param>
        /// <param name="isOpen">true open port</param>
        protected void AddLogTCPOpen(string port, bool isOpen)
        {
            // Writes an open or close marker for the given endpoint text. A close is followed by
            // extra blank lines that separate sessions.
            CreateDirectoryLogTCP();
            var filename = GetNameFileLogTCP();
            var date = "[" + DateTime.Now.ToString("dd/MM/yyyyy HH:mm:ss.fff") + "]";
            var logDescription = string.Empty;
            var OpenPort = "Open  Port ";
            var ClosePort = "Close Port ";

            if (isOpen)
            {
                logDescription += date + " - " + OpenPort + " - " + port + Environment.NewLine + Environment.NewLine;
            }
            else
            {
                logDescription += date + " - " + ClosePort + " - " + port + Environment.NewLine + Environment.NewLine + Environment.NewLine;
            }

            StreamWriter sw = new StreamWriter(_pathLogTcp + "/" + filename, true);
            sw.Write(logDescription);
            sw.Close();
        }

        /// <summary>
        /// Obtener nombre de archivo
        /// </summary>
        /// <returns></returns>
        protected string GetNameFileLogTCP()
        {
            // One file per day, named log_DD_MM_YYYY.txt with a two-digit day and month.
            var filename = string.Empty;
            filename = "log" + "_" +
                DateTime.Now.Day.ToString("D2") + "_" + DateTime.Now.Month.ToString("D2") + "_" + DateTime.Now.Year.ToString() +
                ".txt";
            return filename;
        }

        /// <summary>
        /// Crear directio archivo log dep
        /// </summary>
        protected void CreateDirectoryLogTCP()
        {
            // Only DirectoryNotFoundException is ignored. Any other error while creating the
            // directory propagates to the logging method that called it.
            try
            {
                if (!Directory.Exists(_pathLogTcp))
                {
                    Directory.CreateDirectory(_pathLogTcp);
                }
            }
            catch (DirectoryNotFoundException)
            {
            }
        }
        #endregion
    }
}
