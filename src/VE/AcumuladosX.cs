using System;

namespace EllaDex.IF.VE
{
    /// <summary>
    /// Holds the accumulated daily sales totals from one fiscal printer reply: exempt sales, base
    /// and tax for each rate, perceived VAT and IGTF.
    /// </summary>
    public class AcumuladosX
    {
        //Exento
        private double freeTax;
        //General 1
        private double generalRate1;
        private double generalRate1Tax;
        //Reducida 2
        private double reducedRate2;
        private double reducedRate2Tax;
        //Adicional 3
        private double additionalRate3;
        private double additionalRate3Tax;
        //IVA PERCIBIDO
        private double perceivedTax;
        //IGTF
        private double igtfRate;
        private double igtfRateTax;

        /// <summary>
        /// Only code in this assembly can build instances. The reply is parsed once here, and the
        /// values cannot change later.
        /// </summary>
        internal AcumuladosX(string trama)
        {
            // A null or empty reply leaves every total at 0.
            if (trama != null && trama.Length > 0)
            {
                // If any conversion throws, the totals assigned before it keep their values and
                // every later total stays at 0.
                try{
                    //Se declara un array de string con la cantidad de subitems esperados en la trama devuelta por la impresora fiscal
                    string[] d = trama.Split('\n');
                    //Se valida la cantidad de subitems en la trama.
                    if (d.Length == 7)
                    {
                        //Conversion de los valores obtenidos en la trama a double, y se almacenan en la instancia actual del objeto.
                        this.freeTax = Utilities.ToDouble(d[0]);
                        this.generalRate1 = Utilities.ToDouble(d[1]);
                        this.reducedRate2 = Utilities.ToDouble(d[2]);
                        this.additionalRate3 = Utilities.ToDouble(d[3]);
                        // The reply lists the three taxable bases first (entries 1 to 3) and then
                        // the three tax amounts (entries 4 to 6), so bases and taxes are not
                        // interleaved.
                        this.generalRate1Tax = Utilities.ToDouble(d[4]);
                        this.reducedRate2Tax = Utilities.ToDouble(d[5]);
                        this.additionalRate3Tax = Utilities.ToDouble(d[6]);
                    }
                    // The branches depend only on the entry count, so a reply with fewer than 7
                    // entries leaves every total at 0.
                    if (d.Length == 8)
                    {
                        //Conversion de los valores obtenidos en la trama a double, y se almacenan en la instancia actual del objeto.(incluye el impuesto IVA PERCIBIDO)
                        this.freeTax = Utilities.ToDouble(d[0]);
                        this.generalRate1 = Utilities.ToDouble(d[1]);
                        this.reducedRate2 = Utilities.ToDouble(d[2]);
                        this.additionalRate3 = Utilities.ToDouble(d[3]);
                        this.generalRate1Tax = Utilities.ToDouble(d[4]);
                        this.reducedRate2Tax = Utilities.ToDouble(d[5]);
                        this.additionalRate3Tax = Utilities.ToDouble(d[6]);
                        // A reply with eight entries adds only the perceived VAT, so both IGTF
                        // totals stay at 0.
                        this.perceivedTax = Utilities.ToDouble(d[7]);
                    }
                    // Longer replies also carry the perceived VAT and the IGTF base and tax after
                    // the seven common totals.
                    if (d.Length > 8)
                    {
                      //Conversion de los valores obtenidos en la trama a double, y se almacenan en la instancia actual del objeto.(incluye el impuesto IVA PERCIBIDO y IGTF)
                        this.freeTax = Utilities.ToDouble(d[0]);
                        this.generalRate1 = Utilities.ToDouble(d[1]);
                        this.reducedRate2 = Utilities.ToDouble(d[2]);
                        this.additionalRate3 = Utilities.ToDouble(d[3]);
                        this.generalRate1Tax = Utilities.ToDouble(d[4]);
                        this.reducedRate2Tax = Utilities.ToDouble(d[5]);
                        this.additionalRate3Tax = Utilities.ToDouble(d[6]);
                        this.perceivedTax = Utilities.ToDouble(d[7]);
                        this.igtfRate = Utilities.ToDouble(d[8]);
                        this.igtfRateTax = Utilities.ToDouble(d[9]);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// TaxExents retrieve total amount TaxExent User.
        /// </summary>
        public double FreeTax
        {
            get { return this.freeTax; }
        }

        /// <summary>
        /// GeneralRate_1 retrieve taxable amount General Rate User.
        /// </summary>
        public double GeneralRate1
        {
            get { return this.generalRate1; }
        }

        /// <summary>
        ///  GeneralRate_1_Tax retrieve total amount General Rate tax User.
        /// </summary>
        public double GeneralRate1Tax
        {
            get { return this.generalRate1Tax; }
        }

        /// <summary>
        /// ReducedRate_2 retrieve taxable amount Reduced Rate User.
        /// </summary>
        public double ReducedRate2
        {
            get { return this.reducedRate2; }
        }

        /// <summary>
        /// ReducedRate_2_Tax retrieve total amount Reduced Rate tax User.
        /// </summary>
        public double ReducedRate2Tax
        {
            get { return this.reducedRate2Tax; }
        }

        /// <summary>
        /// AdditionalRate_3 retrieve taxable amount Additional Rate User.
        /// </summary>
        public double AdditionalRate3
        {
            get { return this.additionalRate3; }
        }

        /// <summary>
        /// AdditionalRate_3_Tax retrieve total amount Additional Rate tax User.
        /// </summary>
        public double AdditionalRate3Tax
        {
            get { return this.additionalRate3Tax; }
        }

        /// <summary>
        /// PERCEIVED TAX retrieve total amount PERCEIVED TAX
        /// </summary>
        public double PerceivedTax
        {
            get { return this.perceivedTax; }
        }

        /// <summary>
        /// RateIGTF retrieve taxable amount IGTF tax User.
        /// </summary>
        public double IgtfRate
        {
            get { return this.igtfRate; }
        }

        /// <summary>
        /// IgtfRateTax retrieve total amount IGTF Rate tax User.
        /// </summary>
        public double IgtfRateTax
        {
            get { return this.igtfRateTax; }
        }

    }
}
