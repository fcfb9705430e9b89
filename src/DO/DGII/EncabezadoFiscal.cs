/*
 * Parses a header frame of exactly three fields separated by "||" into a printer ID, a retail RNC
 * and a branch. The first two are read-only, while the branch can be overwritten after parsing.
 */
using System;

namespace EllaDex.IF.DO.DGII
{
    public class EncabezadoFiscal
    {
        #region Constructor

        public EncabezadoFiscal(string trama) 
        {
            // StringSplitOptions.None keeps empty fields, so "P1||101||3" gives three parts, while
            // a trailing "||" gives four and is rejected below.
            string[] campos = trama.Split(new string[] { "||" }, StringSplitOptions.None);
            
            if (campos.Length != 3)
            {
                throw new Exception("La longitud de la trama no es válida.");
            }

            _id_Impresora = campos[0];
            _RNC_Retail = campos[1];
            _sucursal = campos[2];
            
        }    

        #endregion

        #region Members

        private String _id_Impresora;
        private String _RNC_Retail;
        private String _sucursal;

        #endregion

        #region Properties

        /// <summary>
        /// ID Impresora datos fijos
        /// </summary>
        public String ID_Impresora
        {
            get { return _id_Impresora; }
        }

        /// <summary>
        /// RNC del cliente datos fijos
        /// </summary>
        public String RNC_Retail
        {
            get { return _RNC_Retail; }
        }

        /// <summary>
        /// Número de la sucursal
        /// </summary>
        public String Sucursal
        {
            get { return _sucursal; }
            set { _sucursal = value; }
        }

        #endregion
    }
}
