/*
 * Drives a fiscal printer over either a serial port or a TCP connection, chosen each time
 * OpenFpCtrl runs, and exposes commands for status, cash drawer, text commands, reports and
 * electronic-invoice JSON. Every exchange goes through the base class's SerialPortWriteAndRead.
 * Legacy commands are framed as STX + text + ETX + one checksum character from Do_XOR, while JSON
 * requests that start with { and end with } are sent unframed. Short probes lower
 * _SerialPortReceiveTimeout to 2 and put it back afterwards, and most methods call
 * ReiniciarVariables once a reply has been consumed. Many methods report failures through the
 * shared estado text instead of throwing; PrinterException carries only a message.
 */
using System;
using System.IO.Ports;
using System.IO;
using System.Text;

namespace EllaDex.IF
{
	/// <summary>
	/// ComVisible exposes the public members of this abstract class, and of the classes derived
	/// from it, to COM clients, on top of the serial plumbing inherited from
	/// BranevioSerialPortControl.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public abstract class BranevioCommon : BranevioSerialPortControl
	{
		#region Constructor

		/// <summary>
		/// Sets the serial defaults: a 51200-byte receive buffer, the waiting receive state, a
		/// receive timeout of 20, and zero send retries with a 1000 ms pause, so SendCmd makes a
		/// single attempt unless a caller raises SendCmdRetryAttempts.
		/// </summary>
		public BranevioCommon() : base()
        {
			CrearArchivoServidorTcp();//para el cliente tcp

			//SerialPort Control
			tempBuffer = new byte[51200];
			PortReceiveStatus = _SerialPortReceiveStatus.Espera;
			_dataReady = false;
			_bytesRecibidos = 0;
			_auxBytesRecibidos = 0;
			SerialPortReceiveTimeout = 20;
			SendCmdRetryAttempts = 0;
			SendCmdRetryInterval = 1000;
			UsandoLineasControl = false;
        }
		#endregion

		#region Metodos de la interfaz
		#region Log
        /// <summary>
        /// Activa o desactiva el registro de depuración y retorna el valor establecido.
        /// </summary>
        public bool ActiveLog(bool activate)
        {
            // Only sets _serverDebug, which gates AddLogTCPOpen in OpenFpCtrl and CloseFpCtrl; the
            // return value is the flag echoed back.
            _serverDebug = activate;
            return _serverDebug;
        }
        #endregion

        /// <summary>
        /// Abre el puerto serial y chequea que haya una impresora disponible
        /// segun los nuevos parametros de comunicacion
        /// </summary>
        public virtual bool OpenFpCtrl(String Puerto, int Baudios)
        {
			try
			{
				// LeerArchivoServidorTcp runs on every open, and _serverActivated then picks the
				// path: in TCP mode the serial port is never opened, the control lines are
				// lowered, ASCII is used, and the result is whatever ConectarServidorTcp returns.
				LeerArchivoServidorTcp();
				if (_serverActivated)
				{
					UsandoLineasControl = false;
					Port.RtsEnable = false;
					Port.DtrEnable = false;
					Port.Encoding = Encoding.ASCII;
					return ConectarServidorTcp();
				}
				else
				{
					if (_serverDebug) AddLogTCPOpen(Puerto,true);

					// Framing is fixed at 8 data bits, even parity and one stop bit, and only the
					// port name and baud rate come from the caller. WriteTimeout is in
					// milliseconds, so a blocked write fails after 4 seconds.
					Port.PortName = Puerto;
					Port.BaudRate = Baudios;
					Port.DataBits = 8;
					Port.StopBits = System.IO.Ports.StopBits.One;
					Port.Parity = System.IO.Ports.Parity.Even;
					Port.ReadBufferSize = 512;
					Port.WriteBufferSize = 512;
					Port.WriteTimeout = 4000;
					Port.Encoding = Encoding.GetEncoding("iso-8859-15");
					// Handlers are attached before Open so no incoming byte or pin change is
					// missed. A subscription left by an earlier call is removed first.
					Port.DataReceived -= new System.IO.Ports.SerialDataReceivedEventHandler(this.SerialPortReceiveEvent);
					Port.PinChanged -= new System.IO.Ports.SerialPinChangedEventHandler(this.pin_changedEvent);
					Port.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.SerialPortReceiveEvent);
					Port.PinChanged += new System.IO.Ports.SerialPinChangedEventHandler(this.pin_changedEvent);
					Port.Open();
                    comPort = Port.PortName;

					//configuraciones de control de comunicacion propietaria
					Port.Handshake = System.IO.Ports.Handshake.None;
					Port.RtsEnable = true;
					UsandoLineasControl = false;
					if (ManipulaDSR_DTR() == true)
					{
						UsandoLineasControl = true;
						UsandoRTS_CTS = false;
						UsandoDSR_DTR = true;
						return true;
					}
					if (ManipulaCTS_RTS() == true)
					{
						UsandoLineasControl = true;
						UsandoRTS_CTS = true;
						UsandoDSR_DTR = false;
						return true;
					}
					//Prueba aguantando el RTS arriba y se chequea que haya impresora
					//esta prueba se realiza siempre
					if (CheckFPrinter() == true)
					{
						// Fallback: an ENQ answered with at least five bytes means the printer
						// replies without control lines, so RTS and DTR are dropped and
						// UsandoLineasControl stays false.
						UsandoLineasControl = false;
						Port.RtsEnable = false;
						Port.DtrEnable = false;
						return true;
					}
					// No probe answered, so the port is closed again and a later OpenFpCtrl starts
					// from a closed port.
					Port.Close();
					return false;
				}
			}
			catch (IOException e)
			{
				// Only the IOException path closes the port. Each catch leaves the message in
				// estado and returns false.
				estado = "Error..." + e.Message;
				Port.Close();
				return false;
			}
			catch (ArgumentException e)
			{
				estado = "Error..." + e.Message;
				return false;
			}
			catch (UnauthorizedAccessException e)
			{
				estado = "Error..." + e.Message;
				return false;
			}
        }//public bool OpenFpCtrl(String Puerto, int Baudios)

