using System;
namespace EllaDex.IF.VE
{
	/// <summary>Contains summarized information about the payment receipt. This information 
	/// includes partial totals, taxable base, tax amounts, discounts, 
	/// surcharges, etc. The way of gathering this information is through a 
	/// JScript object "S2PrinterData" that is the representation of a Fiscal Printers 
	/// command.
	/// </summary>
	public class S2PrinterData
	{
		
		/// <summary>Gets the partial subtotal of a fiscal open payment receipt.</summary>
		public double SubTotalBases
		{
			get
			{
				return subTotalBases;
			}
			
		}
		/// <summary>Gets the total tax amount of a fiscal open document according 
		/// to the tax base.
		/// </summary>
		public double SubTotalTax
		{
			get
			{
				return subTotalTax;
			}
			
		}
		/// <summary>Gets the dummy data of a fiscal open payment receipt. The dummy data 
		/// indicates the document extra information such as a surcharge or 
		/// percibidoDesc.
		/// </summary>
		public double DataDummy
		{
			get
			{
				return dataDummy;
			}
			
		}
		/// <summary>Gets the total amount to be charged for a fiscal open payment receipt.</summary>
		public double AmountPayable
		{
			get
			{
				return amountPayable;
			}
			
		}
		/// <summary>Gets the number of used payment methods in the current open payment receipt.</summary>
		public int NumberPaymentsMade
		{
			get
			{
				return numberPaymentsMade;
			}
			
		}
		/// <summary>Gets the total quantity of articles sold in the current payment receipt.</summary> <returns> Articles for sale.</returns>
		public long QuantityArticles
		{
			// Set only from replies longer than 69 characters; otherwise it stays 0. TypeDocument
			// follows the same rule.
			get
			{
				return quantityArticles;
			}
			
		}
		/// <summary>Gets the document type (invoice, credit note or debit note).</summary>
		public int TypeDocument
		{
			get
			{
				return typeDocument;
			}
			
		}

		/// <summary>
		/// Set only from replies of 69 characters or fewer; otherwise it stays 0.
		/// </summary>
		public int Condition
		{
			get
			{
				return condition;
			}

		}

		private double subTotalBases;
		private double subTotalTax;
		private double dataDummy;
		private double amountPayable;
		private int numberPaymentsMade;
		private int typeDocument;
		private long quantityArticles;
		private int condition;

		
		private void  setQuantityArticles(long value)
		{
			quantityArticles = value;
		}
		private void  setTypeDocument(int type)
		{
			typeDocument = type;
		}

		private void setCondition(int condition){
			this.condition = condition;
		}

		private void  setSubTotalBases(double subTotalBases)
		{
			this.subTotalBases = subTotalBases;
		}
		private void  setSubTotalTax(double subTotalTax)
		{
			this.subTotalTax = subTotalTax;
		}
		private void  setDataDummy(double dataDummy)
		{
			this.dataDummy = dataDummy;
		}
		private void  setAmountPayable(double amountPayable)
		{
			this.amountPayable = amountPayable;
		}
		private void  setNumberPaymentsMade(int numberPaymentsMade)
		{
			this.numberPaymentsMade = numberPaymentsMade;
		}

		internal S2PrinterData(System.String trama)
		{
			if (trama != null)
			{
				if (trama.Length > 69)
				{
					try
					{
						System.String[] splitData = trama.Split(new char[]{'\n'});
						if (splitData.Length > 1)
						{
							setSubTotalBases(Utilities.ToDouble(splitData[0].Substring(2).Trim()));
							setSubTotalTax(Utilities.ToDouble(splitData[1].Trim()));
							setDataDummy(Utilities.ToDouble(splitData[2].Trim()));
							setQuantityArticles(System.Int64.Parse(splitData[3]));
							setAmountPayable(Utilities.ToDouble(splitData[4].Trim()));
							setNumberPaymentsMade(System.Int32.Parse(splitData[5]));
							setTypeDocument(System.Int32.Parse(splitData[6]));
						}
					}
					catch (System.ArgumentOutOfRangeException )
					{
					}
					catch (System.IndexOutOfRangeException)
					{
					}
				}
				else
				{
					try
					{
						System.String[] splitData = trama.Split(new char[]{'\n'});
						if (splitData.Length > 1)
						{
							// Unlike the long layout, these lines are passed on without trimming.
							setSubTotalBases(Utilities.ToDouble(splitData[0].Substring(2)));
							setSubTotalTax(Utilities.ToDouble(splitData[1]));
							setDataDummy(Utilities.ToDouble(splitData[2]));
							setAmountPayable(Utilities.ToDouble(splitData[3]));
							setNumberPaymentsMade(System.Int32.Parse(splitData[4]));
							setCondition(System.Int32.Parse(splitData[5]));

						}
					}
					catch (System.ArgumentOutOfRangeException )
					{
					}
					catch (System.IndexOutOfRangeException)
					{
					}
				}
			}
		}
	}
}
