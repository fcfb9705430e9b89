/*
 * Splits a newline-separated reply into DHCP mode, IP address, subnet mask and default gateway,
 * from parts 0 to 3. Only the DHCP part is translated, through dhcp, and the others stay raw text.
 * A null or single-part reply leaves all fields null, and a short reply keeps whatever was
 * assigned before the swallowed IndexOutOfRangeException.
 */
using System;


namespace EllaDex.IF.VE
{
    /// <summary>
    /// Lee los datos IP del ethernet
    /// </summary>
    public class IPPrinterData
    {
        private string modo_dhcp;
        public string Modo_DHCP { get { return modo_dhcp; } set { modo_dhcp = value; } }

        private string direcc_ip;
        public string Direcc_ip { get { return direcc_ip; } set { direcc_ip = value; } }

        private string mascara_subred;
        public string Mascara_subred { get { return mascara_subred; } set { mascara_subred = value; } }

        private string puerta_enlace_predeterminada;
        public string Puerta_enlace_predeterminada { get { return puerta_enlace_predeterminada; } set { puerta_enlace_predeterminada = value; } }

        internal IPPrinterData(String trama)
        {
            try
            {
                if (trama != null)
                {
                    string[] arr = trama.Split('\n');
                    if (arr.Length > 1)
                    {
                        modo_dhcp = dhcp(arr[0]);
                        direcc_ip = arr[1];
                        mascara_subred = arr[2];
                        puerta_enlace_predeterminada = arr[3];
                    }
                }
            }
            catch (ArgumentOutOfRangeException) { }
            catch (IndexOutOfRangeException) { }
        }

        /// <summary>
        /// Only the exact texts 0 and 1 match; anything else, such as 01 or a padded value, gives
        /// NO IDENTIFICADO.
        /// </summary>
        internal string dhcp(string modo)
        {
            switch (modo)
            {
                case "0": return "DESHABILITADO.";
                case "1": return "HABILITADO.";
                default: return "NO IDENTIFICADO.";
            }
        }
    }

}
