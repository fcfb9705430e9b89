/*
 * Exposes the printer's report and status commands as typed methods. Each Get method sends a
 * command string through SubirDataReport or SubirDataStatus and treats a result above zero as
 * success. On success it builds a data object from the reply text, and it calls ReiniciarVariables
 * on both the success and failure paths. Each Print method only sends a command through SendCmd
 * and checks its boolean result. Failures surface as a PrinterException built from Estado, except
 * in GetSHPrinterData, which returns an empty object instead. Range queries take report numbers,
 * DateTime values or yyyymmdd strings and encode them as six-digit numbers or ddmmyy dates.
 */
namespace EllaDex.IF.DO
{
	using System;
	using System.Linq;
	
	/// <summary>
	/// Declares no fields of its own: dataLectorFisc and estado are declared outside this class, so
	/// all calls on one instance share them.
	/// </summary>
	public class Branevio : BranevioCommon
	{
		public Branevio() 
		{
		}

		/// <summary>
		/// Sends U0X01 and, when the result is above zero, builds a BasicInfoClass from the reply;
		/// any other result calls ReiniciarVariables and then throws a PrinterException with
		/// Estado.
		/// </summary>
		public ReportData.BasicInfoClass GetX01Report()
		{
			ReportData.BasicInfoClass returnX01Report;
			if ( SubirDataReport("U0X01") > 0 )
			{
				String dataX01=null;
				// Only the last string in dataLectorFisc survives this loop; if the collection is
				// empty, dataX01 stays null and null is passed to the constructor.
				foreach (Object obj in dataLectorFisc)
				{
					dataX01 = (String)obj;
				}
				returnX01Report = new ReportData.BasicInfoClass(dataX01);
				// ReiniciarVariables runs only after the reply string has been taken and parsed.
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
			    throw new PrinterException(this.Estado);
			}
			return returnX01Report;
		}

		/// <summary>
		/// Same flow as GetX01Report with command U0X02, parsing the last reply string into
		/// InvoicesAccumulatedClass.
		/// </summary>
		public ReportData.InvoicesAccumulatedClass GetX02Report()
		{
			ReportData.InvoicesAccumulatedClass returnX02Report;
			if ( SubirDataReport("U0X02") > 0 )
			{
				String dataX02=null;
				foreach (Object obj in dataLectorFisc)
				{
					dataX02 = (String)obj;
				}
				returnX02Report = new ReportData.InvoicesAccumulatedClass(dataX02);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
			    throw new PrinterException(this.Estado);
			}
			return returnX02Report;
		}
		
		/// <summary>
		/// Same flow as GetX01Report with command U0X03, parsing the last reply string into
		/// CreditNotesAccumulatedClass.
		/// </summary>
		public ReportData.CreditNotesAccumulatedClass GetX03Report()
		{
			ReportData.CreditNotesAccumulatedClass returnX03Report;
			if ( SubirDataReport("U0X03") > 0 )
			{
				String dataX03=null;
				foreach (Object obj in dataLectorFisc)
				{
					dataX03 = (String)obj;
				}
				returnX03Report = new ReportData.CreditNotesAccumulatedClass(dataX03);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
			    throw new PrinterException(this.Estado);
			}
			return returnX03Report;
		}
		
		/// <summary>
		/// Same flow as GetX01Report with command U0X04, parsing the last reply string into
		/// OtherAccumulatedClass.
		/// </summary>
		public ReportData.OtherAccumulatedClass GetX04Report()
		{
			ReportData.OtherAccumulatedClass returnX04Report;
			if ( SubirDataReport("U0X04") > 0 )
			{
				String dataX04=null;
				foreach (Object obj in dataLectorFisc)
				{
					dataX04 = (String)obj;
				}
				returnX04Report = new ReportData.OtherAccumulatedClass(dataX04);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
			    throw new PrinterException(this.Estado);
			}
			return returnX04Report;
		}

		/// <summary>
		/// Same flow as GetX01Report but with command U0Z01; the reply is parsed by the same
		/// BasicInfoClass type.
		/// </summary>
		public ReportData.BasicInfoClass GetZ01Report()
		{
			ReportData.BasicInfoClass returnZ01Report;
			if ( SubirDataReport("U0Z01") > 0 )
			{
				String dataZ01=null;
				foreach (Object obj in dataLectorFisc)
				{
					dataZ01 = (String)obj;
				}
				returnZ01Report = new ReportData.BasicInfoClass(dataZ01);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
			    throw new PrinterException(this.Estado);
			}
			return returnZ01Report;
		}

