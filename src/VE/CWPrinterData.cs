/*
 * Turns a newline-separated reply into named text fields. The fields cover version strings, a
 * serial, server and update endpoints, two networks (each with a name, security type and
 * connection status), and IP settings. The internal constructor reads fixed line positions. It
 * passes seven of them through five lookup methods, each of which swaps a raw code for a fixed
 * Spanish label, and keeps the rest verbatim. All state lives in private fields behind public
 * get/set properties. Callers therefore read labels rather than raw codes for the decoded
 * positions, and anything assigned through a setter later is stored without translation.
 */
using System;

namespace EllaDex.IF.VE
{
    /// <summary>
    /// Every field starts null and is set only by the internal constructor or the public setters. A
    /// null reply, or one with no newline, therefore reports null for every property.
    /// </summary>
    public class CWPrinterData
    {
        private String version_hardware_w;
        private String version_firmware_w;
        /// <summary>
        /// Holds the label chosen by estado_ismart, not the raw code from the reply. The
        /// security-type, connection-status, operation-mode and DHCP fields work the same way.
        /// </summary>
        private String estado_ismart_w;
        private String mac_ismart_w;
        private String serial_impresora;
        private String rif;
        private String host_server;
        private String servicio_server;
        private String host_atcualizacion;
        private String servicio_actualizacion;
        private String nombre_red1;
        private String tipo_seguridad_red1;
        private String estado_conex_red1;
        private String nombre_red2;
        private String tipo_seguridad_red2;
        private String estado_conex_red2;
        private String modo_operacion;
        private String dominio;
        private String modo_dhcp;
        private String direcc_ip;
        private String mascara_subred;
        private String puerta_enlace_predeterminada;

        /// <summary>
        /// Setters store whatever they receive without running any lookup method. Assigning a raw
        /// code such as "3" leaves a code where the constructor would have stored a label.
        /// </summary>
        public String Version_hardware_w
        {
            get
            {
                return version_hardware_w;
            }
            set
            {
                this.version_hardware_w = value;
            }
        }
        public String Version_firmware_w
        {
            get
            {
                return version_firmware_w;
            }
            set
            {
                this.version_firmware_w = value;
            }
        }
        public String Estado_ismart_w
        {
            get
            {
                return estado_ismart_w;
            }
            set
            {
                this.estado_ismart_w = value;
            }
        }
        public String Mac_ismart_w
        {
            get
            {
                return mac_ismart_w;
            }
            set
            {
                this.mac_ismart_w = value;
            }
        }
        public String Serial_impresora
        {
            get
            {
                return serial_impresora;
            }
            set
            {
                this.serial_impresora = value;
            }
        }
        public String Rif
        {
            get
            {
                return rif;
            }
            set
            {
                this.rif = value;
            }
        }
        public String Host_server
        {
            get
            {
                return host_server;
            }
            set
            {
                this.host_server = value;
            }
        }
        public String Servicio_server
        {
            get
            {
                return servicio_server;
            }
            set
            {
                this.servicio_server = value;
            }
        }
        public String Host_atcualizacion
        {
            get
            {
                return host_atcualizacion;
            }
            set
            {
                this.host_atcualizacion = value;
            }
        }
        public String Servicio_actualizacion
        {
            get
            {
                return servicio_actualizacion;
            }
            set
            {
                this.servicio_actualizacion = value;
            }
        }
        public String Nombre_red1
        {
            get
            {
                return nombre_red1;
            }
            set
            {
                this.nombre_red1 = value;
            }
        }
        public String Tipo_seguridad_red1
        {
            get
            {
                return tipo_seguridad_red1;
            }
            set
            {
                this.tipo_seguridad_red1 = value;
            }
        }
        public String Estado_conex_red1
        {
            get
            {
                return estado_conex_red1;
            }
            set
            {
                this.estado_conex_red1 = value;
            }
        }
        public String Nombre_red2
        {
            get
            {
                return nombre_red2;
            }
            set
            {
                this.nombre_red2 = value;
            }
        }
        public String Tipo_seguridad_red2
        {
            get
            {
                return tipo_seguridad_red2;
            }
            set
            {
                this.tipo_seguridad_red2 = value;
            }
        }
        public String Estado_conex_red2
        {
            get
            {
                return estado_conex_red2;
            }
            set
            {
                this.estado_conex_red2 = value;
            }
        }
        public String Modo_operacion
        {
            get
            {
                return modo_operacion;
            }
            set
            {
                this.modo_operacion = value;
            }
        }
        public String Dominio
        {
            get
            {
                return dominio;
            }
            set
            {
                this.dominio = value;
            }
        }
        public String Modo_DHCP
        {
            get
            {
                return modo_dhcp;
            }
            set
            {
                this.modo_dhcp = value;
            }
        }
        public String Direcc_ip
        {
            get
            {
                return direcc_ip;
            }
            set
            {
                this.direcc_ip = value;
            }
        }
        public String Mascara_subred
        {
            get
            {
                return mascara_subred;
            }
            set
            {
                this.mascara_subred = value;
            }
        }
        public String Puerta_enlace_predeterminada
        {
            get
            {
                return puerta_enlace_predeterminada;
            }
            set
            {
                this.puerta_enlace_predeterminada = value;
            }
        }

