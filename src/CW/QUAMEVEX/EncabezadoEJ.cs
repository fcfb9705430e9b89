/*
 * Parses a header reply of three fields separated by "||" into three read-only strings.
 */
namespace EllaDex.IF.CW.QUAMEVEX
{
	public class EncabezadoEJ
	{

		private string _id_Impresora;
		private string _CRIB_Number;
		private string _ej_Number;

		public EncabezadoEJ(string trama)
		{
			// Empty fields are kept, so "A||||C" yields "A", "" and "C". Any count other than
			// three, as in "A||B", throws before a field is set.
			string[] valores = trama.Split(new[] { "||"}, System.StringSplitOptions.None);
			if (valores.Length != 3)
			{
				throw new System.Exception("La longitud de la trama no es válida.");
			}
			else
			{
				_id_Impresora = valores[0];
				_CRIB_Number = valores[1];
				_ej_Number = valores[2];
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
		public string EJ_Number
		{
			get
			{
				return _ej_Number;
			}
		}
	}
}
