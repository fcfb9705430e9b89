/*
 * Parses the SG reply about the GPRS module into read-only fields. The constructor splits the
 * reply into lines and looks each coded line up in a fresh GPRSDictionaries instance to get its
 * text. It parses the numeric lines, and each value goes in through a private setter in line
 * order. Fields that are not reached keep null, 0 or 0.0.
 */
using System;

namespace EllaDex.IF.PA
{
    public class SGPrinterData
    {
        #region Properties

        private string moduleResponse;
        private string transmisionStatus;
        private string errorSignal;
        private string errorDetail;
        private string deliveryStatus;
        /// <summary>
        /// Signal level and last uploaded report stay 0, and battery level stays 0.0, when their
        /// lines are not reached.
        /// </summary>
        private int signalLevel;
        private double batteryLevel;
        private int lastUploadedReport;
        private string primaryServerCheckResult;
        private string imei;
        private string firmwarever;
        private string protolover;
        private string transact;
        

        public string ModuleResponse { get { return moduleResponse; } }
        public string TransmisionStatus { get { return transmisionStatus; } }
        public string ErrorSignal { get { return errorSignal; } }
        public string ErrorDetail { get { return errorDetail; } }
        public string DeliveryStatus { get { return deliveryStatus; } }
        public int SignalLevel { get { return signalLevel; } }
        public double BatteryLevel { get { return batteryLevel; } }
        public int LastUploadedReport { get { return lastUploadedReport; } }
        public string PrimaryServerCheck { get { return primaryServerCheckResult; } }
        public string IMEI { get { return imei; } }
        public string FirmwareVer { get { return firmwarever; } }
        public string ProtocoloVer { get { return protolover; } }
        public string TransAct { get { return transact; } }
        #endregion
        #region Constructor

        /// <summary>
        /// Line 0 is skipped, and lines 1 to 13 are codes or values in a fixed order. Coded fields
        /// are mapped through GPRSDictionaries. An unknown code throws KeyNotFoundException, which
        /// is not caught here; fewer lines leave the later fields at their defaults.
        /// </summary>
        internal SGPrinterData(string trama)
        {
            // A new set of lookup tables is built on every construction, even when the reply then
            // turns out to be null or short.
            GPRSDictionaries gprsDict = new GPRSDictionaries();
            if (trama != null)
            {
                // Replies under 18 characters are not parsed at all, and every field keeps its
                // default.
                if (trama.Length >= 18)
                {
                    try
                    {
                        string[] words = trama.Split('\n');
                        // Lines are used by index, from 1 to 13. A reply with fewer lines stops
                        // with IndexOutOfRangeException at the first missing one, and the catch
                        // below absorbs it.
                        if (words.Length > 1)
                        {
                            // Lookups need the exact text of the line, so a code followed by '\r'
                            // or a space is not found.
                            setModuleResponse(gprsDict.dictionaryModuleResponse[words[1]]);
                            setTransmisionStatus(gprsDict.dictionaryTransmisionStatus[words[2]]);
                            setErrorSignal(gprsDict.dictionaryErrorSignal[words[3]]);
                            setErrorDetail(gprsDict.dictionaryErrorDetail[words[4]]);
                            setDeliveryStatus(gprsDict.dictionaryDeliveryStatus[words[5]]);
                            // int.Parse throws FormatException on a non-numeric line. It is not
                            // caught, so the constructor fails with the earlier fields already
                            // set.
                            setSignalLevel(int.Parse(words[6]));
                            setBatteryLevel(Utilities.ToDouble(words[7]));
                            setLastUploadedReport(int.Parse(words[8]));
                            setPrimaryServerCheckResult(gprsDict.dictionaryPrimaryServerCheckResult[words[9]]);
                            // The IMEI, firmware and protocol lines are stored as given, with no
                            // lookup or trimming.
                            setIMEI(words[10]);
                            setFirmwareVer(words[11]);
                            setProtocoloVer(words[12]);
                            setTransAct(gprsDict.dictionaryTransmisionAct[words[13]]);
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
        
        #endregion

        #region private set methods
        private void setModuleResponse(string value)
        {
            this.moduleResponse = value;
        }

        private void setTransmisionStatus(string value)
        {
            this.transmisionStatus = value;
        }

        private void setErrorSignal(string value)
        {
            this.errorSignal = value;
        }

        private void setErrorDetail(string value)
        {
            this.errorDetail = value;
        }

        private void setDeliveryStatus(string value)
        {
            this.deliveryStatus = value;
        }

        private void setSignalLevel(int value)
        {
            this.signalLevel = value;
        }

        private void setBatteryLevel(double value)
        {
            this.batteryLevel = value;
        }

        private void setLastUploadedReport(int value)
        {
            this.lastUploadedReport = value;
        }

        private void setPrimaryServerCheckResult(string value)
        {
            this.primaryServerCheckResult = value;
        }

        private void setIMEI(string value)
        {
            this.imei = value;
        }

        private void setFirmwareVer(string value)
        {
            this.firmwarever = value;
        }

        private void setProtocoloVer(string value)
        {
            this.protolover = value;
        }

        private void setTransAct(string value)
        {
            this.transact = value;
        }
        #endregion
    }
}