        public virtual bool OpenFpCtrl(String Puerto)
        {
			// Defaults to 9600 baud.
			return OpenFpCtrl(Puerto, 9600);
        }


        /// <summary>
        /// Cierra el puerto, si estuviera abierto
        /// </summary>
        public void CloseFpCtrl()
        {
			// Mirrors OpenFpCtrl: the same _serverActivated flag decides whether to tear down the
			// TCP link or to close the serial port and log the close.
			if (_serverActivated)
			{
				DesconectarServidorTcp();
			}
			else
			{
				Port.Close();
				if (_serverDebug) AddLogTCPOpen("", false);
			}
        }//public void CloseFpCtrl()

        /// <summary>
        /// Chequea que haya una impresora, enviando un ENQ sencillo.
        /// </summary>
        public bool CheckFPrinter()
        {
			// Returns false without sending anything when the active transport, TCP or serial, is
			// not connected.
			if (_serverActivated)
			{
				if (!ServidorTcpConectado())
					return false;
			}
			else if (!Port.IsOpen)
				return false;

            byte[] ReturnBytes;
            int countread;

            // The caller's receive timeout is saved and shortened to 2 for this probe; finally
            // restores it.
            int _iSerialPortReceiveTimeout = _SerialPortReceiveTimeout;
            _SerialPortReceiveTimeout = 2;

			try
			{
				countread = SerialPortWriteAndRead(new char[] { ENQ }, out ReturnBytes, false, false);
				// A negative result from the first ENQ gets exactly one resend; a zero or positive
				// count is kept as is.
				if (countread < 0) countread = SerialPortWriteAndRead(new char[] { ENQ }, out ReturnBytes, false, false);

				_SerialPortReceiveTimeout = _iSerialPortReceiveTimeout;

				// A reply of five or more bytes counts as a printer present. Anything shorter,
				// including a negative count from both attempts, means not connected.
				if (countread >= 5)
				{
					ReiniciarVariables();
					return true; //Imp esta lista
				}

				ReiniciarVariables();
				return false; //Imp No conectada
			}
			catch (IOException e)
			{
				estado = "Error... " + e.Message;
				ReiniciarVariables();
				return false;
			}
			catch (ArgumentNullException e)
			{
				estado = "Error... " + e.Message;
				ReiniciarVariables();
				return false;
			}
			finally
			{
				// Also restored when the probe throws, so later commands keep the caller's timeout.
				_SerialPortReceiveTimeout = _iSerialPortReceiveTimeout;
			}
        }//public bool CheckFPrinter()

