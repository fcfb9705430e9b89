/*
 * Holds eight header lines parsed once from a newline-separated reply. Getters expose them, and
 * the private setters are used only by the constructor.
 */
using System;
namespace EllaDex.IF.AR
{
	public class S8EPrinterData
	{
		/// <summary>
		/// Each encabezadoN backs the HeaderN property with the same number and keeps the field
		/// text as received.
		/// </summary>
		private string encabezado1;

		private string encabezado2;

		private string encabezado3;

		private string encabezado4;

		private string encabezado5;

		private string encabezado6;

		private string encabezado7;

		private string encabezado8;

		public string Header1
		{
			get
			{
				return this.encabezado1;
			}
		}

		public string Header2
		{
			get
			{
				return this.encabezado2;
			}
		}

		public string Header3
		{
			get
			{
				return this.encabezado3;
			}
		}

		public string Header4
		{
			get
			{
				return this.encabezado4;
			}
		}

		public string Header5
		{
			get
			{
				return this.encabezado5;
			}
		}

		public string Header6
		{
			get
			{
				return this.encabezado6;
			}
		}

		public string Header7
		{
			get
			{
				return this.encabezado7;
			}
		}

		public string Header8
		{
			get
			{
				return this.encabezado8;
			}
		}

		private void setEncabezado1(string Encabezado1)
		{
			this.encabezado1 = Encabezado1;
		}

		private void setEncabezado2(string Encabezado2)
		{
			this.encabezado2 = Encabezado2;
		}

		private void setEncabezado3(string Encabezado3)
		{
			this.encabezado3 = Encabezado3;
		}

		private void setEncabezado4(string Encabezado4)
		{
			this.encabezado4 = Encabezado4;
		}

		private void setEncabezado5(string Encabezado5)
		{
			this.encabezado5 = Encabezado5;
		}

		private void setEncabezado6(string Encabezado6)
		{
			this.encabezado6 = Encabezado6;
		}

		private void setEncabezado7(string Encabezado7)
		{
			this.encabezado7 = Encabezado7;
		}

		private void setEncabezado8(string Encabezado8)
		{
			this.encabezado8 = Encabezado8;
		}

		/// <summary>
		/// Reads eight header lines by position; a reply with fewer than eight fields, an empty one
		/// included, leaves every header null. There is no catch here: a first line shorter than
		/// three characters throws an ArgumentOutOfRangeException to the caller.
		/// </summary>
		internal S8EPrinterData(string trama)
		{
			// A null reply is ignored and leaves every header null.
			if (trama != null)
			{
				string[] array = trama.Split(new char[]
				{
					'\n'
				});
				// Only the first eight fields are used, and any further fields are ignored.
				if (array.Length >= 8)
				{
					// The first field drops three leading characters, so "abcTitle" yields
					// "Title". A first field of exactly three characters gives an empty Header1.
					this.setEncabezado1(array[0].Substring(3));
					this.setEncabezado2(array[1]);
					this.setEncabezado3(array[2]);
					this.setEncabezado4(array[3]);
					this.setEncabezado5(array[4]);
					this.setEncabezado6(array[5]);
					this.setEncabezado7(array[6]);
					this.setEncabezado8(array[7]);
				}
			}
		}
	}
}
