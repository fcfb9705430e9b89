using System;
using System.Globalization;

namespace EllaDex.IF.CW.QUAMEVEX
{
    /// <summary>
    /// Datos de la impresión de transacción en Bematech FiscalBox - QUAMEVEX.
    /// </summary>
    public class Transaccion
    {
        /// <summary>
        /// Cantidad de caracteres de la línea de texto no fiscal impreso
        /// </summary>
        private int _longitud;

        /// <summary>
        /// Nro. de línea de texto no fiscal a imprimir
        /// </summary>
        private int _id_Linea;

        /// <summary>
        /// Número de identificación de la impresora fiscal
        /// </summary>
        private string _id_Impresora;

        /// <summary>
        /// Número fiscal de la impresora
        /// </summary>
        private string _CRIB_Number;

        /// <summary>
        /// Indica la sucursal de la tienda
        /// </summary>
        private string _sucursal;

        /// <summary>
        /// Número de la caja
        /// </summary>
        private int _caja;

        /// <summary>
        /// Cantidad de documentos fiscales emitidos hasta la fecha
        /// </summary>
        private long _NKK;

        /// <summary>
        /// Fecha en la que se emitió
        /// </summary>
        private string _fecha;

        /// <summary>
        /// Hora a la que se imprimió
        /// </summary>
        private string _hora;

        /// <summary>
        /// Tipo de documento emitido
        /// </summary>
        private int _tipo_De_Documento;

        /// <summary>
        /// Subtipo de documento generado.
        /// </summary>
        private int _subtipo_De_Documento;

        /// <summary>
        /// Número fiscal del cliente
        /// </summary>
        private string _CRIB_Cliente;

        /// <summary>
        /// Número de documento fiscal impreso.
        /// </summary>
        private string _NKF;

        /// <summary>
        /// Número de documento fiscal impreso vinculado a este evento.
        /// </summary>
        private string _NKF_Afectado;

        /// <summary>
        /// Monto total de la venta
        /// </summary>
        private decimal _monto;

        /// <summary>
        /// Monto del IVA.
        /// </summary>
        private decimal _IVA;

        /// <summary>
        /// Total de artículos gravados acumulados en el documento.
        /// </summary>
        private int _cantidad_Items_Gravados;

        /// <summary>
        /// Monto total, en tasa 1, de la venta acumulado en el documento.
        /// </summary>
        private decimal _total_Acumulado_Tasa_1;

        /// <summary>
        /// Monto del IVA, tasa 1, de la venta acumulado en el documento.
        /// </summary>
        private decimal _IVA_Tasa_1;

        /// <summary>
        /// Items gravados con el IVA, tasa 1, acumulados en el documento.
        /// </summary>
        private int _cantidad_Items_Tasa_1;

        /// <summary>
        /// Monto total, en tasa 2, de la venta acumulado en el documento.
        /// </summary>
        private decimal _total_Acumulado_Tasa_2;

        /// <summary>
        /// Monto del IVA, tasa 2, de la venta acumulado en el documento.
        /// </summary>
        private decimal _IVA_Tasa_2;

        /// <summary>
        /// Items gravados con el IVA, tasa 2, acumulados en el documento.
        /// </summary>
        private int _cantidad_Items_Tasa_2;

        /// <summary>
        /// Monto total, en tasa 3, de la venta acumulado en el documento.
        /// </summary>
        private decimal _total_Acumulado_Tasa_3;

        /// <summary>
        /// Monto del IVA, tasa 3, de la venta acumulado en el documento.
        /// </summary>
        private decimal _IVA_Tasa_3;

        /// <summary>
        /// Items gravados con el IVA, tasa 3, acumulados en el documento.
        /// </summary>
        private int _cantidad_Items_Tasa_3;

        /// <summary>
        /// Monto total, en tasa 4, de la venta acumulado en el documento.
        /// </summary>
        private decimal _total_Acumulado_Tasa_4;

        /// <summary>
        /// Monto del IVA, tasa 4, de la venta acumulado en el documento.
        /// </summary>
        private decimal _IVA_Tasa_4;

