namespace EllaDex.IF.PA
{
    /// <summary>
    /// URL de la impresora fiscal de acuerdo a su función.
    /// </summary>
    public class URLPrinterData

    {
        // Variables de Host para servicios
        private string hostAutenticacion;
        private string autenticacion;
        private string hostReporteZ;
        private string reporteZ;
        private string hostStatus;
        private string status;
        private string hostConfiguracion;
        private string configuracion;
        private string hostReporteZFechas;
        private string reporteZFechas;
        private string hostReporteZNumero;
        private string reporteZNumero;
        private string hostFactura;
        private string factura;
        private string host_actualizacion;
        private string servicio_actualizacion;

        /// <summary>
        ///     Variable de Host de servicios de autenticacion.
        /// </summary>
        public string HostAutenticacion
        {
            get { return hostAutenticacion; }

            set { hostAutenticacion = value; }
        }

        /// <summary>
        ///     Variable de Servicio de autenticacion.
        /// </summary>
        public string Autenticacion
        {
            get { return autenticacion; }

            set { autenticacion = value; }
        }

        /// <summary>
        ///     Variable de Host de reporteZ.
        /// </summary>
        public string HostReporteZ
        {
            get { return hostReporteZ; }

            set { hostReporteZ = value; }
        }

        /// <summary>
        ///     Variable de Servicio de reporteZ.
        /// </summary>
        public string ReporteZ
        {
            get { return reporteZ; }

            set { reporteZ = value; }
        }

        /// <summary>
        ///     Variable de Host de status.
        /// </summary>
        public string HostStatus
        {
            get { return hostStatus; }

            set { hostStatus = value; }
        }

        /// <summary>
        ///     Variable de Servicio de Status.
        /// </summary>
        public string Status
        {
            get { return status; }

            set { status = value; }
        }

        /// <summary>
        ///     Variable de Host del servicio de configuracion.
        /// </summary>
        public string HostConfiguracion
        {
            get { return hostConfiguracion; }

            set { hostConfiguracion = value; }
        }

        /// <summary>
        ///     Variable de Servicio de configuracion.
        /// </summary>
        public string Configuracion
        {
            get { return configuracion; }

            set { configuracion = value; }
        }

        /// <summary>
        ///     Variable de Host del servicio de reporteZ Fechas.
        /// </summary>
        public string HostReporteZFechas
        {
            get { return hostReporteZFechas; }

            set { hostReporteZFechas = value; }
        }

        /// <summary>
        ///     Variable de Servicio de reporteZ Fechas.
        /// </summary>
        public string ReporteZFechas
        {
            get { return reporteZFechas; }

            set { reporteZFechas = value; }
        }

        /// <summary>
        ///     Variable de Host de reporte Z por Numero.
        /// </summary>
        public string HostReporteZNumero
        {
            get { return hostReporteZNumero; }

            set { hostReporteZNumero = value; }
        }

        /// <summary>
        ///     Variable de Servicio de Reporte Z por numero.
        /// </summary>
        public string ReporteZNumero
        {
            get { return reporteZNumero; }

            set { reporteZNumero = value; }
        }

        /// <summary>
        ///     Variable de Host de Servicio de Factura.
        /// </summary>
        public string HostFactura
        {
            get { return hostFactura; }

            set { hostFactura = value; }
        }

        /// <summary>
        ///     Variable Servicio de Factura.
        /// </summary>
        public string Factura
        {
            get { return factura; }

            set { factura = value; }
        }

        /// <summary>
        /// Host of the update service, read from line index 14.
        /// </summary>
        public string Host_actualizacion
        {
            get { return host_actualizacion; }

            set { host_actualizacion = value; }
        }

        /// <summary>
        /// Update service path, read from line index 15 and backed by servicio_actualizacion.
        /// </summary>
        public string Servicio_actualizacion1
        {
            get { return servicio_actualizacion; }

            set { servicio_actualizacion = value; }
        }

        /// <summary>
        /// Builds the addresses from text in a fixed order of host/service pairs: authentication, Z
        /// report, status, configuration, Z report by dates, Z report by number, invoice, update.
        /// </summary>
        internal URLPrinterData(string trama)
        {
            // If the text has fewer than 16 lines, the IndexOutOfRangeException is swallowed, so
            // the fields filled before the missing line keep their values and the rest stay null.
            // For example, 5 lines fill authentication, Z report and the status host only.
            try
            {
                // With null text, every address stays null.
                if (trama != null)
                {
                    // Splits on '\n' only, so with "\r\n" input each value except the last keeps a
                    // trailing '\r'. Lines after the sixteenth are ignored.
                    string[] lineas = trama.Split('\n');
                    // Text without a newline gives one element, and even that line is not stored,
                    // so every field stays null.
                    if (lineas.Length > 1)
                    {
                        hostAutenticacion = lineas[0];
                        autenticacion = lineas[1];
                        hostReporteZ = lineas[2];
                        reporteZ = lineas[3];
                        hostStatus = lineas[4];
                        status = lineas[5];
                        hostConfiguracion = lineas[6];
                        configuracion = lineas[7];
                        hostReporteZFechas = lineas[8];
                        reporteZFechas = lineas[9];
                        hostReporteZNumero = lineas[10];
                        reporteZNumero = lineas[11];
                        hostFactura = lineas[12];
                        factura = lineas[13];
                        // Fields 14 and 15 are the last pair read. A caller gets null here when
                        // only the first 14 lines are sent.
                        host_actualizacion = lineas[14];
                        servicio_actualizacion = lineas[15];
                    }
                }
            }

            catch (System.IndexOutOfRangeException)
            {
            }
        }
    }
}