        /// <summary>
        /// Index 0 of the reply is skipped, and positions 1–22 are read in order. A reply with
        /// fewer than 23 lines keeps the fields read before the missing line.
        /// </summary>
        internal CWPrinterData(String trama)
        {
            // The two handlers absorb an index past the end of the split array, so a truncated
            // reply never throws out of the constructor; any other exception type still propagates
            // to the caller.
            try
            {
                // A null reply skips all parsing and leaves every field null.
                if (trama != null)
                {
                    // Splitting only on '\n' keeps any '\r' at the end of a value. Such a value
                    // matches no case in the lookup methods and takes their default label.
                    String[] arrValores = trama.Split('\n');

                    // Creamos el string que nos indicara los resultados de la consulta

                    if (arrValores.Length > 1)
                    {
                        // Each assignment splits the whole reply again and indexes the result, and
                        // arrValores is used only for the length check. The positions here must be
                        // kept in step with the reply layout by hand.
                        version_hardware_w = trama.Split('\n')[1];
                        version_firmware_w = trama.Split('\n')[2];
                        estado_ismart_w = estado_ismart(trama.Split('\n')[3]);
                        mac_ismart_w = trama.Split('\n')[4];
                        serial_impresora = trama.Split('\n')[5];
                        rif = trama.Split('\n')[6];
                        host_server = trama.Split('\n')[7];
                        servicio_server = trama.Split('\n')[8];
                        host_atcualizacion = trama.Split('\n')[9];
                        servicio_actualizacion = trama.Split('\n')[10];
                        nombre_red1 = trama.Split('\n')[11];
                        tipo_seguridad_red1 = tipoSeguridad(trama.Split('\n')[12]);
                        estado_conex_red1 = statusconexion(trama.Split('\n')[13]);
                        nombre_red2 = trama.Split('\n')[14];
                        tipo_seguridad_red2 = tipoSeguridad(trama.Split('\n')[15]);
                        estado_conex_red2 = statusconexion(trama.Split('\n')[16]);
                        // SMPrinterData has a method with the same name but a different code
                        // table, so the two are not interchangeable.
                        modo_operacion = modooperacion(trama.Split('\n')[17]);
                        dominio = trama.Split('\n')[18];
                        modo_dhcp = dhcp(trama.Split('\n')[19]);
                        direcc_ip = trama.Split('\n')[20];
                        mascara_subred = trama.Split('\n')[21];
                        puerta_enlace_predeterminada = trama.Split('\n')[22];

                    }
                }
            }
            catch (ArgumentOutOfRangeException) { }
            catch (IndexOutOfRangeException) { }
        }

        /// <summary>
        /// Maps a one-character code from "0" to "6" to a security label by exact, case-sensitive
        /// string match. Padded or multi-digit input such as "03" or " 3" falls to the default.
        /// </summary>
        internal String tipoSeguridad(String tipo)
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
                    return "TIPO RED NO IDENTIFICADA.";
            }
        }

        /// <summary>
        /// Matches four-character codes exactly, so letter case matters: "7e7e" is not "7E7E" and
        /// returns "NO IDENTIFICADO.".
        /// </summary>
        internal String estado_ismart(String tipo)
        {
            switch (tipo)
            {
                case "FFFF":
                    return "MODO FABRICA.";
                case "77AB":
                    return "MODO SEREALIZACIÓN.";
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
        /// The only lookup here where case decides the result: uppercase "C" and lowercase "c" give
        /// different labels.
        /// </summary>
        internal String statusconexion(String status)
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
        /// Accepts only "0", "1" or "2"; any other value, including null, returns "NO
        /// IDENTIFICADO.".
        /// </summary>
        internal String modooperacion(String modo)
        {
            switch (modo)
            {
                case "0":
                    return "ACCESS POINT.";
                case "1":
                    return "STATION.";
                case "2":
                    return "NPEER-TO-PEER.";
                default:
                    return "NO IDENTIFICADO.";
            }
        }

        /// <summary>
        /// Uses the same exact-match scheme as the other lookups, with just two recognized codes.
        /// </summary>
        internal String dhcp(String modo)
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