        /// <summary>
        /// Items gravados con el IVA, tasa 4, acumulados en el documento.
        /// </summary>
        private int _cantidad_Items_Tasa_4;

        /// <summary>
        /// Monto total, en tasa 5, de la venta acumulado en el documento.
        /// </summary>
        private decimal _total_Acumulado_Tasa_5;

        /// <summary>
        /// Monto del IVA, tasa 5, de la venta acumulado en el documento.
        /// </summary>
        private decimal _IVA_Tasa_5;

        /// <summary>
        /// Items gravados con el IVA, tasa 5, acumulados en el documento.
        /// </summary>
        private int _cantidad_Items_Tasa_5;

        /// <summary>
        /// Monto total, en tasa 6, de la venta acumulado en el documento.
        /// </summary>
        private decimal _total_Acumulado_Tasa_6;

        /// <summary>
        /// Monto del IVA, tasa 6, de la venta acumulado en el documento.
        /// </summary>
        private decimal _IVA_Tasa_6;

        /// <summary>
        /// Items gravados con el IVA, tasa 6, acumulados en el documento.
        /// </summary>
        private int _cantidad_Items_Tasa_6;

        /// <summary>
        /// Monto total, en tasa 7, de la venta acumulado en el documento.
        /// </summary>
        private decimal _total_Acumulado_Tasa_7;

        /// <summary>
        /// Monto del IVA, tasa 7, de la venta acumulado en el documento.
        /// </summary>
        private decimal _IVA_Tasa_7;

        /// <summary>
        /// Items gravados con el IVA, tasa 7, acumulados en el documento.
        /// </summary>
        private int _cantidad_Items_Tasa_7;

        /// <summary>
        /// Monto total, en tasa 8, de la venta acumulado en el documento.
        /// </summary>
        private decimal _total_Acumulado_Tasa_8;

        /// <summary>
        /// Monto del IVA, tasa 8, de la venta acumulado en el documento.
        /// </summary>
        private decimal _IVA_Tasa_8;

        /// <summary>
        /// Items gravados con el IVA, tasa 8, acumulados en el documento.
        /// </summary>
        private int _cantidad_Items_Tasa_8;

        /// <summary>
        /// Monto total, en tasa 9, de la venta acumulado en el documento.
        /// </summary>
        private decimal _total_Acumulado_Tasa_9;

        /// <summary>
        /// Monto del IVA, tasa 9, de la venta acumulado en el documento.
        /// </summary>
        private decimal _IVA_Tasa_9;

        /// <summary>
        /// Items gravados con el IVA, tasa 9, acumulados en el documento.
        /// </summary>
        private int _cantidad_Items_Tasa_9;

        /// <summary>
        /// Monto total, en tasa 10, de la venta acumulado en el documento.
        /// </summary>
        private decimal _total_Acumulado_Tasa_10;

        /// <summary>
        /// Monto del IVA, tasa 10, de la venta acumulado en el documento.
        /// </summary>
        private decimal _IVA_Tasa_10;

        /// <summary>
        /// Items gravados con el IVA, tasa 10, acumulados en el documento.
        /// </summary>
        private int _cantidad_Items_Tasa_10;

        /// <summary>
        /// Porcentaje de la propina legal.
        /// </summary>
        private decimal _porcentaje_Ley;

        /// <summary>
        /// Monto de porcentaje de ley.
        /// </summary>
        private decimal _monto_Porcentaje_Ley;

        /// <summary>
        /// Monto total de descuento aplicado a este documento.
        /// </summary>
        private decimal _monto_Descuento;

        /// <summary>
        /// Valor del rubro "Donaciones" acumulado.
        /// </summary>
        private decimal _donacion;

        /// <summary>
        /// Total de artículos exentos al impuesto y acumulados en el documento.
        /// </summary>
        private int _cantidad_Items_Exentos;

        /// <summary>
        /// Monto de la forma de pago 1
        /// </summary>
        private decimal _monto_Forma_De_Pago_1;

        /// <summary>
        /// Monto de la forma de pago 2
        /// </summary>
        private decimal _monto_Forma_De_Pago_2;

