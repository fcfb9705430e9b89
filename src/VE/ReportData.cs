using System;
namespace EllaDex.IF.VE
{
	/// <summary> Contains summarized information about the last fiscal reports(Z), 
	/// last sales report (X), last documents issued, last fiscal documents 
	/// (invoices, credit notes and debit notes), totals by tax rate, 
	/// accumulated sales and refunds. The way of gathering this information is 
	/// through a JScript object "ReportData" that is the representation 
	/// of a Fiscal Printers command.
	/// </summary>
	public class ReportData
	{
		
		/// <summary>Gets the number of the last Z report. </summary>
		public int NumberOfLastZReport
		{
			get
			{
				return numberOfLastZReport;
			}
			
		}
		/// <summary>Gets the Z report issuing date. </summary>
		public System.DateTime ZReportDate
		{
			get
			{
				return zReportDate;
			}
			
		}
		/// <summary>Gets the last invoice number issued. </summary>
		public int NumberOfLastInvoice
		{
			get
			{
				return numberOfLastInvoice;
			}
			
		}
		/// <summary>Gets the last invoice date issued. </summary>
		public System.DateTime LastInvoiceDate
		{
			get
			{
				return lastInvoiceDate;
			}
			
		}
		/// <summary>Gets the total amount, from invoices, that were sold with a free 
		/// tax rate.
		/// </summary>
		public double FreeSalesTax
		{
			get
			{
				return freeSalesTax;
			}
			
		}
		/// <summary>Gets the total sales amount made with the general tax rate.</summary>
		public double GeneralRate1Sale
		{
			get
			{
				return generalRate1Sale;
			}
			
		}
		/// <summary>Gets the total amount from the general tax rate.</summary>
		public double GeneralRate1Tax
		{
			get
			{
				return generalRate1Tax;
			}
			
		}
		/// <summary>Gets the total sales amount made with the reduced tax rate.</summary>
		public double ReducedRate2Sale
		{
			get
			{
				return reducedRate2Sale;
			}
			
		}
		/// <summary>Gets the total amount from the reduced tax rate. 
		/// </summary>
		public double ReducedRate2Tax
		{
			get
			{
				return reducedRate2Tax;
			}
			
		}
		/// <summary>Gets the total sales amount made with the additional tax rate.</summary>
		public double AdditionalRate3Sale
		{
			get
			{
				return additionalRate3Sal;
			}
			
		}
		/// <summary>Gets the total amount from the additional tax rate.</summary>
		public double AdditionalRate3Tax
		{
			get
			{
				return additionalRate3Tax;
			}
			
		}
		/// <summary>Gets the total of refunds made with the free tax rate. 
		/// </summary>
		public double FreeTaxDevolution
		{
			get
			{
				return freeTaxDevolution;
			}
			
		}
		/// <summary>Gets the total of refunds made with the general tax rate.</summary>
		public double GeneralRateDevolution
		{
			get
			{
				return generalRateDevolution;
			}
			
		}
		/// <summary>Gets the total amount of refunds made with the general tax rate.</summary>
		public double GeneralRateTaxDevolution
		{
			get
			{
				return generalRateTaxDevolution;
			}
			
		}
		/// <summary>Gets the total of refunds made with the reduced tax rate.</summary>
		public double ReducedRateDevolution
		{
			get
			{
				return reducedRateDevolution;
			}
			
		}
		/// <summary>Gets the total amount of refunds made with the reduced tax rate. 
		/// </summary>
		public double ReducedRateTaxDevolution
		{
			get
			{
				return reducedRateTaxDevolution;
			}
			
		}
		/// <summary>Gets the total of refunds made with the additional tax rate.</summary>
		public double AdditionalRateDevolution
		{
			get
			{
				return additionalRateDevolution;
			}
			
		}
		/// <summary>Gets the total amount of refunds made with the additional tax rate.</summary>
		public double AdditionalRateTaxDevolution
		{
			get
			{
				return additionalRateTaxDevolution;
			}
			
		}
		/// <summary>Gets the last credit note number issued.</summary>
		public int NumberOfLastCreditNote
		{
			get
			{
				return numberOfLastCreditNote;
			}
			
		}
		/// <summary>Gets the last debit note number issued.</summary>
		public int NumberOfLastDebitNote
		{
			get
			{
				return numberOfLastDebitNote;
			}
			
		}
		/// <summary>Gets the last non fiscal document number issued.</summary>
		public int NumberOfLastNonFiscal
		{
			get
			{
				return numberOfLastNonFiscal;
			}
			
		}
		/// <summary>Gets the total of debits with free tax rates.</summary>
		public double FreeTaxDebit
		{
			get
			{
				return freeTaxDebit;
			}
			
		}
		/// <summary>Gets the total of debits made with the general tax rate. </summary>
		public double GeneralRateDebit
		{
			get
			{
				return generalRateDebit;
			}
			
		}
		/// <summary>Gets the total amount of debits made with the general tax rate. </summary>
		public double GeneralRateTaxDebit
		{
			get
			{
				return generalRateTaxDebit;
			}
			
		}
		/// <summary>Gets the total of debits made with the reduced tax rate. </summary>
		public double ReducedRateDebit
		{
			get
			{
				return reducedRateDebit;
			}
			
		}
		/// <summary>Gets the total amount of debits made with the reduced tax rate. </summary>
		public double ReducedRateTaxDebit
		{
			get
			{
				return reducedRateTaxDebit;
			}
			
		}
		/// <summary>Gets the total of debits made with the additional tax rate. </summary>
		public double AdditionalRateDebit
		{
			get
			{
				return additionalRateDebit;
			}
			
		}
		/// <summary>Gets the total amount of debits made with the additional tax rate. </summary>
		public double AdditionalRateTaxDebit
		{
			get
			{
				return additionalRateTaxDebit;
			}
			
		}
		/// <summary>Gets the total onPercibido of sales made with percibido tax rate.</summary>
		public double PercibidoRateSales
		{
			get
			{
				return percibidoRateSales;
			}
			
		}
		/// <summary>Gets the total onPercibido of debits made with percibido tax rate.</summary>
		public double PercibidoRateDebit
		{
			get
			{
				return percibidoRateDebit;
			}
			
		}
		/// <summary>Gets the total onPercibido of devolutions made with percibido tax rate.</summary>
		public double PercibidoRateDevolution
		{
			get
			{
				return percibidoRateDevolution;
			}
			
		}
		/// <summary>Gets the total Base of sales made with IGTF tax rate.</summary>
		public double IgtfRateSales
		{
			get
			{
				return igtfRateSales;
			}
			
		}
		/// <summary>Gets the total TaxBase of sales made with IGTF tax rate.</summary>
		public double IgtfRateTaxSales
		{
			get
			{
				return igtfRateTaxSales;
			}
			
		}
		/// <summary>Gets the total Base of debits made with IGTF tax rate.</summary>
		public double IgtfRateDebit
		{
			get
			{
				return igtfRateDebit;
			}
			
		}
		/// <summary>Gets the total TaxBase of debits made with IGTF tax rate.</summary>
		public double IgtfRateTaxDebit
		{
			get
			{
				return igtfRateTaxDebit;
			}
			
		}
		/// <summary>Gets the total Base of devolutions made with IGTF tax rate.</summary>
		public double IgtfRateDevolution
		{
			get
			{
				return igtfRateDevolution;
			}
			
		}
		/// <summary>Gets the total TaxBase of devolutions made with IGTF tax rate.</summary>
		public double IgtfRateTaxDevolution
		{
			get
			{
				return igtfRateTaxDevolution;
			}
			
		}
		/// <summary>
		/// Every field keeps its default (zero, or DateTime.MinValue for dates) in three cases:
		/// when the reply is null, when the reply's layout has no slot for the field, or when
		/// parsing stops at a caught exception partway through.
		/// </summary>
		private int numberOfLastZReport;
		private System.DateTime zReportDate;
		private int numberOfLastInvoice;
		private System.DateTime lastInvoiceDate;
		private double freeSalesTax;
		private double generalRate1Sale;
		private double generalRate1Tax;
		private double reducedRate2Sale;
		private double reducedRate2Tax;
		private double additionalRate3Sal;
		private double additionalRate3Tax;
		private double freeTaxDebit;
		private double generalRateDebit;
		private double generalRateTaxDebit;
		private double reducedRateDebit;
		private double reducedRateTaxDebit;
		private double additionalRateDebit;
		private double additionalRateTaxDebit;
		private double freeTaxDevolution;
		private double generalRateDevolution;
		private double generalRateTaxDevolution;
		private double reducedRateDevolution;
		private double reducedRateTaxDevolution;
		private double additionalRateDevolution;
		private double additionalRateTaxDevolution;
		private int numberOfLastCreditNote;
		private int numberOfLastDebitNote;
		private int numberOfLastNonFiscal;
		private double percibidoRateSales;
		private double percibidoRateDebit;
		private double percibidoRateDevolution;
		private double igtfRateSales;
		private double igtfRateTaxSales;
		private double igtfRateDebit;
		private double igtfRateTaxDebit;
		private double igtfRateDevolution;
		private double igtfRateTaxDevolution;
		
