using System;
namespace EllaDex.IF.AR
{
	public class S6PrinterData
	{
		private string bit_Facturacion;

		private string bit_Slip;

		private string bit_Validacion;

		public string Bit_Facturacion
		{
			get
			{
				return this.bit_Facturacion;
			}
		}

		public string Bit_Slip
		{
			get
			{
				return this.bit_Slip;
			}
		}

		public string Bit_Validacion
		{
			get
			{
				return this.bit_Validacion;
			}
		}

		private void setBit_Facturacion(string Bit_Facturacion)
		{
			this.bit_Facturacion = Bit_Facturacion;
		}

		private void setBit_Slip(string Bit_Slip)
		{
			this.bit_Slip = Bit_Slip;
		}

		private void setBit_Validacion(string Bit_Validacion)
		{
			this.bit_Validacion = Bit_Validacion;
		}

		/// <summary>
		/// Reads three status bit strings. Index 2 is used even though the check guarantees only
		/// two fields, so a two-field reply leaves the third bit string unset.
		/// </summary>
		internal S6PrinterData(string trama)
		{
			if (trama != null && trama.Length > 0)
			{
				string[] array = trama.Split(new char[]
				{
					'\n'
				});
				if (array.Length > 1)
				{
					try
					{
						// The first field carries a two-character prefix ahead of the bits.
						this.setBit_Facturacion(array[0].Substring(2));
						this.setBit_Slip(array[1]);
						this.setBit_Validacion(array[2]);
					}
					catch (ArgumentOutOfRangeException)
					{
					}
					catch (IndexOutOfRangeException)
					{
					}
				}
			}
		}
	}
}
