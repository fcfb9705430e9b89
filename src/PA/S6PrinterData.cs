/*
 * Reads the S6 reply into three one-character strings, each taken from a fixed position and
 * exposed read-only.
 */
using System;

namespace EllaDex.IF.PA
{
    public class S6PrinterData
    {
        #region Properties
        private string bit_Facturacion;
        private string bit_Slip;
        private string bit_Validacion;

        public string Bit_Facturacion { get { return bit_Facturacion; } }
        public string Bit_Slip { get { return bit_Slip; } }
        public string Bit_Validacion { get { return bit_Validacion; } }
        #endregion

        #region private set methods
        private void setBit_Facturacion(string Bit_Facturacion)
        {
            this.bit_Facturacion = Bit_Facturacion;
        }

        private void setBit_Slip(string Bit_Slip)
        {
            this.bit_Slip = Bit_Slip;
        }

        private void setBit_Validacion(string Bit_Validacion)
        {
            this.bit_Validacion = Bit_Validacion;
        }
        #endregion

        /// <summary>
        /// Only a reply of exactly five characters is read. The first two characters are skipped,
        /// so "XY101" gives "1", "0" and "1" in order. Any other length, or null, leaves all three
        /// null.
        /// </summary>
        internal S6PrinterData(string trama)
        {
            if (trama != null)
            {
                if (trama.Length == 5)
                {
                    setBit_Facturacion(trama.Substring(2, 1));
                    setBit_Slip(trama.Substring(3, 1));
                    setBit_Validacion(trama.Substring(4, 1));
                }
            } 
        }
    }
}