        /// <summary>
        /// Chequea el estado del cajón de efectivo (abierto o cerrado)
        /// </summary>
        public bool CheckDrawer()
        {
            byte testigo;
			byte[] ReturnBytes;
			int countread = 0;

			if (_serverActivated)
			{
				if (!ServidorTcpConectado())
					return false;
			}
			else if (!Port.IsOpen)
				return false;

            // Same probe as CheckFPrinter: timeout 2, one ENQ, and one resend on a negative count.
            int _iSerialPortReceiveTimeout = _SerialPortReceiveTimeout;
            _SerialPortReceiveTimeout = 2;
            countread = SerialPortWriteAndRead(new char[] { ENQ }, out ReturnBytes, false, false);
            if (countread < 0) countread = SerialPortWriteAndRead(new char[] { ENQ }, out ReturnBytes, false, false);
            _SerialPortReceiveTimeout = _iSerialPortReceiveTimeout;

            if (countread >= 5)
            {
                // Only bit 0x08 of the third reply byte decides the result. For example, 0x4C
                // masks to 0x08 and returns true, while 0x44 masks to 0 and returns false.
                testigo = (byte)(ReturnBytes[2] & 0x08);
                ReiniciarVariables();
                if (testigo == '\x08') return true;
                return false;
            }
            ReiniciarVariables();
            return false;
        }//public bool CheckDrawer()


        /// <summary>
        /// Envador general de comandos a la impresora
        /// </summary>
        public bool SendCmd(string sCMD)
        {
            if (sCMD != null)
            {
				//SEND CMD

                Mensaje = STX + sCMD + ETX + " ";
                // The trailing space only reserves the last slot. It is overwritten with Do_XOR
                // computed over the bare command, so the frame becomes STX, command, ETX,
                // checksum.
                char[] Data = Mensaje.ToCharArray();

                //XOR                    
                Data[Data.Length - 1] = Do_XOR(sCMD);

                int v = 0;
                byte[] ReturnBytes;
                int Send_and_Read_Ret = SerialPortWriteAndRead(Data, out ReturnBytes, true/*Out*/, true);

                // A single ACK byte means success. A return of 0 fails at once without retrying;
                // any other outcome falls into the retry loop.
                if (Send_and_Read_Ret == 1 && ReturnBytes[0] == ACK)
                {
					ReiniciarVariables();
					return true;
                }//if (Send_and_Read_Ret == 1 && ReturnBytes[0] == ACK)
                else if (Send_and_Read_Ret == 0)
                    return false;

				// Resends the same frame while the reply starts with NAK or the read returned -2,
				// up to SendCmdRetryAttempts times with SendCmdRetryInterval ms between tries.
				// Example: with 2 attempts, replies NAK, NAK, ACK give true on the third send;
				// with the default of 0 the loop never runs.
				while ( (ReturnBytes[0] == NAK || Send_and_Read_Ret==-2 ) && v < SendCmdRetryAttempts)
				{
					System.Threading.Thread.Sleep(SendCmdRetryInterval);
					Send_and_Read_Ret = SerialPortWriteAndRead(Data, out ReturnBytes, true/*Out*/, true);
					v++;
				}//while

                ReiniciarVariables();
                // Only the last reply counts, and it must be exactly one ACK byte.
                if (Send_and_Read_Ret == 1 && ReturnBytes[0] == ACK)
                    return true;
                else
                    return false;
            }//if (sCMD != null)
            else
                return false;
        }//public bool SendCmd(string sCMD)


