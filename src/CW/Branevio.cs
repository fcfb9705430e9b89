/*
 * Sends short command strings to a printer and turns each reply into a typed report or status
 * object. Every getter follows the same order: a positive result from SubirDataReport or
 * SubirDataStatus leads to parsing the reply and then calling ReiniciarVariables. A result of zero
 * or less leads to ReiniciarVariables followed by a PrinterException built from Estado.
 * Single-record reports parse only the last entry of dataLectorFisc, while the Z-range getters cut
 * the entries into groups of six, one ReportData per group. The Print methods go through SendCmd
 * instead, return nothing and throw when it returns false. System.Linq supplies the Count() used
 * on the result arrays.
 */
using System.Linq;
namespace EllaDex.IF.CW
{
	/// <summary>
	/// Sumary description for Branevio.
	/// </summary>
	public class Branevio : BranevioCommon
	{
		/// <summary>
		/// Has an empty body, so construction does nothing beyond the base constructor that the
		/// language runs implicitly.
		/// </summary>
		public Branevio()
		{
		}
		/// <summary>
		/// Obtiene el Reporte X Tipo Total
		/// </summary>
		public ReportData.BasicInfoClass GetX01Report()
		{
			ReportData.BasicInfoClass BasisInfoReport;
			// A positive return from SubirDataReport is the only success signal checked here.
			// After it, dataLectorFisc is read as the reply; zero or a negative value goes to the
			// throwing branch.
			if (SubirDataReport("U0X01") > 0)
			{
				// Only the last entry survives the loop, so a multi-entry reply is reduced to its
				// final string. If the collection is empty, Data stays null and null is what the
				// constructor receives. A non-string entry makes the cast throw
				// InvalidCastException before ReiniciarVariables runs.
				string Data = null;
				foreach (object datos in this.dataLectorFisc)
					Data = (string)datos;
				BasisInfoReport = new ReportData.BasicInfoClass(Data);
				// Data already holds its own string reference, so the reset after parsing cannot
				// change what the returned object was built from.
				ReiniciarVariables();
			}
			else
			{
				// The reset comes before the throw, so the exception message is whatever Estado
				// holds after ReiniciarVariables has run.
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return BasisInfoReport;
		}
		/// <summary>
		/// Obtiene el Reporte X Facturas
		/// </summary>
		public ReportData.FiscalInvoicesClass GetX02Report()
		{
			ReportData.FiscalInvoicesClass InvoicesReport;
			// Works like GetX01Report with command U0X02, but parses the last reply entry into
			// FiscalInvoicesClass.
			if (SubirDataReport("U0X02") > 0)
			{
				string Data = null;
				foreach (object datos in this.dataLectorFisc)
					Data = (string)datos;
				InvoicesReport = new ReportData.FiscalInvoicesClass(Data);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return InvoicesReport;
		}
		/// <summary>
		/// Obtiene el Reporte X Devoluciones
		/// </summary>
		public ReportData.CreditNotesClass GetX03Report()
		{
			ReportData.CreditNotesClass CreditNotes;
			// Works like GetX01Report with command U0X03, parsing into CreditNotesClass.
			if (SubirDataReport("U0X03") > 0)
			{
				string Data = null;
				foreach (object datos in this.dataLectorFisc)
					Data = (string)datos;
				CreditNotes = new ReportData.CreditNotesClass(Data);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return CreditNotes;
		}
		/// <summary>
		/// Obtiene el Reporte X No Fiscales
		/// </summary>
		public ReportData.OtherAccumulatedClass GetX04Report()
		{
			ReportData.OtherAccumulatedClass OtherAccumulated;
			// Works like GetX01Report with command U0X04, parsing into OtherAccumulatedClass.
			if (SubirDataReport("U0X04") > 0)
			{
				string Data = null;
				foreach (object datos in this.dataLectorFisc)
					Data = (string)datos;
				OtherAccumulated = new ReportData.OtherAccumulatedClass(Data);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return OtherAccumulated;
		}
		/// <summary>
		/// Obtiene el Reporte X Datos de Usuario
		/// </summary>
		public ReportData.OtherAccumulatedClass GetX05Report()
		{
			ReportData.OtherAccumulatedClass OtherAccumulated;
			// Works like GetX01Report with command U0X05. It uses the same OtherAccumulatedClass
			// parser as GetX04Report, so only the command differs.
			if (SubirDataReport("U0X05") > 0)
			{
				string Data = null;
				foreach (object datos in this.dataLectorFisc)
					Data = (string)datos;
				OtherAccumulated = new ReportData.OtherAccumulatedClass(Data);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return OtherAccumulated;
		}
		/// <summary>
		/// Obtiene el Reporte X Formas Pago
		/// </summary>
		public ReportData.OtherAccumulatedClass GetX06Report()
		{
			ReportData.OtherAccumulatedClass OtherAccumulated;
			// Works like GetX01Report with command U0X06, again parsing into
			// OtherAccumulatedClass.
			if (SubirDataReport("U0X06") > 0)
			{
				string Data = null;
				foreach (object datos in this.dataLectorFisc)
					Data = (string)datos;
				OtherAccumulated = new ReportData.OtherAccumulatedClass(Data);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return OtherAccumulated;
		}
		/// <summary>
		/// Obtiene el Reporte X Informacion Basica Detallada
		/// </summary>
		public ReportData.BasicInfoClass GetX11Report() {
			ReportData.BasicInfoClass BasisInfoReport;
			// Sends the same X01 suffix as GetX01Report but with the U1 prefix, and parses into
			// the same BasicInfoClass type. Callers cannot tell from the return type which variant
			// produced it.
			if (SubirDataReport("U1X01") > 0)
			{
				string Data = null;
				foreach (object datos in this.dataLectorFisc)
					Data = (string)datos;
				BasisInfoReport = new ReportData.BasicInfoClass(Data);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return BasisInfoReport;
		}
		/// <summary>
		/// Obtiene el Reporte X Facturas Detallada
		/// </summary>
		public ReportData.FiscalInvoicesClass GetX12Report() {
			ReportData.FiscalInvoicesClass InvoicesReport;
			// This is the U1 counterpart of GetX02Report and parses into FiscalInvoicesClass.
			if (SubirDataReport("U1X02") > 0)
			{
				string Data = null;
				foreach (object datos in this.dataLectorFisc)
					Data = (string)datos;
				InvoicesReport = new ReportData.FiscalInvoicesClass(Data);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return InvoicesReport;
		}
		/// <summary>
		/// Obtiene el Reporte X Devoluciones Detallado
		/// </summary>
		public ReportData.CreditNotesClass GetX13Report() {
			ReportData.CreditNotesClass CreditNotes;
			// This is the U1 counterpart of GetX03Report and parses into CreditNotesClass.
			if (SubirDataReport("U1X03") > 0)
			{
				string Data = null;
				foreach (object datos in this.dataLectorFisc)
					Data = (string)datos;
				CreditNotes = new ReportData.CreditNotesClass(Data);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return CreditNotes;
		}
		/// <summary>
		/// Obtiene el Reporte X No Fiscales Detallado
		/// </summary>
		public ReportData.OtherAccumulatedClass GetX14Report() {
			ReportData.OtherAccumulatedClass OtherAccumulated;
			// This is the U1 counterpart of GetX04Report and parses into OtherAccumulatedClass.
			if (SubirDataReport("U1X04") > 0)
			{
				string Data = null;
				foreach (object datos in this.dataLectorFisc)
					Data = (string)datos;
				OtherAccumulated = new ReportData.OtherAccumulatedClass(Data);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return OtherAccumulated;
		}
		/// <summary>
		/// Obtiene el Reporte X Datos Usuario Detallado
		/// </summary>
		public ReportData.OtherAccumulatedClass GetX15Report() {
			ReportData.OtherAccumulatedClass OtherAccumulated;
			// This is the U1 counterpart of GetX05Report and parses into OtherAccumulatedClass.
			if (SubirDataReport("U1X05") > 0)
			{
				string Data = null;
				foreach (object datos in this.dataLectorFisc)
					Data = (string)datos;
				OtherAccumulated = new ReportData.OtherAccumulatedClass(Data);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return OtherAccumulated;
		}
		/// <summary>
		/// Obtiene el Reporte X Formas Pago Detallada
		/// </summary>
		public ReportData.OtherAccumulatedClass GetX16Report() {
			ReportData.OtherAccumulatedClass OtherAccumulated;
			// This is the U1 counterpart of GetX06Report and parses into OtherAccumulatedClass.
			if (SubirDataReport("U1X06") > 0)
			{
				string Data = null;
				foreach (object datos in this.dataLectorFisc)
					Data = (string)datos;
				OtherAccumulated = new ReportData.OtherAccumulatedClass(Data);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return OtherAccumulated;
		}
		/// <summary>
		/// Obtiene el Reporte Z Tipo Total
		/// </summary>
		public ReportData.BasicInfoClass GetZ01Report()
		{
			ReportData.BasicInfoClass BasisInfoReport;
			// Z getters mirror the X getters letter for letter, with Z in place of X in the
			// command, here U0Z01. They use the same parse types and the same reset-then-throw
			// failure path.
			if (SubirDataReport("U0Z01") > 0)
			{
				string Data = null;
				foreach (object datos in this.dataLectorFisc)
					Data = (string)datos;
				BasisInfoReport = new ReportData.BasicInfoClass(Data);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return BasisInfoReport;
		}
		/// <summary>
		/// Obtiene el Reporte Z Facturas
		/// </summary>
		public ReportData.FiscalInvoicesClass GetZ02Report()
		{
			ReportData.FiscalInvoicesClass InvoicesReport;
			// The command is U0Z02, and the last reply entry is parsed into FiscalInvoicesClass.
			if (SubirDataReport("U0Z02") > 0)
			{
				string Data = null;
				foreach (object datos in this.dataLectorFisc)
					Data = (string)datos;
				InvoicesReport = new ReportData.FiscalInvoicesClass(Data);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return InvoicesReport;
		}
		/// <summary>
		/// Obtiene el Reporte Z Devoluciones
		/// </summary>
		public ReportData.CreditNotesClass GetZ03Report()
		{
			ReportData.CreditNotesClass CreditNotes;
			// The command is U0Z03, and the last reply entry is parsed into CreditNotesClass.
			if (SubirDataReport("U0Z03") > 0)
			{
				string Data = null;
				foreach (object datos in this.dataLectorFisc)
					Data = (string)datos;
				CreditNotes = new ReportData.CreditNotesClass(Data);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return CreditNotes;
		}
		/// <summary>
		/// Obtiene el Reporte Z No Fiscales
		/// </summary>
		public ReportData.OtherAccumulatedClass GetZ04Report()
		{
			ReportData.OtherAccumulatedClass OtherAccumulated;
			// The command is U0Z04, and the last reply entry is parsed into OtherAccumulatedClass.
			if (SubirDataReport("U0Z04") > 0)
			{
				string Data = null;
				foreach (object datos in this.dataLectorFisc)
					Data = (string)datos;
				OtherAccumulated = new ReportData.OtherAccumulatedClass(Data);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return OtherAccumulated;
		}
		/// <summary>
		/// Obtiene el Reporte Z Datos de Usuario
		/// </summary>
		public ReportData.OtherAccumulatedClass GetZ05Report()
		{
			ReportData.OtherAccumulatedClass OtherAccumulated;
			// The command is U0Z05, and it shares the OtherAccumulatedClass parser with
			// GetZ04Report.
			if (SubirDataReport("U0Z05") > 0)
			{
				string Data = null;
				foreach (object datos in this.dataLectorFisc)
					Data = (string)datos;
				OtherAccumulated = new ReportData.OtherAccumulatedClass(Data);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return OtherAccumulated;
		}
		/// <summary>
		/// Obtiene el Reporte Z Formas Pago
		/// </summary>
		public ReportData.OtherAccumulatedClass GetZ06Report()
		{
			ReportData.OtherAccumulatedClass OtherAccumulated;
			// The command is U0Z06, and the last reply entry is parsed into OtherAccumulatedClass.
			if (SubirDataReport("U0Z06") > 0)
			{
				string Data = null;
				foreach (object datos in this.dataLectorFisc)
					Data = (string)datos;
				OtherAccumulated = new ReportData.OtherAccumulatedClass(Data);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return OtherAccumulated;
		}
		/// <summary>
		/// Obtiene el Reporte Z Informacion Basica Detallada
		/// </summary>
		public ReportData.BasicInfoClass GetZ11Report()
		{
			ReportData.BasicInfoClass BasisInfoReport;
			// This is the U1 counterpart of GetZ01Report, with the reply parsed into
			// BasicInfoClass.
			if (SubirDataReport("U1Z01") > 0)
			{
				string Data = null;
				foreach (object datos in this.dataLectorFisc)
					Data = (string)datos;
				BasisInfoReport = new ReportData.BasicInfoClass(Data);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return BasisInfoReport;
		}
		/// <summary>
		/// Obtiene el Reporte Z Facturas Detallada
		/// </summary>
		public ReportData.FiscalInvoicesClass GetZ12Report()
		{
			ReportData.FiscalInvoicesClass InvoicesReport;
			// This is the U1 counterpart of GetZ02Report, with the reply parsed into
			// FiscalInvoicesClass.
			if (SubirDataReport("U1Z02") > 0)
			{
				string Data = null;
				foreach (object datos in this.dataLectorFisc)
					Data = (string)datos;
				InvoicesReport = new ReportData.FiscalInvoicesClass(Data);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return InvoicesReport;
		}
		/// <summary>
		/// Obtiene el Reporte Z Devoluciones Detallado
		/// </summary>
		public ReportData.CreditNotesClass GetZ13Report()
		{
			ReportData.CreditNotesClass CreditNotes;
			// This is the U1 counterpart of GetZ03Report, with the reply parsed into
			// CreditNotesClass.
			if (SubirDataReport("U1Z03") > 0)
			{
				string Data = null;
				foreach (object datos in this.dataLectorFisc)
					Data = (string)datos;
				CreditNotes = new ReportData.CreditNotesClass(Data);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return CreditNotes;
		}
		/// <summary>
		/// Obtiene el Reporte Z No Fiscales Detallado
		/// </summary>
		public ReportData.OtherAccumulatedClass GetZ14Report() 
		{
			ReportData.OtherAccumulatedClass OtherAccumulated;
			// This is the U1 counterpart of GetZ04Report, with the reply parsed into
			// OtherAccumulatedClass.
			if (SubirDataReport("U1Z04") > 0)
			{
				string Data = null;
				foreach (object datos in this.dataLectorFisc)
					Data = (string)datos;
				OtherAccumulated = new ReportData.OtherAccumulatedClass(Data);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return OtherAccumulated;
		}
		/// <summary>
		/// Obtiene el Reporte Z Datos Usuario Detallado
		/// </summary>
		public ReportData.OtherAccumulatedClass GetZ15Report() 
		{
			ReportData.OtherAccumulatedClass OtherAccumulated;
			// This is the U1 counterpart of GetZ05Report, with the reply parsed into
			// OtherAccumulatedClass.
			if (SubirDataReport("U1Z05") > 0)
			{
				string Data = null;
				foreach (object datos in this.dataLectorFisc)
					Data = (string)datos;
				OtherAccumulated = new ReportData.OtherAccumulatedClass(Data);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return OtherAccumulated;
		}
		/// <summary>
		/// Obtiene el Reporte Z Formas Pago Detallada
		/// </summary>
		public ReportData.OtherAccumulatedClass GetZ16Report()
		{
			ReportData.OtherAccumulatedClass OtherAccumulated;
			// This is the U1 counterpart of GetZ06Report, with the reply parsed into
			// OtherAccumulatedClass.
			if (SubirDataReport("U1Z06") > 0)
			{
				string Data = null;
				foreach (object datos in this.dataLectorFisc)
					Data = (string)datos;
				OtherAccumulated = new ReportData.OtherAccumulatedClass(Data);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return OtherAccumulated;
		}
		/// <summary>
		/// Obtiene el Reporte X
		/// </summary>
		public AcumuladosX GetX2Report()
		{
			// The local is named ReporteZ but holds an AcumuladosX built from the last reply
			// entry.
			AcumuladosX ReporteZ;
			// The command is four characters, U0X2, with no two-digit suffix, unlike the U0X0n
			// commands above.
			if (SubirDataReport("U0X2")>0)
			{
				string Data = null;
				foreach(object datos in this.dataLectorFisc)
					Data=(string)datos;
				ReporteZ=new AcumuladosX(Data);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return ReporteZ;
		}
		/// <summary>
		/// Obtiene el Reporte X
		/// </summary>
		public AcumuladosX GetX3Report()
		{
			AcumuladosX ReporteZ;
			// Same flow as GetX2Report, with command U0X3 parsed into AcumuladosX.
			if (SubirDataReport("U0X3")>0)
			{
				string Data = null;
				foreach(object datos in this.dataLectorFisc)
					Data=(string)datos;
				ReporteZ=new AcumuladosX(Data);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return ReporteZ;
		}
		/// <summary>
		/// Obtiene el Reporte X
		/// </summary>
		public AcumuladosX GetX4Report()
		{
			AcumuladosX ReporteZ;
			// Same flow as GetX2Report, with command U0X4 parsed into AcumuladosX.
			if (SubirDataReport("U0X4")>0)
			{
				string Data = null;
				foreach(object datos in this.dataLectorFisc)
					Data=(string)datos;
				ReporteZ=new AcumuladosX(Data);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return ReporteZ;
		}
		/// <summary>
		/// Obtiene el Reporte X
		/// </summary>
		public AcumuladosX GetX5Report()
		{
			AcumuladosX ReporteZ;
			// Same flow as GetX2Report, with command U0X5 parsed into AcumuladosX.
			if (SubirDataReport("U0X5")>0)
			{
				string Data = null;
				foreach(object datos in this.dataLectorFisc)
					Data=(string)datos;
				ReporteZ=new AcumuladosX(Data);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return ReporteZ;
		}
		/// <summary>
		/// Obtiene el Reporte Z
		/// </summary>
		public ReportData[] GetZReport(int StartReportNumber,int EndReportNumber)
		{
			// Left-pads both numbers with zeros to six characters; for example 42 becomes 000042.
			// Values with more than six digits are not cut, so the command grows longer. A
			// negative number pads around its sign, so -5 becomes 0000-5.
			string StartNumber=StartReportNumber.ToString();
			while(StartNumber.Length<6)
				StartNumber="0"+StartNumber;
			string EndReportNumber1=EndReportNumber.ToString();
			while(EndReportNumber1.Length<6)
				EndReportNumber1="0"+EndReportNumber1;
			// The command is U3A followed by both six-digit numbers. For example, reports 42
			// through 100 send U3A000042000100.
			if (SubirDataReport("U3A"+StartNumber+EndReportNumber1)>0)
			{
				int j=0;
				// Each report takes exactly six consecutive entries, so the array length is
				// Count/6 with integer division. For example, 13 entries give 2 reports, and the
				// 13th entry is never read. An empty reply gives an empty array rather than an
				// exception.
				ReportData[] BranevioZReport=new ReportData[dataLectorFisc.Count/6];

				// Entry j*6 through j*6+5 feed the six ReportData constructor arguments in order.
				// For j = 1 that is entries 6 to 11.
				for (j=0;j<BranevioZReport.Count();j++)
					BranevioZReport[j]=new ReportData((string)dataLectorFisc[(j*6)+0],(string)dataLectorFisc[(j*6)+1],(string)dataLectorFisc[(j*6)+2],(string)dataLectorFisc[(j*6)+3],(string)dataLectorFisc[(j*6)+4],(string)dataLectorFisc[(j*6)+5]);
				// The reset happens only after every group has been copied into ReportData
				// objects, since the loop indexes dataLectorFisc directly.
				ReiniciarVariables();
				return BranevioZReport;
			}
			else
			{
				// Replaces the printer's status text with a range-order message only when the
				// start exceeds the end. Any other failure keeps the text Estado already had.
				if (StartReportNumber>EndReportNumber)
					estado="The original number can not be greater than the final number";
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
		}
		/// <summary>
		/// Obtiene el Reporte Z
		/// </summary>
		public ReportData[] GetZReport(System.DateTime StartDate, System.DateTime EndDate)
		{
			// Builds each date as ddMMyy. For 5 Mar 2015 the day pads to 05, the month to 03 and
			// the year keeps characters 2 and 3 of 2015, giving 050315.
			int StartYear=StartDate.Year;
			int StartMonth=StartDate.Month;
			int StartDay=StartDate.Day;
			int EndYear=EndDate.Year;
			int EndMonth=EndDate.Month;
			int EndDay=EndDate.Day;

			string StartDay1=StartDay.ToString();
			while(StartDay1.Length<2)
				StartDay1="0"+StartDay1;

			string StartMonth1=StartMonth.ToString();
			while(StartMonth1.Length<2)
				StartMonth1="0"+StartMonth1;

			// The year string must have at least four characters. A DateTime year below 1000, such
			// as 999, makes Substring(2,2) throw ArgumentOutOfRangeException before any command is
			// sent.
			string StartYear1=StartYear.ToString().Substring(2,2);

			string EndDay1=EndDay.ToString();
			while(EndDay1.Length<2)
				EndDay1="0"+EndDay1;

			string EndMonth1=EndMonth.ToString();
			while(EndMonth1.Length<2)
				EndMonth1="0"+EndMonth1;

			string EndYear1=EndYear.ToString().Substring(2,2);

			// The command puts the start date and then the end date after U2A. For 5 Mar 2015
			// through 31 Mar 2015 it sends U2A050315310315.
			string StartDate1=StartDay1+StartMonth1+StartYear1;
			string EndDate1=EndDay1+EndMonth1+EndYear1;

			if (SubirDataReport("U2A"+StartDate1+EndDate1)>0)
			{
				ReportData[] BranevioZReport;
				int j=0;
				// Splits the reply into groups of six entries exactly as the number-range overload
				// does, dropping any remainder past the last full group.
				BranevioZReport=new ReportData[dataLectorFisc.Count/6];
				for (j=0;j<BranevioZReport.Count();j++)
					BranevioZReport[j]=new ReportData((string)dataLectorFisc[(j*6)+0],(string)dataLectorFisc[(j*6)+1],(string)dataLectorFisc[(j*6)+2],(string)dataLectorFisc[(j*6)+3],(string)dataLectorFisc[(j*6)+4],(string)dataLectorFisc[(j*6)+5]);
				ReiniciarVariables();
				return BranevioZReport;
			}
			else
			{
				// Runs only after the printer rejects the request. It overwrites the printer's
				// status text with a date-order message only when the start date is after the end
				// date, compared as yymmdd integers. For example, 150301 > 150228 for 1 Mar 2015
				// versus 28 Feb 2015.
				if (int.Parse(StartYear1+StartMonth1+StartDay1)>int.Parse(EndYear1+EndMonth1+EndDay1))
					estado="The date can not be larger than the final date";
				// As in the other branches, the reset runs before the exception reads Estado.
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
		}
		/// <summary>
		/// Obtiene el Reporte Z
		/// </summary>
		public ReportData[] GetZReport(string StartDate,string EndDate)
		{
			// Expects each date as an eight-digit yyyyMMdd string and converts it to the ddMMyy
			// form used by the date-range command.
			ReportData[] BranevioZReport;			
			string StartDate1="";
			string EndDate1="";
			try
			{
				// The parsed values are discarded. These calls only reject null, non-numeric text
				// or text outside the int range, and they do so by throwing one of the exceptions
				// caught below.
				int.Parse(StartDate);
				int.Parse(EndDate);

				// Positions 6, 4 and 2 give day, month and two-digit year. For example, 20150305
				// yields 05, 03 and 15, so StartDate1 is 050315. Strings shorter than eight
				// characters throw ArgumentOutOfRangeException here. Any characters after position
				// 7 are ignored.
				string StartDay=StartDate.Substring(6,2);
				string StartMonth=StartDate.Substring(4,2);
				string StartYear=StartDate.Substring(2,2);

				string EndDay=EndDate.Substring(6,2);
				string EndMonth=EndDate.Substring(4,2);
				string EndYear=EndDate.Substring(2,2);
				StartDate1=StartDay+StartMonth+StartYear;
				EndDate1=EndDay+EndMonth+EndYear;
			}
			catch (System.ArgumentOutOfRangeException oam)
			{
				estado=oam.Message;
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			catch (System.FormatException fm)
			{
				estado=fm.Message;
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			catch (System.ArgumentNullException an)
			{
				estado=an.Message;
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			catch (System.OverflowException os)
			{
				estado=os.Message;
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}

			// This command uses the same U2A prefix and layout as the DateTime overload. Both
			// overloads reach the printer with identical text for the same dates.
			if (SubirDataReport("U2A"+StartDate1+EndDate1)>0)
			{
				int j=0;
				BranevioZReport=new ReportData[dataLectorFisc.Count/6];
				for (j=0;j<BranevioZReport.Count();j++)
					BranevioZReport[j]=new ReportData((string)dataLectorFisc[(j*6)+0],(string)dataLectorFisc[(j*6)+1],(string)dataLectorFisc[(j*6)+2],(string)dataLectorFisc[(j*6)+3],(string)dataLectorFisc[(j*6)+4],(string)dataLectorFisc[(j*6)+5]);
				ReiniciarVariables();
			}
			else
			{
				// Rebuilds each date as yyMMdd before comparing them as integers. For example,
				// 150305 compared with 150301 shows the start is later. The substrings cannot
				// throw here because the same positions were already read successfully above.
				if (int.Parse(StartDate.Substring(2,2)+StartDate.Substring(4,2)+StartDate.Substring(6,2))>int.Parse(EndDate.Substring(2,2)+EndDate.Substring(4,2)+EndDate.Substring(6,2))) 
					estado="The date can not be larger than the final date";
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			// This is reached only from the success branch, since every other path throws.
			return BranevioZReport;
		}
		/// <summary>
		/// Imprime el Reporte Z por Rango de Fechas
		/// </summary>
		public void PrintZReport(System.DateTime StartDate, System.DateTime EndDate)
		{
			// Formats the dates as ddMMyy exactly as GetZReport(DateTime, DateTime) does, with the
			// same four-digit year requirement.
			int StartYear=StartDate.Year;
			int StartMonth=StartDate.Month;
			int StartDay=StartDate.Day;
			int EndYear=EndDate.Year;
			int EndMonth=EndDate.Month;
			int EndDay=EndDate.Day;
			string StartDay1=StartDay.ToString();

			while(StartDay1.Length<2)
				StartDay1="0"+StartDay1;

			string StartMonth1=StartMonth.ToString();

			while(StartMonth1.Length<2)
				StartMonth1="0"+StartMonth1;

			string StartYear1=StartYear.ToString().Substring(2,2);

			string EndDay1=EndDay.ToString();
			while(EndDay1.Length<2)
				EndDay1="0"+EndDay1;

			string EndMonth1=EndMonth.ToString();
			while(EndMonth1.Length<2)
				EndMonth1="0"+EndMonth1;

			string EndYear1=EndYear.ToString().Substring(2,2);

			string StartDate1=StartDay1+StartMonth1+StartYear1;
			string EndDate1=EndDay1+EndMonth1+EndYear1;

			// Printing goes through SendCmd, which reports success as a bool. No reply is parsed,
			// and ReiniciarVariables is not called on either path.
			if (!SendCmd("I2A"+StartDate1+EndDate1))
			{
				// Compares the dates as yyMMdd integers, so the message is replaced only when the
				// start date is later than the end date.
				if (int.Parse(StartYear1+StartMonth1+StartDay1)>int.Parse(EndYear1+EndMonth1+EndDay1))
					estado="The date can not be larger than the final date";
				throw new PrinterException(Estado);
			}
		}
		/// <summary>
		/// Imprime Reporte Z por Rango de Fechas
		/// </summary>
		public void PrintZReport(string StartDate, string EndDate)
		{
			// Parses and validates yyyyMMdd strings the same way GetZReport(string, string) does.
			// Malformed input is turned into a PrinterException before anything is sent.
			string StartDate1="";
			string EndDate1="";
			try
			{
				int.Parse(StartDate);
				int.Parse(EndDate);

				string StartDay=StartDate.Substring(6,2);
				string StartMonth=StartDate.Substring(4,2);
				string StartYear=StartDate.Substring(2,2);

				// Example: an end date of 20150331 becomes 310315.
				string EndDay=EndDate.Substring(6,2);
				string EndMonth=EndDate.Substring(4,2);
				string EndYear=EndDate.Substring(2,2);
				StartDate1=StartDay+StartMonth+StartYear;
				EndDate1=EndDay+EndMonth+EndYear;
			}
			catch (System.ArgumentOutOfRangeException oam)
			{
				estado=oam.Message;
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			catch (System.FormatException fm)
			{
				estado=fm.Message;
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			catch (System.ArgumentNullException an)
			{
				estado=an.Message;
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			catch (System.OverflowException os)
			{
				estado=os.Message;
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			// The print command uses I2A in place of U2A, with the same ddMMyy start and end
			// fields.
			if (!SendCmd("I2A"+StartDate1+EndDate1))
			{
				// Reorders the validated strings into yyMMdd so that the integer comparison
				// follows calendar order.
				if (int.Parse(StartDate.Substring(2,2)+StartDate.Substring(4,2)+StartDate.Substring(6,2))>int.Parse(EndDate.Substring(2,2)+EndDate.Substring(4,2)+EndDate.Substring(6,2))) 
					estado="The date can not be larger than the final date";
				throw new PrinterException(Estado);
			}
		}
		/// <summary>
		/// Imprime el Reporte Z por Rango de Numeros dados
		/// </summary>
		public void PrintZReport(int StartReportNumber, int EndReportNumber)
		{
			// Zero-pads both numbers to six characters, as GetZReport(int, int) does.
			string StartNumber=StartReportNumber.ToString();
			while(StartNumber.Length<6)
				StartNumber="0"+StartNumber;

			string EndReportNumber1=EndReportNumber.ToString();
			while(EndReportNumber1.Length<6)
				EndReportNumber1="0"+EndReportNumber1;

			// The print command uses I3A in place of U3A. For example, reports 1 through 5 send
			// I3A000001000005.
			if (!SendCmd("I3A"+StartNumber+EndReportNumber1))
			{
				// The message is overwritten only for an inverted range; otherwise Estado is
				// thrown unchanged.
				if (StartReportNumber>EndReportNumber)
					estado="The original number can not be greater than the final number";
				throw new PrinterException(Estado);
			}
		}
		/// <summary>
		/// Imprime Reporte X
		/// </summary>
		public void PrintXReport()
		{
			// Sends the fixed command I0X and throws with Estado when SendCmd returns false.
			if (!SendCmd("I0X"))
				throw new PrinterException(Estado);
		}
		/// <summary>
		/// Imprime Reporte Z
		/// </summary>
		public void PrintZReport()
		{
			// This overload takes no range and sends the fixed command I0Z0.
			if (!SendCmd("I0Z0"))
				throw new PrinterException(Estado);
		}

		/// <summary>
		/// Obtiene los datos del Estado S1
		/// </summary>
		/// <returns>Objeto S1PrinterData</returns>
		public S1PrinterData GetS1PrinterData()
		{
			// Status getters read the reply through an out parameter instead of dataLectorFisc.
			// The string.Empty initial value is always replaced by SubirDataStatus before use.
			S1PrinterData Funcion;
			string Data = string.Empty;
			// A positive count means Data holds the reply for S1; zero or less leads to the
			// reset-then-throw path.
			if (SubirDataStatus("S1", out Data) > 0)
			{
				// The raw status string is parsed once here, before ReiniciarVariables runs.
				Funcion = new S1PrinterData(Data);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return Funcion;
		}
		/// <summary>
		/// Obtiene los datos del Estado S2
		/// </summary>
		/// <returns>Objeto S2PrinterData</returns>
		public S2PrinterData GetS2PrinterData()
		{
			S2PrinterData Funciones;
			string Data = string.Empty;
			// Same flow as GetS1PrinterData, but sends S2 and parses the reply into S2PrinterData.
			if (SubirDataStatus("S2", out Data) > 0)
			{
				Funciones = new S2PrinterData(Data);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return Funciones;
		}
		/// <summary>
		/// Obtiene los datos del Estado S2 Funciones 64 al 101
		/// </summary>
		/// <returns>Objeto S2PrinterData</returns>
		public S2PrinterData GetS2EPrinterData()
		{
			S2PrinterData Funciones;
			string Data = string.Empty;
			// Sends S2E, and its reply is parsed by the same S2PrinterData type as S2.
			if (SubirDataStatus("S2E", out Data) > 0)
			{
				Funciones = new S2PrinterData(Data);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return Funciones;
		}
		/// <summary>
		/// Obtiene los datos del Estado S2 Funciones 1 al 10
		/// </summary>
		/// <returns>Objeto S2PrinterData</returns>
		public S2PrinterData GetS21PrinterData()
		{
			S2PrinterData Funciones;
			string Data = string.Empty;
			// S21 through S210 all return S2PrinterData. Each variant differs only in the command
			// string.
			if (SubirDataStatus("S21", out Data) > 0)
			{
				Funciones = new S2PrinterData(Data);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return Funciones;
		}
		/// <summary>
		/// Obtiene los datos del Estado S2 Funciones 11 al 20
		/// </summary>
		/// <returns>Objeto S2PrinterData</returns>
		public S2PrinterData GetS22PrinterData()
		{
			S2PrinterData Funciones;
			string Data = string.Empty;
			// This variant sends S22.
			if (SubirDataStatus("S22", out Data) > 0)
			{
				Funciones = new S2PrinterData(Data);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return Funciones;
		}
		/// <summary>
		/// Obtiene los datos del Estado S2 Funciones 21 al 30
		/// </summary>
		/// <returns>Objeto S2PrinterData</returns>
		public S2PrinterData GetS23PrinterData()
		{
			S2PrinterData Funciones;
			string Data = string.Empty;
			// This variant sends S23.
			if (SubirDataStatus("S23", out Data) > 0)
			{
				Funciones = new S2PrinterData(Data);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return Funciones;
		}
		/// <summary>
		/// Obtiene los datos del Estado S2 Funciones 31 al 40
		/// </summary>
		/// <returns>Objeto S2PrinterData</returns>
		public S2PrinterData GetS24PrinterData()
		{
			S2PrinterData Funciones;
			string Data = string.Empty;
			// This variant sends S24.
			if (SubirDataStatus("S24", out Data) > 0)
			{
				Funciones = new S2PrinterData(Data);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return Funciones;
		}
		/// <summary>
		/// Obtiene los datos del Estado S2 Funciones 41 al 50
		/// </summary>
		/// <returns>Objeto S2PrinterData</returns>
		public S2PrinterData GetS25PrinterData()
		{
			S2PrinterData Funciones;
			string Data = string.Empty;
			// This variant sends S25.
			if (SubirDataStatus("S25", out Data) > 0)
			{
				Funciones = new S2PrinterData(Data);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return Funciones;
		}
		/// <summary>
		/// Obtiene los datos del Estado S2 Funciones 51 al 60
		/// </summary>
		/// <returns>Objeto S2PrinterData</returns>
		public S2PrinterData GetS26PrinterData()
		{
			S2PrinterData Funciones;
			string Data = string.Empty;
			// This variant sends S26.
			if (SubirDataStatus("S26", out Data) > 0)
			{
				Funciones = new S2PrinterData(Data);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return Funciones;
		}
		/// <summary>
		/// Obtiene los datos del Estado S2 Funciones 61 al 70
		/// </summary>
		/// <returns>Objeto S2PrinterData</returns>
		public S2PrinterData GetS27PrinterData()
		{
			S2PrinterData Funciones;
			string Data = string.Empty;
			// This variant sends S27.
			if (SubirDataStatus("S27", out Data) > 0)
			{
				Funciones = new S2PrinterData(Data);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return Funciones;
		}
		/// <summary>
		/// Obtiene los datos del Estado S2 Funciones 71 al 80
		/// </summary>
		/// <returns>Objeto S2PrinterData</returns>
		public S2PrinterData GetS28PrinterData()
		{
			S2PrinterData Funciones;
			string Data = string.Empty;
			// This variant sends S28.
			if (SubirDataStatus("S28", out Data) > 0)
			{
				Funciones = new S2PrinterData(Data);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return Funciones;
		}
		/// <summary>
		/// Obtiene los datos del Estado S2 Funciones 81 al 90
		/// </summary>
		/// <returns>Objeto S2PrinterData</returns>
		public S2PrinterData GetS29PrinterData()
		{
			S2PrinterData Funciones;
			string Data = string.Empty;
			// This variant sends S29.
			if (SubirDataStatus("S29", out Data) > 0)
			{
				Funciones = new S2PrinterData(Data);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return Funciones;
		}
		/// <summary>
		/// Obtiene los datos del Estado S2 Funciones 91 al 100
		/// </summary>
		/// <returns>Objeto S2PrinterData</returns>
		public S2PrinterData GetS210PrinterData()
		{
			S2PrinterData Funciones;
			string Data = string.Empty;
			// The command is S210, four characters long, unlike the three-character S21 to S29.
			if (SubirDataStatus("S210", out Data) > 0)
			{
				Funciones = new S2PrinterData(Data);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return Funciones;
		}


		/// <summary>
		/// Obtiene los datos del Estado S3
		/// </summary>
		/// <returns>Objeto S3PrinterData</returns>
		public S3PrinterData GetS3PrinterData()
		{
			S3PrinterData StatusPrinter;
			string Data = string.Empty;
			// Sends S3 and parses the reply into S3PrinterData, with the same reset order as the
			// other status getters.
			if (SubirDataStatus("S3", out Data) > 0)
			{
				StatusPrinter = new S3PrinterData(Data);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return StatusPrinter;
		}


		/// <summary>
		/// Obtiene los datos del Estado S4
		/// </summary>
		/// <returns>Objeto S4PrinterData</returns>
		public S4PrinterData GetS4PrinterData()
		{
			S4PrinterData FinancialData;
			string Data = string.Empty;
			// Sends S4 and parses the reply into S4PrinterData.
			if (SubirDataStatus("S4", out Data) > 0)
			{
				FinancialData = new S4PrinterData(Data);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return FinancialData;
		}
		/// <summary>
		/// Obtiene los datos del Estado S5
		/// </summary>
		/// <returns>Objeto S5PrinterData</returns>
		public S5PrinterData GetS5PrinterData()
		{
			S5PrinterData PrinterData;
			string Data = string.Empty;
			// Sends S5 and parses the reply into S5PrinterData.
			if (SubirDataStatus("S5", out Data) > 0)
			{
				PrinterData = new S5PrinterData(Data);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return PrinterData;
		}
		/// <summary>
		/// Obtiene los datos del Estado SC
		/// </summary>
		/// <returns>Objeto SCPrinterData</returns>
		public SCPrinterData GetSCPrinterData()
		{
			SCPrinterData PrinterData;
			string Data = string.Empty;
			// Sends SC and parses the reply into SCPrinterData. On failure it resets and then
			// throws with Estado.
			if (SubirDataStatus("SC", out Data) > 0)
			{
				PrinterData = new SCPrinterData(Data);
				ReiniciarVariables();
			}
			else
			{
				ReiniciarVariables();
				throw new PrinterException(Estado);
			}
			return PrinterData;
		}

	}
}
