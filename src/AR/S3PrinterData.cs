/*
 * Decodes a newline-separated reply holding ten tax slots, each a one-digit type followed by an
 * amount, plus an eleventh field of two-digit flags. The constructor fills fields 0 to 9 through
 * the private setters, then cuts field 10 into flags. A reply that ends early keeps the slots
 * already read, leaves later ones at zero, and leaves the flag array null.
 */
using System;
namespace EllaDex.IF.AR
{
	public class S3PrinterData
	{
		/// <summary>
		/// Each typeTaxN holds the single digit in front of taxN's amount in the same field. Both
		/// stay 0 when that field is never reached.
		/// </summary>
		private int typeTax1;

		private double tax1;

		private int typeTax2;

		private double tax2;

		private int typeTax3;

		private double tax3;

		private int typeTax4;

		private double tax4;

		private int typeTax5;

		private double tax5;

		private int typeTax6;

		private double tax6;

		private int typeTax7;

		private double tax7;

		private int typeTax8;

		private double tax8;

		private int typeTax9;

		private double tax9;

		private int typeTax10;

		private double tax10;

		/// <summary>
		/// Holds one entry per two-character chunk of field 10, and stays null until that field is
		/// reached.
		/// </summary>
		private int[] systemFlags;

		public int TypeTax1
		{
			get
			{
				return this.typeTax1;
			}
		}

		public double Tax1
		{
			get
			{
				return this.tax1;
			}
		}

		public int TypeTax2
		{
			get
			{
				return this.typeTax2;
			}
		}

		public double Tax2
		{
			get
			{
				return this.tax2;
			}
		}

		public int TypeTax3
		{
			get
			{
				return this.typeTax3;
			}
		}

		public double Tax3
		{
			get
			{
				return this.tax3;
			}
		}

		public int TypeTax4
		{
			get
			{
				return this.typeTax4;
			}
		}

		public double Tax4
		{
			get
			{
				return this.tax4;
			}
		}

		public int TypeTax5
		{
			get
			{
				return this.typeTax5;
			}
		}

		public double Tax5
		{
			get
			{
				return this.tax5;
			}
		}

		public int TypeTax6
		{
			get
			{
				return this.typeTax6;
			}
		}

		public double Tax6
		{
			get
			{
				return this.tax6;
			}
		}

		public int TypeTax7
		{
			get
			{
				return this.typeTax7;
			}
		}

		public double Tax7
		{
			get
			{
				return this.tax7;
			}
		}

		public int TypeTax8
		{
			get
			{
				return this.typeTax8;
			}
		}

		public double Tax8
		{
			get
			{
				return this.tax8;
			}
		}

		public int TypeTax9
		{
			get
			{
				return this.typeTax9;
			}
		}

		public double Tax9
		{
			get
			{
				return this.tax9;
			}
		}

		public int TypeTax10
		{
			get
			{
				return this.typeTax10;
			}
		}

		public double Tax10
		{
			get
			{
				return this.tax10;
			}
		}

		/// <summary>
		/// Returns the stored array itself, not a copy, so a caller that writes into it changes
		/// this object's flags.
		/// </summary>
		public int[] AllSystemFlags
		{
			get
			{
				return this.systemFlags;
			}
		}

		/// <summary>
		/// These private setters are called only by the constructor, so the tax values cannot
		/// change afterwards.
		/// </summary>
		private void setTypeTax1(int typeTax1)
		{
			this.typeTax1 = typeTax1;
		}

		private void setTax1(double tax1)
		{
			this.tax1 = tax1;
		}

		private void setTypeTax2(int typeTax2)
		{
			this.typeTax2 = typeTax2;
		}

		private void setTax2(double tax2)
		{
			this.tax2 = tax2;
		}

		private void setTypeTax3(int typeTax3)
		{
			this.typeTax3 = typeTax3;
		}

		private void setTax3(double tax3)
		{
			this.tax3 = tax3;
		}

		private void setTypeTax4(int typeTax4)
		{
			this.typeTax4 = typeTax4;
		}