        /// <summary>
        /// Monto de la forma de pago 3
        /// </summary>
        private decimal _monto_Forma_De_Pago_3;

        /// <summary>
        /// Monto de la forma de pago 4
        /// </summary>
        private decimal _monto_Forma_De_Pago_4;

        /// <summary>
        /// Monto de la forma de pago 5
        /// </summary>
        private decimal _monto_Forma_De_Pago_5;

        /// <summary>
        /// Monto de la forma de pago 6
        /// </summary>
        private decimal _monto_Forma_De_Pago_6;

        /// <summary>
        /// Monto de la forma de pago 7
        /// </summary>
        private decimal _monto_Forma_De_Pago_7;

        /// <summary>
        /// Monto de la forma de pago 8
        /// </summary>
        private decimal _monto_Forma_De_Pago_8;

        /// <summary>
        /// Monto de la forma de pago 9
        /// </summary>
        private decimal _monto_Forma_De_Pago_9;

        /// <summary>
        /// Monto de la forma de pago 10
        /// </summary>
        private decimal _monto_Forma_De_Pago_10;

        /// <summary>
        /// Propina legal acumulada en el documento.
        /// </summary>
        private int _propina_Legal_Transacciones;

        /// <summary>
        /// Número del reporte Z asociado a esta transacción
        /// </summary>
        private int _reporte_Z_Asociado;

