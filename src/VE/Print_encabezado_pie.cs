namespace EllaDex.IF.VE
{
	/// <summary>
	/// Clase que recepciona las respuestas a los comandos para configurar el encabezado de la Impresora Bematch MP4000-TH
	/// </summary>
	public class S8EPrinterData
	{
		/// <summary>
		/// Each header field holds one printer line; all eight stay null unless the reply is at
		/// least 320 characters long.
		/// </summary>
		private string encabezado1;				//Encabezado de Línea 1 obtenida en la consulta
		private string encabezado2;				//Encabezado de Línea 2 obtenida en la consulta
		private string encabezado3;				//Encabezado de Línea 3 obtenida en la consulta
		private string encabezado4;				//Encabezado de Línea 4 obtenida en la consulta
		private string encabezado5;
		private string encabezado6;
		private string encabezado7;
		private string encabezado8;
		/// <summary>
		/// Obtiene la primera línea del Encabezado configurada en la impresora
		/// </summary>
		public string Header1 { get { return this.encabezado1; } }

		/// <summary>
		/// Obtiene la segunda línea del Encabezado configurada en la impresora
		/// </summary>
		public string Header2 { get { return this.encabezado2; } }

		/// <summary>
		/// Obtiene la tercera línea del Encabezado configurada en la impresora
		/// </summary>
		public string Header3 { get { return this.encabezado3; } }

		/// <summary>
		/// Obtiene la cuarta línea del Encabezado configurada en la impresora
		/// </summary>
		public string Header4 { get { return this.encabezado4; } }

		/// <summary>
		/// Obtiene la quinta línea del Encabezado configurada en la impresora
		/// </summary>
		public string Header5 { get { return this.encabezado5; } }

		/// <summary>
		/// Obtiene la sexta línea del Encabezado configurada en la impresora
		/// </summary>
		public string Header6 { get { return this.encabezado6; } }

		/// <summary>
		/// Obtiene la séptima línea del Encabezado configurada en la impresora
		/// </summary>
		public string Header7 { get { return this.encabezado7; } }

		/// <summary>
		/// Obtiene la octava línea del Encabezado configurada en la impresora
		/// </summary>
		public string Header8 { get { return this.encabezado8; } }

		#region Metodos privados de asignación
		private void setEncabezado1(string Encabezado1) { this.encabezado1 = Encabezado1; }

		private void setEncabezado2(string Encabezado2) { this.encabezado2 = Encabezado2; }

		private void setEncabezado3(string Encabezado3) { this.encabezado3 = Encabezado3; }

		private void setEncabezado4(string Encabezado4) { this.encabezado4 = Encabezado4; }

		private void setEncabezado5(string Encabezado5) { this.encabezado5 = Encabezado5; }

		private void setEncabezado6(string Encabezado6) { this.encabezado6 = Encabezado6; }

		private void setEncabezado7(string Encabezado7) { this.encabezado7 = Encabezado7; }

		private void setEncabezado8(string Encabezado8) { this.encabezado8 = Encabezado8; }
		#endregion

		/// <summary>
		/// Accepts a header reply in one of two forms: exactly eight newline-separated lines, or
		/// fixed 40-character columns. Replies shorter than 320 characters are ignored.
		/// </summary>
		internal S8EPrinterData(string trama)
		{
			if (trama != null && trama.Length >= 320) {
				try {
					string[] arrValores = trama.Split('\n');
					// Only exactly eight lines count as the line-based form. Any other count,
					// including a trailing newline that adds a ninth empty element, falls back to
					// fixed columns.
					if (arrValores.Length == 8) {
						// The first three characters of the first line are a reply prefix and are
						// dropped. The other lines are kept as they are.
						this.setEncabezado1(arrValores[0].Substring(3));
						this.setEncabezado2(arrValores[1]);
						this.setEncabezado3(arrValores[2]);
						this.setEncabezado4(arrValores[3]);
						this.setEncabezado5(arrValores[4]);
						this.setEncabezado6(arrValores[5]);
						this.setEncabezado7(arrValores[6]);
						this.setEncabezado8(arrValores[7]);
					} else {
						// Columns begin at 3 and step by 41: 40 text characters plus one
						// separator. The last column ends at 330, so a 320–329 character reply
						// fills lines 1–7 and then stops on the caught exception, leaving line 8
						// null.
						setEncabezado1(trama.Substring(03, 40));
						setEncabezado2(trama.Substring(44, 40));
						setEncabezado3(trama.Substring(85, 40));
						setEncabezado4(trama.Substring(126, 40));
						setEncabezado5(trama.Substring(167, 40));
						setEncabezado6(trama.Substring(208, 40));
						setEncabezado7(trama.Substring(249, 40));
						setEncabezado8(trama.Substring(290, 40));
					}
				} catch (System.ArgumentOutOfRangeException) { }
			}
		}
	}
	
	/// <summary>
	/// Clase que recepciona las respuestas a los comandos para configurar el pie en la Impresora Fiscal Bematech MP4000-TH
	/// </summary>
	public class S8PPrinterData
	{
		/// <summary>
		/// Footer fields stay null unless the reply is at least 320 characters long.
		/// </summary>
		private string piedeTicket1;		//Pie de Ticket de Línea 1 obtenida en la consulta
		private string piedeTicket2;		//Pie de Ticket de Línea 2 obtenida en la consulta
		private string piedeTicket3;		//Pie de Ticket de Línea 3 obtenida en la consulta
		private string piedeTicket4;		//Pie de Ticket de Línea 4 obtenida en la consulta
		private string piedeTicket5;
		private string piedeTicket6;
		private string piedeTicket7;
		private string piedeTicket8;

		/// <summary>
		/// Obtiene la primera línea del Pie de Ticket configurada en la impresora
		/// </summary>
		public string Footer1 { get { return this.piedeTicket1; } }

		/// <summary>
		/// Obtiene la segunda línea del Pie de Ticket configurada en la impresora
		/// </summary>
		public string Footer2 { get { return this.piedeTicket2; } }

		/// <summary>
		/// Obtiene la tercera línea del Pie de Ticket configurada en la impresora
		/// </summary>
		public string Footer3 { get { return this.piedeTicket3; } }

		/// <summary>
		/// Obtiene la cuarta línea del Pie de Ticket configurada en la impresora
		/// </summary>
		public string Footer4 { get { return this.piedeTicket4; } }

		/// <summary>
		/// Obtiene la quinta línea del Pie de Ticket configurada en la impresora
		/// </summary>
		public string Footer5 { get { return this.piedeTicket5; } }

		/// <summary>
		/// Obtiene la sexta línea del Pie de Ticket configurada en la impresora
		/// </summary>
		public string Footer6 { get { return this.piedeTicket6; } }

		/// <summary>
		/// Obtiene la séptima línea del Pie de Ticket configurada en la impresora
		/// </summary>
		public string Footer7 { get { return this.piedeTicket7; } }

		/// <summary>
		/// Obtiene la octava línea del Pie de Ticket configurada en la impresora
		/// </summary>
		public string Footer8 { get { return this.piedeTicket8; } }

		#region Metodos privados de asignación
		private void setPiedeTicket1(string PiedeTicket1) { this.piedeTicket1 = PiedeTicket1; }

		private void setPiedeTicket2(string PiedeTicket2) { this.piedeTicket2 = PiedeTicket2; }

		private void setPiedeTicket3(string PiedeTicket3) { this.piedeTicket3 = PiedeTicket3; }

		private void setPiedeTicket4(string PiedeTicket4) { this.piedeTicket4 = PiedeTicket4; }

		private void setPiedeTicket5(string PiedeTicket5) { this.piedeTicket5 = PiedeTicket5; }

		private void setPiedeTicket6(string PiedeTicket6) { this.piedeTicket6 = PiedeTicket6; }

		private void setPiedeTicket7(string PiedeTicket7) { this.piedeTicket7 = PiedeTicket7; }

		private void setPiedeTicket8(string PiedeTicket8) { this.piedeTicket8 = PiedeTicket8; }
		#endregion

		/// <summary>
		/// Same two forms as the header reply: eight lines with a three-character prefix on the
		/// first line, or 40-character columns starting at 3 and stepping by 41.
		/// </summary>
		internal S8PPrinterData(string trama)
		{
			if (trama != null && trama.Length >= 320) {
				try {
					string[] arrValores = trama.Split('\n');
					if (arrValores.Length == 8) {
						setPiedeTicket1(arrValores[0].Substring(3));
						setPiedeTicket2(arrValores[1]);
						setPiedeTicket3(arrValores[2]);
						setPiedeTicket4(arrValores[3]);
						setPiedeTicket5(arrValores[4]);
						setPiedeTicket6(arrValores[5]);
						setPiedeTicket7(arrValores[6]);
						setPiedeTicket8(arrValores[7]);
					} else {
						// The final Substring needs 330 characters. A shorter reply that still
						// passed the 320 check leaves the eighth footer line null.
						setPiedeTicket1(trama.Substring(03, 40));
						setPiedeTicket2(trama.Substring(44, 40));
						setPiedeTicket3(trama.Substring(85, 40));
						setPiedeTicket4(trama.Substring(126, 40));
						setPiedeTicket5(trama.Substring(167, 40));
						setPiedeTicket6(trama.Substring(208, 40));
						setPiedeTicket7(trama.Substring(249, 40));
						setPiedeTicket8(trama.Substring(290, 40));
					}
				} catch (System.ArgumentOutOfRangeException) { }
			}
		}
	}
}