		/// <summary>
		/// Same flow as GetX02Report with command U0Z02 and the same InvoicesAccumulatedClass
		/// result.
		/// </summary>
		public ReportData.InvoicesAccumulatedClass GetZ02Report()
		{
			ReportData.InvoicesAccumulatedClass returnZ02Report;
			if ( SubirDataReport("U0Z02") > 0 )
			{
				String dataZ02=null;
				foreach (Object obj in dataLectorFisc)
				{
					dataZ02 = (String)obj;
				}
				returnZ02Report = new ReportData.InvoicesAccumulatedClass(dataZ02);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
			    throw new PrinterException(this.Estado);
			}
			return returnZ02Report;
		}
		
		/// <summary>
		/// Same flow as GetX03Report with command U0Z03 and the same CreditNotesAccumulatedClass
		/// result.
		/// </summary>
		public ReportData.CreditNotesAccumulatedClass GetZ03Report()
		{
			ReportData.CreditNotesAccumulatedClass returnZ03Report;
			if ( SubirDataReport("U0Z03") > 0 )
			{
				String dataZ03=null;
				foreach (Object obj in dataLectorFisc)
				{
					dataZ03 = (String)obj;
				}
				returnZ03Report = new ReportData.CreditNotesAccumulatedClass(dataZ03);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
			    throw new PrinterException(this.Estado);
			}
			return returnZ03Report;
		}
		
		/// <summary>
		/// Same flow as GetX04Report with command U0Z04 and the same OtherAccumulatedClass result.
		/// </summary>
		public ReportData.OtherAccumulatedClass GetZ04Report()
		{
			ReportData.OtherAccumulatedClass returnZ04Report;
			if ( SubirDataReport("U0Z04") > 0 )
			{
				String dataZ04 = null;
				foreach (Object obj in dataLectorFisc)
				{
					dataZ04 = (String)obj;
				}
				returnZ04Report = new ReportData.OtherAccumulatedClass(dataZ04);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
			    throw new PrinterException(this.Estado);
			}
			return returnZ04Report;
		}

		/// <summary>
		/// Same flow as GetX01Report with command U0X2, parsing into AcumuladosX; GetX3Report,
		/// GetX4Report and GetX5Report differ only in the command.
		/// </summary>
		public AcumuladosX GetX2Report()
		{
			AcumuladosX returnX2;
			if ( SubirDataReport("U0X2") > 0 )
			{
				String dataX2=null;
				foreach (Object obj in dataLectorFisc)
				{
					dataX2 = (String)obj;
				}
				returnX2 = new AcumuladosX(dataX2);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
			    throw new PrinterException(this.Estado);
			}
			return returnX2;
		}
		
		/// <summary>
		/// Same as GetX2Report with command U0X3.
		/// </summary>
		public AcumuladosX GetX3Report()
		{
			AcumuladosX returnX3;
			if ( SubirDataReport("U0X3") > 0 )
			{
				String dataX3=null;
				foreach (Object obj in dataLectorFisc)
				{
					dataX3 = (String)obj;
				}
				returnX3 = new AcumuladosX(dataX3);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
			    throw new PrinterException(this.Estado);
			}
			return returnX3;
		}
		
		/// <summary>
		/// Same as GetX2Report with command U0X4.
		/// </summary>
		public AcumuladosX GetX4Report()
		{
			AcumuladosX returnX4;
			if ( SubirDataReport("U0X4") > 0 )
			{
				String dataX4=null;
				foreach (Object obj in dataLectorFisc)
				{
					dataX4 = (String)obj;
				}
				returnX4 = new AcumuladosX(dataX4);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
			    throw new PrinterException(this.Estado);
			}
			return returnX4;
		}
		
		/// <summary>
		/// Same as GetX2Report with command U0X5.
		/// </summary>
		public AcumuladosX GetX5Report()
		{
			AcumuladosX returnX5;
			if ( SubirDataReport("U0X5") > 0 )
			{
				String dataX5=null;
				foreach (Object obj in dataLectorFisc)
				{
					dataX5 = (String)obj;
				}
				returnX5 = new AcumuladosX(dataX5);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
			    throw new PrinterException(this.Estado);
			}
			return returnX5;
		}