        /// <summary>
        /// Builds the record from a frame that has already been split into fields. Each field is
        /// taken from a fixed index, so the order of the array must match the order the printer
        /// sends. Fields beyond index 63 are ignored.
        /// </summary>
        public Transaccion(string[] arreglo)
        {
            // At least 64 fields are needed because the last one read is index 63. Any shorter
            // array is rejected before any field is read, so no partly filled object is ever
            // built.
            if (arreglo.Length < 64)
            {
                // A plain Exception is thrown here, so callers cannot tell this case apart from a
                // parse failure without reading the message.
                throw new Exception(string.Format("Hay menos campos de los necesarios, recibidos: {0}, esperados: {1}", arreglo.Length, 64));
            }
            #region Datos obtenidos desde la impresora
            // The int.Parse calls (indexes 0, 1, 5, 9, 62 and 63) have no fallback. An empty or
            // non-numeric value in any of them throws FormatException, and a value outside the int
            // range throws OverflowException. Both exceptions escape the constructor.
            _longitud = int.Parse(arreglo[0]);
            _id_Linea = int.Parse(arreglo[1]);
            _id_Impresora = arreglo[2];
            _CRIB_Number = arreglo[3];
            _sucursal = arreglo[4];
            _caja = int.Parse(arreglo[5]);
            // Only the text after the first six characters is parsed as the count. For example,
            // "ABCDEF000123" gives 123. A field shorter than six characters makes Substring throw
            // ArgumentOutOfRangeException, which the TryParse fallback does not catch.
            if (!long.TryParse(arreglo[6].Substring(6), out _NKK))
            {
                // The false branch of TryParse already leaves the out value at 0, so this
                // assignment only makes the fallback explicit.
                _NKK = 0;
            }
            // Date and time are kept as the raw text the printer sent. No format is checked here.
            _fecha = arreglo[7];
            _hora = arreglo[8];
            _tipo_De_Documento = int.Parse(arreglo[9]);
            // The subtype may be empty or non-numeric without failing the whole record. It then
            // reads as 0, which cannot be told apart from a real subtype 0.
            if (!int.TryParse(arreglo[10], out _subtipo_De_Documento))
            {
                _subtipo_De_Documento = 0;
            }
            _CRIB_Cliente = arreglo[11];
            _NKF = arreglo[12];
            _NKF_Afectado = arreglo[13];
            // Amounts are read with InvariantCulture and AllowDecimalPoint only, so "12.50" gives
            // 12.50. A comma decimal, a sign or a thousands separator makes the parse fail. For
            // example, "-5.00" and "1,234.00" both become 0 rather than throwing.
            if (!decimal.TryParse(arreglo[14], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _monto))
            {
                _monto = 0;
            }
            if (!decimal.TryParse(arreglo[15], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _IVA))
            {
                _IVA = 0;
            }
            // The int.TryParse calls for item counts use the current culture and default integer
            // styles. Unlike the amounts, they accept a leading sign and surrounding whitespace.
            if (!int.TryParse(arreglo[16], out _cantidad_Items_Gravados))
            {
                _cantidad_Items_Gravados = 0;
            }
            // Indexes 17 to 46 come in groups of three per rate: accumulated total, then tax, then
            // item count. Rate n starts at index 17 + 3·(n−1), so rate 10 starts at 44. Inserting
            // or removing a field shifts every later index.
            if (!decimal.TryParse(arreglo[17], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _total_Acumulado_Tasa_1))
            {
                _total_Acumulado_Tasa_1 = 0;
            }
            if (!decimal.TryParse(arreglo[18], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _IVA_Tasa_1))
            {
                _IVA_Tasa_1 = 0;
            }
            if (!int.TryParse(arreglo[19], out _cantidad_Items_Tasa_1))
            {
                _cantidad_Items_Tasa_1 = 0;
            }
            if (!decimal.TryParse(arreglo[20], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _total_Acumulado_Tasa_2))
            {
                _total_Acumulado_Tasa_2 = 0;
            }
            if (!decimal.TryParse(arreglo[21], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _IVA_Tasa_2))
            {
                _IVA_Tasa_2 = 0;
            }
            if (!int.TryParse(arreglo[22], out _cantidad_Items_Tasa_2))
            {
                _cantidad_Items_Tasa_2 = 0;
            }
            if (!decimal.TryParse(arreglo[23], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _total_Acumulado_Tasa_3))
            {
                _total_Acumulado_Tasa_3 = 0;
            }
            if (!decimal.TryParse(arreglo[24], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _IVA_Tasa_3))
            {
                _IVA_Tasa_3 = 0;
            }
            if (!int.TryParse(arreglo[25], out _cantidad_Items_Tasa_3))
            {
                _cantidad_Items_Tasa_3 = 0;
            }
            if (!decimal.TryParse(arreglo[26], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _total_Acumulado_Tasa_4))
            {
                _total_Acumulado_Tasa_4 = 0;
            }
            if (!decimal.TryParse(arreglo[27], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _IVA_Tasa_4))
            {
                _IVA_Tasa_4 = 0;
            }
            if (!int.TryParse(arreglo[28], out _cantidad_Items_Tasa_4))
            {
                _cantidad_Items_Tasa_4 = 0;
            }
            if (!decimal.TryParse(arreglo[29], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _total_Acumulado_Tasa_5))
            {
                _total_Acumulado_Tasa_5 = 0;
            }
            if (!decimal.TryParse(arreglo[30], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _IVA_Tasa_5))
            {
                _IVA_Tasa_5 = 0;
            }
            if (!int.TryParse(arreglo[31], out _cantidad_Items_Tasa_5))
            {
                _cantidad_Items_Tasa_5 = 0;
            }
            if (!decimal.TryParse(arreglo[32], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _total_Acumulado_Tasa_6))
            {
                _total_Acumulado_Tasa_6 = 0;
            }
            if (!decimal.TryParse(arreglo[33], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _IVA_Tasa_6))
            {
                _IVA_Tasa_6 = 0;
            }
            if (!int.TryParse(arreglo[34], out _cantidad_Items_Tasa_6))
            {
                _cantidad_Items_Tasa_6 = 0;
            }
            if (!decimal.TryParse(arreglo[35], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _total_Acumulado_Tasa_7))
            {
                _total_Acumulado_Tasa_7 = 0;
            }
            if (!decimal.TryParse(arreglo[36], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _IVA_Tasa_7))
            {
                _IVA_Tasa_7 = 0;
            }
            if (!int.TryParse(arreglo[37], out _cantidad_Items_Tasa_7))
            {
                _cantidad_Items_Tasa_7 = 0;
            }
            if (!decimal.TryParse(arreglo[38], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _total_Acumulado_Tasa_8))
            {
                _total_Acumulado_Tasa_8 = 0;
            }
            if (!decimal.TryParse(arreglo[39], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _IVA_Tasa_8))
            {
                _IVA_Tasa_8 = 0;
            }
            if (!int.TryParse(arreglo[40], out _cantidad_Items_Tasa_8))
            {
                _cantidad_Items_Tasa_8 = 0;
            }
            if (!decimal.TryParse(arreglo[41], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _total_Acumulado_Tasa_9))
            {
                _total_Acumulado_Tasa_9 = 0;
            }
            if (!decimal.TryParse(arreglo[42], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _IVA_Tasa_9))
            {
                _IVA_Tasa_9 = 0;
            }
            if (!int.TryParse(arreglo[43], out _cantidad_Items_Tasa_9))
            {
                _cantidad_Items_Tasa_9 = 0;
            }
            if (!decimal.TryParse(arreglo[44], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _total_Acumulado_Tasa_10))
            {
                _total_Acumulado_Tasa_10 = 0;
            }
            if (!decimal.TryParse(arreglo[45], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _IVA_Tasa_10))
            {
                _IVA_Tasa_10 = 0;
            }
            if (!int.TryParse(arreglo[46], out _cantidad_Items_Tasa_10))
            {
                _cantidad_Items_Tasa_10 = 0;
            }
            // Indexes 47 to 51 follow the ten rate groups. The exempt item count sits at 51, apart
            // from the taxed count at 16.
            if (!decimal.TryParse(arreglo[47], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _porcentaje_Ley))
            {
                _porcentaje_Ley = 0;
            }
            if (!decimal.TryParse(arreglo[48], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _monto_Porcentaje_Ley))
            {
                _monto_Porcentaje_Ley = 0;
            }
            if (!decimal.TryParse(arreglo[49], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _monto_Descuento))
            {
                _monto_Descuento = 0;
            }
            if (!decimal.TryParse(arreglo[50], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _donacion))
            {
                _donacion = 0;
            }
            if (!int.TryParse(arreglo[51], out _cantidad_Items_Exentos))
            {
                _cantidad_Items_Exentos = 0;
            }
            // The ten payment amounts fill indexes 52 to 61 in order.
            if (!decimal.TryParse(arreglo[52], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _monto_Forma_De_Pago_1))
            {
                _monto_Forma_De_Pago_1 = 0;
            }
            if (!decimal.TryParse(arreglo[53], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _monto_Forma_De_Pago_2))
            {
                _monto_Forma_De_Pago_2 = 0;
            }
            if (!decimal.TryParse(arreglo[54], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _monto_Forma_De_Pago_3))
            {
                _monto_Forma_De_Pago_3 = 0;
            }
            if (!decimal.TryParse(arreglo[55], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _monto_Forma_De_Pago_4))
            {
                _monto_Forma_De_Pago_4 = 0;
            }
            if (!decimal.TryParse(arreglo[56], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _monto_Forma_De_Pago_5))
            {
                _monto_Forma_De_Pago_5 = 0;
            }
            if (!decimal.TryParse(arreglo[57], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _monto_Forma_De_Pago_6))
            {
                _monto_Forma_De_Pago_6 = 0;
            }
            if (!decimal.TryParse(arreglo[58], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _monto_Forma_De_Pago_7))
            {
                _monto_Forma_De_Pago_7 = 0;
            }
            if (!decimal.TryParse(arreglo[59], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _monto_Forma_De_Pago_8))
            {
                _monto_Forma_De_Pago_8 = 0;
            }
            if (!decimal.TryParse(arreglo[60], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _monto_Forma_De_Pago_9))
            {
                _monto_Forma_De_Pago_9 = 0;
            }
            if (!decimal.TryParse(arreglo[61], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _monto_Forma_De_Pago_10))
            {
                _monto_Forma_De_Pago_10 = 0;
            }
            // Unlike the payment amounts before it, the legal tip is read as an int with
            // int.Parse. A decimal value such as "3.50" therefore throws instead of falling back
            // to 0.
            _propina_Legal_Transacciones = int.Parse(arreglo[62]);
            // Index 63 is the last one covered by the length check at the top.
            _reporte_Z_Asociado = int.Parse(arreglo[63]);
            #endregion
        }

