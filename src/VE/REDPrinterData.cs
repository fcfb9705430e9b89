/*
 * Splits a newline-separated reply into two network slots, each with a name, security type,
 * connection state and signal level. Part 0 is skipped; parts 1 to 4 fill the first slot and parts
 * 5 to 8 the second, and the last three values of each slot go through tipoSeguridad,
 * statusconexion and nivel. A null or single-part reply leaves every field null. A reply with
 * fewer than nine parts fills what it reaches and swallows the IndexOutOfRangeException.
 */
using System;


namespace EllaDex.IF.VE
{
    /// <summary>
    /// Lee los datos de la red
    /// </summary>
    public class REDPrinterData
    {
        private string nombre_red1;
        public string Nombre_red1 { get { return nombre_red1; } set { nombre_red1 = value; } }

        private string tipo_seguridad_red1;
        public string Tipo_seguridad_red1 { get { return tipo_seguridad_red1; } set { tipo_seguridad_red1 = value; } }

        private string estado_conex_red1;
        public string Estado_conex_red1 { get { return estado_conex_red1; } set { estado_conex_red1 = value; } }

        private string nivel_señal1;
        public string Nivel_señal1 { get { return nivel_señal1; } set { nivel_señal1 = value; } }

        private string nombre_red2;
        public string Nombre_red2 { get { return nombre_red2; } set { nombre_red2 = value; } }

        private string tipo_seguridad_red2;
        public string Tipo_seguridad_red2 { get { return tipo_seguridad_red2; } set { tipo_seguridad_red2 = value; } }

        private string estado_conex_red2;
        public string Estado_conex_red2 { get { return estado_conex_red2; } set { estado_conex_red2 = value; } }

        private string nivel_señal2;
        public string Nivel_señal2 { get { return nivel_señal2; } set { nivel_señal2 = value; } }

        internal REDPrinterData(String trama)
        {
            try
            {
                if (trama != null)
                {
                    string[] arr = trama.Split('\n');
                    if (arr.Length > 1)
                    {
                        // Example: x\nCasa\n03\nC\n-60\nOtra\n00\nD\n splits into nine parts. Slot
                        // one gets Casa, WPA/WPA2., CONECTADO CON INTERNET. and -60; slot two gets
                        // Otra, ABIERTA. and DESCONECTADO., and the empty ninth part gives
                        // DESCONECTADA.
                        nombre_red1 = arr[1];
                        tipo_seguridad_red1 = tipoSeguridad(arr[2]);
                        estado_conex_red1 = statusconexion(arr[3]);
                        nivel_señal1 = nivel(arr[4]);
                        nombre_red2 = arr[5];
                        tipo_seguridad_red2 = tipoSeguridad(arr[6]);
                        estado_conex_red2 = statusconexion(arr[7]);
                        nivel_señal2 = nivel(arr[8]);
                    }
                }
            }
            catch (ArgumentOutOfRangeException) { }
            catch (IndexOutOfRangeException) { }
        }

        internal string tipoSeguridad(string tipo)
        {
            // Codes must match as exact two-character text, so 3 instead of 03 falls to the
            // default.
            switch (tipo)
            {
                case "00": return "ABIERTA.";
                case "01": return "WEP.";
                case "02": return "WEP SHARED.";
                case "03": return "WPA/WPA2.";
                case "04": return "WPS PBC.";
                case "05": return "WPS PIN.";
                case "06": return "WPA ENTERPRISE.";
                default: return "TIPO RED NO IDENTIFICADA.";
            }
        }

        internal string statusconexion(string status)
        {
            // Case matters: C and c map to different states.
            switch (status)
            {
                case "C": return "CONECTADO CON INTERNET.";
                case "c": return "CONECTADO.";
                case "D": return "DESCONECTADO.";
                default: return "NO IDENTIFICADO.";
            }
        }

        internal string nivel(string nivel)
        {
            // Null or empty gives DESCONECTADA; any other text is returned unchanged.
            if (string.IsNullOrEmpty(nivel)) return "DESCONECTADA";
            else return nivel;
        }
    }
}
