/*
 * Decodes a status reply into counters, fiscal identifiers and the printer's current date and
 * time, choosing the layout by the reply's length. A reply of 145 characters or more is split into
 * lines and read field by field. One of 128 to 144 characters is read at fixed character offsets,
 * and anything shorter, or null, leaves every value at its default. Only the constructor calls the
 * private setters, so the object is read-only once built. Any parsing exception is swallowed, and
 * the fields set before the failure are kept.
 */
using System;
namespace EllaDex.IF.PA
{
	/// <summary>
	/// Summary description for S1_PrinterData.
	/// </summary>
	public class S1PrinterData
	{
		private int cashierNumber;
		private double totalDailySales;
		private int lastInvoiceNumber;
		private int quantityOfInvoicesToday;
		private int lastNCNumber;
		private int quantityOfNCToday;
		private int lastNoteDebitNumber;
		private int quantityOfNoteDebitToday;
		private int numberNonFiscalDocuments;
		private int quantityNonFiscalDocuments;
		private int dailyClosureCounter;
		/// <summary>
		/// Holds the counter exposed as FiscalReportsCounter.
		/// </summary>
		private int auditReportsCounter;
		private string ruc;
		private string dv;
		private string registeredMachineNumber;
		/// <summary>
		/// Stays DateTime.MinValue when the date is never parsed.
		/// </summary>
		private DateTime currentPrinterDateTime;

		/// <summary>
		/// Identificador de Cajero actual.
		/// </summary>
		public int CashierNumber{
			get{ return cashierNumber; }
		}
		public double TotalDailySales{
			get{ return totalDailySales; }
		}
		/// <summary>
		/// Contador de la última factura.
		/// </summary>
		public int LastInvoiceNumber{
			get{ return lastInvoiceNumber; }
		}
		/// <summary>
		/// Cantidad de facturas emitidas hoy.
		/// </summary>
		public int QuantityOfInvoicesToday{
			get{ return quantityOfInvoicesToday; }
		}
		/// <summary>
		/// Contador de la última nota de credito.
		/// </summary>
		public int LastCreditNoteNumber{
			get{ return lastNCNumber; }
		}
		/// <summary>
		/// Cantidad de notas de crédito emitidos hoy.
		/// </summary>
		public int QuantityOfCreditNotesToday{
			get{ return quantityOfNCToday; }
		}
		/// <summary>
		/// Contador de la última nota de débito.
		/// </summary>
		public int LastDebitNoteNumber{
			get{ return lastNoteDebitNumber; }
		}
		/// <summary>
		/// Cantidad de notas de débito hoy.
		/// </summary>
		public int QuantityOfDebitNotesToday{
			get{ return quantityOfNoteDebitToday; }
		}
		/// <summary>
		/// Contador de documentos de última documento no fiscal.
		/// </summary>
		public int LastNonFiscalDocNumber{
			get{ return numberNonFiscalDocuments; }
		}
		/// <summary>
		/// Cantidad de documentos no fiscales hoy.
		/// </summary>
		public int QuantityNonFiscalDocuments{
			get{ return quantityNonFiscalDocuments; }
		}
		/// <summary>
		/// Contador de cierres diarios.
		/// </summary>
		public int DailyClosureCounter{
			get{ return dailyClosureCounter; }
		}
		public int FiscalReportsCounter{
			get{ return auditReportsCounter; }
		}
		/// <summary>
		/// RUC (Para impresoras Hasar).
		/// </summary>
		public string RUC{
			get{ return ruc; }
		}
		/// <summary>
		/// DV (Para impresoras Hasar).
		/// </summary>
		public string DV{
			get{ return dv; }
		}
		/// <summary>
		/// Número de máquina registradora.
		/// </summary>
		public string RegisteredMachineNumber{
			get{ return registeredMachineNumber; }
		}
		/// <summary>
		/// Fecha/hora actual en la impresora.
		/// </summary>
		public DateTime CurrentPrinterDateTime{
			get{ return currentPrinterDateTime; }
		}

		private void setCashierNumber(int cashierNumber){
			this.cashierNumber = cashierNumber;
		}

		private void setTotalDailySales(double totalDailySales){
			this.totalDailySales = totalDailySales;
		}

		private void setLastInvoiceNumber(int lastInvoiceNumber){
			this.lastInvoiceNumber = lastInvoiceNumber;
		}

		private void setQuantityOfInvoicesToday(int quantityOfInvoicesToday){
			this.quantityOfInvoicesToday = quantityOfInvoicesToday;
		}

		private void setLastCreditNoteNumber(int lastNCNumber){
			this.lastNCNumber = lastNCNumber;
		}

		private void setQuantityOfNCsToday(int quantityOfNCsToday){
			this.quantityOfNCToday = quantityOfNCsToday;
		}
		private void setLastNoteDebitNumber(int value){
			this.lastNoteDebitNumber = value;
		}
		private void setQuantityOfNoteDebitsToday(int value){
			this.quantityOfNoteDebitToday = value;
		}
		private void setNumberNonFiscalDocuments(int numberNonFiscalDocuments){
			this.numberNonFiscalDocuments = numberNonFiscalDocuments;
		}

		private void setQuantityNonFiscalDocuments(int quantityNonFiscalDocuments){
			this.quantityNonFiscalDocuments = quantityNonFiscalDocuments;
		}

		private void setDailyClosureCounter(int dailyClosureCounter){
			this.dailyClosureCounter = dailyClosureCounter;
		}

		private void setAuditReportsCounter(int auditReportsCounter){
			this.auditReportsCounter = auditReportsCounter;
		}

		private void setRUC(string RUC){
			this.ruc = RUC;
		}

