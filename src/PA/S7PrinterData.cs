/*
 * Stores the text carried by the S7 reply, read-only through MICR.
 */
using System;

namespace EllaDex.IF.PA
{
    public class S7PrinterData
    {
        #region Properties
        private string micr;

        public string MICR { get { return micr; } }
        #endregion

        #region private set methods
        private void setMICR(string MICR)
        {
            this.micr = MICR;
        }
        #endregion

        internal S7PrinterData(string trama)
        {
            if (trama != null)
            {
                // The reply must be exactly 40 characters. The two leading characters are dropped
                // and the remaining 38 are kept; otherwise MICR stays null.
                if (trama.Length == 40)
                {
                    setMICR(trama.Substring(2, 38));
                }
            } 
        }
    }
}
