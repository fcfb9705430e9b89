/*
 * Builds a read-only record of a daily Z report from a text line that has already been split into
 * a string array, mapping each field by its position. The constructor is the only place the
 * private fields are assigned, and the public getters expose them unchanged. Malformed input is
 * handled in two ways: some fields use Parse and throw, while others use TryParse and quietly fall
 * back to the type's default. Arrays with 28 or more entries also fill the internal tax-rate
 * fields, which only code in the same assembly can read.
 */
using System;

namespace EllaDex.IF.DO.DGII 
{
    /// <summary>
    /// Instances cannot change after construction, because every public property is get-only and
    /// backed by a private field.
    /// </summary>
    public class ReporteDiarioZ 
    {
        private int _longitud;
        private int _id_Linea;
        private string _id_Impresora;
        private string _RNC_Retail;
        private decimal _monto_Total_Venta_Consumidor_Final;
        private decimal _monto_Total_ITBIS_Consumidor_Final;
        private decimal _monto_Acumulado_Venta_Consumidor_Final;
        private decimal _monto_Total_Venta_Crédito_Fiscal;
        private decimal _monto_Total_ITBIS_Crédito_Fiscal;
        private decimal _monto_Acumulado_Venta_Crédito_Fiscal;
        private decimal _monto_Total_NC_Consumidor_Final;
        private decimal _monto_Total_ITBIS_NC_Consumidor_Final;
        private decimal _monto_Acumulado_NC_Consumidor_Final;
        private decimal _monto_Total_NC_Crédito_Fiscal;
        private decimal _monto_Total_ITBIS_NC_Crédito_Fiscal;
        private decimal _monto_Acumulado_NC_Crédito_Fiscal;
        private int _cantidad_Documentos_NO_Ventas;
        private long _número_De_NIF_Inicial;
        private long _número_De_NIF_Final;
        private int _cantidad_Documentos_Fiscales;
        private int _número_Del_Informe_Z;
        private string _nombre_Proveedor_Programa;
        private string _Versión;
        private DateTime _Fecha_Del_Z;

        public int Longitud { get { return _longitud; } }
        public int Id_Linea { get { return _id_Linea; } }
        public string Id_Impresora { get { return _id_Impresora; } }
        public string RNC_Retail { get { return _RNC_Retail; } }
        public decimal Monto_Total_Venta_Consumidor_Final { get { return _monto_Total_Venta_Consumidor_Final; } }
        public decimal Monto_Total_ITBIS_Consumidor_Final { get { return _monto_Total_ITBIS_Consumidor_Final; } }
        public decimal Monto_Acumulado_Venta_Consumidor_Final { get { return _monto_Acumulado_Venta_Consumidor_Final; } }
        public decimal Monto_Total_Venta_Crédito_Fiscal { get { return _monto_Total_Venta_Crédito_Fiscal; } }
        public decimal Monto_Total_ITBIS_Crédito_Fiscal { get { return _monto_Total_ITBIS_Crédito_Fiscal; } }
        public decimal Monto_Acumulado_Venta_Crédito_Fiscal { get { return _monto_Acumulado_Venta_Crédito_Fiscal; } }
        public decimal Monto_Total_NC_Consumidor_Final { get { return _monto_Total_NC_Consumidor_Final; } }
        public decimal Monto_Total_ITBIS_NC_Consumidor_Final { get { return _monto_Total_ITBIS_NC_Consumidor_Final; } }
        public decimal Monto_Acumulado_NC_Consumidor_Final { get { return _monto_Acumulado_NC_Consumidor_Final; } }
        public decimal Monto_Total_NC_Crédito_Fiscal { get { return _monto_Total_NC_Crédito_Fiscal; } }
        public decimal Monto_Total_ITBIS_NC_Crédito_Fiscal { get { return _monto_Total_ITBIS_NC_Crédito_Fiscal; } }
        public decimal Monto_Acumulado_NC_Crédito_Fiscal { get { return _monto_Acumulado_NC_Crédito_Fiscal; } }
        public int Cantidad_Documentos_NO_Ventas { get { return _cantidad_Documentos_NO_Ventas; } }
        public long Número_De_NIF_Inicial { get { return _número_De_NIF_Inicial; } }
        public long Número_De_NIF_Final { get { return _número_De_NIF_Final; } }
        public int Cantidad_Documentos_Fiscales { get { return _cantidad_Documentos_Fiscales; } }
        public int Número_Del_Informe_Z { get { return _número_Del_Informe_Z; } }
        public string Nombre_Proveedor_Programa { get { return _nombre_Proveedor_Programa; } }
        public string Versión { get { return _Versión; } }
        public DateTime Fecha_Del_Z { get { return _Fecha_Del_Z; } }

        /// <summary>
        /// Set only from the array length: true when at least 28 fields arrived, which is when
        /// positions 24 through 27 are parsed.
        /// </summary>
        internal bool __versiónNuevaZ;
        /// <summary>
        /// Each rate comes from a text field with an implied decimal point after its first two
        /// digits. For example, "0500" becomes "05.00", which parses to 5.00. A rate stays 0 if its
        /// field is absent or fails to parse.
        /// </summary>
        internal decimal __porcTasa1;
        internal decimal __porcTasa2;
        internal decimal __porcTasa3;
        internal decimal __porcTasa4;
        internal decimal __porcTasa5;
        internal int __idxTasa1;
        internal int __idxTasa2;
        internal int __idxTasa3;
        internal int __idxTasa4;
        internal int __idxTasa5;

