using System;
using EllaDex.IF;

namespace EllaDex.IF.PA
{
    public class ISmart4GPrinterData
    {
        /// <summary>
        /// Hardware del Equipo
        /// </summary>
        public string HardwareVersion { get; set; }
        /// <summary>
        /// Versión del Equipo
        /// </summary>
        public string FirmwareVersion { get; set; }
        /// <summary>
        /// Status del Equipo
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// IMEI
        /// </summary>
        public string IMEI { get; set; }
        /// <summary>
        /// Serial de la impresora
        /// </summary>
        public string PrinterSerial { get; set; }
        /// <summary>
        /// RUC del Taxpayer
        /// </summary>
        public string RUC { get; set; }
        /// <summary>
        /// Dígito Verificador
        /// </summary>
        public string DV { get; set; }
        /// <summary>
        /// Host Centro de Mensáje
        /// </summary>
        public string ServerHost { get; set; }
        /// <summary>
        /// Servicio Centro de Mensáje
        /// </summary>
        public string ServerService { get; set; }
        /// <summary>
        /// Host Actualización
        /// </summary>
        public string UpdateHost { get; set; }
        /// <summary>
        /// Servicio Actualización
        /// </summary>
        public string UpdateService { get; set; }
        /// <summary>
        /// Nombre Punto de Acceso
        /// </summary>
        public string APN_Name { get; set; }
        /// <summary>
        /// Usuario Punto de Acceso
        /// </summary>
        public string APN_User { get; set; }
        /// <summary>
        /// Contraseña Punto de Acceso
        /// </summary>
        public string APN_Password { get; set; }
        /// <summary>
        /// Modo Punto de Acceso
        /// </summary>
        public string APN_Connectivity { get; set; }
        /// <summary>
        /// Nivel de Señal
        /// </summary>
        public string SignalLevel { get; set; }
        /// <summary>
        /// IP Privada
        /// </summary>
        public string IP { get; set; }

        /// <summary>
        /// Clase constructor. Asigna a sus datos los obtenidos en <code>readData</code>.
        /// </summary>
        /// <param name="readData"></param>
        internal ISmart4GPrinterData(string readData)
        {
            try
            {
                if (readData != null)
                {
                    //Dividimos la respuesta por linea
                    string[] readDataArr = readData.Split('\n');

                    //Pasamos los parámetos que componen la respuesta
                    if (readDataArr.Length > 1)
                    {
                        // Line 0 is skipped; fields run from index 1 to 17, so a full reply needs
                        // 18 lines.
                        HardwareVersion = readDataArr[1];
                        FirmwareVersion = readDataArr[2];
                        // Status stores the mapped text, not the raw code.
                        Status = ParseISmartStatus(readDataArr[3]);

                        IMEI = readDataArr[4];
                        PrinterSerial = readDataArr[5];
                        RUC = readDataArr[6];
                        DV = readDataArr[7];
                        ServerHost = readDataArr[8];
                        ServerService = readDataArr[9];
                        UpdateHost = readDataArr[10];
                        UpdateService = readDataArr[11];
                        APN_Name = readDataArr[12];
                        APN_User = readDataArr[13];
                        APN_Password = readDataArr[14];
                        APN_Connectivity = readDataArr[15];
                        SignalLevel = readDataArr[16];
                        IP = readDataArr[17];
                    }
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {

            }
            catch (IndexOutOfRangeException)
            {

            }
        }// fin del constructor

        /// <summary>
        /// Método que pasa el código del Status por texto
        /// </summary>
        /// <param name="iSmartStatusCode"></param>
        /// <returns></returns>
        internal string ParseISmartStatus(string iSmartStatusCode)
        {
            // Matching is exact and case-sensitive, so "ffff" falls through to the default text.
            switch (iSmartStatusCode)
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

    }
}
