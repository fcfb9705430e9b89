using System;

namespace EllaDex.IF.PA
{
	/// <summary>
	/// Summary description for Report.
	/// </summary>
	public class ReportData
	{
		private int numberOfLastZReport;
		private DateTime zReportDate;
		private int numberOfLastInvoice;
		private DateTime lastInvoiceDate;
		private double freeSalesTax;
		private double generalRate1Sale;
		private double generalRate1Tax;
		private double reducedRate2Sale;
		private double reducedRate2Tax;
		private double additionalRate3Sale;
		private double additionalRate3Tax;
		private double totalVenta;
		private double totalVentaDevolution;
		private double totalVentaDebitNote;
		private int numberOfLastCreditNote;
		private int numberOfLastDebitNote;
		private int numberOfLastDNF;

		public int NumeroDelUltimoReporteZ{
			get { return numberOfLastZReport; }
		}
		/// <summary>
		/// Fecha de último reporte Z
		/// </summary>
		public DateTime FechaReporteZ{
			get { return zReportDate; }
		}
		/// <summary>
		/// Número de la última factura.
		/// </summary>
		public int NumeroDeLaUltimaFactura{
			get{ return numberOfLastInvoice; }
		}
		/// <summary>
		/// Fecha y hora última factura.
		/// </summary>
		public DateTime FechaYHoraUltimaFactura{
			get{ return lastInvoiceDate; }
		}
		/// <summary>
		/// TOTAL DE VENTAS EXENTAS
		/// </summary>
		public double TotalVentasExento{
			get{ return freeSalesTax; }
		}
		/// <summary>
		/// TOTAL impuesto A
		/// </summary>
		public double TotalImpuestoA{
			get{ return generalRate1Tax; }
		}
		/// <summary>
		/// TOTAL impuesto B
		/// </summary>
		public double TotalImpuestoB{
			get{ return reducedRate2Tax; }
		}
		/// <summary>
		/// TOTAL impuesto C
		/// </summary>
		public double TotalImpuestoC{
			get{ return additionalRate3Tax; }
		}
		/// <summary>
		/// TOTAL DE LAS VENTAS
		/// </summary>
		public double TotalVentas{
			get{ return totalVenta; }
		}
		/// <summary>
		/// TOTAL DE LAS NOTAS DE CREDITO
		/// </summary>
		public double TotalNotaDeCredito{
			get{ return totalVentaDevolution; }
		}
		/// <summary>
		/// TOTAL DE NOTAS DE DEBITO
		/// </summary>
		public double TotalNotaDeDebito{
			get{ return totalVentaDebitNote; }
		}
		/// <summary>
		/// NUMERO DE LA ULTIMA NOTA DE CREDITO
		/// </summary>
		public int NumeroDeLaUltimaNotaDeCredito{
			get{ return numberOfLastCreditNote; }
		}
		/// <summary>
		/// Número de la última nota de débito
		/// </summary>
		public int NumeroDeLaUltimaNotaDeDebito{
			get{ return numberOfLastDebitNote; }
		}
		/// <summary>
		/// Número de último documento no fiscal
		/// </summary>
		public int NumeroDelUltimoDocumentoNoFiscal{
			get{ return numberOfLastDNF; }
		}
		/// <summary>
		/// Parses the last closure report, but only when the reply is shorter than 329 characters.
		/// </summary>
		internal ReportData(string trama){
			// A longer reply leaves every field at its default.
			if(trama != null && trama.Length < 329){
				try{
					string[] value = trama.Split('\n');

					if(value.Length > 1){
						// contDatos advances past each field in reply order, so adding or moving a
						// read shifts every field after it.
						int contDatos = 0;
						this.numberOfLastZReport = int.Parse(value[contDatos]); contDatos++;
						
						// Report dates are packed as YYMMDD on one line and HHMM on the next, for
						// example "240315" and "0930" give 15 March 2024 at 09:30.
						int yearReporteZ = int.Parse(value[contDatos].Substring(0, 2)) + 2000;
						int monthReporteZ = int.Parse(value[contDatos].Substring(2, 2));
						int dayReporteZ = int.Parse(value[contDatos].Substring(4, 2)); contDatos++;

						int hourReporteZ = int.Parse(value[contDatos].Substring(0, 2));
						int minuteReporteZ = int.Parse(value[contDatos].Substring(2, 2));

						// An all-zero date stands for no report, so it is mapped to 1 January of
						// year 1, and the time from the reply is still applied.
						if(monthReporteZ == 0 && dayReporteZ == 0 && yearReporteZ == 2000){
							monthReporteZ = 1;
							dayReporteZ = 1;
							yearReporteZ = 1;
						}
						DateTime dt = new DateTime(yearReporteZ, monthReporteZ, dayReporteZ, hourReporteZ, minuteReporteZ, 0);
						this.zReportDate = dt;

						// Skips past the time line read above.
						contDatos++;
						this.freeSalesTax = Utilities.ToDouble(value[contDatos]); contDatos++;						
						// Only the tax totals are parsed; the rate sale fields are never filled.
						this.generalRate1Tax = Utilities.ToDouble(value[contDatos]); contDatos++;						
						this.reducedRate2Tax = Utilities.ToDouble(value[contDatos]); contDatos++;						
						this.additionalRate3Tax = Utilities.ToDouble(value[contDatos]); contDatos++;
						this.totalVenta = Utilities.ToDouble(value[contDatos]); contDatos++;
						this.totalVentaDevolution = Utilities.ToDouble(value[contDatos]); contDatos++;
						this.totalVentaDebitNote = Utilities.ToDouble(value[contDatos]); contDatos++;

						this.numberOfLastInvoice = int.Parse(value[contDatos]); contDatos++;

						yearReporteZ = int.Parse(value[contDatos].Substring(0, 2)) + 2000;
						monthReporteZ = int.Parse(value[contDatos].Substring(2, 2));
						dayReporteZ = int.Parse(value[contDatos].Substring(4, 2)); contDatos++;

						hourReporteZ = int.Parse(value[contDatos].Substring(0, 2));
						minuteReporteZ = int.Parse(value[contDatos].Substring(2, 2));
						if(monthReporteZ == 0 && dayReporteZ == 0 && yearReporteZ == 2000){
							monthReporteZ = 1;
							dayReporteZ = 1;
							yearReporteZ = 1;
						}
						dt = new DateTime(yearReporteZ, monthReporteZ, dayReporteZ, hourReporteZ, minuteReporteZ, 0);
						this.lastInvoiceDate = dt; contDatos++;

						// The last three counters use fixed indices 13 to 15, which matches
						// contDatos only while the layout above is unchanged.
						this.numberOfLastCreditNote = int.Parse(value[13]);
						this.numberOfLastDebitNote = int.Parse(value[14]);
						this.numberOfLastDNF = int.Parse(value[15]);
					}
				}catch(ArgumentOutOfRangeException){}
				catch(IndexOutOfRangeException){}
			}
		}
	}
}
