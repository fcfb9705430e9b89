/*
 * Builds one transaction record from an array of at least 37 text fields, reading each element by
 * its position and converting it into an int, long, decimal or string field. Some fields are
 * parsed strictly and make the constructor throw on bad input, while others use TryParse and fall
 * back to 0. Apart from NNIF, which has a setter, every value is fixed at construction and only
 * exposed through getters. Instances sort by the long NIF through IComparable.
 */
using System;

namespace EllaDex.IF.DO.DGII {
    /// <summary>
    /// Ordering compares NIF only, so two records with the same NIF compare as equal whatever their
    /// other fields hold.
    /// </summary>
    public class Transaccion : IComparable<Transaccion> {
        #region Attributes
        private int _longitud;
        private int _id_Linea;
        private string _id_Impresora;
        private string _RNC_Retail;
        private string _sucursal;
        private int _caja;
        /// <summary>
        /// Filled from the seventh character onward of field 6; it is 0 when that text is not a
        /// valid long.
        /// </summary>
        private long _NIF;
        /// <summary>
        /// Fecha and Hora are stored exactly as received, with no date or time parsing or checking.
        /// </summary>
        private string _fecha;
        private string _hora;
        private int _tipo_De_Documento;
        private int _subtipo_De_Documento;
        private string _RNC_Cliente;
        private string _NCF;
        private string _NCF_Afectado;
        /// <summary>
        /// The decimal fields from _monto to _monto_Forma_De_Pago_10 are all parsed with TryParse,
        /// so an unreadable value becomes 0 rather than raising an error.
        /// </summary>
        private decimal _monto;
        private decimal _ITBIS;
        private decimal _ITBIS_Tasa_1;
        private decimal _ITBIS_Tasa_2;
        private decimal _ITBIS_Tasa_3;
        private decimal _ITBIS_Tasa_4;
        private decimal _ITBIS_Tasa_5;
		private decimal _monto_Descuento;
        private decimal _donacion;
        private int _cantidad_Items_Gravados;
        private int _cantidad_Items_Exentos;
        private decimal _monto_Forma_De_Pago_1;
        private decimal _monto_Forma_De_Pago_2;
        private decimal _monto_Forma_De_Pago_3;
        private decimal _monto_Forma_De_Pago_4;
        private decimal _monto_Forma_De_Pago_5;
        private decimal _monto_Forma_De_Pago_6;
        private decimal _monto_Forma_De_Pago_7;
        private decimal _monto_Forma_De_Pago_8;
        private decimal _monto_Forma_De_Pago_9;
        private decimal _monto_Forma_De_Pago_10;
        private int _propina_Legal_Transacciones;
        private int _reporte_Z_Asociado;
        /// <summary>
        /// Holds the same digits as _NIF but as an int, and unlike _NIF it can be set later;
        /// changing it does not affect CompareTo, which uses NIF.
        /// </summary>
        private int _nNIF;
        public int NNIF
        {
            get { return _nNIF; }
            set { _nNIF = value; }
        }
        #endregion
        #region Constructors and Destructors
        /// <summary>
        /// Reads fields strictly by position and ignores any elements after index 36; a null array
        /// throws at the Length check.
        /// </summary>
        public Transaccion(String[] arreglo) {
            // Fewer than 37 elements raise a general Exception whose Spanish message gives the
            // received and expected counts, for example 30 and 37.
            if (arreglo.Length < 37)
                throw new System.Exception(string.Format("Hay menos campos de los necesarios, recibidos: {0}, esperados: {1}", arreglo.Length, 37));
            // int.Parse on fields 0, 1, 5, 9, 35 and 36 throws on empty or non-numeric text, so
            // any of these failing aborts construction and no object is returned.
            _longitud = int.Parse(arreglo[0]);
            _id_Linea = int.Parse(arreglo[1]);
            _id_Impresora = arreglo[2];
            _RNC_Retail = arreglo[3];
            _sucursal = arreglo[4];
            _caja = int.Parse(arreglo[5]);
            // Substring(6) drops the first six characters of field 6 and throws if the field is
            // shorter than six characters; for a field of "XXXXXX0000123456" the remaining
            // "0000123456" gives 123456.
            long.TryParse(arreglo[6].Substring(6), out _NIF);
            // The same substring is parsed again as an int, and this strict parse throws when the
            // text is not a number or exceeds Int32 range, even where the long parse above
            // succeeded; a substring of "3000000000" fits in _NIF but throws here.
            _nNIF = int.Parse(arreglo[6].Substring(6));
            _fecha = arreglo[7];
            _hora = arreglo[8];
            _tipo_De_Documento = int.Parse(arreglo[9]);
            // The subtype is parsed with TryParse, so an empty field 10 yields 0 instead of
            // throwing.
            int.TryParse(arreglo[10], out _subtipo_De_Documento);
            _RNC_Cliente = arreglo[11];
            _NCF = arreglo[12];
            _NCF_Afectado = arreglo[13];
            // AllowDecimalPoint with the invariant culture accepts only digits and a '.'
            // separator: "12.50" gives 12.50, while "-5.00", "1,234.50" or text with surrounding
            // spaces fail and leave the field at 0.
            decimal.TryParse(arreglo[14], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _monto);
            decimal.TryParse(arreglo[15], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _ITBIS);
            decimal.TryParse(arreglo[16], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _ITBIS_Tasa_1);
            decimal.TryParse(arreglo[17], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _ITBIS_Tasa_2);
            decimal.TryParse(arreglo[18], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _ITBIS_Tasa_3);
            decimal.TryParse(arreglo[19], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _ITBIS_Tasa_4);
            decimal.TryParse(arreglo[20], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _ITBIS_Tasa_5);
            decimal.TryParse(arreglo[21], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _monto_Descuento);
            decimal.TryParse(arreglo[22], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _donacion);
            // Item counts use int.TryParse, so unreadable counts become 0.
            int.TryParse(arreglo[23], out _cantidad_Items_Gravados);
            int.TryParse(arreglo[24], out _cantidad_Items_Exentos);
            decimal.TryParse(arreglo[25], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _monto_Forma_De_Pago_1);
            decimal.TryParse(arreglo[26], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _monto_Forma_De_Pago_2);
            decimal.TryParse(arreglo[27], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _monto_Forma_De_Pago_3);
            decimal.TryParse(arreglo[28], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _monto_Forma_De_Pago_4);
            decimal.TryParse(arreglo[29], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _monto_Forma_De_Pago_5);
            decimal.TryParse(arreglo[30], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _monto_Forma_De_Pago_6);
            decimal.TryParse(arreglo[31], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _monto_Forma_De_Pago_7);
            decimal.TryParse(arreglo[32], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _monto_Forma_De_Pago_8);
            decimal.TryParse(arreglo[33], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _monto_Forma_De_Pago_9);
            decimal.TryParse(arreglo[34], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _monto_Forma_De_Pago_10);
            // The last two fields are parsed strictly again, so an empty value here throws even
            // after all earlier fields were read.
            _propina_Legal_Transacciones = int.Parse(arreglo[35]);
            _reporte_Z_Asociado = int.Parse(arreglo[36]);
        }
        #endregion
        #region Accessors and Modifiers
        public int Longitud {
            get {
                return _longitud;
            }
        }
        public int Id_Linea {
            get {
                return _id_Linea;
            }
        }
        public string Id_Impresora {
            get {
                return _id_Impresora;
            }
        }
        public string RNC_Retail {
            get {
                return _RNC_Retail;
            }
        }
        public string Sucursal {
            get {
                return _sucursal;
            }
        }
        public int Caja {
            get {
                return _caja;
            }
        }
        public long NIF {
            get {
                return _NIF;
            }
        }
        public string Fecha {
            get {
                return _fecha;
            }

        }
        public string Hora {
            get {
                return _hora;
            }
        }
        public int Tipo_De_Documento {
            get {
                return _tipo_De_Documento;
            }
        }
        public int Subtipo_De_Documento {
            get {
                return _subtipo_De_Documento;
            }
        }
        public string RNC_Cliente {
            get {
                return _RNC_Cliente;
            }
        }
        public string NCF {
            get {
                return _NCF;
            }
        }
        public string NCF_Afectado {
            get {
                return _NCF_Afectado;
            }
        }
        public decimal Monto {
            get {
                return _monto;
            }
        }
        public decimal ITBIS {
            get {
                return _ITBIS;
            }
        }
        public decimal ITBIS_Tasa_1 {
            get {
                return _ITBIS_Tasa_1;
            }
        }
        public decimal ITBIS_Tasa_2 {
            get {
                return _ITBIS_Tasa_2;
            }
        }
        public decimal ITBIS_Tasa_3 {
            get {
                return _ITBIS_Tasa_3;
            }
        }
        public decimal ITBIS_Tasa_4 {
            get {
                return _ITBIS_Tasa_4;
            }
        }
        public decimal ITBIS_Tasa_5 {
            get {
                return _ITBIS_Tasa_5;
            }
        }
        public decimal Monto_Descuento {
            get {
                return _monto_Descuento;
            }
        }
        public decimal Donacion {
            get {
                return _donacion;
            }
        }
        public int Cantidad_Items_Gravados {
            get {
                return _cantidad_Items_Gravados;
            }
        }
        public int Cantidad_Items_Exentos {
            get {
                return _cantidad_Items_Exentos;
            }
        }
        public decimal Monto_Forma_De_Pago_1 {
            get {
                return _monto_Forma_De_Pago_1;
            }
        }
        public decimal Monto_Forma_De_Pago_2 {
            get {
                return _monto_Forma_De_Pago_2;
            }
        }
        public decimal Monto_Forma_De_Pago_3 {
            get {
                return _monto_Forma_De_Pago_3;
            }
        }
        public decimal Monto_Forma_De_Pago_4 {
            get {
                return _monto_Forma_De_Pago_4;
            }
        }
        public decimal Monto_Forma_De_Pago_5 {
            get {
                return _monto_Forma_De_Pago_5;
            }
        }
        public decimal Monto_Forma_De_Pago_6 {
            get {
                return _monto_Forma_De_Pago_6;
            }
        }
        public decimal Monto_Forma_De_Pago_7 {
            get {
                return _monto_Forma_De_Pago_7;
            }
        }
        public decimal Monto_Forma_De_Pago_8 {
            get {
                return _monto_Forma_De_Pago_8;
            }
        }
        public decimal Monto_Forma_De_Pago_9 {
            get {
                return _monto_Forma_De_Pago_9;
            }
        }
        public decimal Monto_Forma_De_Pago_10 {
            get {
                return _monto_Forma_De_Pago_10;
            }
        }
        public int Propina_Legal_Transacciones {
            get {
                return _propina_Legal_Transacciones;
            }
        }
        public int Reporte_Z_Asociado {
            get {
                return _reporte_Z_Asociado;
            }
        }
        #endregion

        #region IComparable<Transaccion> Members

        /// <summary>
        /// Delegates to long.CompareTo on NIF, returning a negative number, zero or a positive
        /// number; value must not be null, because its NIF is read without a check.
        /// </summary>
        public int CompareTo(Transaccion value) {
            return this.NIF.CompareTo(value.NIF);
        }

        #endregion
    }
}