        #region Propiedades

        /// <summary>
        /// Cantidad de caracteres de la línea de texto no fiscal impreso
        /// </summary>
        public int Longitud { get { return _longitud; } }

        /// <summary>
        /// Nro. de línea de texto no fiscal a imprimir
        /// </summary>
        public int Id_Linea { get { return _id_Linea; } }

        /// <summary>
        /// Número de identificación de la impresora fiscal
        /// </summary>
        public string Id_Impresora { get { return _id_Impresora; } }

        /// <summary>
        /// Número fiscal de la impresora
        /// </summary>
        public string CRIB { get { return _CRIB_Number; } }

        /// <summary>
        /// Indica la sucursal de la tienda
        /// </summary>
        public string Sucursal { get { return _sucursal; } }

        /// <summary>
        /// Número de la caja
        /// </summary>
        public int Caja { get { return _caja; } }

        /// <summary>
        /// Cantidad de documentos fiscales emitidos hasta la fecha
        /// </summary>
        public long NKK { get { return _NKK; } }

        /// <summary>
        /// Fecha en la que se emitió
        /// </summary>
        public string Fecha { get { return _fecha; } }

        /// <summary>
        /// Hora a la que se imprimió
        /// </summary>
        public string Hora { get { return _hora; } }

        /// <summary>
        /// Tipo de documento emitido
        /// </summary>
        public int Tipo_De_Documento { get { return _tipo_De_Documento; } }

