using System;

namespace EllaDex.IF.VE{
    /// <summary>
    /// Clase que representa los datos leidos de un S1.
    /// </summary>
    public class S1PrinterData
    {

        #region Attributes
        private int cashierNumber;
        private double totalDailySales;
        private int lastInvoiceNumber;
        private int lastDebitNoteNumber;
        private int quantityDebitNotesToday;
        private int quantityOfInvoicesToday;
        private int numberNonFiscalDocuments;
        private int quantityNonFiscalDocuments;
        private int dailyClosureCounter;
        private int auditReportsCounter;
        private string rif;
        private string registeredMachineNumber;
        private DateTime currentPrinterDateTime;
        private int lastNCNumber;
        private int quantityOfNCToday;

        


        /// <summary>
        /// Obtiene el número de cajero actual.
        /// Valor entre 1 y 99.
        /// </summary>
	    public int CashierNumber
	    {
	    	get { return cashierNumber;}
	    }	
        /// <summary>
        /// Obtiene el total de ventas diarias.
        /// </summary>
	    public double TotalDailySales
	    {
	    	get { return totalDailySales;}
	    }
        /// <summary>
        /// Obtiene el número de la última factura emitida.
        /// </summary>
	    public int LastInvoiceNumber
	    {
	    	get { return lastInvoiceNumber;}
	    }
        /// <summary>
        /// Obtiene la cantidad de facturas emitidas en el día.
        /// </summary>
	    public int QuantityOfInvoicesToday
	    {
	    	get { return quantityOfInvoicesToday;}
	    }

        /// <summary>
        /// Obtiene el número de la última nota de débito emitida.
        /// </summary>
        public int LastDebitNoteNumber {
            get { return lastDebitNoteNumber; }
        }

        /// <summary>
        /// Obtiene la cantidad de notas de débitos emitidas en el día.
        /// </summary>
        public int QuantityOfDebitNotesToday {
            get { return quantityDebitNotesToday; }
        }

        /// <summary>
        /// Obtiene el número del último documento no fiscal emitido.
        /// </summary>
	    public int LastNonFiscalDocNumber
	    {
	    	get { return numberNonFiscalDocuments;}
	    }
        /// <summary>
        /// Obtiene la cantidad de documentos no fiscales emitidos en el día.
        /// </summary>
	    public int QuantityNonFiscalDocuments
	    {
	    	get { return quantityNonFiscalDocuments;}
	    } 
        /// <summary>
        /// Obtiene la cantidad de cierres fiscales (Z) emitidos en el día.
        /// </summary>
	    public int DailyClosureCounter
	    {
	    	get { return dailyClosureCounter;}
	    } 
        /// <summary>
        /// Obtiene la cantidad de reportes de auditoria emitidos.
        /// </summary>
	    public int AuditReportsCounter
	    {
	    	get { return auditReportsCounter;}
	    } 
        /// <summary>
        /// Obtiene el número de RIF de la impresora.
        /// </summary>
	    public string RIF
	    {
	    	get { return rif;}
	    } 
        /// <summary>
        /// Obtiene el número de registro de máquina fiscal (RMF) de la impresora.
        /// </summary>
	    public string RegisteredMachineNumber
	    {
	    	get { return registeredMachineNumber;}
	    } 
        /// <summary>
        /// Obtiene la fecha y hora de la impresora
        /// </summary>
	    public DateTime CurrentPrinterDateTime
	    {
	    	get { return currentPrinterDateTime;}
	    }

        /// <summary>
        /// Obtiene el número de la última nota de crédito emitida.
        /// </summary>
        public int LastCreditNoteNumber {
            get { return lastNCNumber; }
        }

        /// <summary>
        /// Obtiene la cantidad de notas de créditos emitidas en el día.
        /// </summary>
        public int QuantityOfCreditNotesToday {
            get { return quantityOfNCToday; }
        }

        #endregion
		
