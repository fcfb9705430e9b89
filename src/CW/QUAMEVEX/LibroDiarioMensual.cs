/*
 * Builds the text of a daily ledger and a monthly ledger. Each ledger is a header line plus a body
 * of '||'-separated lines, and the header carries the uppercase hexadecimal SHA-1 of the body.
 * LibroDiario takes a parsed Z report and the day's transactions, checks their count, totals
 * amounts by document type, formats one line per transaction and keeps those starting with "2" as
 * its body. LibroMensual takes daily texts, adds up the totals found in their "1||" header lines,
 * counts their "2||" detail lines and keeps every line except "3||" ones. Both do all their work
 * in the constructor and expose the result only through EncabezadoLibro and Transacciones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace EllaDex.IF.CW.QUAMEVEX
{
    /// <summary>
    /// Daily ledger built once per Z report. The header line starts with "1" and the body holds the
    /// formatted transaction lines whose text begins with "2".
    /// </summary>
    public class LibroDiario
    {
        /// <summary>
        /// Holds the ASCII bytes of the body first, then is overwritten with the 20-byte SHA-1 of
        /// those bytes.
        /// </summary>
        private byte[] stream;
        private SHA1 sha1 = SHA1.Create();
        private ASCIIEncoding encoding = new ASCIIEncoding();
        /// <summary>
        /// Collects two lowercase hex digits per hash byte. It is only appended to in the
        /// constructor, so it holds exactly one hash per instance.
        /// </summary>
        private StringBuilder sbHash = new StringBuilder();
        /// <summary>
        /// Written as the first field of the header, which is how LibroMensual later recognises
        /// daily headers by their "1||" prefix.
        /// </summary>
        private const int _id_LINEA = 1;
        /// <summary>
        /// Body text. Each kept transaction line is followed by "\n", and these same bytes are what
        /// get hashed.
        /// </summary>
        private StringBuilder lineasDelLibroDeVentas = new StringBuilder();

        /// <summary>
        /// Every formatted transaction line, in input order, before the "2" filter is applied.
        /// </summary>
        private List<string> sLineasDeTodasLasTransacciones = new List<string>();

        #region Atributos del encabezado del libro
        /// <summary>
        /// 40 uppercase hex characters derived from the body. It goes into the header's second
        /// field.
        /// </summary>
        private string _HASH;
        private string _id_Impresora;
        private int _numero_De_Registros;

        private decimal _monto_Total_Ventas;
        private decimal _monto_Total_IVA;
        private decimal _monto_Total_IVA_Tasa1;
        private decimal _monto_Total_IVA_Tasa2;
        private decimal _monto_Total_IVA_Tasa3;
        private decimal _monto_Total_IVA_Tasa4;
        private decimal _monto_Total_IVA_Tasa5;
        private decimal _monto_Total_IVA_Tasa6;
        private decimal _monto_Total_IVA_Tasa7;
        private decimal _monto_Total_IVA_Tasa8;
        private decimal _monto_Total_IVA_Tasa9;
        private decimal _monto_Total_IVA_Tasa10;

        private decimal _monto_Total_Venta_Consumidor_Final;
        private decimal _monto_Total_IVA_Consumidor_Final;
        private decimal _monto_Acum_Consumidor_Final;
        private decimal _monto_Total_Venta_Credito_Fiscal;
        private decimal _monto_Total_IVA_Credito_Fiscal;
        private decimal _monto_Acum_Venta_Credito_Fiscal;

        private decimal _monto_Total_Nota_De_Credito_Consumidor_Final;
        private decimal _monto_Total_IVA_Nota_De_Credito_Consumidor_Final;
        private decimal _monto_Acum_Nota_De_Credito_Consumidor_Final;
        private decimal _monto_Total_Nota_De_Credito_Credito_Fiscal;
        private decimal _monto_Total_IVA_Nota_De_Credito_Credito_Fiscal;
        private decimal _monto_Acum_Nota_De_Credito_Credito_Fiscal;

        private int _numero_Documentos_No_Ventas;

        private long _numero_De_NKK_Inicial;
        private long _numero_De_NKK_Final;

        private int _numero_Del_Z;

        private string _nombre_Proveedor_Programa;
        private string _Versión;

        private int _numero_De_Transacciones_Con_10_Propina_Legal;
        private int _numero_De_Transacciones_Sin_10_Propina_Legal;
        private int _numero_De_Transacciones_Retail;

        /// <summary>
        /// Receives the Propina_Legal_Transacciones code of each transaction in turn, so after the
        /// loop it holds the code of the last one. It stays 0 when there are no transactions.
        /// </summary>
        private int _propina_Legal;

        /// <summary>
        /// Single header line ending in "\n", with the '||'-separated totals. LibroMensual reads
        /// its fields by position, starting from index 4 for the sales total.
        /// </summary>
        public string EncabezadoLibro;
        /// <summary>
        /// Body text, or null when no transaction array was passed.
        /// </summary>
        public string Transacciones;
        #endregion

        /// <summary>
        /// Takes the fiscal header, the day's parsed Z report and that day's transactions, then
        /// computes the totals, lines, hash and header in one pass. Nothing can be changed after
        /// construction.
        /// </summary>
        public LibroDiario(EncabezadoFiscal encabezadoFiscal, ReporteDiarioZ repZ, Transaccion[] transDia)
        {
            #region verificar información recibida
            // When the Z report counts zero documents, no check is made, and transDia may be null
            // or of any length. Otherwise the array must exist and match the count. For example, a
            // report "7" counting 5 documents with 4 transactions throws "El reporte Z '7', indica
            // que tiene '5' documentos pero se enviaron '4'."
            if (repZ.Cantidad_Documentos_Del_Dia != 0)
                if (transDia == null || repZ.Cantidad_Documentos_Del_Dia != transDia.Length)
                {
                    // A null array is reported separately so the message can say '0' without
                    // reading transDia.Length.
                    if (transDia == null)
                    {
                        throw new Exception(
                            string.Format("El reporte Z '{0}', indica que tiene '{1}' documentos pero se " +
                            "enviaron '0'.", repZ.Número_Del_Informe_Z, repZ.Cantidad_Documentos_Del_Dia)
                            );
                    }
                    throw new Exception(
                        string.Format("El reporte Z '{0}', indica que tiene '{1}' documentos pero se " +
                        "enviaron '{2}'.", repZ.Número_Del_Informe_Z, repZ.Cantidad_Documentos_Del_Dia, transDia.Length)
                        );
                }
            #endregion

            // The header's record count comes from the Z report, not from the transactions. With
            // no documents it is 0.
            _numero_De_Registros = repZ.Cantidad_Documentos_Del_Dia;
            _id_Impresora = encabezadoFiscal.ID_Impresora;

            _monto_Total_Ventas = 0;
            _monto_Total_IVA = 0;

            _monto_Total_IVA_Tasa1 = 0;
            _monto_Total_IVA_Tasa2 = 0;
            _monto_Total_IVA_Tasa3 = 0;
            _monto_Total_IVA_Tasa4 = 0;
            _monto_Total_IVA_Tasa5 = 0;
            _monto_Total_IVA_Tasa6 = 0;
            _monto_Total_IVA_Tasa7 = 0;
            _monto_Total_IVA_Tasa8 = 0;
            _monto_Total_IVA_Tasa9 = 0;
            _monto_Total_IVA_Tasa10 = 0;

            _monto_Total_Venta_Consumidor_Final = 0;
            _monto_Total_IVA_Consumidor_Final = 0;
            // The accumulated amounts for sales and credit notes are copied from the Z report as
            // they are. Only the daily totals are recomputed from the transactions.
            _monto_Acum_Consumidor_Final = repZ.Monto_Acumulado_Venta_Consumidor_Final;
            _monto_Acum_Venta_Credito_Fiscal = repZ.Monto_Acumulado_Venta_Crédito_Fiscal;


            _monto_Acum_Nota_De_Credito_Consumidor_Final = repZ.Monto_Acumulado_NC_Consumidor_Final;
            _monto_Acum_Nota_De_Credito_Credito_Fiscal = repZ.Monto_Acumulado_NC_Crédito_Fiscal;

            _numero_Documentos_No_Ventas = repZ.Cantidad_Documentos_NO_Ventas;

            _numero_De_NKK_Inicial = repZ.Número_De_NKK_Inicial;
            _numero_De_NKK_Final = repZ.Número_De_NKK_Final;

            _nombre_Proveedor_Programa = repZ.Nombre_Proveedor_Programa;
            _Versión = repZ.Versión;
            _numero_Del_Z = repZ.Número_Del_Informe_Z;

            _numero_De_Transacciones_Con_10_Propina_Legal = 0;
            _numero_De_Transacciones_Sin_10_Propina_Legal = 0;
            _numero_De_Transacciones_Retail = 0;

            // With a null array the loop is skipped, so all computed totals stay 0, the body is
            // empty and Transacciones stays null. The hash and header are still produced.
            if (transDia != null)
            {
                foreach (var trans in transDia)
                {
                    // Totals include tax. For Monto 100 and IVA 18, 118 is added to the sales
                    // total and 18 to the IVA total.
                    _monto_Total_Ventas += (trans.Monto + trans.IVA);
                    _monto_Total_IVA += trans.IVA;

                    _monto_Total_IVA_Tasa1 += trans.IVA_Tasa_1;
                    _monto_Total_IVA_Tasa2 += trans.IVA_Tasa_2;
                    _monto_Total_IVA_Tasa3 += trans.IVA_Tasa_3;
                    _monto_Total_IVA_Tasa4 += trans.IVA_Tasa_4;
                    _monto_Total_IVA_Tasa5 += trans.IVA_Tasa_5;
                    _monto_Total_IVA_Tasa6 += trans.IVA_Tasa_6;
                    _monto_Total_IVA_Tasa7 += trans.IVA_Tasa_7;
                    _monto_Total_IVA_Tasa8 += trans.IVA_Tasa_8;
                    _monto_Total_IVA_Tasa9 += trans.IVA_Tasa_9;
                    _monto_Total_IVA_Tasa10 += trans.IVA_Tasa_10;

                    // Document types 1 to 4 each feed one pair of totals. Any other type still
                    // counts toward the overall and per-rate totals but toward none of these four
                    // pairs.
                    if (trans.Tipo_De_Documento == 1)
                    {
                        _monto_Total_Venta_Consumidor_Final += (trans.Monto + trans.IVA);
                        _monto_Total_IVA_Consumidor_Final += trans.IVA;
                    }
                    else if (trans.Tipo_De_Documento == 2)
                    {
                        _monto_Total_Venta_Credito_Fiscal += (trans.Monto + trans.IVA);
                        _monto_Total_IVA_Credito_Fiscal += trans.IVA;
                    }
                    else if (trans.Tipo_De_Documento == 3)
                    {
                        _monto_Total_Nota_De_Credito_Consumidor_Final += (trans.Monto + trans.IVA);
                        _monto_Total_IVA_Nota_De_Credito_Consumidor_Final += trans.IVA;
                    }
                    else if (trans.Tipo_De_Documento == 4)
                    {
                        _monto_Total_Nota_De_Credito_Credito_Fiscal += (trans.Monto + trans.IVA);
                        _monto_Total_IVA_Nota_De_Credito_Credito_Fiscal += trans.IVA;
                    }

                    //este valor es parte del Libro...
                    _propina_Legal = trans.Propina_Legal_Transacciones;
                    // Codes 0, 1 and 2 each raise one counter. Any other code raises none.
                    if (trans.Propina_Legal_Transacciones == 0)
                        _numero_De_Transacciones_Con_10_Propina_Legal++;
                    else if (trans.Propina_Legal_Transacciones == 1)
                        _numero_De_Transacciones_Sin_10_Propina_Legal++;
                    else if (trans.Propina_Legal_Transacciones == 2)
                        _numero_De_Transacciones_Retail++;

                    // The line fields follow the property order below. Printer ID and NKK are
                    // joined into one field with no separator, and the NKK is zero-padded to ten
                    // digits. For example, NKK 123 becomes "0000000123". The :Entero and :Decimal
                    // fields are rendered by the FormateadorDeDecimales provider passed as the
                    // first argument.
                    sLineasDeTodasLasTransacciones.Add(string.Format(
                        new FormateadorDeDecimales(),
                        "{0}||{1}||{2}||{3:Entero}||{4}{5}||{6}||{7}||{8}||{9:Entero}||{10}||" +
                        "{11}||{12}||{13:Decimal}||{14:Decimal}||{15:Entero}||{16:Decimal}||" +
                        "{17:Decimal}||{18:Entero}||{19:Decimal}||{20:Decimal}||{21:Entero}||" +
                        "{22:Decimal}||{23:Decimal}||{24:Entero}||{25:Decimal}||{26:Decimal}||" +
                        "{27:Decimal}||{28:Decimal}||{29:Entero}||{30:Decimal}||{31:Decimal}||" +
                        "{32:Decimal}||{33:Decimal}||{34:Decimal}||{35:Decimal}||{36:Decimal}||" +
                        "{37:Decimal}||{38:Decimal}||{39:Decimal}||{40}||",
                        trans.Id_Linea,
                        trans.CRIB,
                        encabezadoFiscal.Sucursal,
                        trans.Caja,
                        encabezadoFiscal.ID_Impresora,
                        trans.NKK.ToString().PadLeft(10, '0'),
                        trans.Fecha,
                        trans.Hora,
                        trans.Tipo_De_Documento,
                        trans.Subtipo_De_Documento,
                        trans.CRIB_Cliente,
                        trans.NKF,
                        trans.NKF_Afectado,
                        (trans.Monto + trans.IVA),
                        trans.IVA,
                        trans.Cantidad_Items_Gravados,
                        trans.Total_Acumulado_Tasa_1,
                        trans.IVA_Tasa_1,
                        trans.Cantidad_Items_Tasa_1,
                        trans.Total_Acumulado_Tasa_2,
                        trans.IVA_Tasa_2,
                        trans.Cantidad_Items_Tasa_2,
                        trans.Total_Acumulado_Tasa_3,
                        trans.IVA_Tasa_3,
                        trans.Cantidad_Items_Tasa_3,
                        trans.Porcentaje_Ley,
                        trans.Monto_Porcentaje_Ley,
                        trans.Monto_Descuento,
                        trans.Donacion,
                        trans.Cantidad_Items_Exentos,
                        trans.Monto_Forma_De_Pago_1,
                        trans.Monto_Forma_De_Pago_2,
                        trans.Monto_Forma_De_Pago_3,
                        trans.Monto_Forma_De_Pago_4,
                        trans.Monto_Forma_De_Pago_5,
                        trans.Monto_Forma_De_Pago_6,
                        trans.Monto_Forma_De_Pago_7,
                        trans.Monto_Forma_De_Pago_8,
                        trans.Monto_Forma_De_Pago_9,
                        trans.Monto_Forma_De_Pago_10,
                        trans.Propina_Legal_Transacciones
                        ));
                }

                // Only lines whose text begins with "2" enter the body and the hash. That text
                // begins with trans.Id_Linea, so the filter depends on that value.
                foreach (var linea in sLineasDeTodasLasTransacciones)
                {
                    if (linea.StartsWith("2"))
                    {
                        lineasDelLibroDeVentas.Append(linea);
                        lineasDelLibroDeVentas.Append("\n");
                    }
                }

                // Set only here, so Transacciones stays null when transDia is null.
                Transacciones = lineasDelLibroDeVentas.ToString();
            }

            // Hashes the ASCII bytes of the body, so any change to a kept line, its order or its
            // "\n" changes the header hash. Characters outside ASCII are encoded by ASCIIEncoding
            // before hashing.
            stream = encoding.GetBytes(lineasDelLibroDeVentas.ToString());
            stream = sha1.ComputeHash(stream);
            // Each of the 20 hash bytes becomes two lowercase hex digits, giving 40 characters.
            // For example, byte 0x0A becomes "0a".
            for (int i = 0; i < stream.Length; i++)
            {
                sbHash.AppendFormat("{0:x2}", stream[i]);
            }
            // Uppercased after building, so "0a" is written as "0A".
            _HASH = sbHash.ToString().ToUpper();


            // Field positions here are what LibroMensual parses. 4 is the sales total, 5 is IVA, 6
            // to 8 are rates 1 to 3, 9 and 10 are consumer-final sale and IVA, 12 and 13 are
            // fiscal-credit sale and IVA, 15 and 16 are consumer-final credit notes, and 18 and 19
            // are fiscal-credit credit notes. {2} is repeated to prefix the printer ID to each
            // padded NKK, as in the transaction lines.
            EncabezadoLibro = string.Format(new FormateadorDeDecimales(),
                    "{0}||{1}||{2}||{3:Entero}||{4:Decimal}||{5:Decimal}||{6:Decimal}||{7:Decimal}||" +
                    "{8:Decimal}||{9:Decimal}||{10:Decimal}||{11:Decimal}||{12:Decimal}||{13:Decimal}||" +
                    "{14:Decimal}||{15:Decimal}||{16:Decimal}||{17:Decimal}||{18:Decimal}||{19:Decimal}||" +
                    "{20:Decimal}||{21:Entero}||{2}{22}||{2}{23}||{24}||{25}||{26}||{27}||\n",
                    LibroDiario._id_LINEA.ToString(), //"1"
                    _HASH,
                    _id_Impresora,
                    _numero_De_Registros,
                    _monto_Total_Ventas,
                    _monto_Total_IVA,
                    _monto_Total_IVA_Tasa1,
                    _monto_Total_IVA_Tasa2,
                    _monto_Total_IVA_Tasa3,
                    _monto_Total_Venta_Consumidor_Final,
                    _monto_Total_IVA_Consumidor_Final,
                    _monto_Acum_Consumidor_Final,
                    _monto_Total_Venta_Credito_Fiscal,
                    _monto_Total_IVA_Credito_Fiscal,
                    _monto_Acum_Venta_Credito_Fiscal,
                    _monto_Total_Nota_De_Credito_Consumidor_Final,
                    _monto_Total_IVA_Nota_De_Credito_Consumidor_Final,
                    _monto_Acum_Nota_De_Credito_Consumidor_Final,
                    _monto_Total_Nota_De_Credito_Credito_Fiscal,
                    _monto_Total_IVA_Nota_De_Credito_Credito_Fiscal,
                    _monto_Acum_Nota_De_Credito_Credito_Fiscal,
                    _numero_Documentos_No_Ventas,
                    _numero_De_NKK_Inicial.ToString().PadLeft(10, '0'),
                    _numero_De_NKK_Final.ToString().PadLeft(10, '0'),
                    _numero_Del_Z,
                    _nombre_Proveedor_Programa,
                    _Versión,
                    _propina_Legal
                    );
        }
    }

    /// <summary>
    /// Monthly ledger built from the texts of several days. Its header line starts with "3", and
    /// its body keeps the daily header and detail lines.
    /// </summary>
    public class LibroMensual
    {
        /// <summary>
        /// Holds the ASCII bytes of the body, then their SHA-1, the same way as in LibroDiario.
        /// </summary>
        private byte[] stream;
        private SHA1 sha1 = SHA1.Create();
        private ASCIIEncoding encoding = new ASCIIEncoding();
        private StringBuilder sbHash = new StringBuilder();
        /// <summary>
        /// Lines starting with "3||" are left out of the body, so monthly header lines passed back
        /// in as input are not kept.
        /// </summary>
        private const int _id_LINEA = 3;
        private StringBuilder lineasDelLibroDeVentas = new StringBuilder();

        #region Atributos del encabezado del libro

        private string _HASH;
        /// <summary>
        /// Counts "2||" lines across all days rather than reading the daily record counts. It
        /// starts at the field default of 0.
        /// </summary>
        private int _numero_De_Registros;

        private decimal _monto_Total_Ventas;
        private decimal _monto_Total_IVA;
        private decimal _monto_Total_IVA_Tasa1;
        private decimal _monto_Total_IVA_Tasa2;
        private decimal _monto_Total_IVA_Tasa3;
        private decimal _monto_Total_IVA_Tasa4;
        private decimal _monto_Total_IVA_Tasa5;
        private decimal _monto_Total_IVA_Tasa6;
        private decimal _monto_Total_IVA_Tasa7;
        private decimal _monto_Total_IVA_Tasa8;
        private decimal _monto_Total_IVA_Tasa9;
        private decimal _monto_Total_IVA_Tasa10;

        private decimal _monto_Total_Venta_Consumidor_Final;
        private decimal _monto_Total_IVA_Consumidor_Final;
        private decimal _monto_Total_Venta_Credito_Fiscal;
        private decimal _monto_Total_IVA_Credito_Fiscal;

        private decimal _monto_Total_Nota_De_Credito_Consumidor_Final;
        private decimal _monto_Total_IVA_Nota_De_Credito_Consumidor_Final;
        private decimal _monto_Total_Nota_De_Credito_Credito_Fiscal;
        private decimal _monto_Total_IVA_Nota_De_Credito_Fiscal;

        /// <summary>
        /// Single monthly header line ending in "\n".
        /// </summary>
        public string EncabezadoLibro;
        /// <summary>
        /// Body text, or null when the input array is null.
        /// </summary>
        public string Transacciones;
        #endregion

        /// <summary>
        /// Each array element is expected to be a day's text with lines separated by "\n", such as
        /// a daily header followed by its transaction lines.
        /// </summary>
        public LibroMensual(string[] transaccionesDeTodosLosDiasDelMes)
        {
            _monto_Total_Ventas = 0;
            _monto_Total_IVA = 0;

            _monto_Total_IVA_Tasa1 = 0;
            _monto_Total_IVA_Tasa2 = 0;
            _monto_Total_IVA_Tasa3 = 0;
            _monto_Total_IVA_Tasa4 = 0;
            _monto_Total_IVA_Tasa5 = 0;
            _monto_Total_IVA_Tasa6 = 0;
            _monto_Total_IVA_Tasa7 = 0;
            _monto_Total_IVA_Tasa8 = 0;
            _monto_Total_IVA_Tasa9 = 0;
            _monto_Total_IVA_Tasa10 = 0;

            _monto_Total_Venta_Consumidor_Final = 0;
            _monto_Total_IVA_Consumidor_Final = 0;

            // With a null array the body stays empty, Transacciones stays null and all totals stay
            // 0, but a hash and header are still produced.
            if (transaccionesDeTodosLosDiasDelMes != null)
            {
                foreach (var transaccionesDiarias in transaccionesDeTodosLosDiasDelMes)
                {
                    // Splitting on "\n" leaves an empty last piece when the text ends with "\n".
                    // The check below drops such pieces.
                    foreach (var trans in transaccionesDiarias.Split('\n'))
                    {
                        // Empty pieces are neither counted nor kept, so blank lines do not reach
                        // the body or the hash.
                        if (trans != string.Empty)
                        {
                            //vamos sumar los elementos necesarios de las transacciones...
                            if (trans.StartsWith("2||")) //si es una linea de registro detallada...
                            {
                                // Each detail line adds one to the record count. For example, two
                                // days with 3 and 4 "2||" lines give a count of 7.
                                _numero_De_Registros++;
                            }
                            else if (trans.StartsWith("1||")) //si es una venta normal por los subtotales y sumarizan sub-ventas
                            {
                                // Indexes follow LibroDiario's header layout. A "1||" line with
                                // fewer than 20 fields throws IndexOutOfRangeException when index
                                // 19 is read.
                                string[] tag_atrib = trans.Split(new string[] { "||" }, StringSplitOptions.None);
                                decimal number;

                                // When TryParse fails, number is set to 0 and nothing is added.
                                // AllowDecimalPoint without AllowLeadingSign rejects a value such
                                // as "-5.00", which therefore adds 0.
                                decimal.TryParse(tag_atrib[4], System.Globalization.NumberStyles.AllowDecimalPoint,
                                    System.Globalization.CultureInfo.InvariantCulture, out number);
                                _monto_Total_Ventas += number;
                                decimal.TryParse(tag_atrib[5], System.Globalization.NumberStyles.AllowDecimalPoint,
                                    System.Globalization.CultureInfo.InvariantCulture, out number);
                                _monto_Total_IVA += number;
                                decimal.TryParse(tag_atrib[6], System.Globalization.NumberStyles.AllowDecimalPoint,
                                    System.Globalization.CultureInfo.InvariantCulture, out number);
                                _monto_Total_IVA_Tasa1 += number;
                                decimal.TryParse(tag_atrib[7], System.Globalization.NumberStyles.AllowDecimalPoint,
                                    System.Globalization.CultureInfo.InvariantCulture, out number);
                                _monto_Total_IVA_Tasa2 += number;
                                decimal.TryParse(tag_atrib[8], System.Globalization.NumberStyles.AllowDecimalPoint,
                                    System.Globalization.CultureInfo.InvariantCulture, out number);
                                _monto_Total_IVA_Tasa3 += number;

                                decimal.TryParse(tag_atrib[9], System.Globalization.NumberStyles.AllowDecimalPoint,
                                    System.Globalization.CultureInfo.InvariantCulture, out number);
                                _monto_Total_Venta_Consumidor_Final += number;
                                decimal.TryParse(tag_atrib[10], System.Globalization.NumberStyles.AllowDecimalPoint,
                                    System.Globalization.CultureInfo.InvariantCulture, out number);
                                _monto_Total_IVA_Consumidor_Final += number;
                                // Indexes 11, 14, 17 and 20 hold the daily accumulated amounts and
                                // are skipped. Only the per-day totals are summed.
                                decimal.TryParse(tag_atrib[12], System.Globalization.NumberStyles.AllowDecimalPoint,
                                    System.Globalization.CultureInfo.InvariantCulture, out number);
                                _monto_Total_Venta_Credito_Fiscal += number;
                                decimal.TryParse(tag_atrib[13], System.Globalization.NumberStyles.AllowDecimalPoint,
                                    System.Globalization.CultureInfo.InvariantCulture, out number);
                                _monto_Total_IVA_Credito_Fiscal += number;

                                decimal.TryParse(tag_atrib[15], System.Globalization.NumberStyles.AllowDecimalPoint,
                                    System.Globalization.CultureInfo.InvariantCulture, out number);
                                _monto_Total_Nota_De_Credito_Consumidor_Final += number;
                                decimal.TryParse(tag_atrib[16], System.Globalization.NumberStyles.AllowDecimalPoint,
                                    System.Globalization.CultureInfo.InvariantCulture, out number);
                                _monto_Total_IVA_Nota_De_Credito_Consumidor_Final += number;
                                decimal.TryParse(tag_atrib[18], System.Globalization.NumberStyles.AllowDecimalPoint,
                                    System.Globalization.CultureInfo.InvariantCulture, out number);
                                _monto_Total_Nota_De_Credito_Credito_Fiscal += number;
                                decimal.TryParse(tag_atrib[19], System.Globalization.NumberStyles.AllowDecimalPoint,
                                    System.Globalization.CultureInfo.InvariantCulture, out number);
                                _monto_Total_IVA_Nota_De_Credito_Fiscal += number;
                            }

                            //solo dejar las lineas detalladas de las transacciones del dia, con las líneas completas de las transacciones, y los encabezados del libro.
                            if (!trans.StartsWith("3||"))
                            {
                                // Both "1||" daily headers and "2||" detail lines are kept in
                                // input order, along with any other non-empty line not starting
                                // with "3||".
                                lineasDelLibroDeVentas.Append(trans);
                                lineasDelLibroDeVentas.Append("\n");
                            }
                        }
                    }
                }

                // Set only inside the null check, so it stays null when no input is given.
                Transacciones = lineasDelLibroDeVentas.ToString();
            }

            // The hash covers the whole monthly body, daily headers included, so reordering days
            // changes it.
            stream = encoding.GetBytes(lineasDelLibroDeVentas.ToString());
            stream = sha1.ComputeHash(stream);
            for (int i = 0; i < stream.Length; i++)
            {
                sbHash.AppendFormat("{0:x2}", stream[i]);
            }

            // 40 uppercase hex characters, built the same way as in LibroDiario.
            _HASH = sbHash.ToString().ToUpper();

            // Field 0 is "3", field 1 is the hash and field 2 is the count of "2||" lines. The
            // rest are the summed totals in the same order as the daily header, minus the
            // accumulated columns.
            EncabezadoLibro = string.Format(new FormateadorDeDecimales(),
                "{0}||{1}||{2:Entero}||{3:Decimal}||{4:Decimal}||{5:Decimal}||{6:Decimal}||{7:Decimal}||" +
                "{8:Decimal}||{9:Decimal}||{10:Decimal}||{11:Decimal}||{12:Decimal}||{13:Decimal}||" +
                "{14:Decimal}||{15:Decimal}||\n",
                LibroMensual._id_LINEA.ToString(),
                _HASH,
                _numero_De_Registros,
                _monto_Total_Ventas,
                _monto_Total_IVA,
                _monto_Total_IVA_Tasa1,
                _monto_Total_IVA_Tasa2,
                _monto_Total_IVA_Tasa3,
                _monto_Total_Venta_Consumidor_Final,
                _monto_Total_IVA_Consumidor_Final,
                _monto_Total_Venta_Credito_Fiscal,
                _monto_Total_IVA_Credito_Fiscal,
                _monto_Total_Nota_De_Credito_Consumidor_Final,
                _monto_Total_IVA_Nota_De_Credito_Consumidor_Final,
                _monto_Total_Nota_De_Credito_Credito_Fiscal,
                _monto_Total_IVA_Nota_De_Credito_Fiscal
                );
        }
    }
}
