/*
 * Splits a newline-separated reply into five dongle values, taken from parts 0 to 4: version,
 * name, PIN, address and baud rate, all kept as raw text. A null reply, or one without a newline,
 * leaves every field null.
 */
using System;


namespace EllaDex.IF.VE
{
    /// <summary>
    /// Lee los datos del dongle CD_UNO
    /// </summary>
    public class CDPrinterData
    {
        private string version_dongle_bluetooth;
        public string Version_Dongle_Bluetooth { get { return version_dongle_bluetooth; } set { version_dongle_bluetooth = value; } }

        private string nombre_dongle_bluetooth;
        public string Nombre_Dongle_Bluetooth { get { return nombre_dongle_bluetooth; } set { nombre_dongle_bluetooth = value; } }

        private string pin_dongle_bluetooth;
        public string Pin_Dongle_Bluetooth { get { return pin_dongle_bluetooth; } set { pin_dongle_bluetooth = value; } }

        private string address_dongle_bluetooth;
        public string Addres_Dongle_Bluetooth { get { return address_dongle_bluetooth; } set { address_dongle_bluetooth = value; } }

        private string baudrate_dongle_bluetooth;
        public string Baudrate_Dongle_Bluetooth { get { return baudrate_dongle_bluetooth; } set { baudrate_dongle_bluetooth = value; } }

        internal CDPrinterData(String trama)
        {
            try
            {
                if (trama != null)
                {
                    string[] arr = trama.Split('\n');
                    // Length > 1 guarantees only two parts. For example, v1\nname\n1234 fills
                    // version, name and PIN, then reading part 3 throws; the catch swallows it and
                    // the rest stay null.
                    if (arr.Length > 1)
                    {
                        version_dongle_bluetooth = arr[0];
                        nombre_dongle_bluetooth = arr[1];
                        pin_dongle_bluetooth = arr[2];
                        address_dongle_bluetooth = arr[3];
                        baudrate_dongle_bluetooth = arr[4];
                    }
                }
            }
            catch (ArgumentOutOfRangeException) { }
            catch (IndexOutOfRangeException) { }
        }
    }
}
