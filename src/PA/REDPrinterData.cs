using System;

namespace EllaDex.IF.PA
{
	public class REDPrinterData
	{
		private String nombre_red1;
		private String tipo_seguridad_red1;
		private String estado_conex_red1;
		private String nivel_señal1;
        private String nombre_red2;
        private String tipo_seguridad_red2;
        private String estado_conex_red2;
        private String nivel_señal2;

		public String Nombre_red1
		{
			get{ return nombre_red1; }
			set {nombre_red1 = value;}
		}

		public String Tipo_seguridad_red1
		{
			get{ return tipo_seguridad_red1; }
			set{tipo_seguridad_red1 = value;}
		}

		public String Estado_conex_red1
		{
			get{ return estado_conex_red1; }
			set{ estado_conex_red1 = value; }
		}

		public String Nivel_señal1
		{
			get{ return nivel_señal1; }
			set{ nivel_señal1 = value; }
		}

		public String Nombre_red2
		{
			get{ return nombre_red2; }
			set {nombre_red2 = value;}
		}

		public String Tipo_seguridad_red2
		{
			get{ return tipo_seguridad_red2; }
			set{tipo_seguridad_red2 = value;}
		}

		public String Estado_conex_red2
		{
			get{ return estado_conex_red2; }
			set{ estado_conex_red2 = value; }
		}

		public String Nivel_señal2
		{
			get{ return nivel_señal2; }
			set{ nivel_señal2 = value; }
		}

		internal REDPrinterData(string trama){
			if(trama != null){
				try{
					string[] data = trama.Split('\n');

					// A reply without a newline splits into one element, so nothing is set. A
					// shorter reply fills fields in order until the first missing index throws;
					// that exception is caught and the remaining fields stay null. With six lines,
					// for example, the first network and the second name are set and the other
					// three stay null.
					if(data.Length > 1){
						this.nombre_red1 = data[1];
						this.tipo_seguridad_red1 = tipoSeguridad(data[2]);
						this.estado_conex_red1 = statusconexion(data[3]);
						this.nivel_señal1 = nivel(data[4]);
						this.nombre_red2 = data[5];
						this.tipo_seguridad_red2 = tipoSeguridad(data[6]);
						this.estado_conex_red2 = statusconexion(data[7]);
						this.nivel_señal2 = nivel(data[8]);
					}
				}catch(ArgumentOutOfRangeException){}
				catch(IndexOutOfRangeException){}
			}
		}
		/// <summary>
		/// Codes are matched as exact two-digit strings, so "06" matches but "6" falls through to
		/// the default.
		/// </summary>
		internal String tipoSeguridad(String tipo){
			switch(tipo){
				case "00" : return "ABIERTA.";
				case "01" : return "WEP.";
				case "02" : return "WEP SHARED.";
				case "03" : return "WPA/WPA2.";
				case "04" : return "WPS PBC.";
				case "05" : return "WPS PIN.";
				case "06" : return "WPA ENTERPRISE.";
				default : return "TIPO RED NO IDENTIFICADA."; 
			}
		}
		/// <summary>
		/// Matching is exact: "C" or "c" mean connected, but only uppercase "D" means disconnected,
		/// so "d" gives NO IDENTIFICADO.
		/// </summary>
		internal String statusconexion(String status){
			switch(status){
				case "C": return "CONECTADO.";
				case "c": return "CONECTADO.";
				case "D" : return "DESCONECTADO.";
				default : return "NO IDENTIFICADO.";
			}
		}
		/// <summary>
		/// An empty signal line, which Split yields for a blank field, reads as DESCONECTADA; any
		/// other text is returned unchanged.
		/// </summary>
		internal string nivel(String nivel){
			if(String.IsNullOrEmpty(nivel)){
				return "DESCONECTADA";
			}
			else{
				return nivel;
			}
		}
	}
}
