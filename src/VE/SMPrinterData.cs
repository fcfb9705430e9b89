using System;

namespace EllaDex.IF.VE
{
    /// <summary>
    /// A null reply, or one with no newline, leaves all three fields null.
    /// </summary>
    public class SMPrinterData
    {
        private String version_firmware_w;
        private String estado_ismart_w;
        private String modo_operacion;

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


            /// <summary>
            /// Index 0 is skipped. A reply with fewer than four lines keeps the fields set before
            /// the missing line.
            /// </summary>
            internal SMPrinterData(String trama)
            {
                // Both handlers absorb an index past the end of the split array, so a short reply
                // never throws out of the constructor.
                try
                {
                    if (trama != null)
                    {
                        String[] arrValores = trama.Split('\n');

                        // Creamos el string que nos indicara los resultados de la consulta

                        if (arrValores.Length > 1)
                        {
                            this.estado_ismart_w = estado_ismart(trama.Split('\n')[1]);
                            this.modo_operacion = modooperacion(trama.Split('\n')[2]);
                            // Kept as received, including any trailing '\r', since the split is on
                            // '\n' only.
                            this.version_firmware_w = trama.Split('\n')[3];
                        }
                    }
                }
                catch (ArgumentOutOfRangeException) { }
                catch (IndexOutOfRangeException) { }
            }

            /// <summary>
            /// Codes are two-digit strings, so "1" without its leading zero is not "01" and yields
            /// the default. This table differs from the same-named method in CWPrinterData.
            /// </summary>
            internal String modooperacion(String modo)
            {
                switch (modo)
                {
                    case "00":
                        return "Desconocido.";
                    case "01":
                        return "GPRS FTP.";
                    case "02":
                        return "GPRS HTTP.";
                    case "03":
                        return "WIFI HTTPS.";
                    case "04":
                        return "Impresora Integrada.";
                    case "05":
                        return "WIFI HTTPS..";
                    default:
                        return "NO IDENTIFICADO.";
                }
            }

            /// <summary>
            /// Covers "00" through "10" plus "12"; "11" and any other value return "NO
            /// IDENTIFICADO.".
            /// </summary>
            internal String estado_ismart(String tipo)
            {
                switch (tipo)
                {
                    case "00":
                        return "En espera de inicialización.";
                    case "01":
                        return "Enviando comando.";
                    case "02":
                        return "Esperando respuesta.";
                    case "03":
                        return "Obteniendo respuesta.";
                    case "04":
                        return "Seleccionando módulo.";
                    case "05":
                        return "Inicializando módulo.";
                    case "06":
                        return "Obteniendo ID del módulo.";
                    case "07":
                        return "Módulo inicializado.";
                    case "08":
                        return "Se agotó tiempo de espera de respuesta.";
                    case "09":
                        return "Error en respuesta.";
                    case "10":
                        return "Esperando reinicio.";
                    case "12":
                        return "Modo de configuración.";
                    default:
                        return "NO IDENTIFICADO.";
                }
            }
        }
    }