        /// <summary>
        /// Positions 0–23 are required, 24–27 are read together, and 28 is optional. Passing a null
        /// array throws NullReferenceException at the length check, before any field is set.
        /// </summary>
        public ReporteDiarioZ(string[] arreglo) {
            // The count is checked before any indexing, so a short array fails here with a message
            // that gives the received and expected counts rather than an IndexOutOfRangeException
            // partway through.
            if (arreglo.Length < 24) {
                throw new Exception(string.Format(
                    "Hay menos campos de los necesarios, recibidos: {0}, esperados: {1}"
                    , arreglo.Length
                    , 24
                ));
            }
            // int.Parse throws FormatException or OverflowException on bad text, so a malformed
            // length or line id aborts construction. Positions 19 and 20 behave the same way.
            _longitud = int.Parse(arreglo[0]);
            _id_Linea = int.Parse(arreglo[1]);
            _id_Impresora = arreglo[2];
            _RNC_Retail = arreglo[3];
            // With AllowDecimalPoint only, text such as "-12.50", "1,000.00" or " 5.00" fails to
            // parse, and the amount silently stays 0. InvariantCulture requires '.' as the
            // separator whatever the machine's locale. The same rules apply to all twelve amounts
            // at positions 4–15.
            decimal.TryParse(arreglo[4], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _monto_Total_Venta_Consumidor_Final);
            decimal.TryParse(arreglo[5], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _monto_Total_ITBIS_Consumidor_Final);
            decimal.TryParse(arreglo[6], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _monto_Acumulado_Venta_Consumidor_Final);
            decimal.TryParse(arreglo[7], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _monto_Total_Venta_Crédito_Fiscal);
            decimal.TryParse(arreglo[8], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _monto_Total_ITBIS_Crédito_Fiscal);
            decimal.TryParse(arreglo[9], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _monto_Acumulado_Venta_Crédito_Fiscal);
            decimal.TryParse(arreglo[10], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _monto_Total_NC_Consumidor_Final);
            decimal.TryParse(arreglo[11], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _monto_Total_ITBIS_NC_Consumidor_Final);
            decimal.TryParse(arreglo[12], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _monto_Acumulado_NC_Consumidor_Final);
            decimal.TryParse(arreglo[13], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _monto_Total_NC_Crédito_Fiscal);
            decimal.TryParse(arreglo[14], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _monto_Total_ITBIS_NC_Crédito_Fiscal);
            decimal.TryParse(arreglo[15], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _monto_Acumulado_NC_Crédito_Fiscal);
            // A non-numeric count leaves 0 instead of throwing.
            int.TryParse(arreglo[16], out _cantidad_Documentos_NO_Ventas);
            // The first six characters are skipped and only the rest is read as a number. A field
            // shorter than six characters makes Substring throw ArgumentOutOfRangeException, while
            // unparsable digits leave 0. Position 18 is handled the same way.
            long.TryParse(arreglo[17].Substring(6), out _número_De_NIF_Inicial);
            long.TryParse(arreglo[18].Substring(6), out _número_De_NIF_Final);
            _cantidad_Documentos_Fiscales = int.Parse(arreglo[19]);
            _número_Del_Informe_Z = int.Parse(arreglo[20]);
            _nombre_Proveedor_Programa = arreglo[21];
            _Versión = arreglo[22];
            // Position 23 is read as year (chars 0–3), month (4–5) and day (6–7), then rearranged
            // into month/day/year, the order invariant-culture parsing expects. A field shorter
            // than eight characters throws. An impossible date leaves DateTime.MinValue.
            // AssumeLocal marks the result as local time.
            DateTime.TryParse(string.Format(
                "{1}/{2}/{0}"
                , arreglo[23].Substring(0, 4)
                , arreglo[23].Substring(4, 2)
                , arreglo[23].Substring(6, 2)
            ), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AssumeLocal, out _Fecha_Del_Z);
            #region Version nueva
            // Arrays of 24 to 27 fields are treated as the older layout, and all rates stay 0 even
            // if some extra fields are present.
            __versiónNuevaZ = arreglo.Length >= 28;
            if (__versiónNuevaZ) {
                // Substring(0, 2) throws if a rate field has fewer than two characters. A
                // two-character field yields text like "18.", which still parses to 18.
                decimal.TryParse(string.Format("{0}.{1}", arreglo[24].Substring(0, 2), arreglo[24].Substring(2))
                    , System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out __porcTasa1);
                decimal.TryParse(string.Format("{0}.{1}", arreglo[25].Substring(0, 2), arreglo[25].Substring(2))
                    , System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out __porcTasa2);
                decimal.TryParse(string.Format("{0}.{1}", arreglo[26].Substring(0, 2), arreglo[26].Substring(2))
                    , System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out __porcTasa3);
                decimal.TryParse(string.Format("{0}.{1}", arreglo[27].Substring(0, 2), arreglo[27].Substring(2))
                    , System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out __porcTasa4);
                // The fifth rate is read only when a twenty-ninth field exists. Any fields beyond
                // that are ignored.
                if (arreglo.Length > 28) {
                    decimal.TryParse(string.Format("{0}.{1}", arreglo[28].Substring(0, 2), arreglo[28].Substring(2))
                        , System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out __porcTasa5);
                }
            }
            #endregion
        }

    }
}