		private void setDV(string dv){
			this.dv = dv;
		}
		private void setRegisteredMachineNumber(string registeredMachineNumber){
			this.registeredMachineNumber = registeredMachineNumber;
		}
		private void setCurrentPrinterDateTime(DateTime currentPrinterDateTime){
			this.currentPrinterDateTime = currentPrinterDateTime;
		}
		internal S1PrinterData(string trama){
			if(trama != null){
				// The catch takes every exception, format errors included, so a malformed field
				// ends parsing there. Earlier fields keep their values and later ones stay 0, null
				// or DateTime.MinValue.
				try{
					// The line layout is tested first, so a fixed-width reply of 145 characters or
					// more would be read as lines.
					if(trama.Length >= 145){
						//Hasar DIGITAL
						string[] data= trama.Split('\n');
						
						this.setCashierNumber(int.Parse(data[0].Substring(2)));

						this.setTotalDailySales(Utilities.ToDouble(data[1]));
						
						this.setLastInvoiceNumber(int.Parse(data[2]));
						this.setQuantityOfInvoicesToday(int.Parse(data[3]));

						this.setLastCreditNoteNumber(int.Parse(data[4]));
						this.setQuantityOfNCsToday(int.Parse(data[5]));

						this.setLastNoteDebitNumber(int.Parse(data[6]));
						this.setQuantityOfNoteDebitsToday(int.Parse(data[7]));

						this.setNumberNonFiscalDocuments(int.Parse(data[8]));
						this.setQuantityNonFiscalDocuments(int.Parse(data[9]));
						this.setDailyClosureCounter(int.Parse(data[10]));
						this.setAuditReportsCounter(int.Parse(data[11]));
						this.setRUC(data[12]);
						this.setDV(data[13]);
						this.setRegisteredMachineNumber(data[14]);

						//Current Date-Time.
						string hora = data[15].Substring(0, 2);
						string minutos = data[15].Substring(2, 2);
						string segundos = data[15].Substring(4, 2);

						string dia = data[16].Substring(0, 2);
						string mes = data[16].Substring(2, 2);
						string year = data[16].Substring(4, 2);

						// The two-digit year is offset by 2000, so only years 2000 to 2099 can be
						// expressed. An impossible value such as month 00 makes the DateTime
						// constructor throw, which leaves the printer time at DateTime.MinValue.
						DateTime dt = new DateTime(int.Parse(year) + 2000, int.Parse(mes), int.Parse(dia),
							int.Parse(hora), int.Parse(minutos), int.Parse(segundos));

						this.setCurrentPrinterDateTime(dt);
					}else if(trama.Length >= 128){
						//H1 y CLickProgramming
						this.setCashierNumber(int.Parse(trama.Substring(2, 2)));
						// Characters 0 and 1 are not read, and the cashier number is at 2 and 3.
						// The amount's whole part is the 15 characters at 4 to 18, and its cents
						// are the two at 19 and 20; for example "000000000001234" with "56" gives
						// 1234.56.
						double ventasTotalesDiarias = double.Parse(trama.Substring(4, 15));
						// The cents take the sign of the whole part, so "-00000000001234" with
						// "56" gives -1234.56.
						if(ventasTotalesDiarias < 0){
							ventasTotalesDiarias -= (double.Parse(trama.Substring(19, 2)) / 100);
						}else{
							ventasTotalesDiarias += (double.Parse(trama.Substring(19, 2)) / 100);
						}
						this.setTotalDailySales(ventasTotalesDiarias);
						// The fields follow back to back. The invoice number is at 21 to 28 and
						// the invoice count at 29 to 33. The same 8-and-5 pattern follows for
						// credit notes from 34, debit notes from 47 and non-fiscal documents from
						// 60. The daily closure counter and the report counter come last, four
						// digits each at 73 and 77.
						this.setLastInvoiceNumber(int.Parse(trama.Substring(21, 8)));
						this.setQuantityOfInvoicesToday(int.Parse(trama.Substring(29,  5)	));
						this.setLastCreditNoteNumber(int.Parse(trama.Substring(34, 8)));
						this.setQuantityOfNCsToday(int.Parse(trama.Substring(42, 5)));
						this.setLastNoteDebitNumber(int.Parse(trama.Substring(47, 8)));
						this.setQuantityOfNoteDebitsToday(int.Parse(trama.Substring(55, 5)));
						this.setNumberNonFiscalDocuments(int.Parse(trama.Substring(60, 8)));
						this.setQuantityNonFiscalDocuments(int.Parse(trama.Substring(68, 5)));
						this.setDailyClosureCounter(int.Parse(trama.Substring(73, 4)));
						this.setAuditReportsCounter(int.Parse(trama.Substring(77, 4)));
						// RUC takes 20 characters, DV 2 and the machine number 13, all kept with
						// any padding because Substring does not trim.
						this.setRUC(trama.Substring(81, 20));
						this.setDV(trama.Substring(101, 2));
						this.setRegisteredMachineNumber(trama.Substring(103, 13));

						//Current Date-Time.
						string hora = trama.Substring(116, 2);
						// The time sits at 116 to 121 and the date at 122 to 127, so the last
						// field ends at character 127, which gives the 128-character minimum. The
						// same year offset and throw-on-invalid rules as the line layout apply.
						string minutos = trama.Substring(118, 2);
						string segundos = trama.Substring(120, 2);

						string dia = trama.Substring(122,  2);
						string mes = trama.Substring(124, 2);
						string year = trama.Substring(126, 2);

						DateTime dt = new DateTime(int.Parse(year) + 2000, int.Parse(mes), int.Parse(dia), 
							int.Parse(hora), int.Parse(minutos), int.Parse(segundos));

						this.setCurrentPrinterDateTime(dt);
					}
				}catch(Exception){}
			}
		}
	}
}