        /// <summary>
        /// Envía un archivo con comandos a la impresora
        /// </summary>
        public int SendFileCmd(string file)
        {
			// Sends each line of the UTF-8 file as a separate SendCmd and returns how many
			// succeeded. The first failing line stops the run, sets estado to ERROR... and returns
			// the count so far, e.g. 3 when the fourth line fails.
			try
			{
				FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read);
				StreamReader m_streamReader = new StreamReader(fs, System.Text.Encoding.UTF8);
                int iCount = 0;
				while (m_streamReader.Peek() > -1)
				{
					string FileData = m_streamReader.ReadLine();
					if (FileData != null)
					{
						if (SendCmd(FileData))
							iCount++;
						else
						{
							m_streamReader.Close();
							estado = "ERROR...";
							return iCount;
						}
					}
				}
				m_streamReader.Close();
				estado = "OK";
				return iCount;
			}
			catch (FileNotFoundException e)
			{
				// FileNotFoundException derives from IOException, so this catch must come first;
				// it returns -1, while other I/O errors return 0.
				estado = "Error... " +e.Message;
				return -1;
			}
			catch (IOException e)
			{
				estado = "Error... " +e.Message;
				return 0;
			}
        }//public int SendFileCmd(string file)


        /// <summary>
        /// Carga los Datos de Estado a un archivo.
        /// </summary>
        public bool UploadStatusCmd(string Cmd, string file)
        {
            int BytesInStatusReply = 0;
			try
			{
				// The target file is created or overwritten before the printer is queried, and the
				// reply text is written even when the byte count is zero, so a failed query still
				// replaces the file.
				StreamWriter sw = new StreamWriter(file);
				string resp;
				BytesInStatusReply = SubirDataStatus(Cmd, out resp);
				sw.WriteLine(resp);
				sw.Close();

				// Success is judged by SubirDataStatus's byte count alone, not by what was
				// written.
				if (BytesInStatusReply > 0)
				{
					estado = "OK";
					ReiniciarVariables();
					return true;
				}
				else
				{
					estado = "Sin repuesta.";
					ReiniciarVariables();
					return false;
				}
			}
			catch (IOException e)
			{
				estado = "Error... " +e.Message;
				ReiniciarVariables();
				return false;
			}
			catch (ArgumentNullException e)
			{
				estado = "Error... " +e.Message;
				ReiniciarVariables();
				return false;
			}
        }//public bool UploadStatusCmd(string file)


        /// <summary>
        /// Carga los Datos de Reportes a un archivo.
        /// </summary>
        public bool UploadReportCmd(string Cmd, string file)
        {
            int BytesInReportReply = 0;
            string S = "";
			try
			{
				StreamWriter sw = new StreamWriter(file);

				// SubirDataReport's count says how many dataLectorFisc entries to write, one per
				// line ending in CRLF; a null entry gives an empty line through ?..
				BytesInReportReply = SubirDataReport(Cmd);
				for (int i = 0; i < BytesInReportReply; i++)
					S = S + dataLectorFisc[i]?.ToString() + "\r\n";
				sw.Write(S);
				sw.Close();

				if (BytesInReportReply > 0)
				{
					estado = "OK";
					ReiniciarVariables();
					return true;
				}
				else
				{
					estado = "Sin repuesta.";
					ReiniciarVariables();
					return false;
				}
			}
			catch (IOException e)
			{
				estado = "Error... " + e.Message;
				ReiniciarVariables();
				return false;
			}
			catch (UnauthorizedAccessException e)
			{
				estado = "Error... " + e.Message;
				ReiniciarVariables();
				return false;
			}
			catch (ArgumentNullException e)
			{
				estado = "Error... " + e.Message;
				ReiniciarVariables();
				return false;
			}
        }//public bool UploadReportCmd(string file)

        /// <summary>
        /// Carga los datos de estado de la impresora
        /// </summary>    
        public bool ReadFpStatus()
        {
			// The timeout is saved outside the try so finally can restore it on every exit path.
			int _iSerialPortReceiveTimeout = _SerialPortReceiveTimeout;
			try
			{
				byte[] ReturnBytes;

				_SerialPortReceiveTimeout = 2;

				int countread = SerialPortWriteAndRead(new char[] { ENQ }, out ReturnBytes, false, false);
				if (countread < 0) countread = SerialPortWriteAndRead(new char[] { ENQ }, out ReturnBytes, false, false);

				_SerialPortReceiveTimeout = _iSerialPortReceiveTimeout;

				int A2 = 0;
				int A3 = 0;
				int A5 = 0;

				// Only an exact five-byte reply is decoded. Any other length records code 0x89
				// through DarStatus_Error.
				if (countread == 5)
				{
					for (int i = 0; i < 5; i++)
					{
						if (i == 1) A2 = ReturnBytes[i];
						else if (i == 2) A3 = ReturnBytes[i];
						else if (i == 4) A5 = ReturnBytes[i];
					}
					// Byte 4 must equal byte 1 XOR byte 2 XOR 3; e.g. 0x40 and 0x00 require 0x43.
					// A mismatch records 0x90, and a match passes bytes 1 and 2 to
					// DarStatus_Error.
					if ((A2 ^ A3 ^ 3) != A5) DarStatus_Error(0, 0x90);
					else DarStatus_Error(A2, A3);
					// Success needs both status and error to be non-null after DarStatus_Error;
					// otherwise 0x80 is recorded and false returned.
					if (status != null && error != null)
					{
						estado = "Last known Fiscal Printer Status: " + descripStatus + " - " + descripError;
						ReiniciarVariables();
						return true;
					}
					else
					{
						estado = "No answer to ReadFpStatus.";
						DarStatus_Error(0, 0x80);
						ReiniciarVariables();
						return false;
					}
				}
				else
				{
					DarStatus_Error(0, 0x89);
					ReiniciarVariables();
					return false;
				}
			}
			catch (IOException e)
			{
				// I/O and null-argument failures record 0x80, and any other exception records
				// 0x91.
				estado = "Error... " + e.Message;
				DarStatus_Error(0, 0x80);
				ReiniciarVariables();
				return false;
			}
			catch (ArgumentNullException e)
			{
				estado = "Error... " + e.Message;
				DarStatus_Error(0, 0x80);
				ReiniciarVariables();
				return false;
			}
			catch (Exception e)
			{
				estado = "Error... " + e.Message;
				DarStatus_Error(0, 0x91);
				ReiniciarVariables();
				return false;
			}
			finally
			{
				// Also restored when the probe throws, so later commands keep the caller's timeout.
				_SerialPortReceiveTimeout = _iSerialPortReceiveTimeout;
			}
        }//Public int ReadfpStatus

        /// <summary>
        /// Retorna los datos del estado de la impresora
        /// </summary>
        public PrinterStatus GetPrinterStatus()
        {
            bool blnStatus = ReadFpStatus();
            // && binds tighter than ||. The default pair 0x30, 0x80 is applied when status and
            // error are both null, or when the read failed with an error other than 128, 145 or
            // 137, the decimal forms of 0x80, 0x91 and 0x89.
            if (status == null && error == null || !blnStatus && error != "128" && error != "145" && error != "137")
                DarStatus_Error(0x30, 0x80);
            // status and error must hold decimal integer text here, because Int32.Parse throws
            // otherwise.
            return new PrinterStatus(Int32.Parse(status), Int32.Parse(error), ErroValid,
                                      descripStatus, descripError);
        }//public PrinterStatus GetPrinterStatus()


        public SVPrinterData GetSVPrinterData()
        {
			SVPrinterData ret;

			// Queries with the SV command. A zero byte count still returns an object, built from
			// null, rather than null itself.
			if (SubirDataStatus("SV", out string resp) > 0)
			{
                ret = new SVPrinterData(resp);
                ReiniciarVariables();
            }
			else
			{
				ReiniciarVariables();
				ret = new SVPrinterData(null);
			}
            return ret;
        }//public SVPrinterData GetSVPrinterData()

        public string StringReportCmd(String Cmd)
        {
            int i;
            String dataResp = "";

			try
			{
				// Builds the same entry-per-line text as UploadReportCmd but returns it.
				// ReiniciarVariables runs here only on the caught errors.
				int BytesInReportReply = SubirDataReport(Cmd);
				for (i = 0; i < BytesInReportReply; i++)
					dataResp = dataResp + dataLectorFisc[i]?.ToString() + "\r\n";
				return dataResp;
			}
			catch (IOException e)
			{
				estado = "Error... " + e.Message;
				ReiniciarVariables();
				return "";
			}
			catch (ArgumentNullException e)
			{
				estado = "Error... " + e.Message;
				ReiniciarVariables();
				return "";
			}
        }//public string StringReportCmd(String Cmd)

        #region Envio / lectura de datos Fiscal Electronica
        public string SendCmdFel(string json)
        {
            string response = null;
            // Text that starts with { and ends with } is sent raw, with line breaks removed and no
            // STX/ETX frame. Any other non-empty text is framed with STX, ETX and the Do_XOR
            // checksum like SendCmd. Every outcome is a JSON array string: the reply if it passes
            // IsValidResponseJson, code 500 for an empty command or a malformed reply, and code
            // 999 for no reply or an exception.
            if (IsValidRequestJson(json))
            {
                // The check runs before line breaks are stripped, so only the outer first and last
                // characters choose the path.
                json = json.Replace("\n", "").Replace("\r", "");
                try
                {
                    char[] Data = json.ToCharArray();
                    byte[] responseBytes;
                    int sr_ret = SerialPortWriteAndRead(Data, out responseBytes, true, true);
                    // Any positive return counts as a reply; zero or negative gives code 999.
                    if (sr_ret > 0)
                    {
                        // The whole reply buffer is decoded as Latin-9. The result is
                        // returned only if it looks like [{"code":"…","message":"…"}].
                        var retval = LATIN9.GetString(responseBytes);
                        if (this.IsValidResponseJson(retval))
                        {
                            response = retval;
                        }
                        else
                        {
                            response = "[{\"code\":\"500\",\"message\":\"El json de respuesta no cumple el formato.\n( " + retval + " )\n\"}]";
                        }
                    }
                    else
                    {
                        response = "[{\"code\":\"999\",\"message\":\"No se recibio respuesta del servidor\"}]";
                    }
                }
                catch (Exception e)
                {
                    response = "[{\"code\":\"999\",\"message\":\"" + e.Message + "\"}]";
                }
                finally
                {
                    // Running in finally resets the shared receive state whether the exchange
                    // succeeded, failed or threw.
                    this.ReiniciarVariables();
                }
            }
            else
            {
                if (string.IsNullOrEmpty(json))
                {
                    response = "[{\"code\":\"500\",\"message\":\"El comando no puede estar vacio\"}]";
                }
                else
                {
                    try
                    {
                        this.Mensaje = STX + json + ETX + " ";
                        char[] Data = this.Mensaje.ToCharArray();

                        // As in SendCmd, the trailing space is replaced by the checksum of the
                        // unframed text.
                        Data[Data.Length - 1] = Do_XOR(json);
                        byte[] byteResponse;

                        if (SerialPortWriteAndRead(Data, out byteResponse, true, true) > 0)
                        {
                            //Lectura de datos fiscales electronica
                            var retval = LATIN9.GetString(byteResponse);
                            if (this.IsValidResponseJson(retval))
                            {
                                response = retval;
                            }
                            else
                            {
                                response = "[{\"code\":\"500\",\"message\":\"El json de respuesta no cumple el formato.\n( " + retval + " )\n\"}]";
                            }
                        }
                        else
                        {
                            response = "[{\"code\":\"999\",\"message\":\"No se recibio respuesta del servidor\"}]";
                        }
                    }
                    catch (Exception ex)
                    {
                        response = "[{\"code\":\"999\",\"message\":\"" + ex.Message + "\"}]";
                    }
                    finally
                    {
                        this.ReiniciarVariables();
                    }
                }
            }
            return response;
        }

        public string SendFileCmdFel(string file)
        {
            var response = string.Empty;
            this.Mensaje = string.Empty;
            var jsonO = string.Empty;
            var jsonM = string.Empty;
            try
            {
                var fs = new FileStream(file, FileMode.Open, FileAccess.Read);
                StreamReader m_streamReader = new StreamReader(fs, System.Text.Encoding.UTF8);
                string lectura;
                int cont = 0;
                // Builds two versions of the file: jsonM joins lines with nothing, and jsonO keeps
                // \n between them. Lines {, "a":1, } give jsonM {"a":1}, which is sent raw. Lines
                // X1, X2 give X1X2, which fails the check, so jsonO X1\nX2 goes down SendCmdFel's
                // framed path.
                while ((lectura = m_streamReader.ReadLine()) != null)
                {
                    jsonM += lectura.Replace("\n", "").Replace("\r", "");
                    if (cont == 0)
                    {
                        jsonO += lectura.Replace("\n", "").Replace("\r", "");
                    }
                    else
                    {
                        jsonO += "\n" + lectura.Replace("\n", "").Replace("\r", "");
                    }
                    cont++;
                }
                m_streamReader.Close();
                var cmd = string.Empty;

                if (this.IsValidRequestJson(jsonM))
                {
                    cmd = jsonM;
                }
                else
                {
                    cmd = jsonO;
                }
                response = this.SendCmdFel(cmd);
            }
            catch (Exception ex)
            {
                // Read errors come back as code 999, with a period appended to the message.
                response = "[{\"code\":\"999\",\"message\":\"" + ex.Message + ".\"}]";
            }
            return response;
        }

        /// <summary>
        /// Método que valida un json request con la sintaxis adecuada, que por 
        /// lo menos empiece con { y termine con }
        /// </summary>
        private bool IsValidRequestJson(string input)
        {
            var retval = false;
            try
            {
                if (string.IsNullOrEmpty(input))
                {
                    retval = false;
                }
                else
                {
                    // Checks only the first and last characters, not the JSON content: {x} passes,
                    // {x} with a leading space fails, and a lone { fails because it is both first
                    // and last.
                    var largo = input.Length;
                    var inicio = input.Substring(0, 1);
                    var fin = input.Substring(largo - 1, 1);
                    retval = inicio.Equals("{") && fin.Equals("}");
                }
                return retval;
            }
            catch (Exception)
            {
                // Returns false if anything throws.
                return retval;
            }
        }

        /// <summary>
        /// Método que valida un json response con la sintaxis adecuada, que por 
        /// lo menos tenga la sintaxis buscada [{"code":"","message":""}]
        /// </summary>
        private bool IsValidResponseJson(string input)
        {
            var retval = false;
            try
            {
                if (string.IsNullOrEmpty(input))
                {
                    retval = false;
                }
                else
                {
                    var largo = input.Length;
                    var inicio = input.Substring(0, 1);
                    var fin = input.Substring(largo - 1, 1);

                    // Requires [ first, ] last, and the substrings "code":" and "message":"
                    // anywhere. For example, [{"code":"0","message":"OK"}] passes, while a numeric
                    // "code":0 fails.
                    bool validaIni = inicio.Equals("[");
                    bool validaFin = fin.Equals("]");
                    bool hasCode = input.Contains("\"code\":\"");
                    bool hasMessage = input.Contains("\"message\":\"");

                    retval = validaIni && validaFin && hasCode && hasMessage;
                }
                return retval;
            }
            catch (Exception)
            {
                return retval;
            }
        }

        #endregion Fiscal Electronico
		#endregion
	}//public abstract class BranevioCommon

}//namespace EllaDex.IF

namespace EllaDex.IF
{
	/// <summary>
    /// Maneja Excepciones internas de la impresora.-
	/// </summary>
	[Serializable()]
	public class PrinterException : System.Exception
	{
        public PrinterException(string sMensaje) : base(sMensaje)
        {            
        }
	}//public class PrinterException : System.Exception
}//namespace EllaDex.IF
