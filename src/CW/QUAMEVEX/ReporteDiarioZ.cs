using System;

namespace EllaDex.IF.CW.QUAMEVEX
{
	/// <summary>
	/// Read-only fields of a parsed Z report; each field arrives as one element of the split
	/// response.
	/// </summary>
	public class ReporteDiarioZ
	{
		#region attributos
		private int _longitud;
		private int _id_Linea;
		private string _id_Impresora;
		private string _CRIB_Number;

		private decimal _monto_Total_Venta_Consumidor_Final;
		private decimal _monto_Total_IVA_Consumidor_Final;
		private decimal _monto_Acumulado_Venta_Consumidor_Final;
		private decimal _monto_Total_Venta_Crédito_Fiscal;
		private decimal _monto_Total_IVA_Crédito_Fiscal;
		private decimal _monto_Acumulado_Venta_Crédito_Fiscal;
		private decimal _monto_Total_NC_Consumidor_Final;
		private decimal _monto_Total_IVA_NC_Consumidor_Final;
		private decimal _monto_Acumulado_NC_Consumidor_Final;
		private decimal _monto_Total_NC_Crédito_Fiscal;
		private decimal _monto_Total_IVA_NC_Crédito_Fiscal;
		private decimal _monto_Acumulado_NC_Crédito_Fiscal;
		private int _cantidad_Documentos_NO_Ventas;
		private long _número_De_NKK_Inicial;
		private long _número_De_NKK_Final;
		private int _cantidad_Documentos_Del_Dia;
		private int _número_Del_Informe_Z;
		private string _nombre_Proveedor_Programa;
		private string _Versión;
		private DateTime _Fecha_Del_Z;
		#endregion

		#region propiedades de los datos del reporte Z
		/// <summary>
		/// Número total de caracteres de la línea tipo 8
		/// </summary>
		public int Longitud { get { return _longitud; } }
		/// <summary>
		/// Identificador: «1»
		/// </summary>
		public int Id_Linea { get { return _id_Linea; } }
		/// <summary>
		/// Número de serie de la máquina
		/// </summary>
		public string Id_Impresora { get { return _id_Impresora; } }
		/// <summary>
		/// Número de cuenta RNC del negocio. 
		/// Crib válido. Oficial, significa bandera roja.
		/// </summary>
		public string RNC_Retail { get { return _CRIB_Number; } }

		/// <summary>
		/// Resumen de todas las ventas del consumidor final del día
		/// </summary>
		public decimal Monto_Total_Venta_Consumidor_Final { get { return _monto_Total_Venta_Consumidor_Final; } }
		/// <summary>
		/// Resumen del monto total del IVA de todas las ventas del consumidor final del día
		/// </summary>
		public decimal Monto_Total_IVA_Consumidor_Final { get { return _monto_Total_IVA_Consumidor_Final; } }
		/// <summary>
		/// Acumulado de monto de las ventas del consumidor final
		/// </summary>
		public decimal Monto_Acumulado_Venta_Consumidor_Final { get { return _monto_Acumulado_Venta_Consumidor_Final; } }
		/// <summary>
		/// Resumen de todas las ventas de crédito fiscal del día
		/// </summary>
		public decimal Monto_Total_Venta_Crédito_Fiscal { get { return _monto_Total_Venta_Crédito_Fiscal; } }
		/// <summary>
		/// Resumen del monto total del IVA de todas las ventas de crédito fiscal del día
		/// </summary>
		public decimal Monto_Total_IVA_Crédito_Fiscal { get { return _monto_Total_IVA_Crédito_Fiscal; } }
		/// <summary>
		/// Acumulado del monto de las ventas de crédito fiscal
		/// </summary>
		public decimal Monto_Acumulado_Venta_Crédito_Fiscal { get { return _monto_Acumulado_Venta_Crédito_Fiscal; } }
		/// <summary>
		/// Resumen de todas las notas de crédito de consumidor final del día
		/// </summary>
		public decimal Monto_Total_NC_Consumidor_Final { get { return _monto_Total_NC_Consumidor_Final; } }
		/// <summary>
		/// Resumen del monto total del IVA de todas las notas de crédito de consumidor final del día
		/// </summary>
		public decimal Monto_Total_IVA_NC_Consumidor_Final { get { return _monto_Total_IVA_NC_Consumidor_Final; } }
		/// <summary>
		/// Acumulado del monto de las notas de crédito de consumidor final
		/// </summary>
		public decimal Monto_Acumulado_NC_Consumidor_Final { get { return _monto_Acumulado_NC_Consumidor_Final; } }
		/// <summary>
		/// Resumen de todas las notas de crédito de crédito fiscal del día							
		/// </summary>
		public decimal Monto_Total_NC_Crédito_Fiscal { get { return _monto_Total_NC_Crédito_Fiscal; } }
		/// <summary>
		/// Resumen del monto total del IVA de todas las notas de crédito de crédito fiscal del día
		/// </summary>
		public decimal Monto_Total_IVA_NC_Crédito_Fiscal { get { return _monto_Total_IVA_NC_Crédito_Fiscal; } }
		/// <summary>
		/// Acumulado del monto de las notas de crédito de crédito fiscal
		/// </summary>
		public decimal Monto_Acumulado_NC_Crédito_Fiscal { get { return _monto_Acumulado_NC_Crédito_Fiscal; } }

