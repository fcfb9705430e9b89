/*
 * Holds eight footer lines parsed once from a newline-separated reply. Getters expose them, and
 * only the constructor assigns them through the private setters.
 */
using System;
namespace EllaDex.IF.AR
{
	public class S8PPrinterData
	{
		/// <summary>
		/// Each piedeTicketN backs the FooterN property with the same number and keeps the field
		/// text unchanged.
		/// </summary>
		private string piedeTicket1;

		private string piedeTicket2;

		private string piedeTicket3;

		private string piedeTicket4;

		private string piedeTicket5;

		private string piedeTicket6;

		private string piedeTicket7;

		private string piedeTicket8;

		public string Footer1
		{
			get
			{
				return this.piedeTicket1;
			}
		}

		public string Footer2
		{
			get
			{
				return this.piedeTicket2;
			}
		}

		public string Footer3
		{
			get
			{
				return this.piedeTicket3;
			}
		}

		public string Footer4
		{
			get
			{
				return this.piedeTicket4;
			}
		}

		public string Footer5
		{
			get
			{
				return this.piedeTicket5;
			}
		}

		public string Footer6
		{
			get
			{
				return this.piedeTicket6;
			}
		}

		public string Footer7
		{
			get
			{
				return this.piedeTicket7;
			}
		}

		public string Footer8
		{
			get
			{
				return this.piedeTicket8;
			}
		}

		private void setPiedeTicket1(string PiedeTicket1)
		{
			this.piedeTicket1 = PiedeTicket1;
		}

		private void setPiedeTicket2(string PiedeTicket2)
		{
			this.piedeTicket2 = PiedeTicket2;
		}

		private void setPiedeTicket3(string PiedeTicket3)
		{
			this.piedeTicket3 = PiedeTicket3;
		}

		private void setPiedeTicket4(string PiedeTicket4)
		{
			this.piedeTicket4 = PiedeTicket4;
		}

		private void setPiedeTicket5(string PiedeTicket5)
		{
			this.piedeTicket5 = PiedeTicket5;
		}

		private void setPiedeTicket6(string PiedeTicket6)
		{
			this.piedeTicket6 = PiedeTicket6;
		}

		private void setPiedeTicket7(string PiedeTicket7)
		{
			this.piedeTicket7 = PiedeTicket7;
		}

		private void setPiedeTicket8(string PiedeTicket8)
		{
			this.piedeTicket8 = PiedeTicket8;
		}

		/// <summary>
		/// Reads eight footer lines by position, following the same rules as the header reply.
		/// There is no catch, so a first line shorter than three characters throws to the caller.
		/// </summary>
		internal S8PPrinterData(string trama)
		{
			// A null reply skips all parsing, so every footer stays null.
			if (trama != null)
			{
				string[] array = trama.Split(new char[]
				{
					'\n'
				});
				// Fields past the eighth are ignored, and a shorter reply assigns no footer at
				// all.
				if (array.Length >= 8)
				{
					// Three leading characters are cut from the first field, so "abcThanks" yields
					// "Thanks". Exactly three characters gives an empty Footer1.
					this.setPiedeTicket1(array[0].Substring(3));
					// The remaining seven lines are stored as received, so an empty line yields an
					// empty footer, not null.
					this.setPiedeTicket2(array[1]);
					this.setPiedeTicket3(array[2]);
					this.setPiedeTicket4(array[3]);
					this.setPiedeTicket5(array[4]);
					this.setPiedeTicket6(array[5]);
					this.setPiedeTicket7(array[6]);
					this.setPiedeTicket8(array[7]);
				}
			}
		}
	}
}
