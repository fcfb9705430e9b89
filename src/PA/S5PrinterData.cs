/*
 * Parses the S5 status reply, a set of newline-separated lines in a fixed order, into identity
 * strings and audit-memory counters held in read-only properties. The constructor fills each field
 * through its private setter, in line order. A parse stopped by a short or missing line keeps
 * whatever fields were set before it.
 */
using System;

namespace EllaDex.IF.PA
{
    /// <summary>
    /// This class holds the S5 status report information
    /// </summary>
    public class S5PrinterData
    {
        #region Properties
        private string ruc;
        private string dv;
        private string registeredMachineNumber;
        /// <summary>
        /// The counters stay 0 until their lines are parsed.
        /// </summary>
        private int auditMemoryNumber;
        private int auditMemoryTotalCapacity;
        private int auditMemoryFreeCapacity;
        private int numberRegisteredDocuments;

        public string RUC { get { return ruc; } }
        public string DV { get { return dv; } }
        public string RegisteredMachineNumber { get { return registeredMachineNumber; } }
        public int AuditMemoryNumber { get { return auditMemoryNumber; } }
        /// <summary>
        /// Both capacity properties widen the int field to double on read, so a capacity of 512
        /// reads as 512.0.
        /// </summary>
        public double AuditMemoryTotalCapacity { get { return auditMemoryTotalCapacity; } }
        public double AuditMemoryFreeCapacity { get { return auditMemoryFreeCapacity; } }
        public int NumberRegisteredDocuments { get { return numberRegisteredDocuments; } }
        #endregion

        #region private set methods
        private void setRUC(string pRUC)
        {
            ruc = pRUC;
        }

        private void setDV(string dv)
        {
            this.dv = dv;
        }

        private void setRegisteredMachineNumber(string registeredMachineNumber)
        {
            this.registeredMachineNumber = registeredMachineNumber;
        }

        private void setNumberMemoryAudit(int numberMemoryAudit)
        {
            this.auditMemoryNumber = numberMemoryAudit;
        }

        private void setCapacityTotalMemoryAudit(int capacityTotalMemoryAudit)
        {
            this.auditMemoryTotalCapacity = capacityTotalMemoryAudit;
        }

        private void setDisponyCapacityMemoryAudit(int disponyCapacityMemoryAudit)
        {
            this.auditMemoryFreeCapacity = disponyCapacityMemoryAudit;
        }

        private void setNumberDocumentRegisters(int numberDocumentRegisters)
        {
            this.numberRegisteredDocuments = numberDocumentRegisters;
        }
        #endregion

        /// <summary>
        /// trama is dereferenced at once, so it must not be null. An empty reply sets nothing.
        /// </summary>
        internal S5PrinterData(string trama)
        {
            if (trama.Length > 0)
            {
                try
                {
                    string[] words = trama.Split('\n');

                    // Seven fields are read, indexes 0 to 6, but only six are required. With six
                    // lines the document count stays 0.
                    if (words.Length >= 6)
                    {
                        // The first line has a two-character prefix ahead of the RUC. A first line
                        // shorter than two characters throws ArgumentOutOfRangeException, which is
                        // caught, and no field is set.
                        setRUC(words[0].Substring(2));
                        setDV(words[1]);
                        setRegisteredMachineNumber(words[2]);
                        int numberMemoryAudit = 0;
                        // TryParse leaves the audit memory number at 0 when the line is not
                        // numeric. The three int.Parse calls below instead throw FormatException,
                        // which is not caught here.
                        int.TryParse(words[3], out numberMemoryAudit);
                        setNumberMemoryAudit(numberMemoryAudit);
                        setCapacityTotalMemoryAudit(int.Parse(words[4]));
                        setDisponyCapacityMemoryAudit(int.Parse(words[5]));
                        setNumberDocumentRegisters(int.Parse(words[6]));
                    }
                }
                catch (ArgumentOutOfRangeException)
                {
                }
                catch (IndexOutOfRangeException)
                {
                }
            }
            else if (trama != null)
            {
                if (trama.Length >= 55)
                {
                    setRUC(trama.Substring(2, 20));
                    setDV(trama.Substring(22, 2));
                    setRegisteredMachineNumber(trama.Substring(24, 13));
                    setNumberMemoryAudit(int.Parse(trama.Substring(37, 4)));
                    setCapacityTotalMemoryAudit(int.Parse(trama.Substring(41, 4)));
                    setDisponyCapacityMemoryAudit(int.Parse(trama.Substring(45, 4)));
                    setNumberDocumentRegisters(int.Parse(trama.Substring(49, 6)));
                }
            } 
        }
    }
}
