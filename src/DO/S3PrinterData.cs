namespace EllaDex.IF.DO
{
	using System;
	
	/// <summary>
	/// Read-only view of the S3 reply: five tax type/rate pairs and 64 system flags.
	/// </summary>
	public class S3PrinterData
	{ 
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
		private int[] systemFlags;

		public int TypeTax1
		{
			get
			{
				return typeTax1;
			}	
		}

		public double Tax1
		{
			get
			{
				return tax1;
			}	
		}

		public int TypeTax2
		{
			get
			{
				return typeTax2;
			}	
		}

		public double Tax2
		{
			get
			{
				return tax2;
			}	
		}

		public int TypeTax3
		{
			get
			{
				return typeTax3;
			}	
		}

		public double Tax3
		{
			get
			{
				return tax3;
			}	
		}

		public int TypeTax4
		{
			get
			{
				return typeTax4;
			}	
		}

		public double Tax4
		{
			get
			{
				return tax4;
			}	
		}

		public int TypeTax5
		{
			get
			{
				return typeTax5;
			}	
		}

		public double Tax5
		{
			get
			{
				return tax5;
			}	
		}

		public int[] AllSystemFlags
		{
			get
			{
				return systemFlags;
			}	
		}
		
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

		private void setTax4(double tax4)
		{
			this.tax4 = tax4;
		}

		private void setTypeTax4(int typeTax4)
		{
			this.typeTax4 = typeTax4;
		}

		private void setTax5(double tax5)
		{
			this.tax5 = tax5;
		}

		private void setSystemFlags0to63(int[] pSystemFlags)
		{
			systemFlags = pSystemFlags;
		}

		private void setTypeTax5(int typeTax5)
		{
			this.typeTax5 = typeTax5;
		}

		/// <summary>
		/// Each tax line starts with a one-digit type followed by the rate; the first line also has
		/// two leading characters before its type digit.
		/// </summary>
		internal S3PrinterData(String trama)
		{

			if(trama != null && trama.Length > 0)
			{
                try
                {
                    char[] delimiter = new char[] {'\n'};
                    String[] words = trama.Split(delimiter);
                    if(words.Length > 1)
                    {
                        // For "xx118.00" the type is 1 and the rate text is "18.00".
                        setTypeTax1(int.Parse(words[0].Substring(2,1)));
                        setTax1(Utilities.ToDouble(words[0].Substring(3)));
                        setTypeTax2(int.Parse(words[1].Substring(0,1)));
                        setTax2(Utilities.ToDouble(words[1].Substring(1)));
                        setTypeTax3(int.Parse(words[2].Substring(0,1)));
                        setTax3(Utilities.ToDouble(words[2].Substring(1)));
                        setTypeTax4(int.Parse(words[3].Substring(0,1)));
                        setTax4(Utilities.ToDouble(words[3].Substring(1)));
                        setTypeTax5(int.Parse(words[4].Substring(0,1)));
                        setTax5(Utilities.ToDouble(words[4].Substring(1)));
                        // Line 5 must hold 128 characters, two per flag; a shorter line throws
                        // ArgumentOutOfRangeException partway through, which is caught, so the
                        // flag array read so far stays partly filled with zeros.
                        int nOfFlags = 64;
                        systemFlags = new int[nOfFlags];
                        int it = 0;
                        for( int f=0; f<nOfFlags; f++ )
                        {
                            systemFlags[f] = int.Parse(words[5].Substring(it,2));
                            it += 2;
                        }
                        setSystemFlags0to63(systemFlags);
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
