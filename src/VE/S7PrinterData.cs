/*
 * Parses the "S7" reply, keeping only the first line without its first two characters as the MICR
 * value.
 */
using System;
using EllaDex.IF;

namespace EllaDex.IF.VE
{
    public class S7PrinterData
    {
        private string micr;

        public string MICR
        {
            get { return micr; }
        }
        private void setMICR(string MICR)
        {
            this.micr = MICR;
        }

        internal S7PrinterData(string trama)
        {
            string[] tramaArr;

            if (trama != null && trama.Length > 0)
            {
                try
                {
                    tramaArr = trama.Split('\n');
                    // Split always returns at least one element, so this test passes for any
                    // non-empty text.
                    if (tramaArr.Length >= 1)
                    {
                        // A first line shorter than two characters raises
                        // ArgumentOutOfRangeException. It is caught, and MICR stays null.
                        setMICR(tramaArr[0].Substring(2));
                    }
                }
                catch (ArgumentOutOfRangeException ex)
                {
                }

            }

        }// fin del constructor
    }
}
