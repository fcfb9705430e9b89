/*
 * Builds the daily sales book for one Z report. The constructor walks the day's transactions once,
 * totals amounts and ITBIS by document type and tip category, and writes one "||"-delimited line
 * per transaction. Lines whose text begins with '2' are joined with "\n" into Transacciones. Their
 * SHA-1 digest, as uppercase hex, goes into the type-1 header line EncabezadoLibro, together with
 * those totals and the counters copied from the Z report. All the work happens in the constructor,
 * so both public strings are final once it returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using EllaDex.IF.DO.DGII;
using EllaDex.IF.CW.QUAMEVEX;

namespace EllaDex.IF.DO.DGII
{
    public class LibroDiario
    {
        #region Members

        /// <summary>
        /// Reused buffer: it first holds the ASCII bytes of the filtered transaction lines and is
        /// then overwritten with the 20-byte SHA-1 digest of those bytes.
        /// </summary>
        byte[] stream;
        private const int _id_LINEA = 1;
        private string _HASH;
        private String _id_Impresora;
        private int _numero_De_Registros;
        private Decimal _monto_Total_Ventas;
        private Decimal _monto_Total_ITBIS;
        private Decimal _monto_Total_ITBIS_Tasa1;
        private Decimal _monto_Total_ITBIS_Tasa2;
        private Decimal _monto_Total_ITBIS_Tasa3;
        private Decimal _monto_Total_ITBIS_Tasa4;
        private Decimal _monto_Total_ITBIS_Tasa5;
        private Decimal _monto_Total_Venta_Consumidor_Final;
        private Decimal _monto_Total_ITBIS_Consumidor_Final;
        private Decimal _monto_Acum_Consumidor_Final;
        private Decimal _monto_Total_Venta_Credito_Fiscal;
        private Decimal _monto_Total_ITBIS_Credito_Fiscal;
        private Decimal _monto_Acum_Venta_Credito_Fiscal;
        private Decimal _monto_Total_Nota_De_Credito_Consumidor_Final;
        private Decimal _monto_Total_ITBIS_Nota_De_Credito_Consumidor_Final;
        private Decimal _monto_Acum_Nota_De_Credito_Consumidor_Final;
        private Decimal _monto_Total_Nota_De_Credito_Credito_Fiscal;
        private Decimal _monto_Total_ITBIS_Nota_De_Credito_Fiscal;
        private Decimal _monto_Acum_Nota_De_Credito_Credito_Fiscal;
        private Int32 _numero_Documentos_No_Ventas;
        private Int64 _numero_De_NIF_Inicial;
        private Int64 _numero_De_NIF_Final;
        private int _numero_Del_Z;
        private String _nombre_Proveedor_Programa;
        private String _Versión;
        private int _numero_De_Transacciones_Con_10_Propina_Legal;
        private int _numero_De_Transacciones_Sin_10_Propina_Legal;
        private int _numero_De_Transacciones_Retail;
        /// <summary>
        /// These hashing helpers are per instance and only the constructor uses them, so each
        /// LibroDiario computes exactly one digest.
        /// </summary>
        private SHA1 sha1 = SHA1.Create();
        private ASCIIEncoding encoding = new ASCIIEncoding();
        private StringBuilder sbHash = new StringBuilder();
        public string EncabezadoLibro; //Esta es una línea tipo 1, con el encabezado del día.
        public string Transacciones; //Todas las transacciones del día, comenzando con Fecha (tipo 2).
        public Boolean ErrorTasas = false;
        #endregion

        #region members
        /// <summary>
        /// Receives only the lines beginning with '2', each followed by "\n"; its text, minus the
        /// last newline, is what gets hashed.
        /// </summary>
        StringBuilder lineas2DelLibroDeVentas = new StringBuilder();
        /// <summary>
        /// Every formatted line, in input order, before the filter on the leading '2' is applied.
        /// </summary>
        List<string> sLineasDeTodasLasTransacciones = new List<string>();
        /// <summary>
        /// NIF of the last transaction taken; starting at -1 lets the first transaction through.
        /// </summary>
        Int64 nOldNif = -1;
        #endregion

        #region Constructor

        /// <summary>
        ///  Constructor de la clase LibroDiario
        /// </summary>
        /// <param name="encabezadoFiscal">Especificaciones del e-ncabezado fiscal del cliente.</param>
        /// <param name="repZ">AKA objeto de estructura algo: tf_ResponseZ.</param>
        /// <param name="transDia">Transacciones entre último Z y actual.</param>
        public LibroDiario
            (
            EncabezadoFiscal encabezadoFiscal,
            ReporteDiarioZ repZ,
            Transaccion[] transDia
            )
        {

            ErrorTasas = false;
            Int32 totalComprobantesFiscales = repZ.Cantidad_Documentos_Fiscales;
            // The header's record count comes from the Z report, not from how many transactions
            // are in transDia or how many lines pass the filter.
            _numero_De_Registros = repZ.Cantidad_Documentos_Fiscales; 
            _id_Impresora = encabezadoFiscal.ID_Impresora; 
            _monto_Total_Ventas = 0;
            _monto_Total_ITBIS = 0;
            _monto_Total_ITBIS_Tasa1 = 0;
            _monto_Total_ITBIS_Tasa2 = 0;
            _monto_Total_ITBIS_Tasa3 = 0;
            _monto_Total_ITBIS_Tasa4 = 0;
            _monto_Total_ITBIS_Tasa5 = 0;
            _monto_Total_Venta_Consumidor_Final = 0;
            // Accumulated amounts are copied straight from the Z report; the loop below never adds
            // to them.
            _monto_Acum_Consumidor_Final = repZ.Monto_Acumulado_Venta_Consumidor_Final;
            _monto_Acum_Venta_Credito_Fiscal = repZ.Monto_Acumulado_Venta_Crédito_Fiscal; 
            _monto_Acum_Nota_De_Credito_Consumidor_Final = repZ.Monto_Acumulado_NC_Consumidor_Final;
            _monto_Acum_Nota_De_Credito_Credito_Fiscal = repZ.Monto_Acumulado_NC_Crédito_Fiscal; 
            _numero_Documentos_No_Ventas = repZ.Cantidad_Documentos_NO_Ventas; 
            _numero_De_NIF_Inicial = repZ.Número_De_NIF_Inicial;
            _numero_De_NIF_Final = repZ.Número_De_NIF_Final;
            _nombre_Proveedor_Programa = repZ.Nombre_Proveedor_Programa;
            _Versión = repZ.Versión;
            _numero_Del_Z = repZ.Número_Del_Informe_Z;
            _numero_De_Transacciones_Con_10_Propina_Legal = 0;
            _numero_De_Transacciones_Sin_10_Propina_Legal = 0;
            _numero_De_Transacciones_Retail = 0;

            #region Poblar arrays de Transacciones
            // With transDia null the loop and the filter are skipped: Transacciones stays null,
            // the totals stay zero and the hash is taken over an empty byte array.
            if (transDia != null)
            {

                foreach (Transaccion transaccionActual in transDia)
                {
                    // Only consecutive repeats are dropped: a transaction whose NIF equals the one
                    // just before it adds to no total and produces no line. For NIFs 5, 5, 6, 5
                    // the second 5 is skipped but the last 5 is kept.
                    if (nOldNif != transaccionActual.NIF)
                    {
                        nOldNif = transaccionActual.NIF;

                        // Overall sales and ITBIS include every kept transaction, even document
                        // types outside 1 to 4, which feed none of the per-type totals below.
                        _monto_Total_Ventas += transaccionActual.Monto;

                        _monto_Total_ITBIS += transaccionActual.ITBIS;
                        // Types 1 and 2 feed the consumer-final and fiscal-credit sale totals,
                        // types 3 and 4 the matching credit-note totals; amounts are added with
                        // whatever sign Monto carries.
                        if (transaccionActual.Tipo_De_Documento == 1)
                        {
                            _monto_Total_Venta_Consumidor_Final += transaccionActual.Monto;
                            _monto_Total_ITBIS_Consumidor_Final += transaccionActual.ITBIS;
                        }
                        else if (transaccionActual.Tipo_De_Documento == 2)
                        {
                            _monto_Total_Venta_Credito_Fiscal += transaccionActual.Monto;
                            _monto_Total_ITBIS_Credito_Fiscal += transaccionActual.ITBIS;
                        }
                        else if (transaccionActual.Tipo_De_Documento == 3)
                        {
                            _monto_Total_Nota_De_Credito_Consumidor_Final += transaccionActual.Monto;
                            _monto_Total_ITBIS_Nota_De_Credito_Consumidor_Final += transaccionActual.ITBIS;
                        }
                        else if (transaccionActual.Tipo_De_Documento == 4)
                        {
                            _monto_Total_Nota_De_Credito_Credito_Fiscal += transaccionActual.Monto;
                            _monto_Total_ITBIS_Nota_De_Credito_Fiscal += transaccionActual.ITBIS;
                        }


                        // The tip field picks one counter: 0 increments the Con_10 counter, 1 the
                        // Sin_10 counter, 2 the retail counter; any other value is counted
                        // nowhere.
                        if (transaccionActual.Propina_Legal_Transacciones == 0)
                        {
                            _numero_De_Transacciones_Con_10_Propina_Legal++;
                        }
                        else if (transaccionActual.Propina_Legal_Transacciones == 1)
                        {
                            _numero_De_Transacciones_Sin_10_Propina_Legal++;
                        }
                        else if (transaccionActual.Propina_Legal_Transacciones == 2)
                        {
                            _numero_De_Transacciones_Retail++;
                        }

                        // The Z report's flag chooses between two branches that add the same five
                        // rate totals and build identical lines; this one copies the rates through
                        // a five-element list first.
                        if (repZ.__versiónNuevaZ)
                        {
                            // The starting values are all replaced by the transaction's five rate
                            // amounts before the list is read.
                            List<Decimal> listaDeITBIS = new List<Decimal> { 16, 18, 8, 11, 13 };
                            // An IndexOutOfRangeException raised here becomes a plain Exception
                            // whose message asks to check the programmed rates; the constructor
                            // then fails with no header built.
                            try
                            {
                                listaDeITBIS[0] = transaccionActual.ITBIS_Tasa_1;
                                listaDeITBIS[1] = transaccionActual.ITBIS_Tasa_2;
                                listaDeITBIS[2] = transaccionActual.ITBIS_Tasa_3;
                                listaDeITBIS[3] = transaccionActual.ITBIS_Tasa_4;
                                listaDeITBIS[4] = transaccionActual.ITBIS_Tasa_5;

                                _monto_Total_ITBIS_Tasa1 += transaccionActual.ITBIS_Tasa_1;
                                _monto_Total_ITBIS_Tasa2 += transaccionActual.ITBIS_Tasa_2;
                                _monto_Total_ITBIS_Tasa3 += transaccionActual.ITBIS_Tasa_3;
                                _monto_Total_ITBIS_Tasa4 += transaccionActual.ITBIS_Tasa_4;
                                _monto_Total_ITBIS_Tasa5 += transaccionActual.ITBIS_Tasa_5;
                            }
                            catch (IndexOutOfRangeException)
                            {

                                throw new System.Exception("El Z contiene Tasas no Reconocidas, debe verificar tasas programadas o actualizar LFRD.");
                            }
                            // Fields are joined by "||" and the line ends with "||". Placeholder
                            // {34}, the printer ID, is written directly before the NIF padded to
                            // ten digits, so printer "P1" and NIF 123 give "P10000000123" in one
                            // field. Id_Linea comes first and decides the filter below. The Entero
                            // and Decimal formats are applied by FormateadorDeDecimales.
                            sLineasDeTodasLasTransacciones.Add(String.Format(new FormateadorDeDecimales(),
                                      "{0}||{1}||{2}||{3:Entero}||{34}{4}||{5}||{6}||{7}||{8:Entero}||{9}||{10}||{11}||{12:Decimal}||{13:Decimal}||{14:Decimal}||{15:Decimal}||{16:Decimal}||{17:Decimal}||{18:Decimal}||{19:Decimal}||{20:Decimal}||{21:Entero}||{22:Entero}||{23:Decimal}||{24:Decimal}||{25:Decimal}||{26:Decimal}||{27:Decimal}||{28:Decimal}||{29:Decimal}||{30:Decimal}||{31:Decimal}||{32:Decimal}||{33}||",
                                     transaccionActual.Id_Linea,  //0
                                     transaccionActual.RNC_Retail, //1
                                     encabezadoFiscal.Sucursal, //2
                                     transaccionActual.Caja, //3
                                     transaccionActual.NIF.ToString().PadLeft(10, '0'), //4
                                     transaccionActual.Fecha, //5
                                     transaccionActual.Hora, //6
                                     transaccionActual.Tipo_De_Documento, //7
                                     transaccionActual.Subtipo_De_Documento, //8
                                     transaccionActual.RNC_Cliente, //9
                                     transaccionActual.NCF, //10
                                     transaccionActual.NCF_Afectado,  //11
                                     transaccionActual.Monto, //12
                                     transaccionActual.ITBIS,  //13
                                     listaDeITBIS[0], //14
                                     listaDeITBIS[1], //15
                                     listaDeITBIS[2],  //16
                                     listaDeITBIS[3],  //17
                                     listaDeITBIS[4],  //18
                                     transaccionActual.Monto_Descuento, //19
                                     transaccionActual.Donacion, //20
                                     transaccionActual.Cantidad_Items_Gravados, //21
                                     transaccionActual.Cantidad_Items_Exentos, //22
                                     transaccionActual.Monto_Forma_De_Pago_1,  //23
                                     transaccionActual.Monto_Forma_De_Pago_2, //24
                                     transaccionActual.Monto_Forma_De_Pago_3, //25
                                     transaccionActual.Monto_Forma_De_Pago_4, //26
                                     transaccionActual.Monto_Forma_De_Pago_5, //27
                                     transaccionActual.Monto_Forma_De_Pago_6, //28
                                     transaccionActual.Monto_Forma_De_Pago_7, //29
                                     transaccionActual.Monto_Forma_De_Pago_8, //30
                                     transaccionActual.Monto_Forma_De_Pago_9, //31
                                     transaccionActual.Monto_Forma_De_Pago_10, //32
                                     transaccionActual.Propina_Legal_Transacciones, //33
                                     encabezadoFiscal.ID_Impresora));
                        }
                        else //Tasas en Libro Diario anterior
                        {
                            // Same totals and the same line layout as the other branch, but the
                            // rate amounts are added and formatted straight from the transaction.
                            _monto_Total_ITBIS_Tasa1 += transaccionActual.ITBIS_Tasa_1;
                            _monto_Total_ITBIS_Tasa2 += transaccionActual.ITBIS_Tasa_2;
                            _monto_Total_ITBIS_Tasa3 += transaccionActual.ITBIS_Tasa_3;
                            _monto_Total_ITBIS_Tasa4 += transaccionActual.ITBIS_Tasa_4;
                            _monto_Total_ITBIS_Tasa5 += transaccionActual.ITBIS_Tasa_5;
                            sLineasDeTodasLasTransacciones.Add(String.Format(new FormateadorDeDecimales(),
                                      "{0}||{1}||{2}||{3:Entero}||{34}{4}||{5}||{6}||{7}||{8:Entero}||{9}||{10}||{11}||{12:Decimal}||{13:Decimal}||{14:Decimal}||{15:Decimal}||{16:Decimal}||{17:Decimal}||{18:Decimal}||{19:Decimal}||{20:Decimal}||{21:Entero}||{22:Entero}||{23:Decimal}||{24:Decimal}||{25:Decimal}||{26:Decimal}||{27:Decimal}||{28:Decimal}||{29:Decimal}||{30:Decimal}||{31:Decimal}||{32:Decimal}||{33}||",
                                     transaccionActual.Id_Linea,  //0
                                     transaccionActual.RNC_Retail, //1
                                     encabezadoFiscal.Sucursal, //2
                                     transaccionActual.Caja, //3
                                     transaccionActual.NIF.ToString().PadLeft(10, '0'), //4
                                     transaccionActual.Fecha, //5
                                     transaccionActual.Hora, //6
                                     transaccionActual.Tipo_De_Documento, //7
                                     transaccionActual.Subtipo_De_Documento, //8
                                     transaccionActual.RNC_Cliente, //9
                                     transaccionActual.NCF, //10
                                     transaccionActual.NCF_Afectado,  //11
                                     transaccionActual.Monto, //12
                                     transaccionActual.ITBIS,  //13
                                     transaccionActual.ITBIS_Tasa_1, //14
                                     transaccionActual.ITBIS_Tasa_2, //15
                                     transaccionActual.ITBIS_Tasa_3,  //16
                                     transaccionActual.ITBIS_Tasa_4,  //17 
                                     transaccionActual.ITBIS_Tasa_5,  //18
                                     transaccionActual.Monto_Descuento, //19
                                     transaccionActual.Donacion, //20
                                     transaccionActual.Cantidad_Items_Gravados, //21
                                     transaccionActual.Cantidad_Items_Exentos, //22
                                     transaccionActual.Monto_Forma_De_Pago_1,  //23
                                     transaccionActual.Monto_Forma_De_Pago_2, //24
                                     transaccionActual.Monto_Forma_De_Pago_3, //25
                                     transaccionActual.Monto_Forma_De_Pago_4, //26
                                     transaccionActual.Monto_Forma_De_Pago_5, //27
                                     transaccionActual.Monto_Forma_De_Pago_6, //28
                                     transaccionActual.Monto_Forma_De_Pago_7, //29
                                     transaccionActual.Monto_Forma_De_Pago_8, //30
                                     transaccionActual.Monto_Forma_De_Pago_9, //31
                                     transaccionActual.Monto_Forma_De_Pago_10, //32
                                     transaccionActual.Propina_Legal_Transacciones, //33
                                     encabezadoFiscal.ID_Impresora));
                        }
                    }
                }

                // Extraer sólo datos de transacciones (filas que comienzan con '2').
                foreach (String sLineaDeTodasLasTransacciones in sLineasDeTodasLasTransacciones)
                {
                    // The test looks only at the first character, which comes from Id_Linea. A
                    // value such as 20 would also pass, while lines starting with another digit
                    // stay out of Transacciones and the hash, though they were already counted in
                    // the totals above.
                    if (sLineaDeTodasLasTransacciones.StartsWith("2"))
                    {
                        lineas2DelLibroDeVentas.Append(sLineaDeTodasLasTransacciones);
                        lineas2DelLibroDeVentas.Append("\n");
                    }
                }

                // Captured before the hash step trims the builder, so Transacciones keeps its
                // final "\n".
                Transacciones = lineas2DelLibroDeVentas.ToString();
            }
            #endregion

            #region hash

            // The last "\n" is removed so the digest covers "a\nb" rather than "a\nb\n"; Remove
            // changes the builder itself, which is why Transacciones was read first.
            if (lineas2DelLibroDeVentas.Length > 0)
            {
                // ASCIIEncoding writes characters outside 7-bit ASCII as '?', so they hash the
                // same as a literal question mark.
                stream = this.encoding.GetBytes(lineas2DelLibroDeVentas.Remove(lineas2DelLibroDeVentas.Length - 1, 1).ToString());
            }
            else
                stream = this.encoding.GetBytes(lineas2DelLibroDeVentas.ToString());

            //JUSTO ANTES DE HACHEAR ***************************************
            stream = sha1.ComputeHash(stream);

            // Each of the 20 digest bytes becomes two lowercase hex digits, so 0x0A gives "0a";
            // the ToUpper below turns the result into a 40-character uppercase string.
            for (int i = 0; i < stream.Length; i++)
            {
                sbHash.AppendFormat("{0:x2}", stream[i]);
            }

            _HASH = sbHash.ToString().ToUpper();

            #endregion

            #region Set line for the Newly created Report iteration

            // The type-1 header always starts with "1" and ends with "||\n". {2}, the printer ID,
            // appears three times: as its own field and glued in front of the ten-digit initial
            // and final NIF, as in the transaction lines. Fields 4 to 21 are the positions
            // LibroMensual reads back when summing a month.
            EncabezadoLibro = String.Format(new FormateadorDeDecimales(),
                "{0}||{1}||{2}||{3:Entero}||{4:Decimal}||{5:Decimal}||{6:Decimal}||{7:Decimal}||{8:Decimal}||{9:Decimal}||{10:Decimal}||{11:Decimal}||{12:Decimal}||{13:Decimal}||{14:Decimal}||{15:Decimal}||{16:Decimal}||{17:Decimal}||{18:Decimal}||{19:Decimal}||{20:Decimal}||{21:Decimal}||{22:Decimal}||{23:Entero}||{2}{24}||{2}{25}||{26}||{27}||{28}||{29:Entero}||{30:Entero}||{31:Entero}||\n",
                "1",
                _HASH,
                _id_Impresora,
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
                _monto_Acum_Consumidor_Final,
                _monto_Total_Venta_Credito_Fiscal,
                _monto_Total_ITBIS_Credito_Fiscal,
                _monto_Acum_Venta_Credito_Fiscal,
                _monto_Total_Nota_De_Credito_Consumidor_Final,
                _monto_Total_ITBIS_Nota_De_Credito_Consumidor_Final,
                _monto_Acum_Nota_De_Credito_Consumidor_Final,
                _monto_Total_Nota_De_Credito_Credito_Fiscal,
                _monto_Total_ITBIS_Nota_De_Credito_Fiscal,
                _monto_Acum_Nota_De_Credito_Credito_Fiscal,
                _numero_Documentos_No_Ventas,
                _numero_De_NIF_Inicial.ToString().PadLeft(10, '0'),
                _numero_De_NIF_Final.ToString().PadLeft(10, '0'),
                _numero_Del_Z,
                _nombre_Proveedor_Programa,
                _Versión,
                _numero_De_Transacciones_Con_10_Propina_Legal,
                _numero_De_Transacciones_Sin_10_Propina_Legal,
                _numero_De_Transacciones_Retail);
            #endregion
        }

        #endregion
    }
}
