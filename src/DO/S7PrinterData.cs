using System;

namespace EllaDex.IF.DO
{
    /// <summary>
    /// Este objeto representa el estatus 7 de la impresora fiscal. Contiene datos correspondientes a la lectura
    /// del MICR de cheque.
    /// </summary>
    public class S7PrinterData
    {
        #region Properties
        private String micr;
        
        public String MICR
        {
            get
            {
                return micr;
            }
        }

        private void setMICR(String MICR)
        {
            micr = MICR;
        }


        #endregion
        #region Constructor
        /// <summary>
        /// Only the first line of the reply is used. A null or empty reply leaves MICR null.
        /// </summary>
        internal S7PrinterData(string trama)
        {
            if (trama != null && trama.Length > 0)
            {
                try
                {
                    String[] separado = trama.Split('\n');

                    if (separado.Length >= 1)
                    {
                        // Drops the first two characters of the first line, so "ab123" gives
                        // "123". A line of exactly two characters gives an empty string. A shorter
                        // line throws, is caught, and MICR stays null.
                        setMICR(separado[0].Substring(2));
                    }
                }
                catch (ArgumentOutOfRangeException e)
                {  }
            }
        }

        #endregion
    }
}
