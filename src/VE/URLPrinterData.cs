using System;

/// <summary>
/// Contiene los datos obtenidos al consultar el URL de impresora Virtual
/// </summary>
///
namespace EllaDex.IF.VE
{
    /// <summary>
    /// Clase que representa los datos obtenidos al consultar el URL de impresora Virtual
    /// </summary>
    public class URLPrinterData
    {
        #region Private Attributes

        private string host;
        private string servicio;
        private string host_actualizacion;
        private string servicio_actualizacion;

        public string Host { get { return host; } set { host = value; } }
        public string Servicio1 { get { return servicio; } set { servicio = value; } }
        public string Host_actualizacion { get { return host_actualizacion; } set { host_actualizacion = value; } }
        public string Servicio_actualizacion1 { get { return servicio_actualizacion; } set { servicio_actualizacion = value; } }

        #endregion

        #region Constructors
        /// <summary>
        /// Constructor de la clase <see cref="URLPrinterData"/>.
        /// </summary>
        ///  <param name="trama">Trama de respuesta</param>
        internal URLPrinterData(string trama)
        {

            // Only ArgumentOutOfRangeException is caught; nothing in this block throws it, so on a
            // short reply the fields simply stay null.
            try
            {
                if (trama != null)
                {
                    // Each value comes on its own line: host, service, then optionally update host
                    // and update service.
                    string[] datos = trama.Split('\n');
                    // With fewer than two lines nothing is assigned and Host and Servicio1 remain
                    // null.
                    if (datos.Length > 1)
                    {
                         host = datos[0];
                         servicio = datos[1];
                         // The update pair is read only when both lines are present; a reply with
                         // three lines leaves both update fields null.
                         if (datos.Length > 3)
                         {
                             host_actualizacion = datos[2];
                             servicio_actualizacion = datos[3];
                         }
                    }
                }
            }
            catch (ArgumentOutOfRangeException)
            { }
        } 
        #endregion
    }
}