		/// <summary>
		/// Resumen de todos los documentos no ventas del día, desde eliminar documento hasta órdenes de despacho (2 documentos aproximadamente)
		/// </summary>
		public int Cantidad_Documentos_NO_Ventas { get { return _cantidad_Documentos_NO_Ventas; } }
		/// <summary>
		/// Número de NKK inicial usado en el día por la impresora fiscal.
		/// </summary>
		public long Número_De_NKK_Inicial { get { return _número_De_NKK_Inicial; } }
		/// <summary>
		/// Número de NKK final usado en el día por la impresora fiscal.
		/// </summary>
		public long Número_De_NKK_Final { get { return _número_De_NKK_Final; } }
		/// <summary>
		/// Se refiere a la cantidad de transacciones que se hicieron en el día, que por definición y para propósitos del programa son solo la cantidad de comprobantes fiscales emitidos, y no otros documentos como un estado de cuenta
		/// </summary>
		public int Cantidad_Documentos_Del_Dia { get { return _cantidad_Documentos_Del_Dia; } }
		/// <summary>
		/// Usar este número para buscar la validez del número de cuenta en el RNC de este número de serie Z.
		/// </summary>
		public int Número_Del_Informe_Z { get { return _número_Del_Informe_Z; } }
		/// <summary>
		/// Nombre del fabricante del programador. Cuonfigurable desde el programador local (impresora fiscal).
		/// </summary>
		public string Nombre_Proveedor_Programa { get { return _nombre_Proveedor_Programa; } }
		/// <summary>
		/// Número de versión del programa instalado en la impresora fiscal.
		/// </summary>
		public string Versión { get { return _Versión; } }
		/// <summary>
		/// La fecha y hora de la última vez que se ejecutó el comando de imprimir reporte Z para obtener estos datos.
		/// </summary>
		public DateTime Fecha_Del_Z { get { return _Fecha_Del_Z; } }
		#endregion