        #region Mutators

        private void setCashierNumber(int cashierNumber)
        {
            this.cashierNumber = cashierNumber;
        }

        private void setTotalDailySales(double totalDailySales)
        {
            this.totalDailySales = totalDailySales;
        }
        private void setLastInvoiceNumber(int lastInvoiceNumber)
        {
            this.lastInvoiceNumber = lastInvoiceNumber;
        }

        private void setQuantityOfInvoicesToday(int quantityOfInvoicesToday)
        {
            this.quantityOfInvoicesToday = quantityOfInvoicesToday;
        }

        private void setLastDebitNoteNumber(int lastDebitNoteNumber)
        {
            this.lastDebitNoteNumber = lastDebitNoteNumber;
        }

        private void setQuantityDebitNoteToday(int quantityDebitNoteToday)
        {
            this.quantityDebitNotesToday = quantityDebitNoteToday;
        }

        private void setNumberNonFiscalDocuments(int numberNonFiscalDocuments)
        {
            this.numberNonFiscalDocuments = numberNonFiscalDocuments;
        }

        private void setQuantityNonFiscalDocuments(int quantityNonFiscalDocuments)
        {
            this.quantityNonFiscalDocuments = quantityNonFiscalDocuments;
        }

        private void setDailyClosureCounter(int dailyClosureCounter)
        {
            this.dailyClosureCounter = dailyClosureCounter;
        }

        private void setAuditReportsCounter(int auditReportsCounter)
        {
            this.auditReportsCounter = auditReportsCounter;
        }

        private void setRIF(string RIF)
        {
            this.rif = RIF;
        }

        private void setRegisteredMachineNumber(string registeredMachineNumber)
        {
            this.registeredMachineNumber = registeredMachineNumber;
        }

        private void setCurrentPrinterDateTime(DateTime currentPrinterDateTime)
        {
            this.currentPrinterDateTime = currentPrinterDateTime;
        }
        private void setLastCreditNoteNumber(int lNCNumber)
        {
            this.lastNCNumber = lNCNumber;
        }
        private void setQuantityOfNCsToday(int qNCsToday)
        {
            this.quantityOfNCToday = qNCsToday;
        }
        #endregion