		private void setTax4(double tax4)
		{
			this.tax4 = tax4;
		}

		private void setTypeTax5(int typeTax5)
		{
			this.typeTax5 = typeTax5;
		}

		private void setTax5(double tax5)
		{
			this.tax5 = tax5;
		}

		private void setTypeTax6(int typeTax6)
		{
			this.typeTax6 = typeTax6;
		}

		private void setTax6(double tax6)
		{
			this.tax6 = tax6;
		}

		private void setTypeTax7(int typeTax7)
		{
			this.typeTax7 = typeTax7;
		}

		private void setTax7(double tax7)
		{
			this.tax7 = tax7;
		}

		private void setTypeTax8(int typeTax8)
		{
			this.typeTax8 = typeTax8;
		}

		private void setTax8(double tax8)
		{
			this.tax8 = tax8;
		}

		private void setTypeTax9(int typeTax9)
		{
			this.typeTax9 = typeTax9;
		}

		private void setTax9(double tax9)
		{
			this.tax9 = tax9;
		}

		private void setTypeTax10(int typeTax10)
		{
			this.typeTax10 = typeTax10;
		}

		private void setTax10(double tax10)
		{
			this.tax10 = tax10;
		}

		private void setSystemFlags(int[] pSystemFlags)
		{
			this.systemFlags = pSystemFlags;
		}

		internal S3PrinterData(string trama)
		{
			if (trama != null && trama.Length > 0)
			{
				try
				{
					string[] array = trama.Split(new char[]
					{
						'\n'
					});
					// The check requires only two fields, but indexes 0 through 10 are read. Fewer
					// than eleven fields stops at the first missing one.
					if (array.Length > 1)
					{
						// Field 0 carries two leading characters before its data, so the type
						// digit sits at index 2 and the amount starts at index 3. A field shorter
						// than three characters throws ArgumentOutOfRangeException, which is
						// swallowed with nothing set.
						this.setTypeTax1(int.Parse(array[0].Substring(2, 1)));
						this.setTax1(Utilities.ToDouble(array[0].Substring(3)));
						this.setTypeTax2(int.Parse(array[1].Substring(0, 1)));
						this.setTax2(Utilities.ToDouble(array[1].Substring(1)));
						this.setTypeTax3(int.Parse(array[2].Substring(0, 1)));
						this.setTax3(Utilities.ToDouble(array[2].Substring(1)));
						this.setTypeTax4(int.Parse(array[3].Substring(0, 1)));
						this.setTax4(Utilities.ToDouble(array[3].Substring(1)));
						this.setTypeTax5(int.Parse(array[4].Substring(0, 1)));
						this.setTax5(Utilities.ToDouble(array[4].Substring(1)));
						this.setTypeTax6(int.Parse(array[5].Substring(0, 1)));
						this.setTax6(Utilities.ToDouble(array[5].Substring(1)));
						this.setTypeTax7(int.Parse(array[6].Substring(0, 1)));
						this.setTax7(Utilities.ToDouble(array[6].Substring(1)));
						this.setTypeTax8(int.Parse(array[7].Substring(0, 1)));
						this.setTax8(Utilities.ToDouble(array[7].Substring(1)));
						this.setTypeTax9(int.Parse(array[8].Substring(0, 1)));
						this.setTax9(Utilities.ToDouble(array[8].Substring(1)));
						this.setTypeTax10(int.Parse(array[9].Substring(0, 1)));
						this.setTax10(Utilities.ToDouble(array[9].Substring(1)));
						// Integer division drops an odd trailing character: a five-character field
						// gives two flags, and an empty field gives an empty array.
						int count = array[10].Length / 2;
						this.systemFlags = new int[count];
						int position = 0;
						for (int i = 0; i < count; i++)
						{
							// Each chunk is parsed on its own, so "0110" yields flags 1 and 10. A
							// non-digit chunk throws a FormatException out of the constructor.
							this.systemFlags[i] = int.Parse(array[10].Substring(position, 2));
							position += 2;
						}
						this.setSystemFlags(this.systemFlags);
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