		/// <summary>
		/// Interpreta la respuesta a un reporte Z, haciendo todas las conversiones respectivas de los strings recibidos, a tipos de datos manejables en el lenguaje de programación.
		/// </summary>
		/// <param name="arreglo">El string recibido como respuesta a un reporte Z, debe estar separado por || para cada campo concatenado.</param>
		public ReporteDiarioZ(string[] arreglo)
		{
			// At least 24 fields are required; extra fields are ignored.
			if (arreglo.Length < 24)
				throw new Exception(string.Format("Hay menos campos de los necesarios, recibidos: {0}, esperados: {1}", arreglo.Length, 24));

			// Length, line id, document count and Z number use int.Parse and throw on bad text.
			// The other numeric fields use TryParse and become 0 when they fail.
			this._longitud = int.Parse(arreglo[0]);
			this._id_Linea = int.Parse(arreglo[1]);
			this._id_Impresora = arreglo[2];
			this._CRIB_Number = arreglo[3];

			decimal.TryParse(arreglo[4], System.Globalization.NumberStyles.AllowDecimalPoint,
				System.Globalization.CultureInfo.InvariantCulture, out this._monto_Total_Venta_Consumidor_Final);
			decimal.TryParse(arreglo[5], System.Globalization.NumberStyles.AllowDecimalPoint,
				System.Globalization.CultureInfo.InvariantCulture, out this._monto_Total_IVA_Consumidor_Final);
			decimal.TryParse(arreglo[6], System.Globalization.NumberStyles.AllowDecimalPoint,
				System.Globalization.CultureInfo.InvariantCulture, out this._monto_Acumulado_Venta_Consumidor_Final);
			decimal.TryParse(arreglo[7], System.Globalization.NumberStyles.AllowDecimalPoint,
				System.Globalization.CultureInfo.InvariantCulture, out this._monto_Total_Venta_Crédito_Fiscal);
			decimal.TryParse(arreglo[8], System.Globalization.NumberStyles.AllowDecimalPoint,
				System.Globalization.CultureInfo.InvariantCulture, out this._monto_Total_IVA_Crédito_Fiscal);
			decimal.TryParse(arreglo[9], System.Globalization.NumberStyles.AllowDecimalPoint,
				System.Globalization.CultureInfo.InvariantCulture, out this._monto_Acumulado_Venta_Crédito_Fiscal);
			decimal.TryParse(arreglo[10], System.Globalization.NumberStyles.AllowDecimalPoint,
				System.Globalization.CultureInfo.InvariantCulture, out this._monto_Total_NC_Consumidor_Final);
			decimal.TryParse(arreglo[11], System.Globalization.NumberStyles.AllowDecimalPoint,
				System.Globalization.CultureInfo.InvariantCulture, out this._monto_Total_IVA_NC_Consumidor_Final);
			decimal.TryParse(arreglo[12], System.Globalization.NumberStyles.AllowDecimalPoint,
				System.Globalization.CultureInfo.InvariantCulture, out this._monto_Acumulado_NC_Consumidor_Final);
			decimal.TryParse(arreglo[13], System.Globalization.NumberStyles.AllowDecimalPoint,
				System.Globalization.CultureInfo.InvariantCulture, out this._monto_Total_NC_Crédito_Fiscal);
			decimal.TryParse(arreglo[14], System.Globalization.NumberStyles.AllowDecimalPoint,
				System.Globalization.CultureInfo.InvariantCulture, out this._monto_Total_IVA_NC_Crédito_Fiscal);
			decimal.TryParse(arreglo[15], System.Globalization.NumberStyles.AllowDecimalPoint,
				System.Globalization.CultureInfo.InvariantCulture, out this._monto_Acumulado_NC_Crédito_Fiscal);
			int.TryParse(arreglo[16], out this._cantidad_Documentos_NO_Ventas);
			// The first six characters of each NKK field are dropped before parsing. A field
			// shorter than six characters throws.
			long.TryParse(arreglo[17].Substring(6), out this._número_De_NKK_Inicial);
			long.TryParse(arreglo[18].Substring(6), out this._número_De_NKK_Final);
			this._cantidad_Documentos_Del_Dia = int.Parse(arreglo[19]);
			this._número_Del_Informe_Z = int.Parse(arreglo[20]);
			this._nombre_Proveedor_Programa = arreglo[21];
			this._Versión = arreglo[22];
			// Field 23 is read as yyyyMMdd and rearranged to MM/dd/yyyy for the invariant culture.
			// A field shorter than eight characters throws. An unparseable date leaves
			// DateTime.MinValue.
			DateTime.TryParse(
				string.Format(
				"{1}/{2}/{0}",
				arreglo[23].Substring(0, 4), arreglo[23].Substring(4, 2), arreglo[23].Substring(6, 2)),
				System.Globalization.CultureInfo.InvariantCulture,
				System.Globalization.DateTimeStyles.AssumeLocal,
				out this._Fecha_Del_Z
				);
		}
	}
}
