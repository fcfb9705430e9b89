/*
 * Turns one newline-separated text frame into a set of named string values for a device: versions,
 * a state, identifiers, server hosts, report and invoice fields, two network entries and IP
 * settings. The constructor splits the frame and copies each line by fixed position into a private
 * field. Five of the coded positions go through small lookup methods that swap the raw code for a
 * Spanish label. The public properties only read and write those fields and do no checks of their
 * own.
 */
using System;

namespace EllaDex.IF.PA
{
    public class CWPrinterData
    {
        /// <summary>
        /// Every field stays null until the constructor reaches its position in the frame, so a
        /// short or absent frame leaves some or all of them null.
        /// </summary>
        private string version_hardware_w;
        private string version_firmware_w;
        private string estado_ismart_w;
        private string mac_ismart_w;
        private string serial_impresora;
        private string ruc;
        private string dv;
        private string host_server;
        private string servicio_server;
        private string reporteZ;
        private string status;
        private string configuracion;
        private string reporteZFechas;
        private string reporteZNumero;
        private string factura;
        private string host_atcualizacion;
        private string servicio_actualizacion;
        private string nombre_red1;
        private string tipo_seguridad_red1;
        private string estado_conex_red1;
        private string nombre_red2;
        private string tipo_seguridad_red2;
        private string estado_conex_red2;
        private string modo_operacion;
        private string dominio;
        private string modo_dhcp;
        private string direcc_ip;
        private string mascara_subred;
        private string puerta_enlace_predeterminada;

        /// <summary>
        /// Each property reads or writes its field directly; a setter can overwrite a parsed value
        /// with any string, including null.
        /// </summary>
        public string Version_hardware_w
        {
            get { return version_hardware_w; }
            set { version_hardware_w = value; }
        }

        public string Version_firmware_w
        {
            get { return version_firmware_w; }
            set { version_firmware_w = value; }
        }

        public string Estado_ismart_w
        {
            get { return estado_ismart_w; }
            set { estado_ismart_w = value; }
        }

        public string Mac_ismart_w
        {
            get { return mac_ismart_w; }
            set { mac_ismart_w = value; }
        }

        public string Serial_impresora
        {
            get { return serial_impresora; }
            set { serial_impresora = value; }
        }

        public string RUC 
        {
            get { return ruc; }
            set { ruc = value; }
        }

        public string DV
        {
            get { return dv; }
            set { dv = value; }
        }

        public string Host_server 
        {
            get { return host_server; }
            set { host_server = value; }
        }

        public string Servicio_server 
        {
            get { return servicio_server; }
            set { servicio_server = value; }
        }

        public string ReporteZ 
        {
            get { return reporteZ; }
            set { reporteZ = value; }
        }

        public string Status 
        {
            get { return status; }
            set { status = value; }
        }

        public string Configuracion 
        {
            get { return configuracion; }
            set { configuracion = value; }
        }

        public string ReporteZFechas 
        {
            get { return reporteZFechas; }
            set { reporteZFechas = value; }
        }

        public string ReporteZNumero 
        {
            get { return reporteZNumero; }
            set { reporteZNumero = value; }
        }

        public string Factura 
        {
            get { return factura; }
            set { factura = value; }
        }

        public string Host_atcualizacion 
        {
            get { return host_atcualizacion; }
            set { host_atcualizacion = value; }
        }

        public string Servicio_actualizacion 
        {
            get { return servicio_actualizacion; }
            set { servicio_actualizacion = value; }
        }

        public string Nombre_red1
        {
            get { return nombre_red1; }
            set { nombre_red1 = value; }
        }

        public string Tipo_seguridad_red1
        {
            get { return tipo_seguridad_red1; }
            set { tipo_seguridad_red1 = value; }
        }

        public string Estado_conex_red1
        {
            get { return estado_conex_red1; }
            set { estado_conex_red1 = value; }
        }

        public string Nombre_red2
        {
            get { return nombre_red2; }
            set { nombre_red2 = value; }
        }

        public string Tipo_seguridad_red2
        {
            get { return tipo_seguridad_red2; }
            set { tipo_seguridad_red2 = value; }
        }

        public string Estado_conex_red2
        {
            get { return estado_conex_red2; }
            set { estado_conex_red2 = value; }
        }

        public string Modo_operacion
        {
            get { return modo_operacion; }
            set { modo_operacion = value; }
        }

        public string Dominio
        {
            get { return dominio; }
            set { dominio = value; }
        }

        public string Modo_DHCP
        {
            get { return modo_dhcp; }
            set { modo_dhcp = value; }
        }

        public string Direcc_ip
        {
            get { return direcc_ip; }
            set { direcc_ip = value; }
        }

        public string Mascara_subred
        {
            get { return mascara_subred; }
            set { mascara_subred = value; }
        }

        public string Puerta_enlace_predeterminada
        {
            get { return puerta_enlace_predeterminada; }
            set { puerta_enlace_predeterminada = value; }
        }