        /// <summary>
        /// Subtipo de documento generado.
        /// </summary>
        public int Subtipo_De_Documento { get { return _subtipo_De_Documento; } }

        /// <summary>
        /// Número fiscal del cliente
        /// </summary>
        public string CRIB_Cliente { get { return _CRIB_Cliente; } }

        /// <summary>
        /// Número de documento fiscal impreso.
        /// </summary>
        public string NKF { get { return _NKF; } }

        /// <summary>
        /// Número de documento fiscal impreso vinculado a este evento.
        /// </summary>
        public string NKF_Afectado { get { return _NKF_Afectado; } }

        /// <summary>
        /// Monto total de la venta
        /// </summary>
        public decimal Monto { get { return _monto; } }

        /// <summary>
        /// Monto del IVA.
        /// </summary>
        public decimal IVA { get { return _IVA; } }

        /// <summary>
        /// Monto total, en tasa 1, de la venta acumulado en el documento.
        /// </summary>
        public decimal Total_Acumulado_Tasa_1 { get { return _total_Acumulado_Tasa_1; } }

        /// <summary>
        /// Monto del IVA, tasa 1, de la venta acumulado en el documento.
        /// </summary>
        public decimal IVA_Tasa_1 { get { return _IVA_Tasa_1; } }

        /// <summary>
        /// Items gravados con el IVA, tasa 1, acumulados en el documento.
        /// </summary>
        public int Cantidad_Items_Tasa_1 { get { return _cantidad_Items_Tasa_1; } }

        /// <summary>
        /// Monto total, en tasa 2, de la venta acumulado en el documento.
        /// </summary>
        public decimal Total_Acumulado_Tasa_2 { get { return _total_Acumulado_Tasa_2; } }

        /// <summary>
        /// Monto del IVA, tasa 2, de la venta acumulado en el documento.
        /// </summary>
        public decimal IVA_Tasa_2 { get { return _IVA_Tasa_2; } }

        /// <summary>
        /// Items gravados con el IVA, tasa 2, acumulados en el documento.
        /// </summary>
        public int Cantidad_Items_Tasa_2 { get { return _cantidad_Items_Tasa_2; } }

        /// <summary>
        /// Monto total, en tasa 3, de la venta acumulado en el documento.
        /// </summary>
        public decimal Total_Acumulado_Tasa_3 { get { return _total_Acumulado_Tasa_3; } }

        /// <summary>
        /// Monto del IVA, tasa 3, de la venta acumulado en el documento.
        /// </summary>
        public decimal IVA_Tasa_3 { get { return _IVA_Tasa_3; } }

