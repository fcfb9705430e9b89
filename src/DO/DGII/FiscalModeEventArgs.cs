/*
 * Event arguments that only code in the same assembly can create, holding three private integer
 * fields that start at zero.
 */
namespace EllaDex.IF.DO.DGII
{
	using System;
	
	public class FiscalModeEventArgs : System.EventArgs
	{
		#region Constructor

		internal FiscalModeEventArgs()
		{
		}
	
		#endregion

		#region Variables
		private int _totalLibros = 0;
		private int _libroActual = 0;
		private int _porcentaje = 0;
		
		#endregion
	}
}
