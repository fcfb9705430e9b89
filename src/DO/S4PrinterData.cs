/*
 * Turns every line of a newline-separated reply except the last into one accumulated amount per
 * means of payment, kept in reply order.
 */
namespace EllaDex.IF.DO
{
	using System;
	
	public class S4PrinterData
	{ 
		private double[] accumulatedMountsAllMeansOfPayment;
		public double[] AccumulatedMountsAllMeansOfPayment
		{
			get
			{
				return accumulatedMountsAllMeansOfPayment;
			}	
		}
		
		private void setAccumulatedMountsAllMeansOfPayment(double[] pAccumulatedMountsAllMeansOfPayment)
		{
			accumulatedMountsAllMeansOfPayment = pAccumulatedMountsAllMeansOfPayment;
		}

		internal S4PrinterData(String trama)
		{

			if(trama != null && trama.Length > 0)
			{
                try
                {
                    char[] delimiter = new char[] {'\n'};
                    String[] words = trama.Split(delimiter);
                    if(words.Length > 1)
                    {
                        // The last element after Split is left out, so lines A, B and C give two
                        // amounts, from A and B; a reply without a newline yields one element and
                        // leaves the array null.
                        int nOfResults = words.Length-1;
                        double[] amounts = new double[nOfResults];
                        int i = 0;
                        double tempVal=0;
                        for(; i < nOfResults; i++ )
                        {
                            String word = words[i];
                            if( i==0 )
                            {
                                // Only the first line carries two leading characters, which are
                                // skipped; if it is shorter than two characters, the catch leaves
                                // the array null.
                                tempVal = Utilities.ToDouble(word.Substring(2));
                            }
                            else
                            {
                                tempVal = Utilities.ToDouble(word);
                            }
                            amounts[i] = tempVal;
                        }
                        setAccumulatedMountsAllMeansOfPayment(amounts);
                    }
                }
                catch (ArgumentOutOfRangeException)
                {

                }
			}
		}
	}
}