		/// <summary>
		/// Fetches Z report records for a closed range of report numbers and returns one ReportData
		/// per group of four reply strings.
		/// </summary>
		public ReportData[] GetZReport(int StartReportNumber, int EndReportNumber)
		{
			String start = StartReportNumber.ToString();
			// Left-pads with zeros to six characters, so 42 becomes "000042"; a value that already
			// has six or more characters is left as it is, so the command is normally "U3A"
			// followed by twelve digits.
			for( ; start.Length<6; start="0"+start );
			String end = EndReportNumber.ToString();
			for( ; end.Length<6; end="0"+end );

			ReportData[] returnZReport;
			if( this.SubirDataReport( "U3A" + start + end) > 0 )
			{
				int i=0;
				// The reply is split into records of four strings using integer division, so 10
				// strings give 2 records and the last 2 strings are ignored; fewer than four
				// strings give an empty array.
				returnZReport = new ReportData[(this.dataLectorFisc.Count)/4];
				for(i=0; i<returnZReport.Count(); i++)
				{
					// Record i takes strings 4i to 4i+3 in order; an element that is not a string
					// makes the cast throw InvalidCastException.
					returnZReport[i] = new ReportData((string)dataLectorFisc[i*4],(string)dataLectorFisc[i*4+1],(string)dataLectorFisc[i*4+2],(string)dataLectorFisc[i*4+3]);
				}
			}
			else
			{
				// When the range is reversed, estado is replaced by a range message before the
				// throw; otherwise the existing Estado is used.
				if( StartReportNumber > EndReportNumber )
			        this.estado = "The original number can not be greater than the final number";

				ReiniciarVariables();
			    throw new PrinterException(this.Estado);
			}
			// ReiniciarVariables runs only after every record has been built from dataLectorFisc.
			this.ReiniciarVariables();
			return returnZReport;
		}
				
		/// <summary>
		/// Same as the report-number overload, but selects by date range with command U2A followed
		/// by two ddmmyy dates.
		/// </summary>
		public ReportData[] GetZReport(DateTime StartDate, DateTime EndDate)
		{
			ReportData[] returnZReport;
			int anoi = StartDate.Year;
			int mesi = StartDate.Month;
			int diai = StartDate.Day;
			int anof = EndDate.Year;
			int mesf = EndDate.Month;
			int diaf = EndDate.Day;
			// Day and month are zero-padded to two digits and the year keeps characters 2 and 3 of
			// its text, so the year must have four digits; 5 March 2024 gives "05", "03" and "24".
			String di = diai.ToString();
			for( ; di.Length<2; di = "0"+di );
			String mi = mesi.ToString();
			for( ; mi.Length<2; mi = "0"+mi );
			String ai = anoi.ToString().Substring(2,2);
			String df = diaf.ToString();
			for( ; df.Length<2; df = "0"+df );
			String mf = mesf.ToString();
			for( ; mf.Length<2; mf = "0"+mf );
			String af = anof.ToString().Substring(2,2);
			// The printer receives each date as ddmmyy, so 5 March 2024 becomes "050324".
			String Inicio = di+mi+ai;
			String Final = df+mf+af;


			if( SubirDataReport("U2A" + Inicio + Final) > 0 )
			{
				int i=0;
				returnZReport = new ReportData[(dataLectorFisc.Count)/4];
				for(i=0; i<returnZReport.Count(); i++)
				{
					returnZReport[i] = new ReportData((string)dataLectorFisc[i*4],
                                                  (string)dataLectorFisc[i*4+1],
                                                  (string)dataLectorFisc[i*4+2],
                                                  (string)dataLectorFisc[i*4+3]);
				}
			}
			else
			{
				// For the order check the parts are rearranged as yymmdd so that integer order
				// follows date order; 240305 > 231231 means the start is later. Only the last two
				// digits of each year are compared.
				if( int.Parse(ai+mi+di) > int.Parse(af+mf+df) )
			        estado = "The date can not be larger than the final date";
				ReiniciarVariables();
                throw new PrinterException(this.Estado);
			}
			ReiniciarVariables();
			return returnZReport;
		}
		
