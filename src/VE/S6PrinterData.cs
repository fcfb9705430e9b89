using System;
using EllaDex.IF;

namespace EllaDex.IF.VE
{
    /// <summary>
    /// This Class has the information to the status in the S6 for general
    /// </summary>
    public class S6PrinterData
    {
        private string bit_Facturacion;
        public string Bit_Facturacion
        {
            get { return bit_Facturacion; }
        }
        //metodos
        private void setBit_Facturacion(string Bit_Facturacion)
        {
            this.bit_Facturacion = Bit_Facturacion;
        }

        private string bit_Slip;
        public string Bit_Slip
        {
            get { return bit_Slip; }
        }
        //metodos
        private void setBit_Slip(string Bit_Slip)
        {
            this.bit_Slip = Bit_Slip;
        }

        private string bit_Validacion;
        public string Bit_Validacion
        {
            get { return bit_Validacion; }
        }
        //metodos
        private void setBit_Validacion(string Bit_Validacion)
        {
            this.bit_Validacion = Bit_Validacion;
        }

        internal S6PrinterData(string trama)
        {
            string[] tramaArr;
            if (trama != null && trama.Length > 0)
            {
                // Trama de respuesta
                tramaArr = trama.Split('\n');
                // Two lines pass this check but index 2 is still read; a two-line reply leaves the
                // third bit null.
                if (tramaArr.Length > 1)
                {
                    try
                    {
                        // The first two characters of line 0 are dropped; a line shorter than two
                        // characters leaves all three bits null.
                        setBit_Facturacion(tramaArr[0].Substring(2));
                        setBit_Slip(tramaArr[1]);
                        setBit_Validacion(tramaArr[2]);
                    }
                    catch (ArgumentOutOfRangeException ex)
                    {

                    }
                    catch (IndexOutOfRangeException)
                    {

                    }
                }
            }
        }
    }
}
