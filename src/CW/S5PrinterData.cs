/*
 * Parses a newline-separated reply into two identifier strings and four audit-memory counts. The
 * constructor splits on '\n', strips two leading characters from the first segment, and reads six
 * fixed positions in order through private setters. Every exception is swallowed, not only range
 * errors, so parsing stops silently at the first bad or missing segment. Later values then stay at
 * their defaults.
 */
using System;

namespace EllaDex.IF.CW
{
    public class S5PrinterData
    {
        private string rnc;
        private string registeredMachineNumber;
        private int auditMemoryNumber;
        private int auditMemoryTotalCapacity;
        private int auditMemoryFreeCapacity;
        private int numberRegisteredDocuments;

        #region Getter
        public string RNC
        {
            get { return rnc; }
        }

        public string RegisteredMachineNumber
        {
            get { return registeredMachineNumber; }
        }

        public int AuditMemoryNumber
        {
            get { return auditMemoryNumber; }
        }

        /// <summary>
        /// The int field widens to double here, so the value is always a whole number; the same
        /// holds for AuditMemoryFreeCapacity.
        /// </summary>
        public double AuditMemoryTotalCapacity
        {
            get { return auditMemoryTotalCapacity; }
        }

        public double AuditMemoryFreeCapacity
        {
            get { return auditMemoryFreeCapacity; }
        }

        public int NumberRegisteredDocuments
        {
            get { return numberRegisteredDocuments; }
        }
#endregion


#region Setter
        private void setRNC(string RNC)
        {
            this.rnc = RNC;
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

        /// <summary>
        /// Writes auditMemoryFreeCapacity, the value returned by AuditMemoryFreeCapacity.
        /// </summary>
        private void setDisponyCapacityMemoryAudit(int disponyCapacityMemoryAudit)
        {
            this.auditMemoryFreeCapacity = disponyCapacityMemoryAudit;
        }

        private void setNumberDocumentRegisters(int numberDocumentRegisters)
        {
            this.numberRegisteredDocuments = numberDocumentRegisters;
        }
#endregion


        internal S5PrinterData(string trama)
        {
            if ((trama != null) && (trama.Length > 0))
            {
                string[] t = trama.Split('\n');

                // Only two segments are guaranteed; indices 2 to 5 may be missing. The
                // IndexOutOfRangeException that follows is absorbed by the bare catch.
                if (t.Length > 1)
                {
                    try
                    {
                        setRNC(t[0].Substring(2));
                        setRegisteredMachineNumber(t[1]);
                        // Because of the bare catch, a FormatException or OverflowException from
                        // Int32.Parse is absorbed too. A non-numeric count leaves itself and every
                        // later count at zero.
                        setNumberMemoryAudit(Int32.Parse(t[2]));
                        setCapacityTotalMemoryAudit(Int32.Parse(t[3]));
                        setDisponyCapacityMemoryAudit(Int32.Parse(t[4]));
                        setNumberDocumentRegisters(Int32.Parse(t[5]));                        
                    }
                    catch (ArgumentOutOfRangeException)
                    {

                    }
                    catch
                    { }
                }              
            }            
        }
    }
}
