using System;

namespace EllaDex.IF.AR {
    /// <summary>
    /// Representa a los Acumulados X en Argentina (Información Fiscal Acumulada)
    /// </summary>
    public class AcumuladosX {
        /// <summary>
        /// Monto total de impuestos exentos del IVA.
        /// </summary>
        private double freeTax;

        /// <summary>
        /// Este atributo guarda el total de los items gravados con el IVA al 
        /// porcentaje de IVA General, antes de aplicar este impuesto.
        /// </summary>
        private double generalRate1;

        /// <summary>
        /// Este atributo guarda el total de los items gravados con el IVA al 
        /// porcentaje de IVA General, luego de aplicarse este impuesto.
        /// </summary>
        private double generalRate1Tax;

        /// <summary>
        /// Este atributo guarda el total de los items gravados con el IVA al 
        /// porcentaje de IVA Reducido, antes de aplicar este impuesto.
        /// </summary>
        private double reducedRate2;

        /// <summary>
        /// Este atributo guarda el total de los items gravados con el IVA al 
        /// porcentaje de IVA Reducido, luego de aplicarse este impuesto.
        /// </summary>
        private double reducedRate2Tax;

        /// <summary>
        /// Este atributo guarda el total de los items gravados con el IVA 
        /// al porcentaje de IVA Adicional, antes de aplicarse este impuesto.
        /// </summary>
        private double additionalRate3;

        /// <summary>
        /// Este atributo guarda el total de los items gravados con el IVA 
        /// al porcentaje de IVA Adicional, luego de aplicarse este impuesto.
        /// </summary>
        private double additionalRate3Tax;

        /// <summary>
        /// Constructor que recibe la trama como parámetro
        /// </summary>
        /// <param name="trama"></param>
        internal AcumuladosX(string trama) {
            // A null or empty frame leaves every total at 0 and does not throw.
            if(trama != null && trama.Length > 0) {
                // The catch below takes every exception. A malformed line can therefore leave the
                // earlier fields set and the later ones at 0, with nothing to tell the caller.
                try {
                    string[] _tramaSeparada = trama.Split('\n');
                    // Fewer than seven lines leaves every total at 0. Lines after the seventh are
                    // ignored.
                    if(_tramaSeparada.Length >= 7) {

                        // The printer sends all base amounts first (exempt, general, reduced,
                        // additional), then the three tax amounts. The fields are therefore filled
                        // out of their declaration order.
                        this.freeTax = Utilities.ToDouble(_tramaSeparada[0]);
                        this.generalRate1 = Utilities.ToDouble(_tramaSeparada[1]);
                        this.reducedRate2 = Utilities.ToDouble(_tramaSeparada[2]);
                        this.additionalRate3 = Utilities.ToDouble(_tramaSeparada[3]);
                        this.generalRate1Tax = Utilities.ToDouble(_tramaSeparada[4]);
                        this.reducedRate2Tax = Utilities.ToDouble(_tramaSeparada[5]);
                        this.additionalRate3Tax = Utilities.ToDouble(_tramaSeparada[6]);
                    }
                } catch {
                }
            }
        }

        /// <summary>
        /// Obtiene el total de ventas sin gravamen - sin IVA
        /// </summary>
        public double FreeTax {
            get { return freeTax; }
        }

        /// <summary>
        /// Obtiene el total de ventas con IVA, tasa General - sin IVA
        /// </summary>
        public double GeneralRate1 {
            get { return generalRate1; }
        }

        /// <summary>
        /// Obtiene el total de ventas con IVA, tasa General - con IVA
        /// </summary>
        public double GeneralRate1Tax {
            get { return generalRate1Tax; }
        }

        /// <summary>
        /// Obtiene el total de ventas con IVA, tasa Reducida - sin IVA
        /// </summary>
        public double ReducedRate2 {
            get { return reducedRate2; }
        }

        /// <summary>
        /// Obtiene el total de ventas con IVA, tasa Reducida - con IVA
        /// </summary>
        public double ReducedRate2Tax {
            get { return reducedRate2Tax; }
        }

        /// <summary>
        /// Obtiene el total de ventas con IVA, tasa Adicional - sin IVA
        /// </summary>
        public double AdditionalRate3 {
            get { return additionalRate3; }
        }

        /// <summary>
        /// Obtiene el total de ventas con IVA, tasa Adicional - con IVA
        /// </summary>
        public double AdditionalRate3Tax {
            get { return additionalRate3Tax; }
        }
    }
}
