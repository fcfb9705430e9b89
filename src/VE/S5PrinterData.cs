/*
 * Parses the "S5" reply into read-only values. The constructor splits the text by line and stores
 * each line through a private setter, so nothing can change the values after construction. When a
 * line is missing or malformed, the values not yet set keep their defaults.
 */
using System;
using EllaDex.IF;

namespace EllaDex.IF.VE
{
    public class S5PrinterData
    {
        private string rif;

        public string RIF
        {
            get { return rif; }
        }
        //metodos
        private void setRIF(string RIF)
        {
            this.rif = RIF;
        }

        private string registeredMachineNumber;
        public string RegisteredMachineNumber
        {
            get { return registeredMachineNumber; }
        }
        //metodos
        private void setRegisteredMachineNumber(string registeredMachineNumber)
        {
            this.registeredMachineNumber = registeredMachineNumber;
        }

        /// <summary>
        /// The audit-memory count is parsed from the third reply line.
        /// </summary>
        private int auditMemoryNumber;
        public int AuditMemoryNumber
        {
            get { return auditMemoryNumber; }
        }
        //metodos
        private void setNumberMemoryAudit(int numberMemoryAudit)
        {
            this.auditMemoryNumber = numberMemoryAudit;
        }

        /// <summary>
        /// The capacities are stored as int but exposed as double, so readers get a widened whole
        /// number.
        /// </summary>
        private int auditMemoryTotalCapacity;
        public double AuditMemoryTotalCapacity
        {
            get { return auditMemoryTotalCapacity; }
        }
        private int auditMemoryFreeCapacity;
        public double AuditMemoryFreeCapacity
        {
            get { return auditMemoryFreeCapacity; }
        }
        //metodos
        private void setCapacityTotalMemoryAudit(int capacityTotalMemoryAudit)
        {
            this.auditMemoryTotalCapacity = capacityTotalMemoryAudit;
        }
        private void setAuditMemoryFreeCapacity(int pAuditMemoryFreeCapacity)
        {
            this.auditMemoryFreeCapacity = pAuditMemoryFreeCapacity;
        }

        private int numberRegisteredDocuments;
        public int NumberRegisteredDocuments
        {
            get { return numberRegisteredDocuments; }
        }
        //metodos
        private void setNumberDocumentRegisters(int numberDocumentRegisters)
        {
            this.numberRegisteredDocuments = numberDocumentRegisters;
        }

        /// <summary>
        /// Clase constructor. Asigna a sus datos los obtenidos en <code>trama</code>.
        /// La trama contiene la respuesta de la impresora al comando 'S5'.
        /// </summary>
        /// <param name="trama"></param>
        internal S5PrinterData(string trama)
        {
            // Trama de respuesta
            if (trama != null && trama.Length > 0)
            {
                string[] tramaArr;
                try
                {
                    tramaArr = trama.Split('\n');
                    // Fewer than six lines skips parsing entirely, leaving RIF and
                    // RegisteredMachineNumber null and the counts zero.
                    if (tramaArr.Length >= 6)
                    {
                        //el RIF es un sring lo mejor es asginarlo direcamente
                        setRIF(tramaArr[0].Substring(2));

                        // The second line is stored as text, unparsed.
                        setRegisteredMachineNumber(tramaArr[1]);

                        // Int32.Parse raises FormatException on non-numeric text. Only
                        // ArgumentOutOfRangeException is caught here, so that exception reaches
                        // the caller.
                        setNumberMemoryAudit(Int32.Parse(tramaArr[2]));
                        setCapacityTotalMemoryAudit(Int32.Parse(tramaArr[3]));
                        setAuditMemoryFreeCapacity(Int32.Parse(tramaArr[4]));

                        setNumberDocumentRegisters(Int32.Parse(tramaArr[5]));
                    }
                }
                catch (ArgumentOutOfRangeException ex)
                {

                }
            }
        }// fin del constructor
    }
}
