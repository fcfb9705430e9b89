/*
 * Splits a newline-separated printer status frame into three read-only strings, which are set only
 * by the internal constructor through private setters. The first segment loses its first two
 * characters, the second is kept whole, and the third is optional.
 */
using System;

namespace EllaDex.IF.DO
{
    public class S6PrinterData
    {
        #region Properties

        private String bit_Facturacion;
        private String bit_Slip;
        private String bit_Validacion;

        public String Bit_Facturacion
        {
            get
            {
                return bit_Facturacion;
            }
        }

        public String Bit_Slip
        {
            get
            {
                return bit_Slip;
            }
        }

        public String Bit_Validacion
        {
            get
            {
                return bit_Validacion;
            }
        }
        private void setBit_Facturacion(String Bit_Facturacion)
        {
            bit_Facturacion = Bit_Facturacion;
        }

        private void setBit_Slip(String Bit_Slip)
        {
            bit_Slip = Bit_Slip;
        }

        private void setBit_Validacion(String Bit_Validacion)
        {
            bit_Validacion = Bit_Validacion;
        }

        #endregion
        #region Constructor

        internal S6PrinterData(string trama)
        {
            // A null or empty frame leaves every property null.
            if (trama != null && trama.Length > 0)
            {
                String[] separado = trama.Split('\n');
                
                if (separado.Length > 1)
                {
                    try
                    {
                        // If the first segment has fewer than two characters, Substring throws,
                        // and the empty catch leaves all three properties null. For example,
                        // "ab1\n0\n1" yields "1", "0" and "1".
                        setBit_Facturacion(separado[0].Substring(2));
                        setBit_Slip(separado[1]);
                        // With exactly two segments, Bit_Validacion stays null.
                        setBit_Validacion(separado.Length > 2 ? separado[2] : null);
                    }
                    catch (ArgumentOutOfRangeException e)
                    { }
                }
            }

        }

        #endregion
                
   }
}
