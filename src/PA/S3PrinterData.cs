using System;

namespace EllaDex.IF.PA
{
	/// <summary>
	/// Summary description for S3_PrinterData.
	/// </summary>
	public class S3PrinterData
	{
		private int typeTax1;
		private double tax1;
		private int typeTax2;
		private double tax2;
		private int typeTax3;
		private double tax3;
		private int[] systemFlags;
		public int TypeTax1{
			get{ return typeTax1; }
		}
		public double Tax1{
			get{ return tax1; }
		}
		public int TypeTax2{
			get{ return typeTax2; }
		}
		public double Tax2{
			get{ return tax2; }
		}
		public int TypeTax3{
			get{ return typeTax3; }
		}
		public double Tax3{
			get{ return tax3; }
		}
		private void setSystemFlags(int[] pSystemFlags){
			this.systemFlags = pSystemFlags;
		}

		/// <summary>
		/// Banderas de sistema.
		/// </summary>
		public int[] AllSystemFlags{
			get{ return systemFlags; }
		}

		private void setTypeTax1(int typeTax1){
			this.typeTax1 = typeTax1;
		}

		private void setTax1(double tax1){
			this.tax1 = tax1;
		}

		private void setTypeTax2(int typeTax2){
			this.typeTax2 = typeTax2;
		}

		private void setTax2(double tax2){
			this.tax2 = tax2;
		}

		private void setTypeTax3(int typeTax3){
			this.typeTax3 = typeTax3;
		}

		private void setTax3(double tax3){
			this.tax3 = tax3;
		}
		internal S3PrinterData(string trama){
			if(trama != null){
				if(trama.Length > 0){
					try{
						// Short or missing fields are caught, but non-numeric fields throw out of
						// the constructor.
						string[] data= trama.Split('\n');

						if(data.Length > 1){
							this.setTypeTax1(int.Parse(data[0].Substring(2, 1)));
							this.setTax1(Utilities.ToDouble(data[0].Substring(3)));

							this.setTypeTax2(int.Parse(data[1].Substring(0, 1)));
							this.setTax2(Utilities.ToDouble(data[1].Substring(1)));

							this.setTypeTax3(int.Parse(data[2].Substring(0, 1)));
							this.setTax3(Utilities.ToDouble(data[2].Substring(1)));

							// Pairs are taken from the start and an odd trailing character is
							// ignored. A seven-character line yields three flags from positions 0,
							// 2 and 4, and an empty line yields an empty array.
							int acum = data[3].Length / 2;
							systemFlags = new int[acum];
							int aux = 0;
							for(int i = 0; i < acum; i++){
								systemFlags[i] = int.Parse(data[3].Substring(aux, 2));
								aux+=2;
							}
							this.setSystemFlags(systemFlags);
						}
					}catch(ArgumentOutOfRangeException){}
					catch(IndexOutOfRangeException){}
				}
			}
		}
	}
}