		/// <summary>
		/// Parses the newline-separated reply of the report command. The number of lines picks the
		/// layout. Replies of 21 and 22 lines carry no debit totals. A 34-line reply adds debit and
		/// percibido totals, and a 40-line reply adds the IGTF totals after those. Any other count
		/// is read with the old 30-field layout. A null reply leaves every field at its default.
		/// </summary>
		internal ReportData(System.String trama)
		{
			if (trama != null)
			{
				// Only ArgumentOutOfRangeException is caught. That covers a date or time line
				// shorter than expected, and a date DateTime rejects, such as month 13 or day 32.
				// Fields assigned before the throw keep their parsed values and the rest stay
				// zero. Other exceptions, such as FormatException from Int32.Parse, reach the
				// caller.
				try
				{
					System.String[] splitData = trama.Split(new char[]{'\n'});
					// Layouts are told apart only by exact line count. A reply whose count is none
					// of 21, 34, 40 or 22 is read with the old-model layout.
					if (splitData.Length == 21)
					{
						// TL for 2013
						numberOfLastZReport = System.Int32.Parse(splitData[0]);
						// Dates arrive as yymmdd and get 2000 added to the year, so only years
						// 2000 to 2099 can be expressed. Example: "230517" gives 17 May 2023.
						int year = System.Int32.Parse(splitData[1].Substring(0, 2)) + 2000;
						int month = System.Int32.Parse(splitData[1].Substring(2, 2));
						int day = System.Int32.Parse(splitData[1].Substring(4, 2));
						
						// An all-zero date parses as year 2000, month 0, day 0, and DateTime would
						// throw for month 0. It is replaced by 1 January of year 1, the same value
						// a field holds when nothing was parsed.
						if ((month == 0) && (day == 0) && (year == 2000))
						{
							month = 1;
							day = 1;
							year = 1;
						}
						// The 21-line layout has no Z report time, so this date stays at midnight.
						zReportDate = new System.DateTime(year, month, day);
						numberOfLastInvoice = System.Int32.Parse(splitData[2]);
						
						year = System.Int32.Parse(splitData[3].Substring(0, 2)) + 2000;
						month = System.Int32.Parse(splitData[3].Substring(2, 2));
						day = System.Int32.Parse(splitData[3].Substring(4, 2));
						
						// Time arrives as hhmm and seconds are always zero. Example: "1435" gives
						// 14:35.
						int hour = System.Int32.Parse(splitData[4].Substring(0, 2));
						int minute = System.Int32.Parse(splitData[4].Substring(2, 2));
						// Hour and minute are not cleared for the invoice date. A zeroed invoice
						// date can therefore still carry the reported time on 1 January of year 1.
						if ((month == 0) && (day == 0) && (year == 2000))
						{
							month = 1;
							day = 1;
							year = 1;
						}
						lastInvoiceDate = new System.DateTime(year, month, day, hour, minute, 0);
						freeSalesTax = Utilities.ToDouble(splitData[5]);
						generalRate1Sale = Utilities.ToDouble(splitData[6]);
						generalRate1Tax = Utilities.ToDouble(splitData[7]);
						reducedRate2Sale = Utilities.ToDouble(splitData[8]);
						reducedRate2Tax = Utilities.ToDouble(splitData[9]);
						additionalRate3Sal = Utilities.ToDouble(splitData[10]);
						additionalRate3Tax = Utilities.ToDouble(splitData[11]);
						freeTaxDevolution = Utilities.ToDouble(splitData[12]);
						generalRateDevolution = Utilities.ToDouble(splitData[13]);
						generalRateTaxDevolution = Utilities.ToDouble(splitData[14]);
						reducedRateDevolution = Utilities.ToDouble(splitData[15]);
						reducedRateTaxDevolution = Utilities.ToDouble(splitData[16]);
						additionalRateDevolution = Utilities.ToDouble(splitData[17]);
						additionalRateTaxDevolution = Utilities.ToDouble(splitData[18]);
						// The 21-line layout has no debit note, non-fiscal, debit, percibido or
						// IGTF values, so those fields stay zero.
						numberOfLastCreditNote = System.Int32.Parse(splitData[19]);
					}
					else if (splitData.Length == 34)
					{
						// TL for sales and debits or no IGTF
						numberOfLastZReport = System.Int32.Parse(splitData[0]);
						int year = System.Int32.Parse(splitData[1].Substring(0, 2)) + 2000;
						int month = System.Int32.Parse(splitData[1].Substring(2, 2));
						int day = System.Int32.Parse(splitData[1].Substring(4, 2));
						int hour = System.Int32.Parse(splitData[2].Substring(0, 2));
						int minute = System.Int32.Parse(splitData[2].Substring(2, 2));
						
						// Hour and minute are cleared as well, so an all-zero Z report date equals
						// DateTime.MinValue exactly, whatever time the printer sent.
						if ((month == 0) && (day == 0) && (year == 2000))
						{
							month = 1;
							day = 1;
							year = 1;
							hour = 0;
							minute = 0;
						}
						zReportDate = new System.DateTime(year, month, day, hour, minute, 0);
						numberOfLastInvoice = System.Int32.Parse(splitData[3]);
						
						year = System.Int32.Parse(splitData[4].Substring(0, 2)) + 2000;
						month = System.Int32.Parse(splitData[4].Substring(2, 2));
						day = System.Int32.Parse(splitData[4].Substring(4, 2));
						
						hour = System.Int32.Parse(splitData[5].Substring(0, 2));
						minute = System.Int32.Parse(splitData[5].Substring(2, 2));
						
						if ((month == 0) && (day == 0) && (year == 2000))
						{
							month = 1;
							day = 1;
							year = 1;
						}
						lastInvoiceDate = new System.DateTime(year, month, day, hour, minute, 0);
						numberOfLastDebitNote = System.Int32.Parse(splitData[6]);
						numberOfLastCreditNote = System.Int32.Parse(splitData[7]);
						numberOfLastNonFiscal = System.Int32.Parse(splitData[8]);
						freeSalesTax = Utilities.ToDouble(splitData[9]);
						generalRate1Sale = Utilities.ToDouble(splitData[10]);
						generalRate1Tax = Utilities.ToDouble(splitData[11]);
						reducedRate2Sale = Utilities.ToDouble(splitData[12]);
						reducedRate2Tax = Utilities.ToDouble(splitData[13]);
						additionalRate3Sal = Utilities.ToDouble(splitData[14]);
						additionalRate3Tax = Utilities.ToDouble(splitData[15]);
						freeTaxDebit = Utilities.ToDouble(splitData[16]);
						generalRateDebit = Utilities.ToDouble(splitData[17]);
						generalRateTaxDebit = Utilities.ToDouble(splitData[18]);
						reducedRateDebit = Utilities.ToDouble(splitData[19]);
						reducedRateTaxDebit = Utilities.ToDouble(splitData[20]);
						additionalRateDebit = Utilities.ToDouble(splitData[21]);
						additionalRateTaxDebit = Utilities.ToDouble(splitData[22]);
						freeTaxDevolution = Utilities.ToDouble(splitData[23]);
						generalRateDevolution = Utilities.ToDouble(splitData[24]);
						generalRateTaxDevolution = Utilities.ToDouble(splitData[25]);
						reducedRateDevolution = Utilities.ToDouble(splitData[26]);
						reducedRateTaxDevolution = Utilities.ToDouble(splitData[27]);
						additionalRateDevolution = Utilities.ToDouble(splitData[28]);
						additionalRateTaxDevolution = Utilities.ToDouble(splitData[29]);
						// Percibido totals exist only in the 34- and 40-line layouts.
						percibidoRateSales = Utilities.ToDouble(splitData[30]);
						percibidoRateDebit = Utilities.ToDouble(splitData[31]);
						percibidoRateDevolution = Utilities.ToDouble(splitData[32]);
					}
					else if (splitData.Length == 40)
					{
						// TL for sales and debits and IGTF
						numberOfLastZReport = System.Int32.Parse(splitData[0]);
						int year = System.Int32.Parse(splitData[1].Substring(0, 2)) + 2000;
						int month = System.Int32.Parse(splitData[1].Substring(2, 2));
						int day = System.Int32.Parse(splitData[1].Substring(4, 2));
						int hour = System.Int32.Parse(splitData[2].Substring(0, 2));
						int minute = System.Int32.Parse(splitData[2].Substring(2, 2));
						
						if ((month == 0) && (day == 0) && (year == 2000))
						{
							month = 1;
							day = 1;
							year = 1;
							hour = 0;
							minute = 0;
						}
						zReportDate = new System.DateTime(year, month, day, hour, minute, 0);
						numberOfLastInvoice = System.Int32.Parse(splitData[3]);
						
						year = System.Int32.Parse(splitData[4].Substring(0, 2)) + 2000;
						month = System.Int32.Parse(splitData[4].Substring(2, 2));
						day = System.Int32.Parse(splitData[4].Substring(4, 2));
						
						hour = System.Int32.Parse(splitData[5].Substring(0, 2));
						minute = System.Int32.Parse(splitData[5].Substring(2, 2));
						
						if ((month == 0) && (day == 0) && (year == 2000))
						{
							month = day = year = 1;
						}
						lastInvoiceDate = new System.DateTime(year, month, day, hour, minute, 0);
						numberOfLastDebitNote = System.Int32.Parse(splitData[6]);
						numberOfLastCreditNote = System.Int32.Parse(splitData[7]);
						numberOfLastNonFiscal = System.Int32.Parse(splitData[8]);
						freeSalesTax = Utilities.ToDouble(splitData[9]);
						generalRate1Sale = Utilities.ToDouble(splitData[10]);
						generalRate1Tax = Utilities.ToDouble(splitData[11]);
						reducedRate2Sale = Utilities.ToDouble(splitData[12]);
						reducedRate2Tax = Utilities.ToDouble(splitData[13]);
						additionalRate3Sal = Utilities.ToDouble(splitData[14]);
						additionalRate3Tax = Utilities.ToDouble(splitData[15]);
						freeTaxDebit = Utilities.ToDouble(splitData[16]);
						generalRateDebit = Utilities.ToDouble(splitData[17]);
						generalRateTaxDebit = Utilities.ToDouble(splitData[18]);
						reducedRateDebit = Utilities.ToDouble(splitData[19]);
						reducedRateTaxDebit = Utilities.ToDouble(splitData[20]);
						additionalRateDebit = Utilities.ToDouble(splitData[21]);
						additionalRateTaxDebit = Utilities.ToDouble(splitData[22]);
						freeTaxDevolution = Utilities.ToDouble(splitData[23]);
						generalRateDevolution = Utilities.ToDouble(splitData[24]);
						generalRateTaxDevolution = Utilities.ToDouble(splitData[25]);
						reducedRateDevolution = Utilities.ToDouble(splitData[26]);
						reducedRateTaxDevolution = Utilities.ToDouble(splitData[27]);
						additionalRateDevolution = Utilities.ToDouble(splitData[28]);
						additionalRateTaxDevolution = Utilities.ToDouble(splitData[29]);
						percibidoRateSales = Utilities.ToDouble(splitData[30]);
						percibidoRateDebit = Utilities.ToDouble(splitData[31]);
						percibidoRateDevolution = Utilities.ToDouble(splitData[32]);
						igtfRateSales = Utilities.ToDouble(splitData[33]);
						igtfRateTaxSales = Utilities.ToDouble(splitData[34]);
						igtfRateDebit = Utilities.ToDouble(splitData[35]);
						igtfRateTaxDebit = Utilities.ToDouble(splitData[36]);
						igtfRateDevolution = Utilities.ToDouble(splitData[37]);
						igtfRateTaxDevolution = Utilities.ToDouble(splitData[38]);
					}
					else if (splitData.Length == 22)
					{
						// TA for 2013
						numberOfLastZReport = System.Int32.Parse(splitData[0]);
						int year = System.Int32.Parse(splitData[1].Substring(0, 2)) + 2000;
						int month = System.Int32.Parse(splitData[1].Substring(2, 2));
						int day = System.Int32.Parse(splitData[1].Substring(4, 2));
						int hour = System.Int32.Parse(splitData[2].Substring(0, 2));
						int minute = System.Int32.Parse(splitData[2].Substring(2, 2));
						
						if ((month == 0) && (day == 0) && (year == 2000))
						{
							month = day = year = 1;
							hour = 0;
							minute = 0;
						}
						zReportDate = new System.DateTime(year, month, day, hour, minute, 0);
						numberOfLastInvoice = System.Int32.Parse(splitData[3]);
						
						year = System.Int32.Parse(splitData[4].Substring(0, 2)) + 2000;
						month = System.Int32.Parse(splitData[4].Substring(2, 2));
						day = System.Int32.Parse(splitData[4].Substring(4, 2));
						
						hour = System.Int32.Parse(splitData[5].Substring(0, 2));
						minute = System.Int32.Parse(splitData[5].Substring(2, 2));
						
						if ((month == 0) && (day == 0) && (year == 2000))
						{
							month = 1;
							day = 1;
							year = 1;
						}
						lastInvoiceDate = new System.DateTime(year, month, day, hour, minute, 0);
						freeSalesTax = Utilities.ToDouble(splitData[6]);
						generalRate1Sale = Utilities.ToDouble(splitData[7]);
						generalRate1Tax = Utilities.ToDouble(splitData[8]);
						reducedRate2Sale = Utilities.ToDouble(splitData[9]);
						reducedRate2Tax = Utilities.ToDouble(splitData[10]);
						additionalRate3Sal = Utilities.ToDouble(splitData[11]);
						additionalRate3Tax = Utilities.ToDouble(splitData[12]);
						freeTaxDevolution = Utilities.ToDouble(splitData[13]);
						generalRateDevolution = Utilities.ToDouble(splitData[14]);
						generalRateTaxDevolution = Utilities.ToDouble(splitData[15]);
						reducedRateDevolution = Utilities.ToDouble(splitData[16]);
						reducedRateTaxDevolution = Utilities.ToDouble(splitData[17]);
						additionalRateDevolution = Utilities.ToDouble(splitData[18]);
						additionalRateTaxDevolution = Utilities.ToDouble(splitData[19]);
						numberOfLastCreditNote = System.Int32.Parse(splitData[20]);
					}
					else
					{
						// TL old model
						numberOfLastZReport = System.Int32.Parse(splitData[0]);
						int year = System.Int32.Parse(splitData[1].Substring(0, 2)) + 2000;
						int month = System.Int32.Parse(splitData[1].Substring(2, 2));
						int day = System.Int32.Parse(splitData[1].Substring(4, 2));
						int hour = System.Int32.Parse(splitData[2].Substring(0, 2));
						int minute = System.Int32.Parse(splitData[2].Substring(2, 2));
						
						if ((month == 0) && (day == 0) && (year == 2000))
						{
							month = day = year = 1;
							hour = 0;
							minute = 0;
						}
						zReportDate = new System.DateTime(year, month, day, hour, minute, 0);
						numberOfLastInvoice = System.Int32.Parse(splitData[3]);
						
						year = System.Int32.Parse(splitData[4].Substring(0, 2)) + 2000;
						month = System.Int32.Parse(splitData[4].Substring(2, 2));
						day = System.Int32.Parse(splitData[4].Substring(4, 2));
						
						hour = System.Int32.Parse(splitData[5].Substring(0, 2));
						minute = System.Int32.Parse(splitData[5].Substring(2, 2));
						
						if ((month == 0) && (day == 0) && (year == 2000))
						{
							month = day = year = 1;
						}
						lastInvoiceDate = new System.DateTime(year, month, day, hour, minute, 0);
						numberOfLastDebitNote = System.Int32.Parse(splitData[6]);
						numberOfLastCreditNote = System.Int32.Parse(splitData[7]);
						numberOfLastNonFiscal = System.Int32.Parse(splitData[8]);
						freeSalesTax = Utilities.ToDouble(splitData[9]);
						generalRate1Sale = Utilities.ToDouble(splitData[10]);
						generalRate1Tax = Utilities.ToDouble(splitData[11]);
						reducedRate2Sale = Utilities.ToDouble(splitData[12]);
						reducedRate2Tax = Utilities.ToDouble(splitData[13]);
						additionalRate3Sal = Utilities.ToDouble(splitData[14]);
						additionalRate3Tax = Utilities.ToDouble(splitData[15]);
						freeTaxDebit = Utilities.ToDouble(splitData[16]);
						generalRateDebit = Utilities.ToDouble(splitData[17]);
						generalRateTaxDebit = Utilities.ToDouble(splitData[18]);
						reducedRateDebit = Utilities.ToDouble(splitData[19]);
						reducedRateTaxDebit = Utilities.ToDouble(splitData[20]);
						additionalRateDebit = Utilities.ToDouble(splitData[21]);
						additionalRateTaxDebit = Utilities.ToDouble(splitData[22]);
						freeTaxDevolution = Utilities.ToDouble(splitData[23]);
						generalRateDevolution = Utilities.ToDouble(splitData[24]);
						generalRateTaxDevolution = Utilities.ToDouble(splitData[25]);
						reducedRateDevolution = Utilities.ToDouble(splitData[26]);
						reducedRateTaxDevolution = Utilities.ToDouble(splitData[27]);
						additionalRateDevolution = Utilities.ToDouble(splitData[28]);
						// This layout has no percibido or IGTF totals, so they stay zero.
						additionalRateTaxDevolution = Utilities.ToDouble(splitData[29]);
					}
				}
				catch (System.ArgumentOutOfRangeException)
				{
				}
			}
		}
	}
}