		/// <summary>
		/// String overload that expects yyyymmdd, such as "20240305"; an input that fails to parse
		/// becomes a PrinterException carrying the exception message.
		/// </summary>
		public ReportData[] GetZReport(String StartDate, String EndDate)
		{
			ReportData[] returnZReport;
			String Inicio = "";
			String Final = "";
			String di, mi, ai, df, mf, af;
			try
			{
				// These parses only check that each whole string converts to an int, and their
				// results are discarded; null, non-numeric or oversized input throws here.
				int.Parse(StartDate);
				int.Parse(EndDate);
				// Positions 6, 4 and 2 give the day, month and two-digit year, so "20240305"
				// yields "05", "03" and "24"; a string shorter than eight characters throws
				// ArgumentOutOfRangeException.
				di = StartDate.Substring(6,2);
				mi = StartDate.Substring(4,2);
				ai = StartDate.Substring(2,2);
				df = EndDate.Substring(6,2);
				mf = EndDate.Substring(4,2);
				af = EndDate.Substring(2,2);
				Inicio = di+mi+ai;
				Final = df+mf+af;
			}
			catch(ArgumentOutOfRangeException e)
			{
				estado = e.Message;
				ReiniciarVariables();
                throw new PrinterException(this.Estado);
			}
			catch(FormatException e)
			{
				estado = e.Message;
				ReiniciarVariables();
                throw new PrinterException(this.Estado);
			}
			catch(ArgumentNullException e)
			{
				estado = e.Message;
				ReiniciarVariables();
                throw new PrinterException(this.Estado);
			}
			catch (OverflowException e)
			{
				estado = e.Message;
				ReiniciarVariables();
                throw new PrinterException(this.Estado);
			}
			// From here the flow matches the DateTime overload, with the same U2A command and
			// four-string records.
			if( SubirDataReport("U2A" + Inicio + Final) > 0 )
			{
				int i=0;
				returnZReport = new ReportData[(dataLectorFisc.Count)/4];
				for(i=0; i<returnZReport.Count(); i++)
				{
					returnZReport[i] = new ReportData((string)dataLectorFisc[i*4],(string)dataLectorFisc[i*4+1],(string)dataLectorFisc[i*4+2],(string)dataLectorFisc[i*4+3]);
				}
			}
			else
			{
				// Same yymmdd order check as the DateTime overload, built from the substrings
				// taken above.
				if( int.Parse(ai+mi+di) > int.Parse(af+mf+df) )
			        estado = "The date can not be larger than the final date";
				ReiniciarVariables();
                throw new PrinterException(this.Estado);
			}
			ReiniciarVariables();
			return returnZReport;
		}

		/// <summary>
		/// Prints the Z reports for a date range instead of returning them, by sending I2A plus two
		/// ddmmyy dates through SendCmd; the dates are encoded exactly as in GetZReport(DateTime,
		/// DateTime).
		/// </summary>
		public void PrintZReport(DateTime StartDate, DateTime EndDate)
		{
			int anoi = StartDate.Year;
			int mesi = StartDate.Month;
			int diai = StartDate.Day;
			int anof = EndDate.Year;
			int mesf = EndDate.Month;
			int diaf = EndDate.Day;
			String di = diai.ToString();
			for( ; di.Length<2; di = "0"+di );
			String mi = mesi.ToString();
			for( ; mi.Length<2; mi = "0"+mi );
			String ai = anoi.ToString().Substring(2,2);
			String df = diaf.ToString();
			for( ; df.Length<2; df = "0"+df );
			String mf = mesf.ToString();
			for( ; mf.Length<2; mf = "0"+mf );
			String af = anof.ToString().Substring(2,2);
			String Inicio = di+mi+ai;
			String Final = df+mf+af;

			if( !SendCmd("I2A" + Inicio + Final ) )
			{
				// When SendCmd returns false, a reversed range replaces estado with a date message
				// before the PrinterException is thrown.
				if( int.Parse(ai+mi+di) > int.Parse(af+mf+df) )
			        estado = "The date can not be larger than the final date";
                throw new PrinterException(this.Estado);
			}
		}

