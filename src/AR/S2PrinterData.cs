using System;
namespace EllaDex.IF.AR
{
	public class S2PrinterData
	{
		public double ExemptSalesSubTotal
		{
			get;
			private set;
		}

		public double NotImposedSalesSubTotal
		{
			get;
			private set;
		}

		public double ImposedSalesSubTotal
		{
			get;
			private set;
		}

		public double TaxesSubTotal
		{
			get;
			private set;
		}

		public double OtherTaxesSubTotal
		{
			get;
			private set;
		}

		public int ItemsQuantity
		{
			get;
			private set;
		}

		public double PayableAmmount
		{
			get;
			private set;
		}

		public int PaymentsQuantity
		{
			get;
			private set;
		}

		public int DocumentType
		{
			get;
			private set;
		}

		/// <summary>
		/// Parses the subtotal reply by position. A short or missing field is swallowed; a
		/// non-numeric field still propagates to the caller.
		/// </summary>
		internal S2PrinterData(string trama)
		{
			if (trama != null && trama.Length > 1)
			{
				try
				{
					string[] array = trama.Split(new char[]
					{
						'\n'
					});
					// Only two fields are required, yet eight are read. A shorter reply stops at the
					// first missing field.
					if (array.Length > 1)
					{
						int num = 0;
						// The first field carries a three-character prefix ahead of the exempt
						// subtotal.
						ExemptSalesSubTotal = Utilities.ToDouble(array[num].Substring(3));
						num++;
						NotImposedSalesSubTotal = Utilities.ToDouble(array[num]);
						num++;
						ImposedSalesSubTotal = Utilities.ToDouble(array[num]);
						num++;
						TaxesSubTotal = Utilities.ToDouble(array[num]);
						num++;
						OtherTaxesSubTotal = Utilities.ToDouble(array[num]);
						num++;
						ItemsQuantity = int.Parse(array[num]);
						num++;
						PayableAmmount = Utilities.ToDouble(array[num]);
						num++;
						// PaymentsQuantity is never assigned here and so stays 0.
						DocumentType = int.Parse(array[num]);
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
