using System;

namespace EllaDex.IF.VE
{
    public class SRPrinterData
    {
        private String prefijo_mf;
        private String pais_mf;
        private String verfirmware_mf;

        public String Prefijo_mf
        {
            get
            {
                return prefijo_mf;
            }
            set
            {
                this.prefijo_mf = value;
            }
        }
        public String Pais_mf
        {
            get
            {
                return pais_mf;
            }
            set
            {
                this.pais_mf = value;
            }
        }
        public String Verfirmware_mf
        {
            get
            {
                return verfirmware_mf;
            }
            set
            {
                this.verfirmware_mf = value;
            }
        }

        /// <summary>
        /// A reply with fewer than four lines leaves the fields it lacks unset.
        /// </summary>
        internal SRPrinterData(String trama)
            {
                // Only an index past the end of the split array is absorbed; it stops assignment
                // at the first line the reply lacks.
                try
                {
                    // A null reply, or one without any newline, leaves all three fields null.
                    if (trama != null)
                    {
                        String[] arrValores = trama.Split('\n');

                        // Creamos el string que nos indicara los resultados de la consulta


                        if (arrValores.Length > 1)
                        {
                            // Index 0 is never read, so whatever precedes the first newline is
                            // discarded.
                            prefijo_mf = trama.Split('\n')[1];
                            pais_mf = trama.Split('\n')[2];
                            verfirmware_mf = trama.Split('\n')[3];

                        }
                    }
                }
                catch (ArgumentOutOfRangeException) { }
                catch (IndexOutOfRangeException) { }
            }
        }
    }