		/// <summary>
		/// Validates and encodes a yyyymmdd pair as GetZReport(String, String) does, then sends I2A
		/// through SendCmd.
		/// </summary>
		public void PrintZReport(String StartDate, String EndDate)
		{
			String Inicio = "";
			String Final = "";
			String di, mi, ai, df, mf, af;
			try
			{
				int.Parse(StartDate);
				int.Parse(EndDate);
				di = StartDate.Substring(6,2);
				mi = StartDate.Substring(4,2);
				ai = StartDate.Substring(2,2);
				df = EndDate.Substring(6,2);
				mf = EndDate.Substring(4,2);
				af = EndDate.Substring(2,2);
				Inicio = di+mi+ai;
				Final = df+mf+af;
			}
			catch(ArgumentOutOfRangeException e)
			{
				estado = e.Message;
				ReiniciarVariables();
                throw new PrinterException(this.Estado);
			}
			catch(FormatException e)
			{
				estado = e.Message;
				ReiniciarVariables();
                throw new PrinterException(this.Estado);
			}
			catch(ArgumentNullException e)
			{
				estado = e.Message;
				ReiniciarVariables();
                throw new PrinterException(this.Estado);
			}
			catch (OverflowException e)
			{
				estado = e.Message;
				ReiniciarVariables();
                throw new PrinterException(this.Estado);
			}
			if( !SendCmd("I2A" + Inicio + Final ) )
			{
				// Same yymmdd order check as the DateTime overload, applied only after SendCmd has
				// returned false.
				if( int.Parse(ai+mi+di) > int.Parse(af+mf+df) )
			        estado = "The date can not be larger than the final date";
                throw new PrinterException(this.Estado);
			}
		}

		/// <summary>
		/// Sends I3A with both numbers zero-padded to six digits, so 7 and 12 give
		/// "I3A000007000012".
		/// </summary>
		public void PrintZReport(int StartReportNumber, int EndReportNumber)
		{
			String start = StartReportNumber.ToString();
			for( ; start.Length<6; start="0"+start );
			String end = EndReportNumber.ToString();
			for( ; end.Length<6; end="0"+end );

			if( !this.SendCmd("I3A" + start + end) )
			{
				// A reversed range replaces estado with a number-order message before the throw.
				if( StartReportNumber > EndReportNumber )
			        this.estado = "The original number can not be greater than the final number";
                throw new PrinterException(this.Estado);
			}
		}
			
		/// <summary>
		/// Sends I0X and throws a PrinterException with Estado when SendCmd returns false; no reply
		/// is read.
		/// </summary>
		public void PrintXReport()
		{
			if( ! this.SendCmd("I0X"))
                throw new PrinterException(this.Estado);
		}

		/// <summary>
		/// Sends I0Z0 and handles failure the same way as PrintXReport.
		/// </summary>
		public void PrintZReport()
		{
			if( ! this.SendCmd("I0Z0"))
			    throw new PrinterException(this.Estado);
		}

		/// <summary>
		/// Sends S1 through SubirDataStatus, which returns the reply in traspaso, and parses that
		/// reply into S1PrinterData; a result of zero or less throws after ReiniciarVariables.
		/// </summary>
		public S1PrinterData GetS1PrinterData()
		{
			S1PrinterData returnS1PrinterData;
			string traspaso = string.Empty;
			if ( SubirDataStatus("S1", out traspaso) > 0 )
			{
				returnS1PrinterData = new S1PrinterData(traspaso);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
			    throw new PrinterException(this.Estado);
			}
			return returnS1PrinterData;
		}

		/// <summary>
		/// Same flow as GetS1PrinterData with command S2, parsed by S2PrinterData.
		/// </summary>
		public S2PrinterData GetS2PrinterData()
		{
			S2PrinterData returnS2PrinterData;
			string traspaso = string.Empty;
			if ( SubirDataStatus("S2", out traspaso) > 0 )
			{
				returnS2PrinterData = new S2PrinterData(traspaso);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
			    throw new PrinterException(this.Estado);
			}
			return returnS2PrinterData;
		}
		
		/// <summary>
		/// Command S2E; its reply is parsed with the same S2PrinterData layout as the S2 reply.
		/// </summary>
		public S2PrinterData GetS2EPrinterData()
		{
			S2PrinterData returnS2EPrinterData;
			string traspaso = string.Empty;
			if ( SubirDataStatus("S2E",out traspaso) > 0 )
			{
				returnS2EPrinterData = new S2PrinterData(traspaso);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
			    throw new PrinterException(this.Estado);
			}
			return returnS2EPrinterData;
		}

		/// <summary>
		/// Command S21, parsed as S2PrinterData; GetS22PrinterData to GetS25PrinterData differ only
		/// in the command.
		/// </summary>
		public S2PrinterData GetS21PrinterData()
		{
			S2PrinterData returnS21PrinterData;
			string traspaso = string.Empty;
			if ( SubirDataStatus("S21", out traspaso) > 0 )
			{
				returnS21PrinterData = new S2PrinterData(traspaso);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
			    throw new PrinterException(this.Estado);
			}
			return returnS21PrinterData;
		}

