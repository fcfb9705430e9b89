/*
 * Turns a newline-separated reply into an array of accumulated amounts, one per field. The class
 * also carries a table of payment-means labels whose index 0 is an empty string.
 */
using System;
namespace EllaDex.IF.AR
{
	public class S4PrinterData
	{
		private double[] accumulatedMountsAllMeansOfPayment;

		private string[] mediosPagoDescriptores = new string[]
		{
			"",
			"CARTA CRED DOCUM",
			"CARTA CRED SIMPL",
			"CHEQUE",
			"CHEQUE CANCELAT",
			"CREDITO DOCUM",
			"CUENTA CORRIENTE",
			"DEPOSITO",
			"EFECTIVO",
			"ENDOSO DE CHEQUE",
			"FACTURA DE CRED",
			"GARANTIAS BANCAR",
			"GIROS",
			"LETRAS DE CAMBIO",
			"MP COMERCIO EXT.",
			"O.P. DOCUMENTARIA",
			"O. P. SIMPLE",
			"CONTRA REEMBOLSO",
			"REMESA DOCUM",
			"REMESA SIMPLE",
			"TJTA. DE CREDITO",
			"TJTA DE DEBITO",
			"TICKET",
			"TRANSF BANCARIA",
			"TRANSF NO BANC",
			"OTROS MEDIOS"
		};

		/// <summary>
		/// The public setter lets callers replace the whole label table, and nothing in this class
		/// reads it.
		/// </summary>
		public string[] MediosPagoDescriptores
		{
			get
			{
				return this.mediosPagoDescriptores;
			}
			set
			{
				this.mediosPagoDescriptores = value;
			}
		}

		public double[] AccumulatedMountsAllMeansOfPayment
		{
			get
			{
				return this.accumulatedMountsAllMeansOfPayment;
			}
		}

		private void setAccumulatedMountsAllMeansOfPayment(double[] pAccumulatedMountsAllMeansOfPayment)
		{
			this.accumulatedMountsAllMeansOfPayment = pAccumulatedMountsAllMeansOfPayment;
		}

		internal S4PrinterData(string trama)
		{
			if (trama != null && trama.Length > 0)
			{
				try
				{
					string[] array = trama.Split(new char[]
					{
						'\n'
					});
					if (array.Length > 1)
					{
						// The last field is skipped: "ab10\n20\n" splits into three fields and
						// gives two amounts, from "10" and "20".
						int count = array.Length - 1;
						// The array is allocated before the loop. A first field shorter than two
						// characters throws an ArgumentOutOfRangeException, which is swallowed and
						// leaves an all-zero array.
						this.accumulatedMountsAllMeansOfPayment = new double[count];
						int i = 0;
						double amount = 0.0;
						for (; i < count; i++)
						{
							string value = array[i];
							if (i == 0)
							{
								amount = Utilities.ToDouble(value.Substring(2));
							}
							else
							{
								amount = Utilities.ToDouble(value);
							}
							this.accumulatedMountsAllMeansOfPayment[i] = amount;
						}
						this.setAccumulatedMountsAllMeansOfPayment(this.accumulatedMountsAllMeansOfPayment);
					}
				}
				catch (ArgumentOutOfRangeException)
				{
				}
			}
		}
	}
}
