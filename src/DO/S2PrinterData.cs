/*
 * Holds the values parsed from a newline-separated status reply: subtotals of bases and tax, an
 * unconverted text line, an article count, the amount payable, a payment count and a document
 * type. Branevio builds it for the S2, S2E and S21 to S25 replies, all read with this one layout,
 * and only the internal constructor sets the fields.
 */
namespace EllaDex.IF.DO
{
	using System;
	
	public class S2PrinterData
	{ 
		private double subTotalBases;
		private double subTotalTax;
		private string dataDummy;
		private double amountPayable;
		private int numberPaymentsMade;
		private int typeDocument;
		private int quantityArticles;

		public double SubTotalBases
		{
			get
			{
				return subTotalBases;
			}	
		}

		public double SubTotalTax
		{
			get
			{
				return subTotalTax;
			}	
		}

		public string DataDummy
		{
			get
			{
				return dataDummy;
			}	
		}

		public double AmountPayable
		{
			get
			{
				return amountPayable;
			}	
		}

		public int NumberPaymentsMade
		{
			get
			{
				return numberPaymentsMade;
			}	
		}

		public int TypeDocument
		{
			get
			{
				return typeDocument;
			}	
		}

		public int QuantityArticles
		{
			get
			{
				return quantityArticles;
			}	
		}

		private void setQuantityArticles(int value)
		{
			quantityArticles = value;
		}

		private void setSubTotalBases(double subTotalBases)
		{
			this.subTotalBases = subTotalBases;
		}

		private void setSubTotalTax(double subTotalTax)
		{
			this.subTotalTax = subTotalTax;
		}
		
		private void setDataDummy(string dataDummy)
		{
			this.dataDummy = dataDummy;
		}

		private void setAmountPayable(double amountPayable)
		{
			this.amountPayable = amountPayable;
		}
		
		private void setNumberPaymentsMade(int numberPaymentsMade)
		{
			this.numberPaymentsMade = numberPaymentsMade;
		}
		
		private void setTypeDocument(int type)
		{
			typeDocument = type;
		}

		/// <summary>
		/// A reply with lines 0 and 1 but fewer than seven lines stops at the first missing line,
		/// and the later values keep their defaults.
		/// </summary>
		internal S2PrinterData(String trama)
		{

			if(trama != null && trama.Length > 0)
			{
                try
                {
                    char[] delimiter = new char[] {'\n'};
                    String[] words = trama.Split(delimiter);
                    // Only two lines are required; reading indexes 2 to 6 relies on the
                    // IndexOutOfRangeException catch when the reply is shorter.
                    if(words.Length > 1)
                    {
                        setSubTotalBases(Utilities.ToDouble(words[0].Substring(2)));
                        setSubTotalTax(Utilities.ToDouble(words[1]));
                        setDataDummy(words[2]);
                        // A FormatException from int.Parse is not among the caught types and
                        // reaches the caller.
                        setQuantityArticles(int.Parse(words[3]));
                        setAmountPayable(Utilities.ToDouble(words[4]));
                        setNumberPaymentsMade(int.Parse(words[5]));
                        setTypeDocument(int.Parse(words[6]));
                    }
                }
                catch (ArgumentOutOfRangeException)
                {

                }
                catch (IndexOutOfRangeException)
                {

                }
			}
		}
	}
}