		/// <summary>
		/// Same as GetS21PrinterData with command S22.
		/// </summary>
		public S2PrinterData GetS22PrinterData()
		{
			S2PrinterData returnS22PrinterData;
			string traspaso = string.Empty;
			if ( SubirDataStatus("S22", out traspaso) > 0 )
			{
				returnS22PrinterData = new S2PrinterData(traspaso);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
			    throw new PrinterException(this.Estado);
			}
			return returnS22PrinterData;
		}

		/// <summary>
		/// Same as GetS21PrinterData with command S23.
		/// </summary>
		public S2PrinterData GetS23PrinterData()
		{
			S2PrinterData returnS23PrinterData;
			string traspaso = string.Empty;
			if ( SubirDataStatus("S23", out traspaso) > 0 )
			{
				returnS23PrinterData = new S2PrinterData(traspaso);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
			    throw new PrinterException(this.Estado);
			}
			return returnS23PrinterData;
		}

		/// <summary>
		/// Same as GetS21PrinterData with command S24.
		/// </summary>
		public S2PrinterData GetS24PrinterData()
		{
			S2PrinterData returnS24PrinterData;
            string traspaso = string.Empty;
			if ( SubirDataStatus("S24", out traspaso) > 0 )
			{
				returnS24PrinterData = new S2PrinterData(traspaso);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
			    throw new PrinterException(this.Estado);
			}
			return returnS24PrinterData;
		}

		/// <summary>
		/// Same as GetS21PrinterData with command S25.
		/// </summary>
		public S2PrinterData GetS25PrinterData()
		{
			S2PrinterData returnS25PrinterData;
			string traspaso = string.Empty;
			if ( SubirDataStatus("S25", out traspaso) > 0 )
			{
				returnS25PrinterData = new S2PrinterData(traspaso);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
			    throw new PrinterException(this.Estado);
			}
			return returnS25PrinterData;
		}

		/// <summary>
		/// Command S3, parsed into S3PrinterData.
		/// </summary>
		public S3PrinterData GetS3PrinterData()
		{
			S3PrinterData returnS3PrinterData;
			string traspaso = string.Empty;
			if ( SubirDataStatus("S3", out traspaso) > 0 )
			{
				returnS3PrinterData = new S3PrinterData(traspaso);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
			    throw new PrinterException(this.Estado);
			}
			return returnS3PrinterData;
		}

		/// <summary>
		/// Command S4, parsed into S4PrinterData.
		/// </summary>
		public S4PrinterData GetS4PrinterData()
		{
			S4PrinterData returnS4PrinterData;
			string traspaso = string.Empty;
			if ( SubirDataStatus("S4", out traspaso) > 0 )
			{
				returnS4PrinterData = new S4PrinterData(traspaso);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
			    throw new PrinterException(this.Estado);
			}
			return returnS4PrinterData;
		}

		/// <summary>
		/// Command S5, parsed into S5PrinterData.
		/// </summary>
		public S5PrinterData GetS5PrinterData()
		{
			S5PrinterData returnS5PrinterData;
            string traspaso = string.Empty;
			
			if ( SubirDataStatus("S5", out traspaso) > 0 )
			{                
				returnS5PrinterData = new S5PrinterData(traspaso);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
			    throw new PrinterException(this.Estado);
			}
			return returnS5PrinterData;
		}

		/// <summary>
		/// Command SC, parsed into SCPrinterData.
		/// </summary>
		public SCPrinterData GetSCPrinterData()
		{
			SCPrinterData returnSCPrinterData;
			string traspaso = string.Empty;

			if ( SubirDataStatus("SC", out traspaso) > 0 )
			{
				returnSCPrinterData = new SCPrinterData(traspaso);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
			    throw new PrinterException(this.Estado);
			}
			return returnSCPrinterData;
		}

		/// <summary>
		/// Sends SH but, unlike the other status methods, does not throw a PrinterException on
		/// failure: a result of zero or less returns an ShPrinterData built from an empty string.
		/// </summary>
		public ShPrinterData GetSHPrinterData()
		{
			ShPrinterData returnShPrinterData;
			string traspaso = string.Empty;
			if ( SubirDataStatus("SH", out traspaso) > 0 )
			{
				returnShPrinterData = new ShPrinterData(traspaso);
				ReiniciarVariables();
			}
			else
			{
				returnShPrinterData = new ShPrinterData("");
				ReiniciarVariables();
			}
			return returnShPrinterData;
		}
	}
}
