/*
 * Reads the SM reply into three strings: a state description, an operating-mode description and a
 * firmware version. The constructor maps the first two codes to Spanish text through estado_ismart
 * and modooperacion, and copies the third line as it is. Unlike the other reply classes here, the
 * three properties also have public setters.
 */
using System;

namespace EllaDex.IF.PA
{
    public class SMPrinterData
    {
        #region private properties

        private string version_firmware_w;
        private string estado_ismart_w;
        private string modo_operacion;

        /// <summary>
        /// The setters let a caller overwrite the parsed values directly, with no mapping.
        /// </summary>
        public string Version_firmware_w
        {
            get { return version_firmware_w; }
            set { this.version_firmware_w = value; }
        }
        public string Estado_ismart_w
        {
            get { return estado_ismart_w; }
            set { this.estado_ismart_w = value; }
        }
        public string Modo_operacion
        {
            get { return modo_operacion; }
            set { this.modo_operacion = value; }
        }
        #endregion
        /// <summary>
        /// Lines 1 to 3 hold the state code, the operating mode code and the firmware version. A
        /// reply with only two lines leaves the later fields unset.
        /// </summary>
        internal SMPrinterData(string trama)
        {

            try
            {
                if (trama != null)
                {
                    string[] words = trama.Split('\n');
                    // A reply with two or three lines throws IndexOutOfRangeException partway
                    // through. It is caught, and the fields set before it keep their values.
                    if (words.Length > 1)
                    {
                        estado_ismart_w = estado_ismart( words[1]);
                        modo_operacion = modooperacion(words[2]);
                        version_firmware_w = words[3];
                    }
                }
            }
            catch (ArgumentOutOfRangeException)
            {
            }
            catch (IndexOutOfRangeException)
            {
            }
        }

        internal string modooperacion(string modo) 
        {
            // Codes must match the exact two-character text: "01" gives "GPRS FTP.", while "04",
            // "1" or " 01" gives "NO IDENTIFICADO.".
            switch (modo)
            {
                case "00": return "Desconocido.";
                case "01": return "GPRS FTP.";
                case "02": return "GPRS HTTP.";
                case "03": return "WIFI HTTPS.";
                case "05": return "WIFI HTTPS..";
                default: return "NO IDENTIFICADO.";
            }

        }
        internal string estado_ismart(string tipo)
        {
        
            // Matching is exact here too: "08" maps to the timeout text, and any code not in the
            // list gives "NO IDENTIFICADO.".
            switch (tipo)
            {
                case "00": return "En espera de inicialización.";
                case "01": return "Enviando comando.";
                case "02": return "Esperando respuesta.";
                case "03": return "Obteniendo respuesta.";
                case "04": return "Seleccionando módulo.";
                case "05": return "Inicializando módulo.";
                case "06": return "Obteniendo ID del módulo.";
                case "07": return "Módulo inicializado.";
                case "08": return "Se agotó tiempo de espera de respuesta.";
                case "09": return "Error en respuesta.";
                case "10": return "Esperando reinicio.";
                case "12": return "Modo de configuración.";
                default: return "NO IDENTIFICADO.";
            }
        }

    }
}
