using System;

namespace EllaDex.IF.PA
{
    /// <summary>
	/// This class holds the S4 status report information
	/// </summary>
	public class S4PrinterData
	{
        #region Properties
        private double[] accumulatedMountsAllMeansOfPayment;
        public double[] AccumulatedMountsAllMeansOfPayment { get { return accumulatedMountsAllMeansOfPayment; } }
        #endregion

        private void setAccumulatedMountsAllMeansOfPayment(double[] pAccumulatedMountsAllMeansOfPayment)
        {
            accumulatedMountsAllMeansOfPayment = pAccumulatedMountsAllMeansOfPayment;
        }

        internal S4PrinterData(string trama)
        {
            if (trama != null)
            {
                if (trama.Length > 0)
                {
                    try
                    {
                        // Example: "PP100\n200\n" splits into "PP100", "200" and "", so size is 2
                        // and the two amounts come from "100" and "200".
                        string[] words = trama.Split('\n');

                        if (words.Length > 1)
                        {
                            int size = words.Length - 1; //Se agregó -1 por el caracter de final "\n"
                            // The field is assigned before any line is parsed. If a first line
                            // shorter than two characters makes Substring throw, the caught
                            // exception leaves an array of zeros rather than null.
                            accumulatedMountsAllMeansOfPayment = new double[size];

                            int i = 0;
                            double valor = 0;

                            foreach (string word in words)
                            {
                                if (i < size) //Se agregó el "if" para quitar el último caracter "\n"
                                {
                                    if (i == 0)
                                    {
                                        // Only the first line carries the two-character prefix;
                                        // later lines are converted whole.
                                        valor = Utilities.ToDouble(word.Substring(2));
                                    }
                                    else
                                    {
                                        valor = Utilities.ToDouble(word);
                                    }

                                    accumulatedMountsAllMeansOfPayment[i] = valor;
                                    i++;
                                }
                            }

                            setAccumulatedMountsAllMeansOfPayment(accumulatedMountsAllMeansOfPayment);
                        }

                    }
                    catch (ArgumentOutOfRangeException)
                    {
                    }
                }
            }
            else if (trama != null)
            {
                if (trama.Length >= 16 * 10 + 2)
                {
                    accumulatedMountsAllMeansOfPayment = new double[16];

                    int i = 0, ini = 2, fin = 10;

                    double valor = 0;

                    while (i < 16)
                    {
                        valor = double.Parse(trama.Substring(ini, 8));
                        if (valor < 0)
                            valor = valor - double.Parse(trama.Substring(fin, 2)) / 100;
                        else
                            valor = valor + double.Parse(trama.Substring(fin, 2)) / 100;

                        accumulatedMountsAllMeansOfPayment[i] = valor;

                        ini = 2 + fin;
                        fin = ini + 8;

                        i++;
                    }
                    setAccumulatedMountsAllMeansOfPayment(accumulatedMountsAllMeansOfPayment);
                }
            } 
        }

    }
}
