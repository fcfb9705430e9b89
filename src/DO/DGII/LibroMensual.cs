/*
 * Builds the monthly sales book from the daily books. Every non-empty line of every day string is
 * copied, in order, into Transacciones. Lines starting with "2||" are counted, and each "1||"
 * header line has its amount fields parsed and summed. The collected text, minus its last newline,
 * is hashed with SHA-1, and the uppercase hex digest plus the count and sums form the type-3
 * header EncabezadoLibro. All work runs in the constructor, with the same hashing steps as the
 * daily book.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Globalization;
using EllaDex.IF.CW.QUAMEVEX;

namespace EllaDex.IF.DO.DGII
{
    public class LibroMensual
    {
        #region Members
        /// <summary>
        /// Printed as the first field of the monthly header, which therefore always starts with
        /// "3".
        /// </summary>
        private const int _id_LINEA = 3;
        private string _HASH;
        /// <summary>
        /// Starts at zero and counts only "2||" lines, unlike the daily header, which copies its
        /// count from the Z report.
        /// </summary>
        private Int32 _numero_De_Registros;
        private Decimal _monto_Total_Ventas;
        private Decimal _monto_Total_ITBIS;
        private Decimal _monto_Total_ITBIS_Tasa1;
        private Decimal _monto_Total_ITBIS_Tasa2;
        private Decimal _monto_Total_ITBIS_Tasa3;
        private Decimal _monto_Total_ITBIS_Tasa4;
        private Decimal _monto_Total_ITBIS_Tasa5;
        private Decimal _monto_Total_Venta_Consumidor_Final;
        private Decimal _monto_Total_ITBIS_Consumidor_Final;
        private Decimal _monto_Total_Venta_Credito_Fiscal;
        private Decimal _monto_Total_ITBIS_Credito_Fiscal;
        private Decimal _monto_Total_Nota_De_Credito_Consumidor_Final;
        private Decimal _monto_Total_ITBIS_Nota_De_Credito_Consumidor_Final;
        private Decimal _monto_Total_Nota_De_Credito_Credito_Fiscal;
        private Decimal _monto_Total_ITBIS_Nota_De_Credito_Fiscal;
        /// <summary>
        /// Holds the ASCII bytes of the collected lines, then the 20-byte digest.
        /// </summary>
        byte[] stream;
        private SHA1 sha1 = SHA1.Create();
        private ASCIIEncoding encoding = new ASCIIEncoding();
        private StringBuilder sbHash = new StringBuilder();
        public string EncabezadoLibro; //Línea tipo 3, con el encabezado del mes.
        public string Transacciones; //Todas las líneas de los libros diarios del mes.
        #endregion

        #region members
        /// <summary>
        /// Holds every non-empty line of the month, headers and transactions alike, each followed
        /// by "\n".
        /// </summary>
        StringBuilder lineasDelLibroDeVentas = new StringBuilder();

        #endregion

        #region Constructor

        /// <summary>
        ///  Constructor de la clase LibroMensual
        /// </summary>
        /// <param name="transaccionesDeTodosLosDiasDelMes">Libros diarios del mes.</param>
        public LibroMensual
            (
            string [] transaccionesDeTodosLosDiasDelMes

            )
        {
            _monto_Total_Ventas = 0;
            _monto_Total_ITBIS = 0;
            _monto_Total_ITBIS_Tasa1 = 0;
            _monto_Total_ITBIS_Tasa2 = 0;
            _monto_Total_ITBIS_Tasa3 = 0;
            _monto_Total_ITBIS_Tasa4 = 0;
            _monto_Total_ITBIS_Tasa5 = 0;
            _monto_Total_Venta_Consumidor_Final = 0;

            #region Poblar arrays de Transacciones
            // Null input leaves Transacciones null and all sums and the count at zero, and hashes
            // an empty byte array.
            if (transaccionesDeTodosLosDiasDelMes != null)
            {
                foreach (string transaccionesDeTodoElDia in transaccionesDeTodosLosDiasDelMes)
                {
                    // Lines are split on '\n' only; the empty entry left by a trailing newline is
                    // skipped below, but a "\r" would stay part of the line.
                    var transaccionesDeTodosLosDiasArray = transaccionesDeTodoElDia.Split('\n');
                    foreach (var transaccionActual in transaccionesDeTodosLosDiasArray)
                    {
                        if (transaccionActual != string.Empty)
                        {
                            // The "||" after the digit keeps a line such as "20||" from being
                            // counted; lines matching neither prefix are still appended below.
                            if (transaccionActual.StartsWith("2||")) { _numero_De_Registros++; } //conteo de registros
                            else if (transaccionActual.StartsWith("1||")) 
                            {


                                // Indices match the placeholders of the daily header: 4 is total
                                // sales, 5 is ITBIS, and 6 to 10 are the five rates. 11 and 12 are
                                // consumer-final sales and ITBIS, 14 and 15 fiscal-credit, and 17,
                                // 18, 20 and 21 the credit notes. The accumulated fields 13, 16
                                // and 19 are skipped. A header with fewer than 22 fields throws
                                // IndexOutOfRangeException.
                                var camposDeLaTransaccion = transaccionActual.Split(new string[] { "||" }, StringSplitOptions.None);

                                Decimal n;
                                // AllowDecimalPoint alone accepts digits and a '.' but no sign,
                                // thousands separator or surrounding spaces. A field that fails to
                                // parse sets n to 0 and adds nothing, so "1234.50" adds 1234.50
                                // while "-10.00" adds 0.
                                decimal.TryParse(camposDeLaTransaccion[4], NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out n);
                                _monto_Total_Ventas += n;
                                decimal.TryParse(camposDeLaTransaccion[5], NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out n);
                                _monto_Total_ITBIS += n;
                                decimal.TryParse(camposDeLaTransaccion[6], NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out n);
                                _monto_Total_ITBIS_Tasa1 += n;
                                decimal.TryParse(camposDeLaTransaccion[7], NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out n);
                                _monto_Total_ITBIS_Tasa2 += n;
                                decimal.TryParse(camposDeLaTransaccion[8], NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out n);
                                _monto_Total_ITBIS_Tasa3 += n;
                                decimal.TryParse(camposDeLaTransaccion[9], NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out n);
                                _monto_Total_ITBIS_Tasa4 += n;
                                decimal.TryParse(camposDeLaTransaccion[10], NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out n);
                                _monto_Total_ITBIS_Tasa5 += n;
                                decimal.TryParse(camposDeLaTransaccion[11], NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out n);
                                _monto_Total_Venta_Consumidor_Final += n;
                                decimal.TryParse(camposDeLaTransaccion[12], NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out n);
                                _monto_Total_ITBIS_Consumidor_Final += n;

                                decimal.TryParse(camposDeLaTransaccion[14], NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out n);
                                _monto_Total_Venta_Credito_Fiscal += n;
                                decimal.TryParse(camposDeLaTransaccion[15], NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out n);
                                _monto_Total_ITBIS_Credito_Fiscal += n;


                                decimal.TryParse(camposDeLaTransaccion[17], NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out n);
                                _monto_Total_Nota_De_Credito_Consumidor_Final += n;
                                decimal.TryParse(camposDeLaTransaccion[18], NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out n);
                                _monto_Total_ITBIS_Nota_De_Credito_Consumidor_Final += n;

                                decimal.TryParse(camposDeLaTransaccion[20], NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out n);
                                _monto_Total_Nota_De_Credito_Credito_Fiscal += n;
                                decimal.TryParse(camposDeLaTransaccion[21], NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out n);
                                _monto_Total_ITBIS_Nota_De_Credito_Fiscal += n;



                            }
                            // Appended whatever its type, so the daily header lines are part of
                            // Transacciones and of the hashed text.
                            lineasDelLibroDeVentas.Append(transaccionActual);

                            lineasDelLibroDeVentas.Append("\n");
                        }
                    }
                }

                // Captured before the hash step removes the last newline from the builder.
                Transacciones = lineasDelLibroDeVentas.ToString();
            }
            #endregion

            #region hash

            if (lineasDelLibroDeVentas.Length > 0)
            {
                // As in the daily book, the last "\n" is dropped and the text is ASCII-encoded
                // with non-ASCII characters written as '?'. An empty builder hashes zero bytes.
                stream = this.encoding.GetBytes(lineasDelLibroDeVentas.Remove(lineasDelLibroDeVentas.Length - 1, 1).ToString());
            }
            else
                stream = this.encoding.GetBytes(lineasDelLibroDeVentas.ToString());

            stream = sha1.ComputeHash(stream);

            // Two lowercase hex digits per digest byte, uppercased afterwards: 20 bytes give 40
            // characters.
            for (int i = 0; i < stream.Length; i++)
            {
                sbHash.AppendFormat("{0:x2}", stream[i]);
            }
            _HASH = sbHash.ToString().ToUpper();

            #endregion hash

            #region Set line for the Newly created Report iteration

            // The type-3 header ends in "||\n" and holds the line type, the hash, the count of
            // "2||" lines and the fifteen summed amounts.
            EncabezadoLibro = String.Format(new FormateadorDeDecimales(),
                 "{0}||{1}||{2:Entero}||{3:Decimal}||{4:Decimal}||{5:Decimal}||{6:Decimal}||{7:Decimal}||{8:Decimal}||{9:Decimal}||{10:Decimal}||{11:Decimal}||{12:Decimal}||{13:Decimal}||{14:Decimal}||{15:Decimal}||{16:Decimal}||{17:Decimal}||\n",
                 _id_LINEA.ToString(),
                _HASH,
                _numero_De_Registros,
                _monto_Total_Ventas,
                _monto_Total_ITBIS,
                _monto_Total_ITBIS_Tasa1,
                _monto_Total_ITBIS_Tasa2,
                _monto_Total_ITBIS_Tasa3,
                _monto_Total_ITBIS_Tasa4,
                _monto_Total_ITBIS_Tasa5,
                _monto_Total_Venta_Consumidor_Final,
                _monto_Total_ITBIS_Consumidor_Final,
                _monto_Total_Venta_Credito_Fiscal,
                _monto_Total_ITBIS_Credito_Fiscal,
                _monto_Total_Nota_De_Credito_Consumidor_Final,
                _monto_Total_ITBIS_Nota_De_Credito_Consumidor_Final,
                _monto_Total_Nota_De_Credito_Credito_Fiscal,
                _monto_Total_ITBIS_Nota_De_Credito_Fiscal);
            #endregion
        }

        #endregion
    }
}
