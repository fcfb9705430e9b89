/*
 * Decodes a reply about the document in progress into subtotals, amount due, payment count and
 * document type. A reply of exactly 69 characters is read at fixed offsets, and one longer than 69
 * is split into lines. A shorter or null reply leaves all values at 0. The fixed-width branch has
 * no exception handling, so a malformed field there throws out of the constructor.
 */
using System;
namespace EllaDex.IF.PA
{
	/// <summary>
	/// Summary description for S2_PrinterData.
	/// </summary>
	public class S2PrinterData
	{
		private double subTotalBases;
		private double subTotalTax;
		private double subTotalISC;
		private int quantityArticles;
		private double amountPayable;
		private int numberPaymentsMade;
		private int documentType;
		/// <summary>
		/// Subtotal base imponible
		/// </summary>
		public double SubTotalBases{
			get { return subTotalBases; }
		}
		/// <summary>
		/// Subtotal impuesto.
		/// </summary>
		public double SubTotalTax{
			get{ return subTotalTax; }
		}
		/// <summary>
		/// Subtotal ISC.
		/// </summary>
		public double SubTotalISC{
			get{ return subTotalISC; }
		}
		/// <summary>
		/// Cantidad de artículos vendidos.
		/// </summary>
		public int QuantityArticles{
			get{ return quantityArticles; }
		}
		/// <summary>
		/// Monto a pagar.
		/// </summary>
		public double AmountPayable{
			get{ return amountPayable; }
		}
		/// <summary>
		/// Cantidad de pagos realizados.
		/// </summary>
		public int NumberPaymentsMade{
			get{ return numberPaymentsMade; }
		}
		/// <summary>
		/// Tipo de Documento Actual.
		/// </summary>
		public int DocumentType{
			get{ return documentType; }
		}

		private void setSubTotalBases(double subTotalBases){
			this.subTotalBases = subTotalBases;
		}
		private void setSubTotalTax(double subTotalTax){
			this.subTotalTax = subTotalTax;
		}
		private void setSubTotalISC(double subTotalISC){
			this.subTotalISC = subTotalISC;
		}
		private void setAmountPayable(double amountPayable){
			this.amountPayable = amountPayable;
		}
		private void setNumberPaymentsMade(int numberPaymentsMade){
			this.numberPaymentsMade = numberPaymentsMade;
		}
		private void setQuantityArticles(int value){
			this.quantityArticles = value;
		}
		private void setDocumentType(int pDocumentType){
			this.documentType = pDocumentType;
		}

		internal S2PrinterData(string trama){
			if(trama != null && trama.Length == 69){
				//variable para cargar los valores.
				double value = double.Parse(trama.Substring(3, 11));
				// The whole part is the 11 characters at 3 to 13 and the cents are the two at 14
				// and 15, applied with the whole part's sign; "00000001234" with "50" gives
				// 1234.5.
				if(value < 0){
					value -= ((double.Parse(trama.Substring(14,2))) / 100);
				}else{
					value += ((double.Parse(trama.Substring(14, 2))) / 100);
				}
				this.setSubTotalBases(value);

				// Character 16 is skipped, and the tax starts at 17 with its cents at 28 and 29.
				// Characters 30 to 50 are not read, so SubTotalISC and QuantityArticles stay 0 in
				// this layout.
				value = double.Parse(trama.Substring(17, 11));
				if(value < 0){
					value -= ((double.Parse(trama.Substring(28,2))) / 100);
				}else{
					value += ((double.Parse(trama.Substring(28, 2))) / 100);
				}
				this.setSubTotalTax(value);

				value = double.Parse(trama.Substring(51, 11));
				if(value < 0){
					value -= ((double.Parse(trama.Substring(62,2))) / 100);
				}else{
					value += ((double.Parse(trama.Substring(62, 2))) / 100);
				}
				this.setAmountPayable(value);

				// The payment count is the four digits at 64 to 67, and the document type is the
				// single digit at 68, the last character.
				this.setNumberPaymentsMade(int.Parse(trama.Substring(64, 4)));

				this.setDocumentType(int.Parse(trama.Substring(68, 1)));
			}else if(trama != null && trama.Length > 69){
				//Digitales
				try{
					string[] data= trama.Split('\n');

					// A reply with too few lines keeps the values it holds; bad numbers still
					// throw.
					if(data.Length > 1){
						this.setSubTotalBases(Utilities.ToDouble(data[0].Substring(2)));
						this.setSubTotalTax(Utilities.ToDouble(data[1]));
						this.setSubTotalISC(Utilities.ToDouble(data[2]));
						this.setQuantityArticles(int.Parse(data[3]));
						this.setAmountPayable(Utilities.ToDouble(data[4]));
						this.setNumberPaymentsMade(int.Parse(data[5]));
						this.setDocumentType(int.Parse(data[6]));
					}
				}catch(ArgumentOutOfRangeException){}
				catch(IndexOutOfRangeException){}
			}
		}
	}
}
