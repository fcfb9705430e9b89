/*
 * Builds a read-only snapshot of a fiscal printer's tax settings from a newline-separated reply:
 * three tax types with their rates, an optional IGTF type and rate, and a set of system flags. The
 * internal constructor does all the parsing and fills the fields through the private setters,
 * which nothing else calls. The public properties only read those fields. If parsing stops
 * partway, the fields set so far keep their values and the rest stay at their defaults, which are
 * 0 for numbers and null for the flags array.
 */
using System;

namespace EllaDex.IF.VE
{
    /// <summary>
    /// Esta clase representa la estructura de datos de las banderas y
    /// tasas de impuesto del fiscal.
    /// </summary>
    public class S3PrinterData
    {
        /// <summary>
        /// The IGTF type and rate stay 0 when the reply has five or fewer lines, because only the
        /// longer layout reads them.
        /// </summary>
        private int typeTax1;
        private double tax1;
        private int typeTax2;
        private double tax2;
        private int typeTax3;
        private double tax3;
        private int typeTaxIGTF;
        private double taxIGTF;
        /// <summary>
        /// This stays null when the reply is null or empty, or when parsing fails before the array
        /// is allocated.
        /// </summary>
        private int[] systemFlags;

        public int TypeTax1
        {
            get { return typeTax1; }
        }

        public double Tax1
        {
            get { return tax1; }
        }

        public int TypeTax2
        {
            get { return typeTax2; }
        }

        public double Tax2
        {
            get { return tax2; }
        }

        public int TypeTax3
        {
            get { return typeTax3; }
        }

        public double Tax3
        {
            get { return tax3; }
        }

        public int TypeTaxIGTF
        {
            get { return typeTaxIGTF; }
        }

        public double TaxIGTF
        {
            get { return taxIGTF; }
        }

        /// <summary>
        /// This returns the stored array itself, so a caller that changes its elements changes this
        /// object's flags.
        /// </summary>
        public int[] AllSystemFlags
        {
            get { return systemFlags; }
        }

        private void setTypeTax1(int typeTax1)
        {
            this.typeTax1 = typeTax1;
        }

        private void setTax1(double tax1)
        {
            this.tax1 = tax1;
        }

        private void setTypeTax2(int typeTax2)
        {
            this.typeTax2 = typeTax2;
        }

        private void setTax2(double tax2)
        {
            this.tax2 = tax2;
        }

        private void setTypeTax3(int typeTax3)
        {
            this.typeTax3 = typeTax3;
        }

        private void setTax3(double tax3)
        {
            this.tax3 = tax3;
        }

        private void setTypeTaxIGTF(int typeTaxIGTF)
        {
            this.typeTaxIGTF = typeTaxIGTF;
        }

        private void setTaxIGTF(double taxIGTF)
        {
            this.taxIGTF = taxIGTF;
        }

        /// <summary>
        /// This is called with the array the constructor has just filled, so it reassigns the same
        /// reference.
        /// </summary>
        private void setSystemFlags(int[] pSystemFlags)
        {
            systemFlags = pSystemFlags;
        }

        /// <summary>
        /// Este constructor se usa para llenar los datos de la
        /// impresora declarados en esta clase
        /// </summary>
        /// <param name="trama">Trama con la cadena de datos devueltos
        /// por la impresora</param>
        internal S3PrinterData(String trama)
        {
            // A null or empty reply skips all parsing, so every property keeps its default.
            if (trama != null && trama.Length > 0)
            {
                // Only range errors are caught. These are a line too short for its Substring or a
                // missing line. Values parsed before the error are kept.
                try
                {
                    String[] aDate = trama.Split('\n');

                    // A reply of up to five lines carries no transaction-tax line, so the flags are
                    // on the fourth line. A longer one is read with the flags on the fifth line.
                    if (aDate.Length <= 5)
                    {
                        // On the first line the type is the single character at index 2 and the
                        // rate is everything from index 3 on, so the first two characters are
                        // skipped. The other tax lines use the type at index 0 and the rate from
                        // index 1.
                        setTypeTax1(Int32.Parse(aDate[0].Substring(2, 1)));
                        setTax1(Utilities.ToDouble(aDate[0].Substring(3)));
                        setTypeTax2(Int32.Parse(aDate[1].Substring(0, 1)));
                        setTax2(Utilities.ToDouble(aDate[1].Substring(1)));
                        setTypeTax3(Int32.Parse(aDate[2].Substring(0, 1)));
                        setTax3(Utilities.ToDouble(aDate[2].Substring(1)));
                        // The flags are read as consecutive two-digit fields. For a 7-character
                        // line, pos is 3, the pairs are read at offsets 0, 2 and 4, and the final
                        // character is ignored. An empty line gives an empty array.
                        int pos = aDate[3].Length / 2;
                        systemFlags = new int[pos];
                        int z = 0;

                        for (int y = 0; y < pos; y++)
                        {
                            systemFlags[y] = Int32.Parse(aDate[3].Substring(z, 2));
                            z += 2;
                        }

                        this.setSystemFlags(systemFlags);
                    }
                    else
                    {
                        // Any lines after the fifth are never read.
                        setTypeTax1(Int32.Parse(aDate[0].Substring(2, 1)));
                        setTax1(Utilities.ToDouble(aDate[0].Substring(3)));
                        setTypeTax2(Int32.Parse(aDate[1].Substring(0, 1)));
                        setTax2(Utilities.ToDouble(aDate[1].Substring(1)));
                        setTypeTax3(Int32.Parse(aDate[2].Substring(0, 1)));
                        setTax3(Utilities.ToDouble(aDate[2].Substring(1)));
                        // The IGTF line has the same layout as the second and third lines, with
                        // the type at index 0 and the rate after it.
                        setTypeTaxIGTF(Int32.Parse(aDate[3].Substring(0, 1)));
                        setTaxIGTF(Utilities.ToDouble(aDate[3].Substring(1)));
                        int pos = aDate[4].Length / 2;
                        systemFlags = new int[pos];
                        int z = 0;

                        for (int y = 0; y < pos; y++)
                        {
                            systemFlags[y] = Int32.Parse(aDate[4].Substring(z, 2));
                            z += 2;
                        }

                        this.setSystemFlags(systemFlags);
                    }
                }
                catch (ArgumentOutOfRangeException)
                {
                }
                catch (IndexOutOfRangeException)
                {
                }
            }
        }
    }
}
