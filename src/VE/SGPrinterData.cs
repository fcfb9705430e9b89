namespace EllaDex.IF.VE
{
	/// <summary>
	/// Clase que recibe la trama del estado de transmisión GPRS de la impresora fiscal
	/// </summary>
	public class SGPrinterData
	{
		/// <summary>
		/// The status fields hold display text looked up from the raw codes, not the codes
		/// themselves.
		/// </summary>
		private string moduleResponse;
		private string transmisionStatus;
		private string errorSignal;
		private string errorDetail;
		private string deliveryStatus;
		private int signalLevel;
		private double batteryLevel;
		private int lastUploadedReport;
		private string primaryServerCheckResult;
		private string imei;
		private string firmwarever;
		private string protolover;
		private string transact;

		/// <summary>
		/// Devuelve el estado del módulo.
		/// </summary>
		public string ModuleResponse { get { return moduleResponse; } }
		private void setModuleResponse(string value) { this.moduleResponse = value; }

		/// <summary>
		/// Devuelve el estado de la transmisión.
		/// </summary>
		public string TransmisionStatus { get { return transmisionStatus; } }
		private void setTransmisionStatus(string value) { this.transmisionStatus = value; }

		/// <summary>
		/// Devuelve Señal de error.
		/// </summary>
		public string ErrorSignal { get { return errorSignal; } }
		private void setErrorSignal(string value) { this.errorSignal = value; }

		/// <summary>
		/// Devuelve los Detalles de error.
		/// </summary>
		public string ErrorDetail { get { return errorDetail; } }
		private void setErrorDetail(string value) { this.errorDetail = value; }

		/// <summary>
		/// Devuelve el estado de Respuesta del Comando.
		/// </summary>
		public string DeliveryStatus { get { return deliveryStatus; } }
		private void setDeliveryStatus(string value) { this.deliveryStatus = value; }

		/// <summary>
		/// Señal de nivel del GPRS
		/// </summary>
		public int SignalLevel { get { return signalLevel; } }
		private void setSignalLevel(int value) { this.signalLevel = value; }

		/// <summary>
		/// Señal de la batería
		/// </summary>
		public double BatteryLevel { get { return batteryLevel; } }
		private void setBatteryLevel(double value) { this.batteryLevel = value; }

		/// <summary>
		/// Numero de reportes subidos
		/// </summary>
		public int LastUploadedReport { get { return lastUploadedReport; } }
		private void setLastUploadedReport(int value) { this.lastUploadedReport = value; }

		/// <summary>
		/// Resultado de la verificación del servidor principal
		/// </summary>
		public string PrimaryServerCheck { get { return primaryServerCheckResult; } }
		private void setPrimaryServerCheckResult(string value) { this.primaryServerCheckResult = value; }

		/// <summary>
		/// IMEI de la impresora
		/// </summary>
		public string IMEI { get { return imei; } }
		private void setIMEI(string value) { this.imei = value; }

		/// <summary>
		/// Firmware del módulo GPRS
		/// </summary>
		public string FirmwareVer { get { return firmwarever; } }
		private void setFirmwareVer(string value) { this.firmwarever = value; }

		/// <summary>
		/// Versión de protocolo del módulo GPRS
		/// </summary>
		public string ProtocoloVer { get { return protolover; } }
		private void setProtocoloVer(string value) { this.protolover = value; }

		/// <summary>
		/// Ultima Transmisión
		/// </summary>
		public string TransAct { get { return transact; } }
		private void setTransAct(string value) { this.transact = value; }

		/// <summary>
		/// Index 0 of the reply is skipped, and positions 1–13 are read. Coded values go through
		/// the GPRSDictionaries lookups.
		/// </summary>
		internal SGPrinterData(string trama)
		{
			GPRSDictionaries auxDictionary = new GPRSDictionaries();
			// Replies shorter than 18 characters are ignored, and every field stays at its
			// default.
			if (trama != null && trama.Length >= 18) {
				try {
					string[] arrValores = trama.Split('\n');
					if (arrValores.Length > 1) {
						// A code missing from a dictionary throws KeyNotFoundException, which the
						// handlers below do not catch. A reply with fewer than 14 lines keeps the
						// fields set before the missing line.
						setModuleResponse(auxDictionary.dictionaryModuleResponse[arrValores[1]]);
						setTransmisionStatus(auxDictionary.dictionaryTransmisionStatus[arrValores[2]]);
						setErrorSignal(auxDictionary.dictionaryErrorSignal[arrValores[3]]);
						setErrorDetail(auxDictionary.dictionaryErrorDetail[arrValores[4]]);
						setDeliveryStatus(auxDictionary.dictionaryDeliveryStatus[arrValores[5]]);
						// Signal level and uploaded report number must be plain integers, or
						// int.Parse throws FormatException to the caller.
						setSignalLevel(int.Parse(arrValores[6]));
						setBatteryLevel(Utilities.ToDouble(arrValores[7]));
						setLastUploadedReport(int.Parse(arrValores[8]));
						setPrimaryServerCheckResult(auxDictionary.dictionaryPrimaryServerCheckResult[arrValores[9]]);
						setIMEI(arrValores[10]);
						setFirmwareVer(arrValores[11]);
						setProtocoloVer(arrValores[12]);
						setTransAct(auxDictionary.dictionaryTransmisionAct[arrValores[13]]);
					}
				} catch (System.ArgumentOutOfRangeException) { }
				catch (System.IndexOutOfRangeException) { }
			}
		}
	}
}
