using System;

namespace EllaDex.IF.VE
{
    /// <summary>
    /// Holds the two inspection date lines as raw text, with no date parsing.
    /// </summary>
    public class SSPrinterData
    {
        public String AnnualInspectionDate
        {
            get;
            private set;
        }
        public String AnnualInspectionDateBlock
        {
            get;
            private set;
        }

        /// <summary>
        /// A null reply leaves both properties null. A single-line reply sets both to empty
        /// strings. A two-line reply leaves AnnualInspectionDateBlock null.
        /// </summary>
        internal SSPrinterData(String trama)
        {
            try
            {
                if (trama != null)
                {
                    String[] arrValores = trama.Split('\n');

                    // Creamos el string que nos indicara los resultados de la consulta


                    if (arrValores.Length > 1)
                    {
                        this.AnnualInspectionDate = trama.Split('\n')[1];
                        this.AnnualInspectionDateBlock = trama.Split('\n')[2];

                    }
                    else
                    {
                        // Empty strings rather than null tell callers that the reply had no data
                        // lines.
                        this.AnnualInspectionDate = string.Empty;
                        this.AnnualInspectionDateBlock = string.Empty;
                    }
                }
            }
            catch (ArgumentOutOfRangeException) { }
            catch (IndexOutOfRangeException) { }
        }
    }
}
