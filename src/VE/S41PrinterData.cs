/*
 * Parses a newline-separated printer reply into two read-only values; the internal constructor
 * alone sets them, so an instance never changes afterwards.
 */
using System;

namespace EllaDex.IF.VE
{
    #region S41 Printer Data (Printer)

    public class S41PrinterData
    {
        #region Private members

        private double accumulatedMountsIgtfMeansOfPayment;
        private double igtfRateTax;

        #endregion

        #region Properties

        public double AccumulatedMountsIgtfMeansOfPayment
        {
            get { return accumulatedMountsIgtfMeansOfPayment; }
        }

        public double IgtfRateTax
        {
            get { return igtfRateTax; }
        }

        #endregion

        #region Constructor
       
        /// <summary>
        /// Null, empty or single-field input leaves both values at zero.
        /// </summary>
        internal S41PrinterData(string trama)
        {
            if (trama != null && trama.Length > 0)
            {
                // An ArgumentOutOfRangeException here is swallowed, keeping any value already
                // assigned.
                try
                {
                    string[] datas = trama.Split('\n');

                    // Fields past the second are ignored: "x\ny\nz" splits into three, only two
                    // are read.
                    if (datas.Length > 1)
                    {
                        accumulatedMountsIgtfMeansOfPayment = Utilities.ToDouble(datas[0]);
                        igtfRateTax = Utilities.ToDouble(datas[1]);
                    }
                }
                catch (System.ArgumentOutOfRangeException ex) { }
            }
        }

        #endregion
    }

    #endregion
}
