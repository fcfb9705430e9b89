/*
 * Parses a header reply of three "||"-separated fields into the three read-only string properties,
 * in order.
 */
namespace EllaDex.IF.CW.QUAMEVEX
{
	public class EncabezadoFiscal
	{

		private string _id_Impresora;
		private string _CRIB_Number;
		private string _sucursal;

		public EncabezadoFiscal(string trama)
		{
			// Splitting keeps empty fields, and "X||Y||Z" fills the properties in order. Two or
			// four fields throw before any field is set.
			string[] valores = trama.Split(new[] { "||"}, System.StringSplitOptions.None);
			if (valores.Length != 3)
			{
				throw new System.Exception("La longitud de la trama no es válida.");
			}
			else
			{
				_id_Impresora = valores[0];
				_CRIB_Number = valores[1];
				_sucursal = valores[2];
			}
		}

		public string ID_Impresora
		{
			get
			{
				return _id_Impresora;
			}
		}
		public string CRIB_Number
		{
			get
			{
				return _CRIB_Number;
			}
		}
		public string Sucursal
		{
			get
			{
				return _sucursal;
			}
		}

	}
}
