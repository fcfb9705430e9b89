/*
 * Converts a newline-separated reply into an array of amounts, one for each segment except the
 * last, and returns it through a getter. The first segment has two leading characters dropped
 * before conversion, and the rest are converted whole.
 */
using System;

namespace EllaDex.IF.CW
{
    public class S4PrinterData
    {
        private double[] accumulatedMountsAllMeansOfPayment;

        #region Getter
        public double[] AccumulatedMountsAllMeansOfPayment
        {
            get { return accumulatedMountsAllMeansOfPayment; }
        }
#endregion


#region Setter
        private void setAccumulatedMountsAllMeansOfPayment(double[] pAccumulatedMountsAllMeansOfPayment)
        {
            this.accumulatedMountsAllMeansOfPayment = pAccumulatedMountsAllMeansOfPayment;
        }
#endregion


        internal S4PrinterData(string trama)
        {
            if ((trama != null) && (trama.Length > 0))
            {
                try
                {
                    string[] temp = trama.Split('\n');

                    if (temp.Length > 1)
                    {
                        // Leaving out the last segment drops the text after the final '\n'. For
                        // example, "##10.50\n20\n" splits into three segments, and the array holds
                        // two amounts.
                        int total = temp.Length - 1;
                        // The field receives the array before the loop runs. If the first segment
                        // is shorter than two characters and throws, the property still returns an
                        // array of zeros of this length.
                        accumulatedMountsAllMeansOfPayment = new Double[total];
                        int _counter = 0;
                        double amount = 0;

                        for (; _counter < total; _counter++)
                        {                            
                            string t = temp[_counter];

                            if (_counter == 0)
                            {
                                amount = Utilities.ToDouble(t.Substring(2));
                            }
                            else
                            {
                                amount = Utilities.ToDouble(t);
                            }

                            accumulatedMountsAllMeansOfPayment[_counter] = amount;
                        }

                        setAccumulatedMountsAllMeansOfPayment(accumulatedMountsAllMeansOfPayment);
                    }
                }
                catch (ArgumentOutOfRangeException)
                {

                }
            }            
        }
    }
}
