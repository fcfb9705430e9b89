using System;
using EllaDex.IF;

namespace EllaDex.IF.VE
{
    /// <summary>
    /// Maneja los datos relativos al status de acumualdos de la impresora.
    /// </summary>
    public class S4PrinterData
    {
        /// <summary>
        /// 
	    /// variable y metodos relacionados con los Acumulados de Todos los medios de Pago
	    /// </summary>
        private double[] accumulatedMountsAllMeansOfPayment;
        public double[] AccumulatedMountsAllMeansOfPayment
        {
            get { return accumulatedMountsAllMeansOfPayment; }
        }
        private void setAccumulatedMountsAllMeansOfPayment(double[] pAccumulatedMountsAllMeansOfPayment)
        {
            this.accumulatedMountsAllMeansOfPayment = pAccumulatedMountsAllMeansOfPayment;
        }

        //de esta manera el "constructor" de la clase es sdvisible en todo el ensamblado, pero solo en el ensamblado
        // no esta visible en otro dll o programa
        internal S4PrinterData(string trama)
        {
            // A null or empty reply leaves AccumulatedMountsAllMeansOfPayment null, so callers
            // must check for null before indexing.
            if (trama != null && trama.Length > 0)
            {
                string[] tramaArr;
                try
                {
                    tramaArr = trama.Split('\n');
                    if (tramaArr.Length > 1)
                    {
                        // The last split segment is never read, so a reply of "S4x\n12.5\n3\n"
                        // gives two amounts, and one with no newline gives none and leaves the
                        // array null.
                        int arrMedPagoSize = tramaArr.Length - 1;
                        accumulatedMountsAllMeansOfPayment = new double[arrMedPagoSize];
                        for (int i = 0; i < arrMedPagoSize; i++)
                        {
                            string s = tramaArr[i];

                            double montoAcum = 0;
                            if (i == 0)
                            {
                                // The first two characters of the first line are skipped before
                                // parsing, so "S4100.00" yields 100.00; a first line shorter than
                                // two characters throws ArgumentOutOfRangeException and leaves the
                                // array partly filled.
                                montoAcum = Utilities.ToDouble(s.Substring(2));
                            }
                            else
                            {
                                montoAcum = Utilities.ToDouble(s);
                            }
                            accumulatedMountsAllMeansOfPayment[i] = montoAcum;
                        }
                        setAccumulatedMountsAllMeansOfPayment(accumulatedMountsAllMeansOfPayment);
                    }
                }
                catch (ArgumentOutOfRangeException ex)
                {

                }
            }
        }// fin del constructor

    }
}