        /// <summary>
        /// Items gravados con el IVA, tasa 3, acumulados en el documento.
        /// </summary>
        public int Cantidad_Items_Tasa_3 { get { return _cantidad_Items_Tasa_3; } }

        /// <summary>
        /// Monto total, en tasa 4, de la venta acumulado en el documento.
        /// </summary>
        public decimal Total_Acumulado_Tasa_4 { get { return _total_Acumulado_Tasa_4; } }

        /// <summary>
        /// Monto del IVA, tasa 4, de la venta acumulado en el documento.
        /// </summary>
        public decimal IVA_Tasa_4 { get { return _IVA_Tasa_4; } }

        /// <summary>
        /// Items gravados con el IVA, tasa 4, acumulados en el documento.
        /// </summary>
        public int Cantidad_Items_Tasa_4 { get { return _cantidad_Items_Tasa_4; } }

        /// <summary>
        /// Monto total, en tasa 5, de la venta acumulado en el documento.
        /// </summary>
        public decimal Total_Acumulado_Tasa_5 { get { return _total_Acumulado_Tasa_5; } }

        /// <summary>
        /// Monto del IVA, tasa 5, de la venta acumulado en el documento.
        /// </summary>
        public decimal IVA_Tasa_5 { get { return _IVA_Tasa_5; } }

        /// <summary>
        /// Items gravados con el IVA, tasa 5, acumulados en el documento.
        /// </summary>
        public int Cantidad_Items_Tasa_5 { get { return _cantidad_Items_Tasa_5; } }

        /// <summary>
        /// Monto total, en tasa 6, de la venta acumulado en el documento.
        /// </summary>
        public decimal Total_Acumulado_Tasa_6 { get { return _total_Acumulado_Tasa_6; } }

        /// <summary>
        /// Monto del IVA, tasa 6, de la venta acumulado en el documento.
        /// </summary>
        public decimal IVA_Tasa_6 { get { return _IVA_Tasa_6; } }

        /// <summary>
        /// Items gravados con el IVA, tasa 6, acumulados en el documento.
        /// </summary>
        public int Cantidad_Items_Tasa_6 { get { return _cantidad_Items_Tasa_6; } }

        /// <summary>
        /// Monto total, en tasa 7, de la venta acumulado en el documento.
        /// </summary>
        public decimal Total_Acumulado_Tasa_7 { get { return _total_Acumulado_Tasa_7; } }

        /// <summary>
        /// Monto del IVA, tasa 7, de la venta acumulado en el documento.
        /// </summary>
        public decimal IVA_Tasa_7 { get { return _IVA_Tasa_7; } }

        /// <summary>
        /// Items gravados con el IVA, tasa 7, acumulados en el documento.
        /// </summary>
        public int Cantidad_Items_Tasa_7 { get { return _cantidad_Items_Tasa_7; } }

        /// <summary>
        /// Monto total, en tasa 8, de la venta acumulado en el documento.
        /// </summary>
        public decimal Total_Acumulado_Tasa_8 { get { return _total_Acumulado_Tasa_8; } }

        /// <summary>
        /// Monto del IVA, tasa 8, de la venta acumulado en el documento.
        /// </summary>
        public decimal IVA_Tasa_8 { get { return _IVA_Tasa_8; } }

        /// <summary>
        /// Items gravados con el IVA, tasa 8, acumulados en el documento.
        /// </summary>
        public int Cantidad_Items_Tasa_8 { get { return _cantidad_Items_Tasa_8; } }

        /// <summary>
        /// Monto total, en tasa 9, de la venta acumulado en el documento.
        /// </summary>
        public decimal Total_Acumulado_Tasa_9 { get { return _total_Acumulado_Tasa_9; } }

        /// <summary>
        /// Monto del IVA, tasa 9, de la venta acumulado en el documento.
        /// </summary>
        public decimal IVA_Tasa_9 { get { return _IVA_Tasa_9; } }

        /// <summary>
        /// Items gravados con el IVA, tasa 9, acumulados en el documento.
        /// </summary>
        public int Cantidad_Items_Tasa_9 { get { return _cantidad_Items_Tasa_9; } }

