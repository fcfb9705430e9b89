using System;
using EllaDex.IF;

namespace EllaDex.IF.PA
{
    public class ISmart4GNetworkData
    {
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
        /// Nombre Red Punto de Acceso
        /// </summary>
        public string APN_Network { get; set; }

        /// <summary>
        /// Clase constructor. Asigna a sus datos los obtenidos en <code>readData</code>.
        /// </summary>
        /// <param name="readData"></param>
        internal ISmart4GNetworkData(string readData)
        {
            try
            {
                // A null reply leaves every APN property null.
                if (readData != null)
                {
                    //Dividimos la respuesta por linea
                    string[] readDataArr = readData.Split('\n');

                    //Pasamos los parámetos que componen la respuesta
                    if (readDataArr.Length > 1)
                    {
                        // Line 0 is skipped, and the fields start at line 1.
                        APN_Name = readDataArr[1];
                        APN_User = readDataArr[2];
                        APN_Password = readDataArr[3];
                        APN_Network = readDataArr[4];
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
    }
}
