/*
 * Turns a newline-separated status reply into read-only values: a cashier number, four subtotals,
 * transaction, document, audit and closure counters, two text fields and the printer clock. Only
 * the internal constructor fills the fields, through private setters, so an instance does not
 * change after it is built. A null or empty reply, or one with fewer than 16 lines, leaves every
 * field at its default.
 */
namespace EllaDex.IF.DO
{
	using System;
	
	public class S1PrinterData
	{
		private int cashierNumber;
		private double subTotalSalesFinalClient;
		private double subTotalSalesFiscalCredit;
		private double subTotalCreditNoteFinalClient;
		private double subTotalCreditNoteFiscalCredit;
		private int lastNumberFiscalTransaction;
		private int quantityTransactionToday;
		private int lastNumberNonFiscalDocument;
		private int quantityNonFiscalDocuments;
		private int auditReportsCounter;
		private int dailyClosureCounter;
		private string rnc;
		private string registeredMachineNumber;
		private System.DateTime currentPrinterDateTime;
		
		public int CashierNumber
		{
			get
			{
				return cashierNumber;
			}	
		}
		public int LastNonFiscalDocNumber
		{
			get
			{
				return lastNumberNonFiscalDocument;
			}	
		}
		
		public int QuantityNonFiscalDocuments
		{
			get
			{
				return quantityNonFiscalDocuments;
			}	
		}

		public int DailyClosureCounter
		{
			get
			{
				return dailyClosureCounter;
			}	
		}
		
		public int AuditReportsCounter
		{
			get
			{
				return auditReportsCounter;
			}	
		}
		
		public string RNC
		{
			get
			{
				return rnc;
			}	
		}
		
		public string RegisteredMachineNumber
		{
			get
			{
				return registeredMachineNumber;
			}	
		}
		
		public System.DateTime CurrentPrinterDateTime
		{
			get
			{
				return currentPrinterDateTime;
			}	
		}
		
		public double SubTotalSalesFinalClient
		{
			get
			{
				return subTotalSalesFinalClient;
			}	
		}
		
		public double SubTotalSalesFiscalCredit
		{
			get
			{
				return subTotalSalesFiscalCredit;
			}	
		}
		
		public double SubTotalCreditNoteFinalClient
		{
			get
			{
				return subTotalCreditNoteFinalClient;
			}	
		}
		
		public double SubTotalCreditNoteFiscalCredit
		{
			get
			{
				return subTotalCreditNoteFiscalCredit;
			}	
		}
		
		public int LastFiscalTransactionNumber
		{
			get
			{
				return lastNumberFiscalTransaction;
			}	
		}
		
		public int QuantityTransactionToday
		{
			get
			{
				return quantityTransactionToday;
			}	
		}

		private void setQuantityTransactionToday(int value)
		{
			quantityTransactionToday = value;
		}
		
		private void setLastNumberFiscalTransaction(int value)
		{
			lastNumberFiscalTransaction = value;
		}
		
		private void setSubTotalCreditNoteFiscalCredit(double value)
		{
			subTotalCreditNoteFiscalCredit = value;
		}
		
		private void setSubTotalCreditNoteFinalClient(double value)
		{
			subTotalCreditNoteFinalClient = value;
		}		
		
		private void setSubTotalSalesFiscalCredit(double value)
		{
			subTotalSalesFiscalCredit = value;
		}		

		private void setSubTotalSalesFinalClient(double value)
		{
			subTotalSalesFinalClient = value;
		}		
		
		private void setCashierNumber(int cashierNumber)
		{
			this.cashierNumber = cashierNumber;
		}
		
		private void setLastNumberNonFiscalDocument(int lastNumberNonFiscalDocuments)
		{
			lastNumberNonFiscalDocument = lastNumberNonFiscalDocuments;
		}
		
		private void setQuantityNonFiscalDocuments(int quantityNonFiscalDocuments)
		{
			this.quantityNonFiscalDocuments = quantityNonFiscalDocuments;
		}
		
		private void setDailyClosureCounter(int dailyClosureCounter)
		{
			this.dailyClosureCounter = dailyClosureCounter;
		}
		
		private void setAuditReportsCounter(int auditReportsCounter)
		{
			this.auditReportsCounter = auditReportsCounter;
		}
		
		private void setRNC(string RNC)
		{
			rnc = RNC;
		}
		
		private void setRegisteredMachineNumber(string registeredMachineNumber)
		{
			this.registeredMachineNumber = registeredMachineNumber;
		}
		
		private void setCurrentPrinterDateTime(DateTime currentPrinterDateTime)
		{
			this.currentPrinterDateTime = currentPrinterDateTime;
		}
		
		internal S1PrinterData(String trama)
		{

			if(trama != null && trama.Length > 0)
			{
                // Only ArgumentOutOfRangeException is caught; a FormatException from int.Parse on
                // a non-numeric line leaves the constructor and reaches the caller.
                try
                {
                    char[] delimiter = new char[] {'\n'};
                    String[] words = trama.Split(delimiter);
                    // At least 16 lines must be present before any field is set; fields are then
                    // filled in line order, so a failure partway through keeps the values already
                    // set.
                    if(words.Length >= 16)
                        {
                            setCashierNumber(int.Parse(words[0].Substring(2)));
                            setSubTotalSalesFinalClient(Utilities.ToDouble(words[1]));
                            setSubTotalSalesFiscalCredit(Utilities.ToDouble(words[2]));
                            setSubTotalCreditNoteFinalClient(Utilities.ToDouble(words[3]));
                            setSubTotalCreditNoteFiscalCredit(Utilities.ToDouble(words[4]));
                            setLastNumberFiscalTransaction(int.Parse(words[5]));
                            setQuantityTransactionToday(int.Parse(words[6]));
                            setLastNumberNonFiscalDocument(int.Parse(words[7]));
                            setQuantityNonFiscalDocuments(int.Parse(words[8]));
                            setAuditReportsCounter(int.Parse(words[9]));
                            setDailyClosureCounter(int.Parse(words[10]));
                            setRNC(words[11]);
                            setRegisteredMachineNumber(words[12]);
                            String hh = words[13].Substring(0,2);
                            String mm = words[13].Substring(2,2);
                            String ss = words[13].Substring(4,2);
                            String dd = words[14].Substring(0,2);
                            String mn = words[14].Substring(2,2);
                            String yy = words[14].Substring(4,2);
                            // An impossible value, such as month 13, or a time or date line
                            // shorter than six characters, throws ArgumentOutOfRangeException; the
                            // catch swallows it and CurrentPrinterDateTime keeps its default.
                            System.DateTime date = new System.DateTime( int.Parse(yy) + 2000, int.Parse(mn), int.Parse(dd), int.Parse(hh), int.Parse(mm), int.Parse(ss));
                            setCurrentPrinterDateTime(date);
                        }
                }
                catch (ArgumentOutOfRangeException)
                {

                }
			}
		}
	
	}
}