        /// <summary>
        /// Constructor de la clase <see cref="S1PrinterData"/>.
        /// </summary>
        /// <param name="trama">Trama de respuesta</param>
        internal S1PrinterData(string trama)
        {
            if (trama != null)
            {
                // Length decides the layout: replies shorter than 116 characters are read as the
                // T871 layout, anything longer as T900.
                if (trama.Length < 116)//Verifica si es formato T871
                {
                   
                    try
                    {
                        string[] datos = trama.Split('\n');

                        // Fewer than 12 lines leaves every field at its default (0, null,
                        // DateTime.MinValue) with no error raised.
                        if (datos.Length >= 12)
                        {
                            // The first two characters of the cashier line are skipped; for
                            // example "XX05" yields cashier 5.
                            this.cashierNumber = Int32.Parse(datos[0].Substring(2));
                            this.setTotalDailySales(Utilities.ToDouble(datos[1]));
                            this.setLastInvoiceNumber(Int32.Parse(datos[2]));
                            this.setQuantityOfInvoicesToday(Int32.Parse(datos[3]));
                            this.setNumberNonFiscalDocuments(Int32.Parse(datos[4]));
                            this.setQuantityNonFiscalDocuments(Int32.Parse(datos[5]));
                            this.setDailyClosureCounter(Int32.Parse(datos[6]));
                            // This layout carries no debit note fields, so LastDebitNoteNumber and
                            // QuantityOfDebitNotesToday stay 0.
                            this.setAuditReportsCounter(Int32.Parse(datos[7]));
                            this.setRIF(datos[8]);
                            this.setRegisteredMachineNumber(datos[9]);

                            // Time arrives as HHMMSS, for example "143005" becomes 14:30:05; a
                            // line shorter than six characters throws ArgumentOutOfRangeException,
                            // which is swallowed below.
                            string hora = datos[10].Substring(0, 2);
                            string minutos = datos[10].Substring(2, 2);
                            string segundos = datos[10].Substring(4, 2);

                            // Date arrives as DDMMYY with a two-digit year always taken as 20YY,
                            // so "250124" becomes 25 Jan 2024.
                            string dia = datos[11].Substring(0, 2);
                            string mes = datos[11].Substring(2, 2);
                            string año = datos[11].Substring(4, 2);

                            // A month or day out of range makes the DateTime constructor throw
                            // ArgumentOutOfRangeException, caught below; values set before this
                            // point are kept, so the object can end up partly filled.
                            DateTime fechaTrama = new DateTime(Int32.Parse(año) + 2000, Int32.Parse(mes), Int32.Parse(dia), Int32.Parse(hora), Int32.Parse(minutos), Int32.Parse(segundos));

                            this.setCurrentPrinterDateTime(fechaTrama);

                            // Credit note values are read only when lines 13 and 14 are present;
                            // otherwise both are set to 0 explicitly.
                            if (datos.Length >= 14) // trae datos de NC
                            {
                                this.setLastCreditNoteNumber(Int32.Parse(datos[12]));
                                this.setQuantityOfNCsToday(Int32.Parse(datos[13]));
                            }
                            else
                            {
                                this.setLastCreditNoteNumber(0);
                                this.setQuantityOfNCsToday(0);
                            }
                            

                        }
                        
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        
                    }
                    
                }
                else//Es formato T900
                {
                    try
                    {
                        string[] datos = trama.Split('\n');

                        // The T900 layout needs at least 16 lines; with fewer, all fields keep
                        // their defaults.
                        if (datos.Length >= 16)
                        {
                            // Field order differs from T871: debit and credit notes come right
                            // after invoices, and the audit counter precedes the daily closure
                            // counter, so indices cannot be shared between the two branches.
                            this.setCashierNumber(Int32.Parse(datos[0].Substring(2)));
                            this.setTotalDailySales(Utilities.ToDouble(datos[1]));
                            this.setLastInvoiceNumber(Int32.Parse(datos[2]));
                            this.setQuantityOfInvoicesToday(Int32.Parse(datos[3]));
                            this.setLastDebitNoteNumber(Int32.Parse(datos[4]));
                            this.setQuantityDebitNoteToday(Int32.Parse(datos[5]));
                            this.setLastCreditNoteNumber(Int32.Parse(datos[6]));
                            this.setQuantityOfNCsToday(Int32.Parse(datos[7]));
                            this.setNumberNonFiscalDocuments(Int32.Parse(datos[8]));
                            this.setQuantityNonFiscalDocuments(Int32.Parse(datos[9]));
                            this.setAuditReportsCounter(Int32.Parse(datos[10]));
                            this.setDailyClosureCounter(Int32.Parse(datos[11]));
                            this.setRIF(datos[12]);
                            this.setRegisteredMachineNumber(datos[13]);

                            // Same HHMMSS and DDMMYY decoding as the T871 branch, taken from lines
                            // 15 and 16.
                            string hora = datos[14].Substring(0, 2);
                            string minutos = datos[14].Substring(2, 2);
                            string segundos = datos[14].Substring(4, 2);

                            string dia = datos[15].Substring(0, 2);
                            string mes = datos[15].Substring(2, 2);
                            string año = datos[15].Substring(4, 2);

                            DateTime fechaTrama = new DateTime(Int32.Parse(año) + 2000, Int32.Parse(mes), Int32.Parse(dia), Int32.Parse(hora), Int32.Parse(minutos), Int32.Parse(segundos));

                            this.setCurrentPrinterDateTime(fechaTrama);

                        }

                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        
                    }
                }
                
            }
        }
    }
}
