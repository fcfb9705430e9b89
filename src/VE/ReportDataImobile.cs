namespace EllaDex.IF.VE
{
	/// <summary>
	/// Clase que recibe la trama que devuelve el comando de la impresora fiscal Bematech MP4000-TH
	/// </summary>
	public class ReportDataImobile
	{
		/// <summary>
		/// Every field keeps its default (0, DateTime.MinValue or null) until the constructor
		/// assigns it; which fields get set depends on the reply layout.
		/// </summary>
		private int numberOfLastZReport;																		//Numero de Ultimo Reporte z
		private System.DateTime zReportDate;																	//Fecha Ultimo Reporte Z
		private int numberOfLastInvoice;																		//Numero de la ultima factura
		private System.DateTime lastInvoiceDate;																//Fecha de la ultima factura
		private double freeSalesTax;																			//Grabado Exento Ventas
		private double generalRate1Sale;																		//Base imponible alicuota General 1 Ventas
		private double generalRate1Tax;																			//Impuesto de Alicuota General 1 Ventas
		private double reducedRate2Sale;																		//Base imponible alicuota General 2 Ventas
		private double reducedRate2Tax;																			//Impuesto de Alicuota General 2 Ventas
		private double additionalRate3Sal;																		//Base imponible alicuota General 3 Ventas
		private double additionalRate3Tax;																		//Impuesto de Alicuota General 3 Ventas
		/// <summary>
		/// Filled only from the longer reply layout; it stays 0 when the short layout is parsed.
		/// </summary>
		private double freeTaxDebit;																			//Grabado Exento Debitos
		private double generalRateDebit;																		//Base Imponible Alicuaota General 1 Debitos
		private double generalRateTaxDebit;																		//Impuesto de Alicaouta General 1 Debitos
		private double reducedRateDebit;																		//Base Imponible Alicuaota General 2 Debitos
		private double reducedRateTaxDebit;																		//Impuesto de Alicaouta General 2 Debitos
		private double additionalRateDebit;																		//Base Imponible de Alicuaota General 3 Debitos
		private double additionalRateTaxDebit;																	//Impuesto de Alicuaota General 3 Debitos
		private double freeTaxDevolution;																		//Grabado Exento Devoluciones
		private double generalRateDevolution;																	//Base Imponible de Alicuaota General 1 Devoluciones
		private double generalRateTaxDevolution;																//Impuesto de Alicaouta General 1 Devoluciones
		private double reducedRateDevolution;																	//Base Imponible de Alicuaota General 2 Devoluciones
		private double reducedRateTaxDevolution;																//Impuesto de Alicaouta General 2 Devoluciones
		private double additionalRateDevolution;																//Base Imponible de Alicuaota General 3 Devoluciones
		private double additionalRateTaxDevolution;																//Impuesto de Alicuaota General 3 Devoluciones
		private double percibidoRateSales;																		//Retenciones de impuesto percibido Ventas
		private double percibidoRateDebit;																		//Retenciones de impuesto percibido Debitos
		private double percibidoRateDevolution;																	//Retenciones de impuesto percibido Devoluciones
		private double igtfRateSales;																			//Sub Total con Igtf Ventas
		private double igtfRateTaxSales;																		//Impuesto con Igtf Ventas
		private double igtfRateDebit;																			//Sub Total con Igtf Debitos
		private double igtfRateTaxDebit;																		//Impuesto con Igtf Debitos
		private double igtfRateDevolution;																		//Sub Total con Igtf Devoluciones
		private double igtfRateTaxDevolution;																	//Impuesto con Igtf Devoluciones
		/// <summary>
		/// Both reply layouts fill this, but at different positions (19 in the short one, 7 in the
		/// long one).
		/// </summary>
		private int numberOfLastCreditNote;																		//Numero de la ultima Nota de Crédito
		/// <summary>
		/// Filled only from the longer reply layout; it stays 0 otherwise.
		/// </summary>
		private int numberOfLastDebitNote;																		//Numero de la ultima Nota de Debito
		private int numberOfLastNonFiscal;																		//Numero de ultimo documento No Fiscal
		/// <summary>
		/// Always set to 0 by the constructor; no reply position is read into these three fields.
		/// </summary>
		private int general1Tax;																				//General 1
		private int reduced2Tax;																				//Reducida 2
		private int additional3Tax;																				//Adicional 3
		/// <summary>
		/// Last line of the reply, kept as raw text and not parsed.
		/// </summary>
		private string hashImobile;																				//Trama de Seguridad Imobile

		/// <summary>
		/// Obtiene el número de la Última Z generada.
		/// </summary>
		public int NumberOfLastZReport { get { return this.numberOfLastZReport; } }

		/// <summary>
		/// Obtiene la fecha del último cierre Z.
		/// </summary>
		public System.DateTime ZReportDate { get { return this.zReportDate; } }

		/// <summary>
		/// Obtiene el número de la última factura.
		/// </summary>
		public int NumberOfLastInvoice { get { return this.numberOfLastInvoice; } }

		/// <summary>
		/// Obtiene la fecha de la última factura.
		/// </summary>
		public System.DateTime LastInvoiceDate { get { return this.lastInvoiceDate; } }

		/// <summary>
		/// Obtiene el monto de las ventas exentas.
		/// </summary>
		public double FreeSalesTax { get { return this.freeSalesTax; } }

		/// <summary>
		/// Obtiene el monto de la Base Imponible del grabado de Alicuota General 1.
		/// </summary>
		public double GeneralRate1Sale { get { return this.generalRate1Sale; } }

		/// <summary>
		/// Obtiene el monto del Impuesto del grabado de Alicuota General 1.
		/// </summary>
		public double GeneralRate1Tax { get { return this.generalRate1Tax; } }

		/// <summary>
		/// Obtiene el monto de la Base Imponible del grabado de alícuota General 2.
		/// </summary>
		public double ReducedRate2Sale { get { return this.reducedRate2Sale; } }

		/// <summary>
		/// Obtiene el monto del Impuesto del grabado de Alicuota General 2.
		/// </summary>
		public double ReducedRate2Tax { get { return this.reducedRate2Tax; } }

		/// <summary>
		/// Obtiene el monto de la Base Imponible del grabado de alícuota General 3.
		/// </summary>
		public double AdditionalRate3Sale { get { return this.additionalRate3Sal; } }

		/// <summary>
		/// Obtiene el monto del Impuesto del grabado de Alicuota General 3.
		/// </summary>
		public double AdditionalRate3Tax { get { return this.additionalRate3Tax; } }

		/// <summary>
		/// Obtiene el monto de las Devoluciones exentas.
		/// </summary>
		public double FreeTaxDevolution { get { return this.freeTaxDevolution; } }

		/// <summary>
		/// Obtiene el monto de la Base Imponible del grabado de Alicuota General 1 de la hoja de anexo de Devoluciones.
		/// </summary>
		public double GeneralRateDevolution { get { return this.generalRateDevolution; } }

		/// <summary>
		/// Obtiene el monto del Impuesto del grabado de Alicuota General 1 de la hoja de anexo de Devoluciones.
		/// </summary>
		public double GeneralRateTaxDevolution { get { return this.generalRateTaxDevolution; } }

		/// <summary>
		/// Obtiene el monto de la Base Imponible del grabado de Alícuota General 2 de la hoja de anexo de Devoluciones.
		/// </summary>
		public double ReducedRateDevolution { get { return this.reducedRateDevolution; } }

		/// <summary>
		/// Obtiene el monto del Impuesto del grabado de Alícuota General 2 de la hoja de anexo de Devoluciones.
		/// </summary>
		public double ReducedRateTaxDevolution { get { return this.reducedRateTaxDevolution; } }

		/// <summary>
		/// Obtiene el monto de la Base Imponible del grabado de Alícuota General 3 de la hoja de anexo de Devoluciones.
		/// </summary>
		public double AdditionalRateDevolution { get { return this.additionalRateDevolution; } }

		/// <summary>
		/// Obtiene el monto del Impuesto del grabado de Alícuota General 3 de la hoja de anexo de Devoluciones.
		/// </summary>
		public double AdditionalRateTaxDevolution { get { return this.additionalRateTaxDevolution; } }

		/// <summary>
		/// Obtiene el número de la última Nota de Crédito. BEMATECH MP-4000-TH.
		/// </summary>
		public int NumberOfLastCreditNote { get { return this.numberOfLastCreditNote; } }

		/// <summary>
		/// Obtiene el número de la última Nota de Débito. BEMATECH MP-4000-TH.
		/// </summary>
		public int NumberOfLastDebitNote { get { return this.numberOfLastDebitNote; } }

		/// <summary>
		/// Obtiene el número del último documento No Fiscal.
		/// </summary>
		public int NumberOfLastNonFiscal { get { return this.numberOfLastNonFiscal; } }

		/// <summary>
		/// Obtiene el monto de los débitos exentos.
		/// </summary>
		public double FreeTaxDebit { get { return this.freeTaxDebit; } }

		/// <summary>
		/// Obtiene el monto de la Base Imponible del grabado de Alicuota General 1 de la hoja de anexo de Debitos.
		/// </summary>
		public double GeneralRateDebit { get { return this.generalRateDebit; } }

		/// <summary>
		/// Obtiene el monto del Impuesto del grabado de Alicuota General 1 de la hoja de anexo de Debitos.
		/// </summary>
		public double GeneralRateTaxDebit { get { return this.generalRateTaxDebit; } }

		/// <summary>
		/// Obtiene el monto de la Base Imponible del grabado de Alícuota General 2 de la hoja de anexo de Debitos.
		/// </summary>
		public double ReducedRateDebit { get { return this.reducedRateDebit; } }

		/// <summary>
		/// Obtiene el monto del Impuesto del grabado de Alícuota General 2 de la hoja de anexo de Debitos.
		/// </summary>
		public double ReducedRateTaxDebit { get { return this.reducedRateTaxDebit; } }

		/// <summary>
		/// Obtiene el monto de la Base Imponible del grabado de Alícuota General 3 de la hoja de anexo de Debitos.
		/// </summary>
		public double AdditionalRateDebit { get { return this.additionalRateDebit; } }

		/// <summary>
		/// Obtiene el monto del Impuesto del grabado de Alícuota General 3 de la hoja de anexo de Debitos.
		/// </summary>
		public double AdditionalRateTaxDebit { get { return this.additionalRateTaxDebit; } }

		/// <summary>
		/// Obtiene el número de icono del IVA asignada para el impuesto General 1.
		/// </summary>
		public int General1Tax { get { return this.general1Tax; } }

		/// <summary>
		/// Obtiene el número de icono del IVA asignada para el impuesto Reducida.
		/// </summary>
		public int Reduced2Tax { get { return this.reduced2Tax; } }

		/// <summary>
		/// Obtiene el número de icono del IVA asignada para el impuesto Adicional 3.
		/// </summary>
		public int Additional3Tax { get { return this.additional3Tax; } }

		/// <summary>
		/// Obtiene el monto del impuesto de las retenciones del impuesto percibido de Ventas
		/// </summary>
		public double PercibidoRateSales { get { return this.percibidoRateSales; } }
		
		/// <summary>
		/// Obtiene el monto del impuesto de las retenciones del impuesto percibido de Débitos
		/// </summary>
		public double PercibidoRateDebit { get { return  this.percibidoRateDebit; } }

		/// <summary>
		/// Obtiene el monto del impuesto de las retenciones del impuesto percibido de Devoluciones
		/// </summary>
		public double PercibidoRateDevolution { get { return this.percibidoRateDevolution; } }
		
		/// <summary>
		/// Obtiene el subtotal con IGTF de las Ventas
		/// </summary>
		public double IgtfRateSales { get { return this.igtfRateSales; } }
			
		/// <summary>
		/// Obtiene el Impuesto de Igtf de las Ventas
		/// </summary>
		public double IgtfRateTaxSales { get { return this.igtfRateTaxSales; } }
		
		/// <summary>
		/// Obtiene el subtotal con IGTF de los Debitos
		/// </summary>
		public double IgtfRateDebit { get { return this.igtfRateDebit; } }
		
		/// <summary>
		/// Obtiene el Impuesto de Igtf de los Debitos
		/// </summary>
		public double IgtfRateTaxDebit { get { return this.igtfRateTaxDebit; } }
		
		/// <summary>
		/// Obtiene el subtotal con IGTF de las Devoluciones
		/// </summary>
		public double IgtfRateDevolution { get { return this.igtfRateDevolution; } }
		
		/// <summary>
		/// Obtiene el Impuesto de Igtf de las Devoluciones
		/// </summary>
		public double IgtfRateTaxDevolution { get { return this.igtfRateTaxDevolution; } }

		/// <summary>
		/// Trama de Seguridad IMOBILE
		/// </summary>
		public string HashImobile { get { return this.hashImobile; } }

		/// <summary>
		/// Parses a newline-separated reply. The length picks the layout: 328 characters or fewer
		/// uses the short layout, anything longer uses the long layout with debit totals and times.
		/// A null reply or a single-line reply leaves every field at its default.
		/// </summary>
		internal ReportDataImobile(string trama)
		{
			if (trama != null) {
				// The 328-character limit is the only thing that tells the two layouts apart, so a
				// reply's length must stay on the correct side of it.
				if (trama.Length <= 328) {														//Proceso de Impresora Fiscal Imobile
					// A short line passed to Substring or a missing array index ends parsing quietly
					// and keeps the fields already set. A non-numeric value (FormatException) still
					// reaches the caller.
					try {
						string[] arrValores = trama.Split('\n');
						if (arrValores.Length > 1) {
							this.numberOfLastZReport = System.Int32.Parse(arrValores[0]);
							// Dates arrive as YYMMDD with a two-digit year taken as 20YY. For
							// example, "231015" becomes year 2023, month 10, day 15.
							int year = int.Parse(arrValores[1].Substring(0, 2)) + 2000;
							int month = int.Parse(arrValores[1].Substring(2, 2));
							int day = int.Parse(arrValores[1].Substring(4, 2));
							// An all-zero date "000000" means no document has been issued yet. It
							// becomes 1/1/1 (DateTime.MinValue) because DateTime rejects month 0
							// and day 0.
							if (0 == month && 0 == day && year == 2000) {
								month = 1;
								day = 1;
								year = 1;
							}
							System.DateTime date = new System.DateTime(year, month, day);
							this.zReportDate = date;

							this.numberOfLastInvoice = System.Int32.Parse(arrValores[2]);

							year = int.Parse(arrValores[3].Substring(0, 2)) + 2000;
							month = int.Parse(arrValores[3].Substring(2, 2));
							day = int.Parse(arrValores[3].Substring(4, 2));
							// In this layout only the invoice has a time, read as HHMM from the
							// next line. For example, "1430" is 14:30.
							int hour = int.Parse(arrValores[4].Substring(0, 2));
							int minutes = int.Parse(arrValores[4].Substring(2, 2));
							// Unlike the long layout, hour and minutes are not reset here, so a
							// zero date keeps whatever time the reply sent.
							if (0 == month && 0 == day && year == 2000) {
								month = 1;
								day = 1;
								year = 1;
							}
							date = new System.DateTime(year, month, day, hour, minutes, 00);
							this.lastInvoiceDate = date;

							this.freeSalesTax = Utilities.ToDouble(arrValores[5]);

							this.generalRate1Sale = Utilities.ToDouble(arrValores[6]);
							this.generalRate1Tax = Utilities.ToDouble(arrValores[7]);

							this.reducedRate2Sale = Utilities.ToDouble(arrValores[8]);
							this.reducedRate2Tax = Utilities.ToDouble(arrValores[9]);

							this.additionalRate3Sal = Utilities.ToDouble(arrValores[10]);
							this.additionalRate3Tax = Utilities.ToDouble(arrValores[11]);

							this.freeTaxDevolution = Utilities.ToDouble(arrValores[12]);

							this.generalRateDevolution = Utilities.ToDouble(arrValores[13]);
							this.generalRateTaxDevolution = Utilities.ToDouble(arrValores[14]);

							this.reducedRateDevolution = Utilities.ToDouble(arrValores[15]);
							this.reducedRateTaxDevolution = Utilities.ToDouble(arrValores[16]);

							this.additionalRateDevolution = Utilities.ToDouble(arrValores[17]);
							this.additionalRateTaxDevolution = Utilities.ToDouble(arrValores[18]);

							this.numberOfLastCreditNote = System.Int32.Parse(arrValores[19]);
							this.numberOfLastNonFiscal = System.Int32.Parse(arrValores[20]);
							this.hashImobile = arrValores[21];

							// These are cleared explicitly even though no reply value feeds them.
							this.general1Tax = 0;
							this.reduced2Tax = 0;
							this.additional3Tax = 0;
						}
					}
					catch (System.ArgumentOutOfRangeException) { }
					catch (System.IndexOutOfRangeException) { }
				}
				else {
					//Proceso para Impresora fiscal Bematech MP4000-TH
					try {
						// Long layout: closing date and time at 1–2, invoice number and date/time
						// at 3–5, then debit, credit and non-fiscal counters at 6–8, sales at
						// 9–15, debits at 16–22, refunds at 23–29, and the raw final line at 30.
						string[] arrValores = trama.Split('\n');
						if (arrValores.Length > 1) {
							this.numberOfLastZReport = System.Int32.Parse(arrValores[0]);
							
							int year = int.Parse(arrValores[1].Substring(0, 2)) + 2000;
							int month = int.Parse(arrValores[1].Substring(2, 2));
							int day = int.Parse(arrValores[1].Substring(4, 2));
							int hour = int.Parse(arrValores[2].Substring(0, 2));
							int min = int.Parse(arrValores[2].Substring(2, 2));
							
							// On an all-zero date the time is also forced to 00:00, so ZReportDate
							// equals DateTime.MinValue exactly.
							if (0 == month && 0 == day && year == 2000) {
								month = 1;
								day = 1;
								year = 1;
								hour = 0;
								min = 0;
							}
							System.DateTime date = new System.DateTime(year, month, day, hour, min, 00);
							this.zReportDate = date;

							this.numberOfLastInvoice = System.Int32.Parse(arrValores[3]);
							
							year = int.Parse(arrValores[4].Substring(0, 2)) + 2000;
							month = int.Parse(arrValores[4].Substring(2, 2));
							day = int.Parse(arrValores[4].Substring(4, 2));
							hour = int.Parse(arrValores[5].Substring(0, 2));
							min = int.Parse(arrValores[5].Substring(2, 2));
							
							// Here only the date is reset. A nonzero time on a zero invoice date
							// gives 1/1/1 at that time.
							if (0 == month && 0 == day && year == 2000) {
								month = 1;
								day = 1;
								year = 1;
							}
							date = new System.DateTime(year, month, day, hour, min, 00);
							this.lastInvoiceDate = date;

							this.numberOfLastDebitNote = System.Int32.Parse(arrValores[6]);
							this.numberOfLastCreditNote = System.Int32.Parse(arrValores[7]);
							this.numberOfLastNonFiscal = System.Int32.Parse(arrValores[8]);

							this.freeSalesTax = Utilities.ToDouble(arrValores[9]);

							this.generalRate1Sale = Utilities.ToDouble(arrValores[10]);
							this.generalRate1Tax = Utilities.ToDouble(arrValores[11]);

							this.reducedRate2Sale = Utilities.ToDouble(arrValores[12]);
							this.reducedRate2Tax = Utilities.ToDouble(arrValores[13]);

							this.additionalRate3Sal = Utilities.ToDouble(arrValores[14]);
							this.additionalRate3Tax = Utilities.ToDouble(arrValores[15]);

							this.freeTaxDebit = Utilities.ToDouble(arrValores[16]);

							this.generalRateDebit = Utilities.ToDouble(arrValores[17]);
							this.generalRateTaxDebit = Utilities.ToDouble(arrValores[18]);

							this.reducedRateDebit = Utilities.ToDouble(arrValores[19]);
							this.reducedRateTaxDebit = Utilities.ToDouble(arrValores[20]);

							this.additionalRateDebit = Utilities.ToDouble(arrValores[21]);
							this.additionalRateTaxDebit = Utilities.ToDouble(arrValores[22]);

							this.freeTaxDevolution = Utilities.ToDouble(arrValores[23]);

							this.generalRateDevolution = Utilities.ToDouble(arrValores[24]);
							this.generalRateTaxDevolution = Utilities.ToDouble(arrValores[25]);

							this.reducedRateDevolution = Utilities.ToDouble(arrValores[26]);
							this.reducedRateTaxDevolution = Utilities.ToDouble(arrValores[27]);

							this.additionalRateDevolution = Utilities.ToDouble(arrValores[28]);
							this.additionalRateTaxDevolution = Utilities.ToDouble(arrValores[29]);
							this.hashImobile = arrValores[30];
										
							this.general1Tax = 0;
							this.reduced2Tax = 0;
							this.additional3Tax = 0;
						}
					}
					catch (System.ArgumentOutOfRangeException) { }
					catch (System.IndexOutOfRangeException) { }
				}
				
			}
		}
	}
}