        /// <summary>
        /// Monto total, en tasa 10, de la venta acumulado en el documento.
        /// </summary>
        public decimal Total_Acumulado_Tasa_10 { get { return _total_Acumulado_Tasa_10; } }

        /// <summary>
        /// Monto del IVA, tasa 10, de la venta acumulado en el documento.
        /// </summary>
        public decimal IVA_Tasa_10 { get { return _IVA_Tasa_10; } }

        /// <summary>
        /// Items gravados con el IVA, tasa 10, acumulados en el documento.
        /// </summary>
        public int Cantidad_Items_Tasa_10 { get { return _cantidad_Items_Tasa_10; } }

        /// <summary>
        /// Porcentaje de la propina legal.
        /// </summary>
        public decimal Porcentaje_Ley { get { return _porcentaje_Ley; } }

        /// <summary>
        /// Monto de porcentaje de ley.
        /// </summary>
        public decimal Monto_Porcentaje_Ley { get { return _monto_Porcentaje_Ley; } }

        /// <summary>
        /// Monto total de descuento aplicado a este documento.
        /// </summary>
        public decimal Monto_Descuento { get { return _monto_Descuento; } }

        /// <summary>
        /// Valor del rubro "Donaciones" acumulado.
        /// </summary>
        public decimal Donacion { get { return _donacion; } }

        /// <summary>
        /// Total de artículos gravados acumulados en el documento.
        /// </summary>
        public int Cantidad_Items_Gravados { get { return _cantidad_Items_Gravados; } }

        /// <summary>
        /// Total de artículos exentos al impuesto y acumulados en el documento.
        /// </summary>
        public int Cantidad_Items_Exentos { get { return _cantidad_Items_Exentos; } }

        /// <summary>
        /// Monto de la forma de pago 1
        /// </summary>
        public decimal Monto_Forma_De_Pago_1 { get { return _monto_Forma_De_Pago_1; } }

        /// <summary>
        /// Monto de la forma de pago 2
        /// </summary>
        public decimal Monto_Forma_De_Pago_2 { get { return _monto_Forma_De_Pago_2; } }

        /// <summary>
        /// Monto de la forma de pago 3
        /// </summary>
        public decimal Monto_Forma_De_Pago_3 { get { return _monto_Forma_De_Pago_3; } }

        /// <summary>
        /// Monto de la forma de pago 4
        /// </summary>
        public decimal Monto_Forma_De_Pago_4 { get { return _monto_Forma_De_Pago_4; } }

        /// <summary>
        /// Monto de la forma de pago 5
        /// </summary>
        public decimal Monto_Forma_De_Pago_5 { get { return _monto_Forma_De_Pago_5; } }

        /// <summary>
        /// Monto de la forma de pago 6
        /// </summary>
        public decimal Monto_Forma_De_Pago_6 { get { return _monto_Forma_De_Pago_6; } }

        /// <summary>
        /// Monto de la forma de pago 7
        /// </summary>
        public decimal Monto_Forma_De_Pago_7 { get { return _monto_Forma_De_Pago_7; } }

        /// <summary>
        /// Monto de la forma de pago 8
        /// </summary>
        public decimal Monto_Forma_De_Pago_8 { get { return _monto_Forma_De_Pago_8; } }

        /// <summary>
        /// Monto de la forma de pago 9
        /// </summary>
        public decimal Monto_Forma_De_Pago_9 { get { return _monto_Forma_De_Pago_9; } }

        /// <summary>
        /// Monto de la forma de pago 10
        /// </summary>
        public decimal Monto_Forma_De_Pago_10 { get { return _monto_Forma_De_Pago_10; } }

        /// <summary>
        /// Propina legal acumulada en el documento.
        /// </summary>
        public int Propina_Legal_Transacciones { get { return _propina_Legal_Transacciones; } }

        /// <summary>
        /// Número del reporte Z asociado a esta transacción
        /// </summary>
        public int Reporte_Z_Asociado { get { return _reporte_Z_Asociado; } }
        #endregion
    }
}
