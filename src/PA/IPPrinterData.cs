using System;

namespace EllaDex.IF.PA
{
	public class IPPrinterData
	{
		private String modo_dhcp;
		private String direcc_ip;
		private String mascara_subred;
		private String puerta_enlace_predeterminada;

		public string Modo_DHCP{
			get{ return modo_dhcp; }
			set {modo_dhcp = value;}
		}

		public String Direcc_ip{
			get {return direcc_ip;}
			set {direcc_ip = value;}
		}

		public String Mascara_subred{
			get{return mascara_subred;}
			set {mascara_subred = value;}
		}

		public String Puerta_enlace_predeterminada{
			get {return puerta_enlace_predeterminada;}
			set {puerta_enlace_predeterminada = value;}
		}
		
		/// <summary>
		/// Fields 0 to 3 are DHCP mode, IP address, subnet mask and gateway; a reply with two or
		/// three lines leaves the fields it lacks unset.
		/// </summary>
		internal IPPrinterData(string trama){
			if(trama != null){
				try{
					string[] data = trama.Split('\n');

					if(data.Length > 1){
						this.modo_dhcp = dhcp(data[0]);
						this.direcc_ip = data[1];
						this.mascara_subred = data[2];
						this.puerta_enlace_predeterminada = data[3];
					}
				}catch(ArgumentOutOfRangeException){}
				catch(IndexOutOfRangeException){}
			}
		}
		internal String dhcp(String modo){
			switch(modo){
				case "0" : return "DESHABILITADO.";
				case "1" : return "HABILITADO.";
				default : return "NO IDENTIFICADO.";
			}
		}
	}
}
