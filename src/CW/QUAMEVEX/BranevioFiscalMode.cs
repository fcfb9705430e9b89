/*
 * Drives a fiscal printer over a serial port. Each command is framed as STX, command text, ETX and
 * a checksum from CalcBcc, and each reply is read through the inherited SerialPortWriteAndRead,
 * whose negative counts signal failure (-1 no answer, -2 hardware flow-control error).
 * OpenPortFiscalMode opens the port and expects an ACK to an SO byte. Multi-record queries send
 * ACK after each record and stop when a 6-byte reply containing "RFR" arrives. GenerateDailyBooks
 * joins the fiscal-memory header, each day's Z reports and the transactions between each report's
 * NKK bounds into one file per day under C:\FBOOK, and GenerateMonthlyBook concatenates those
 * daily files into one monthly book.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.IO.Ports;

namespace EllaDex.IF.CW.QUAMEVEX
{
	/// <summary>
	/// Adds the fiscal command protocol on top of the inherited port control; the constructor fixes
	/// the line settings and wires the port's data-received and pin-changed events.
	/// </summary>
	public class BranevioFiscalMode:BranevioSerialPortControl
	{
		/// <summary>
		/// Assigned as soon as GetFMHeader parses a header, before the closing RFR is confirmed, so
		/// it can hold a header from a call that then threw.
		/// </summary>
		private EncabezadoFiscal encabezadoFiscal;
		/// <summary>
		/// Holds the header from the last GetEJHeader call whose reply parsed.
		/// </summary>
		private EncabezadoEJ encabezadoAuditoria;

		public BranevioFiscalMode()
		{
			// The receive state starts idle (Espera) with a 1000-byte scratch buffer, no data
			// pending and zero byte counters.
			this.tempBuffer = new byte[1000];
			this.PortReceiveStatus = BranevioSerialPortControl._SerialPortReceiveStatus.Espera;
			this._dataReady = false;
			this._bytesRecibidos = 0;
			this._auxBytesRecibidos = 0;
			this.SendCmdRetryAttempts = 0;
			this.SendCmdRetryInterval = 1000;
			// The line is 9600 baud, 8 data bits, no parity, one stop bit and no handshake, with
			// ISO-8859-15 text encoding, the same encoding the book files use.
			this.Port.BaudRate = 9600;
			this.Port.DataBits = 8;
			this.Port.StopBits = StopBits.One;
			this.Port.ReadBufferSize = 256;
			this.Port.WriteBufferSize = 256;
			this.Port.WriteTimeout = 4000;
			this.Port.Encoding = System.Text.Encoding.GetEncoding("iso-8859-15");
			this.Port.Parity = Parity.None;
			this.Port.DataReceived += new SerialDataReceivedEventHandler(this.SerialPortFiscalModeReceiveEvent);
			this.Port.PinChanged += new SerialPinChangedEventHandler(this.pin_changedEvent);
			this.Port.Handshake = Handshake.None;
			this.UsandoLineasControl = false;
			// This is the normal reply wait; OpenPortFiscalMode lowers it for its probe and then
			// puts back whatever value it found.
			this._SerialPortReceiveTimeout = 20;
		}

		public bool OpenPortFiscalMode(string Puerto)
		{
			Port.PortName = Puerto;

			if (!Open())
			{
				ClosePort();
				return false;
			}


			int t;
			byte[] rsp;
			int cant = 0;
			// The probe uses a short receive timeout of 3 so a silent port fails quickly; the
			// earlier value is saved in t and restored before the ACK check, whether or not the
			// printer replied.
			t = SerialPortReceiveTimeout;
			_SerialPortReceiveTimeout = 3;
			// SO is sent as the probe; a negative count (no answer or flow-control error) gets
			// exactly one more attempt.
			cant = SerialPortWriteAndRead(new char[] { SO }, out rsp, false, false);
			if (cant < 0)
			{
				//reintento
				cant = SerialPortWriteAndRead(new char[] { SO }, out rsp, false, false);
			}
			SerialPortReceiveTimeout = t;

			//verificando ACK
			if (cant > 0 && rsp[0] == ACK)
			{
				return true;
			}
			else
			{
				// Any reply that does not start with ACK, including no bytes at all, closes the
				// port again so a false result never leaves it open.
				ClosePort();
				return false;
			}
		}

		/// <summary>
		/// InvalidOperationException from Close becomes false; other exceptions propagate to the
		/// caller.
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

		public EncabezadoEJ GetEJHeader()
		{
			string meCommand = "R";
			byte[] meResponse;
			int cantBytesRecibidos = 0;
			int i, c;
			string respString = string.Empty;

			// Builds STX, command, ETX and a placeholder space, which the next line overwrites
			// with the checksum; every query below builds its frame the same way.
			char[] myCmd = (STX.ToString() + meCommand + ETX.ToString() + " ").ToCharArray();
			myCmd[myCmd.Length - 1] = CalcBcc(meCommand);//bcc

			// ---- SEND AND RECEIVE ------
			cantBytesRecibidos = SerialPortWriteAndRead(myCmd, out meResponse, false, true);
			if (cantBytesRecibidos > 0)
			{

				try
				{
					// Indices 0, count-2 and count-1 are dropped by position whatever their
					// values, and ETX or LF bytes are dropped anywhere; for a 10-byte reply only
					// indices 1 to 7 can reach respString.
					int ob = cantBytesRecibidos - 2;
					int oc = cantBytesRecibidos - 1;

					for (i = 0; i < cantBytesRecibidos; i++)
					{
						// Quitando caracteres extraños: 
						// 3: Caracter ETX, final de la respuesta de la impresora.
						// 10: Fin de linea, generado por la impresora.
						c = meResponse[i];
						if (i != 0 && i != ob && i != oc && c != ETX && c != LF)
						{
							// Each byte is cast straight to char, so byte values 0 to 255 map one
							// to one onto characters.
							respString += ((char)c).ToString();
						}
					}

					encabezadoAuditoria = new EncabezadoEJ(respString);
					return encabezadoAuditoria;
				}
				catch
				{
					// Any failure in the loop or in the EncabezadoEJ constructor is replaced by a
					// generic invalid-response exception, and the original error is lost.
					throw new Exception("Respuesta inválida de la impresora.");
				}
			}
			else
			{
				// A count of zero, or any negative code other than -1 and -2, ends in the
				// unknown-error exception.
				if (cantBytesRecibidos == -1)
				{
					throw new NoAnswerException("No hubo respuesta de la impresora.");
				}
				else if (cantBytesRecibidos == -2)
				{
					throw new NoAnswerException("Error de control de flujo por hardware.");
				}
				else
				{
					throw new Exception("Error Desconocido.");
				}
			}
		}
		
		public EncabezadoFiscal GetFMHeader()
		{
			string meCommand = "F000101991231";
			byte[] meResponse;
			int cantBytesRecibidos = 0;
			int i, c;
			string respString = string.Empty;

			char[] myCmd = (STX.ToString() + meCommand + ETX.ToString() + " ").ToCharArray();
			// The command text is fixed; unlike GetEJHeader, this query ends only after the host
			// sends ACK and the printer answers with RFR.
			myCmd[myCmd.Length - 1] = CalcBcc(meCommand);//bcc


			// ---- SEND AND RECEIVE ------
			cantBytesRecibidos = SerialPortWriteAndRead(myCmd, out meResponse, false, true);
			if (cantBytesRecibidos > 0)
			{
				int ob = cantBytesRecibidos - 2;
				int oc = cantBytesRecibidos - 1;

				for (i = 0; i < cantBytesRecibidos; i++)
				{
					// Quitando caracteres extraños: 
					// 3: Caracter ETX, final de la respuesta de la impresora.
					// 10: Fin de linea, generado por la impresora.
					c = meResponse[i];
					if (i != 0 && i != ob && i != oc && c!=ETX && c!=LF)
					{
						respString += ((char)c).ToString();
					}
				}

				encabezadoFiscal = new EncabezadoFiscal(respString);
				// The parsed header is returned only if the ACK is answered with exactly 6 bytes
				// containing "RFR"; any other reply discards it and throws.
				cantBytesRecibidos = SerialPortWriteAndRead(new char[] { ACK }, out meResponse,false,true);
				if (cantBytesRecibidos == 6 && Encoding.UTF8.GetString(meResponse).Contains("RFR"))
				{
					return encabezadoFiscal;
				}
				if (cantBytesRecibidos == -1)
				{
					throw new NoAnswerException("No hubo respuesta de la impresora.");
				}
				else if (cantBytesRecibidos == -2)
				{
					throw new NoAnswerException("Error de control de flujo por hardware.");
				}
				else
				{
					throw new Exception("Respuesta inválida de la impresora.");
				}
				
			}
			else
			{
				if (cantBytesRecibidos == -1)
				{
					throw new NoAnswerException("No hubo respuesta de la impresora.");
				}
				else if (cantBytesRecibidos == -2)
				{
					throw new NoAnswerException("Error de control de flujo por hardware.");
				}
				else
				{
					throw new Exception("Respuesta inválida de la impresora.");
				}
			}
		}
		public Transaccion[] GetTransactionByDate(string Start_Date_YYMMDD, string End_Date_YYMMDD)
		{
			List<Transaccion> Transacciones = new List<Transaccion>();
			Transaccion trans;
			// Dates are passed through unchecked as YYMMDD strings, each prefixed with "0", so a
			// single day d gives "At0" + d + "0" + d.
			string meCommand = "At0" + Start_Date_YYMMDD + "0" + End_Date_YYMMDD;
			byte[] meResponse;
			int cantBytesRecibidos = 0;
			int i, c;
			string respString = string.Empty;

			char[] myCmd = (STX.ToString() + meCommand + ETX.ToString() + " ").ToCharArray();
			myCmd[myCmd.Length - 1] = CalcBcc(meCommand);//bcc

			cantBytesRecibidos = SerialPortWriteAndRead(myCmd, out meResponse,false,true);
			// Every reply longer than 6 bytes is taken as one record; replies of 6 bytes or fewer
			// leave the loop for the end-of-data checks below.
			while(cantBytesRecibidos>6)
			{
				int ob = cantBytesRecibidos - 2;
				int oc = cantBytesRecibidos - 1;

				for (i = 0; i < cantBytesRecibidos; i++)
				{
					// Quitando caracteres extraños: 
					// 3: Caracter ETX, final de la respuesta de la impresora.
					// 10: Fin de linea, generado por la impresora.
					c = meResponse[i];
					if (i != 0 && i != ob && i != oc && c != ETX && c != LF)
					{
						respString += ((char)c).ToString();
					}
				}

				// Fields are separated by "||", and empty fields between adjacent separators are
				// kept, so field positions stay fixed for Transaccion.
				string[] _lines = respString.Split(new string[] { "||" }, StringSplitOptions.None);
				respString = string.Empty;
				trans = new Transaccion(_lines);
				Transacciones.Add(trans);
				
				// ACK asks for the next record. A reply of 0 to 6 bytes that is not RFR, or a
				// negative code other than -1 and -2, leaves the loop and reaches the
				// invalid-response exception, while a longer reply is parsed as another record.
				cantBytesRecibidos = SerialPortWriteAndRead(new char[] { ACK }, out meResponse,false,true);
				if (cantBytesRecibidos == 6 && Encoding.UTF8.GetString(meResponse).Contains("RFR"))
				{
					return Transacciones.ToArray();
				}
				if (cantBytesRecibidos == -1)
				{
					throw new NoAnswerException("No hubo respuesta de la impresora.");
				}
				else if (cantBytesRecibidos == -2)
				{
					throw new NoAnswerException("Error de control de flujo por hardware.");
				}
				
			}
			// RFR here means the first reply already ended the data, so the caller gets null
			// instead of an empty array; GenerateDailyBooks tests for that null.
			if (cantBytesRecibidos == 6 && Encoding.UTF8.GetString(meResponse).Contains("RFR"))
			{
				return null;
			}
			if (cantBytesRecibidos == -1)
			{
				throw new NoAnswerException("No hubo respuesta de la impresora.");
			}
			else if (cantBytesRecibidos == -2)
			{
				throw new NoAnswerException("Error de control de flujo por hardware.");
			}
			else
			{
				throw new Exception("Respuesta inválida de la impresora.");
			}
		}
		public Transaccion[] GetTransactionByNumber(string Start_Number, string End_Number)
		{
			List<Transaccion> Transacciones = new List<Transaccion>();
			Transaccion trans;
			// Both numbers are left-padded with zeros to 7 characters: 152 and 160 give
			// "AT00001520000160"; longer strings are not truncated.
			string meCommand = "AT" + Start_Number.PadLeft(7, '0') + End_Number.PadLeft(7, '0');
			byte[] meResponse;
			int cantBytesRecibidos = 0;
			int i, c;
			string respString = string.Empty;

			char[] myCmd = (STX.ToString() + meCommand + ETX.ToString() + " ").ToCharArray();
			myCmd[myCmd.Length - 1] = CalcBcc(meCommand);//bcc

			cantBytesRecibidos = SerialPortWriteAndRead(myCmd, out meResponse,false,true);
			// Uses the same record loop, ACK step and end rule as GetTransactionByDate.
			while (cantBytesRecibidos > 6)
			{
				int ob = cantBytesRecibidos - 2;
				int oc = cantBytesRecibidos - 1;

				for (i = 0; i < cantBytesRecibidos; i++)
				{
					// Quitando caracteres extraños: 
					// 3: Caracter ETX, final de la respuesta de la impresora.
					// 10: Fin de linea, generado por la impresora.
					c = meResponse[i];
					if (i != 0 && i != ob && i != oc && c != ETX && c != LF)
					{
						respString += ((char)c).ToString();
					}
				}

				string[] _lines = respString.Split(new string[] { "||" }, StringSplitOptions.None);
				respString = string.Empty;
				trans = new Transaccion(_lines);
				Transacciones.Add(trans);

				cantBytesRecibidos = SerialPortWriteAndRead(new char[] { ACK }, out meResponse,false,true);
				if (cantBytesRecibidos == 6 && Encoding.UTF8.GetString(meResponse).Contains("RFR"))
				{
					return Transacciones.ToArray();
				}
				if (cantBytesRecibidos == -1)
				{
					throw new NoAnswerException("No hubo respuesta de la impresora.");
				}
				else if (cantBytesRecibidos == -2)
				{
					throw new NoAnswerException("Error de control de flujo por hardware.");
				}
			}

			if (cantBytesRecibidos == 6 && Encoding.UTF8.GetString(meResponse).Contains("RFR"))
			{
				return null;
			}
			if (cantBytesRecibidos == -1)
			{
				throw new NoAnswerException("No hubo respuesta de la impresora.");
			}
			else if (cantBytesRecibidos == -2)
			{
				throw new NoAnswerException("Error de control de flujo por hardware.");
			}
			else
			{
				throw new Exception("Respuesta inválida de la impresora.");
			}
		}
		public ReporteDiarioZ[] GetReportZ(string Start_Date_YYMMDD, string End_Date_YYMMDD)
		{

			List<ReporteDiarioZ> Reportes = new List<ReporteDiarioZ>();
			ReporteDiarioZ rz;
			// Start and end YYMMDD strings go in back to back with no separator.
			string meCommand = "F" + Start_Date_YYMMDD + End_Date_YYMMDD;
			byte[] meResponse;
			int cantBytesRecibidos = 0;
			int i, c;
			string respString = string.Empty;

			char[] myCmd = (STX.ToString() + meCommand + ETX.ToString() + " ").ToCharArray();
			myCmd[myCmd.Length - 1] = CalcBcc(meCommand);//bcc

			cantBytesRecibidos = SerialPortWriteAndRead(myCmd, out meResponse,false,true);
			while (cantBytesRecibidos > 6)
			{

				int ob = cantBytesRecibidos - 2;
				int oc = cantBytesRecibidos - 1;

				for (i = 0; i < cantBytesRecibidos; i++)
				{
					// Quitando caracteres extraños: 
					// 3: Caracter ETX, final de la respuesta de la impresora.
					// 10: Fin de linea, generado por la impresora.
					c = meResponse[i];
					if (i != 0 && i != ob && i != oc && c != ETX && c != LF)
					{
						respString += ((char)c).ToString();
					}
				}

				string[] _lines = respString.Split(new string[] { "||" }, StringSplitOptions.None);
				respString = string.Empty;
				// Each record becomes one ReporteDiarioZ; as with transactions, a first reply of
				// RFR yields null.
				rz = new ReporteDiarioZ(_lines);
				Reportes.Add(rz);
				
				cantBytesRecibidos = SerialPortWriteAndRead(new char[] { ACK }, out meResponse,false,true);
				if (cantBytesRecibidos == 6 && Encoding.UTF8.GetString(meResponse).Contains("RFR"))
				{
					return Reportes.ToArray();
				}
				if (cantBytesRecibidos == -1)
				{
					throw new NoAnswerException("No hubo respuesta de la impresora.");
				}
				else if (cantBytesRecibidos == -2)
				{
					throw new NoAnswerException("Error de control de flujo por hardware.");
				}
			}
			if (cantBytesRecibidos == 6 && Encoding.UTF8.GetString(meResponse).Contains("RFR"))
			{
				return null;
			}
			if (cantBytesRecibidos == -1)
			{
				throw new NoAnswerException("No hubo respuesta de la impresora.");
			}
			else if (cantBytesRecibidos == -2)
			{
				throw new NoAnswerException("Error de control de flujo por hardware.");
			}
			else
			{
				throw new Exception("Respuesta inválida de la impresora.");
			}
		}
		/// <summary>
		/// Reports progress during GenerateDailyBooks with the total number of days, the current
		/// position and a message.
		/// </summary>
		public delegate void FiscalBooksEventHandler(object sender, BooksEventArgs e);
		public event FiscalBooksEventHandler FiscalBooks;
		public int GenerateDailyBooks(DateTime pStartDate, DateTime pFinalDate)
		{
			bool _findNKK=true;
			bool _goOnSearch=true;
			bool _hasDoc = false;
			int idxNKKInicial = 0;
			int idxNKKFinal = 0;
			int librosGenerados = 0;
			int msgCurrPos = 0;
			int limiteDeDias = 0;
			int fullSearchCounter = 0;
			DateTime d;
			// Days are processed in the order this range returns them, one printer query round per
			// day.
			DateTime[] RangoDias = Misc.RangeOfDaysBetweenTwoDates(pStartDate, pFinalDate);
			StreamWriter bookFile;

			// The fiscal-memory header is read once before the loop, and its ID_Impresora becomes
			// the extension of every daily file.
			EncabezadoFiscal fm = GetFMHeader();
			foreach (DateTime dt in RangoDias)
			{
				msgCurrPos++;
				if (FiscalBooks != null)
				{
					FiscalBooks(this, new BooksEventArgs(RangoDias.Length, msgCurrPos, string.Format("Generating sales book {0} of {1}.", msgCurrPos, RangoDias.Length)));
				}

				// A one-day Z query; null means the printer has no Z reports for the day, which
				// then gets no file and no count.
				ReporteDiarioZ[] reportesZ = GetReportZ(dt.ToString("yy") + dt.ToString("MM") + dt.ToString("dd"), dt.ToString("yy") + dt.ToString("MM") + dt.ToString("dd"));
				// Resetting per day makes the backward search for the first NKK run at most once
				// per day, for the first Z report with documents.
				_findNKK = true;
				if (reportesZ != null)
				{
					if (FiscalBooks != null)
					{
						FiscalBooks(this, new BooksEventArgs(RangoDias.Length, msgCurrPos, string.Format("Found headers for: {0}", dt.ToShortDateString())));
					}
					Transaccion[] Transaccs = GetTransactionByDate(dt.ToString("yy") + dt.ToString("MM") + dt.ToString("dd"), dt.ToString("yy") + dt.ToString("MM") + dt.ToString("dd"));

					// The folder is C:\FBOOK\ plus year plus English month abbreviation, through
					// Util.LocalPath; the file is LV plus yyMMdd plus the printer ID, overwritten
					// on each run.
					Directory.CreateDirectory(Util.LocalPath("C:\\FBOOK\\" + dt.ToString("yyyy") + "\\" + dt.ToString("MMM", System.Globalization.CultureInfo.CreateSpecificCulture("EN-US")) + "\\"));
					using (bookFile = new StreamWriter(Util.LocalPath("C:\\FBOOK\\" + dt.ToString("yyyy") + "\\" + dt.ToString("MMM", System.Globalization.CultureInfo.CreateSpecificCulture("EN-US")) + "\\" + "LV" + dt.ToString("yy") + dt.ToString("MM") + dt.ToString("dd") + "." + fm.ID_Impresora), false, System.Text.Encoding.GetEncoding("ISO-8859-15")))
					{
						_hasDoc = false;
						LibroDiario ld;
						foreach (ReporteDiarioZ rz in reportesZ)
						{
							// Only Z reports dated exactly dt are written; if none match, the file
							// is deleted after the writer closes.
							if (rz.Fecha_Del_Z == dt)
							{
								_hasDoc = true;
								if (rz.Cantidad_Documentos_Del_Dia != 0) //si hubieron documentos fiscales
								{
									if (_findNKK)
									{
										_findNKK = false;
										//buscando reporte z inicial en las transacciones descargadas
										if (Transaccs != null)
										{
											// The first transaction whose NKK equals the report's
											// initial NKK marks where the report's range starts.
											idxNKKInicial = Array.FindIndex(Transaccs, delegate(Transaccion item)
											{
												return item.NKK == rz.Número_De_NKK_Inicial;
											});
										}
										else { idxNKKInicial = -1; }

										//buscando reporte z en una cantidad de intentos... (los reintentos se reducen bastante y llenan la lista, por eso tiene un limite)
										if (idxNKKInicial < 0)
										{
											// If the day's transactions lack the initial NKK, the
											// transaction with that number is fetched to bound the
											// search: the limit is the absolute day gap between
											// its Fecha (yyyyMMdd in the first 8 characters) and
											// dt, or 61 days when nothing comes back.
											Transaccion[] TransaccsEx = GetTransactionByNumber(rz.Número_De_NKK_Inicial.ToString(), rz.Número_De_NKK_Inicial.ToString());
											if (TransaccsEx != null)
											{
												int alarmCounter = (new DateTime(int.Parse(TransaccsEx[0].Fecha.Substring(0, 4)), int.Parse(TransaccsEx[0].Fecha.Substring(4, 2)), int.Parse(TransaccsEx[0].Fecha.Substring(6, 2))) - dt).Days;
												if (alarmCounter < 0) { alarmCounter = alarmCounter * -1; }
												limiteDeDias = alarmCounter;
											}
											else { limiteDeDias = 61; }

											// Walks back one day at a time, putting each earlier
											// day's transactions in front of Transaccs, until the
											// NKK is found or fullSearchCounter reaches
											// limiteDeDias. The do-while fetches at least one
											// earlier day even when the limit is 0; a 3-day gap
											// allows at most 3 fetches.
											d = dt;
											fullSearchCounter = 0;
											List<Transaccion> tAcumList = new List<Transaccion>();
											do
											{
												_goOnSearch = false;
												d = d.AddDays(-1);
												Transaccion[] TransaccsAnteriores = GetTransactionByDate(d.ToString("yy") + d.ToString("MM") + d.ToString("dd"), d.ToString("yy") + d.ToString("MM") + d.ToString("dd"));
												if (TransaccsAnteriores != null)
												{
													tAcumList.Clear();
													tAcumList.AddRange(TransaccsAnteriores);
													if (Transaccs != null) { tAcumList.AddRange(Transaccs); }
													TransaccsAnteriores = tAcumList.ToArray();
													if (TransaccsAnteriores != null)
													{
														idxNKKInicial = Array.FindIndex(TransaccsAnteriores, delegate(Transaccion item)
														{
															return item.NKK == rz.Número_De_NKK_Inicial;
														});
													}
													if (idxNKKInicial < 0) //no fué encontrado
													{
														_goOnSearch = true;
													}
													else
													{
														_goOnSearch = false;
													}
													Transaccs = tAcumList.ToArray();
												}
												else
												{
													// A day with no transactions leaves Transaccs
													// unchanged and the search goes on.
													_goOnSearch = true;
												}
												fullSearchCounter++;
											}
											while (_goOnSearch && limiteDeDias > fullSearchCounter);
										}
									}
									//buscando reporte z inicial y final al tiempo;
									idxNKKInicial = Array.FindIndex(Transaccs, delegate(Transaccion item)
									{
										return item.NKK == rz.Número_De_NKK_Inicial;
									});
									idxNKKFinal = Array.FindIndex(Transaccs, delegate(Transaccion item)
									{
										return item.NKK == rz.Número_De_NKK_Final;
									});

									// A missing bound, or an initial index after the final one,
									// aborts the whole run with an exception.
									if (idxNKKInicial < 0) //no se encontraron los NKK inicial y/o final del reporte Z
									{
										throw new Exception(string.Format("No se encontró el NKK inicial '{0}' del reporte Z '{1}'.", rz.Número_De_NKK_Inicial, rz.Número_Del_Informe_Z));
									}
									else if (idxNKKFinal < 0)
									{
										throw new Exception(string.Format("No se encontró el NKK final '{0}' del reporte Z '{1}'.", rz.Número_De_NKK_Final, rz.Número_Del_Informe_Z));
									}
									else
									{
										if (idxNKKInicial > idxNKKFinal) { throw new Exception(string.Format("Error de secuencia del reporte Z '{0}', idxNKKInicial={1}, idxNKKFinal={2}.", rz.Número_Del_Informe_Z, idxNKKInicial, idxNKKFinal)); }
										Transaccion[] TransaccsDelZ;
										// The expected count is the NKK difference plus one; fewer
										// records in the index span than that means some
										// transactions were not downloaded.
										if ((idxNKKFinal - idxNKKInicial + 1) < ((Transaccs[idxNKKFinal].NKK - Transaccs[idxNKKInicial].NKK) + 1))
										{
											throw new Exception(string.Format("Error, Transacciones incompletas del reporte Z '{0}',  Esperadas={1}, Recibidas={2}", rz.Número_Del_Informe_Z, ((Transaccs[idxNKKFinal].NKK - Transaccs[idxNKKInicial].NKK) + 1), idxNKKFinal - idxNKKInicial + 1));
										}
										else
										{
											TransaccsDelZ = new Transaccion[(Transaccs[idxNKKFinal].NKK - Transaccs[idxNKKInicial].NKK) + 1];
										}

										// A span with more records than expected is reduced by
										// keeping only records whose NKK is higher than the last
										// one kept. Example: initial NKK 100 at index 5 and final
										// 104 at index 11 span 7 records; NKKs 100, 101, 101, 102,
										// 103, 103, 104 keep 100 to 104, five records, which
										// passes the count check.
										if (((idxNKKFinal - idxNKKInicial) + 1) > ((Transaccs[idxNKKFinal].NKK - Transaccs[idxNKKInicial].NKK) + 1))
										{
											List<Transaccion> tAcumList = new List<Transaccion>();
											tAcumList.Clear();
											tAcumList.Add(Transaccs[idxNKKInicial]);
											for (int j = idxNKKInicial + 1; j <= idxNKKFinal; j++)
											{
												if (Transaccs[j].NKK > tAcumList[tAcumList.Count - 1].NKK)
												{
													tAcumList.Add(Transaccs[j]);
												}
											}
											if (tAcumList.Count != TransaccsDelZ.Length) { throw new Exception(string.Format("Error Extrayendo Transacciones del reporte Z '{0}',  Esperadas={1}, Recibidas={2}", rz.Número_Del_Informe_Z, TransaccsDelZ.Length, tAcumList.Count)); }
											Array.Copy(tAcumList.ToArray(), 0, TransaccsDelZ, 0, tAcumList.Count);
										}
										else
										{
											// The span equals the expected count, so the records
											// are copied as they stand.
											Array.Copy(Transaccs, idxNKKInicial, TransaccsDelZ, 0, idxNKKFinal - idxNKKInicial + 1);
										}
										ld = new LibroDiario(fm, rz, TransaccsDelZ);
									}
								}
								else
								{
									// A Z report with no documents still gets its header written,
									// with no transactions.
									ld = new LibroDiario(fm, rz, null);
								}
								// ld is set on every path that reaches this line, because all
								// other paths throw.
								bookFile.Write(ld.EncabezadoLibro);
								if (rz.Cantidad_Documentos_Del_Dia != 0)
								{
									bookFile.Write(ld.Transacciones);
								}
							}
						}
					}
					// Only days with at least one matching Z report are counted; the file created
					// for a day without one is removed.
					if (_hasDoc)
					{
						librosGenerados++;
					}
					else
					{
						File.Delete(Util.LocalPath("C:\\FBOOK\\" + dt.ToString("yyyy") + "\\" + dt.ToString("MMM", System.Globalization.CultureInfo.CreateSpecificCulture("EN-US")) + "\\" + "LV" + dt.ToString("yy") + dt.ToString("MM") + dt.ToString("dd") + "." + fm.ID_Impresora));
					}
				}
			}
			// The result counts the daily files written; printer and NKK errors propagate as
			// exceptions.
			return librosGenerados;
		}

		public bool GenerateMonthlyBook(DateTime pMonth,bool pModeOffline,string pPrinterID)
		{
			// Any day of pMonth selects the same book, because the date is moved to the first of
			// the month.
			DateTime d = new DateTime(pMonth.Year, pMonth.Month, 1);
			string s;
			LibroMensual lm;
			
			List<string> readedFiles = new List<string>();
			StreamReader fileStream;
			StreamWriter MonthlyBook;

			try
			{
				//CONF DE SERIAL
				if (pModeOffline)
				{
					s=pPrinterID;
				}
				else
				{
					s = GetFMHeader().ID_Impresora;
					if (GenerateDailyBooks(d, d.AddMonths(1).AddDays(-1)) < 0) { return false; }
				}

				//GENERANDO LIBRO MENSUAL
				Directory.CreateDirectory(Util.LocalPath("C:\\FBOOK\\" + d.ToString("yyyy") + "\\" + d.ToString("MMM", System.Globalization.CultureInfo.CreateSpecificCulture("EN-US")) + "\\"));
				// Gathers the daily files named LV plus yyMM plus a day slot plus the printer ID,
				// sorted by name so they are combined in day order.
				foreach (string file in System.Linq.Enumerable.Order(Directory.GetFiles(Util.LocalPath(string.Format("C:\\FBOOK\\{0}\\{1}\\", d.ToString("yyyy"), d.ToString("MMM", System.Globalization.CultureInfo.CreateSpecificCulture("EN-US")))), string.Format("LV{0}{1}??.{2}", d.ToString("yy"), d.ToString("MM"), s))))
				{
					// Daily books are read back in ISO-8859-15, the encoding they are written in.
					using (fileStream = new StreamReader(file, System.Text.Encoding.GetEncoding("iso-8859-15")))
					{
						readedFiles.Add(fileStream.ReadToEnd());
					}
				}
				// LibroMensual receives the full text of each daily file in that sorted order.
				lm = new LibroMensual(readedFiles.ToArray());
				// The book is written as LVM plus yyMM plus the printer ID in the same month
				// folder, replacing any earlier monthly book.
				using (MonthlyBook = new StreamWriter(Util.LocalPath(string.Format("C:\\FBOOK\\{0}\\{2}\\LVM{1}{3}.{4}", d.ToString("yyyy"), d.ToString("yy"), d.ToString("MMM", System.Globalization.CultureInfo.CreateSpecificCulture("EN-US")), d.ToString("MM"), s)), false, System.Text.Encoding.GetEncoding("ISO-8859-15")))
				{
					MonthlyBook.Write(lm.EncabezadoLibro);
					MonthlyBook.Write(lm.Transacciones);
				}
				return true;
			}
			catch (NoAnswerException)
			{
				// Every failure, including printer silence and NKK errors from GenerateDailyBooks,
				// is reported only as false.
				return false;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Calcula el checksum del comando que se pasa como parámetro.
		/// </summary>
		/// <param name="sCMD">Comando a calcularse su checksum.</param>
		/// <returns>Retorna el checksum.</returns>
		private char CalcBcc(string sCMD)
		{
			char[] arrCMD = sCMD.ToCharArray();
			// The sum starts from STX because callers pass the bare command text; if the text
			// itself begins with STX, that first character replaces the start value so STX is
			// counted once.
			int Acumulador = STX;
			for (int i = 0; i < arrCMD.Length; i++)
			{
				if (i == 0 && arrCMD[i] == STX)
				{
					Acumulador = arrCMD[i];
				}
				else
				{
					// An ETX inside the text stops the sum there; the trailing ETX is added once
					// in the return expression.
					if (arrCMD[i] != ETX)
					{
						Acumulador += arrCMD[i];
					}
					else
					{
						break;
					}
				}
			}
			// The checksum is the two's complement of the byte sum from STX through ETX, kept to 8
			// bits, so STX + command bytes + ETX + checksum adds to zero modulo 256. Example:
			// command "R" (82) gives 2 + 82 + 3 = 87, and the checksum is 256 - 87 = 169. The byte
			// is decoded through Latin-9, as Do_XOR maps its result, so that the port encodes the
			// char back to the same byte.
			return LATIN9.GetString(new byte[] { (byte)(~(Acumulador + ETX) + 1) })[0];
		}

	}
}
