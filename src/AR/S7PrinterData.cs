/*
 * Keeps the first newline-separated field of the reply, minus its first two characters, as MICR. A
 * first field shorter than two characters leaves MICR null.
 */
using System;
namespace EllaDex.IF.AR
{
	public class S7PrinterData
	{
		private string micr;

		public string MICR
		{
			get
			{
				return this.micr;
			}
		}

		private void setMICR(string MICR)
		{
			this.micr = MICR;
		}

		internal S7PrinterData(string trama)
		{
			if (trama != null && trama.Length > 0)
			{
				try
				{
					string[] array = trama.Split(new char[]
					{
						'\n'
					});
					if (array.Length >= 1)
					{
						this.setMICR(array[0].Substring(2));
					}
				}
				catch (ArgumentOutOfRangeException)
				{
				}
			}
		}
	}
}