        /// <summary>
        /// Being internal, this constructor is the only way shown to fill the fields from a frame;
        /// it never throws for a missing position, it just stops early.
        /// </summary>
        internal CWPrinterData(string trama)
	{
	// The try covers the whole run of assignments, so a failure at one position keeps every value
	// assigned before it.
	try{
	 // With a null frame nothing is assigned and every property returns null.
	 if (trama != null)
        {
            // Splitting only on '\n' keeps any '\r' at the end of each piece, so a frame with CRLF
            // endings would not match the lookup codes and they would fall to their defaults. A
            // trailing newline adds one empty piece at the end.
            String[] lineas = trama.Split('\n');
            // A frame with no '\n' gives a single piece and is ignored entirely. Piece 0 is never
            // read; the data begins at piece 1.
            if (lineas.Length > 1)
            {
                // The positions are fixed, so the frame must list the values in exactly this
                // order. Any piece after index 29 is ignored.
                version_hardware_w = lineas[1];
                version_firmware_w = lineas[2];
                // Positions 3, 19, 20, 22, 23, 24 and 26 store the label from a lookup instead of
                // the raw text, so the raw code is not kept.
                estado_ismart_w = estado_ismart(lineas[3]);
                mac_ismart_w = lineas[4];
                serial_impresora = lineas[5];
                ruc = lineas[6];
                dv = lineas[7];
                host_server = lineas[8];
                servicio_server = lineas[9];
                reporteZ = lineas[10];
                status = lineas[11];
                configuracion = lineas[12];
                reporteZFechas = lineas[13];
                reporteZNumero = lineas[14];
                factura = lineas[15];
                host_atcualizacion = lineas[16];
                servicio_actualizacion = lineas[17];
                nombre_red1 = lineas[18];
                tipo_seguridad_red1 = tipoSeguridad(lineas[19]);
                estado_conex_red1 = statusconexion(lineas[20]);
                nombre_red2 = lineas[21];
                tipo_seguridad_red2 = tipoSeguridad(lineas[22]);
                estado_conex_red2 = statusconexion(lineas[23]);
                modo_operacion = modooperacion(lineas[24]);
                dominio = lineas[25];
                modo_dhcp = dhcp(lineas[26]);
                direcc_ip = lineas[27];
                mascara_subred = lineas[28];
                // If the frame has 12 pieces (indices 0 to 11), the assignments run through
                // status. Reading piece 12 then throws, the catch below ends the constructor, and
                // configuracion and every later field stay null.
                puerta_enlace_predeterminada = lineas[29];
            }
        }
	    }
	    catch (IndexOutOfRangeException)
	    {}
	}

        /// <summary>
        /// The match is exact and case-sensitive on the whole string: "7a7a" or "FFFF " with a
        /// trailing space does not match. Null, empty or any unlisted value returns "NO
        /// IDENTIFICADO.".
        /// </summary>
        internal string estado_ismart(string tipo)
        {
            switch (tipo)
            {
                case "FFFF":
                    return "MODO FÁBRICA.";
                case "77AB":
                    return "MODO SERIALIZACIÓN.";
                case "77AA":
                    return "MODO REGISTRO.";
                case "7E7E":
                    return "MODO CONFIGURACIÓN.";
                case "7A7A":
                    return "MODO AUDITORIA.";
                case "0000":
                    return "MODO ERROR.";
                case "4231":
                    return "MODO SERVICIO.";
                case "5A5A":
                    return "MODO BAJA .";
                case "7543":
                    return "MODO ASOCIACIÓN.";
                default:
                    return "NO IDENTIFICADO.";
            }
        }

       /// <summary>
       /// This takes a single digit from "0" to "6". Text such as "03" or " 3" is not one of the
       /// cases and returns the default label.
       /// </summary>
       internal string tipoSeguridad(string tipo)
        {
            switch (tipo)
            {
                case "0":
                    return "ABIERTA.";
                case "1":
                    return "WEP.";
                case "2":
                    return "WEP SHARED.";
                case "3":
                    return "WPA/WPA2.";
                case "4":
                    return "WPS PBC.";
                case "5":
                    return "WPS PIN.";
                case "6":
                    return "WPA ENTERPRISE.";
                default:
                    return "TIPO DE RED NO IDENTIFICADA.";
            }
        }

       /// <summary>
       /// Case matters here: "C" and "c" are different codes, one meaning connected with internet
       /// and the other connected without it. Anything else, including null, returns "NO
       /// IDENTIFICADO.".
       /// </summary>
       internal string statusconexion(string status)
       {
           switch (status)
           {
               case "C":
                   return "CONECTADO CON INTERNET.";
               case "c":
                   return "CONECTADO SIN INTERNET.";
               case "D":
                   return "DESCONECTADO.";
               default:
                   return "NO IDENTIFICADO.";

           }
       }

       /// <summary>
       /// Only "0", "1" and "2" are known; any other value, null included, returns "NO
       /// IDENTIFICADO.".
       /// </summary>
       internal string modooperacion(string modo)
       {
           switch (modo)
           {
               case "0":
                   return "ACCESS POINT.";
               case "1":
                   return "STATION.";
               case "2":
                   return "PEER-TO-PEER.";
               default:
                   return "NO IDENTIFICADO.";

           }
       }

       /// <summary>
       /// "0" maps to disabled and "1" to enabled; every other value, null included, returns "NO
       /// IDENTIFICADO.".
       /// </summary>
       internal string dhcp(string modo)
       {
           switch (modo)
           {
               case "0":
                   return "DESHABILITADO.";
               case "1":
                   return "HABILITADO.";
               default:
                   return "NO IDENTIFICADO.";

           }
       }
    }
}
