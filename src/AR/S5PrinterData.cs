/*
 * Reads a six-field newline-separated reply into identity text and audit-memory figures. Only the
 * constructor writes the backing fields, through the private setters.
 */
using System;
namespace EllaDex.IF.AR
{
	public class S5PrinterData
	{
		private string cuit;

		private string machineSerial;

		private int auditMemoryNumber;

		private int auditMemoryTotalCapacity;

		private int auditMemoryFreeCapacity;

		private int numberRegisteredDocuments;

		public string CUIT
		{
			get
			{
				return this.cuit;
			}
		}

		public string MachineSerial
		{
			get
			{
				return this.machineSerial;
			}
		}

		public int AuditMemoryNumber
		{
			get
			{
				return this.auditMemoryNumber;
			}
		}

		/// <summary>
		/// Both capacities are stored as int and only widened to double when read, so they never
		/// carry a fraction.
		/// </summary>
		public double AuditMemoryTotalCapacity
		{
			get
			{
				return (double)this.auditMemoryTotalCapacity;
			}
		}

		public double AuditMemoryFreeCapacity
		{
			get
			{
				return (double)this.auditMemoryFreeCapacity;
			}
		}

		public int NumberRegisteredDocuments
		{
			get
			{
				return this.numberRegisteredDocuments;
			}
		}

		private void setRIF(string RIF)
		{
			this.cuit = RIF;
		}

		private void setRegisteredMachineNumber(string registeredMachineNumber)
		{
			this.machineSerial = registeredMachineNumber;
		}

		private void setNumberMemoryAudit(int numberMemoryAudit)
		{
			this.auditMemoryNumber = numberMemoryAudit;
		}

		private void setCapacityTotalMemoryAudit(int capacityTotalMemoryAudit)
		{
			this.auditMemoryTotalCapacity = capacityTotalMemoryAudit;
		}

		private void setAuditMemoryFreeCapacity(int pAuditMemoryFreeCapacity)
		{
			this.auditMemoryFreeCapacity = pAuditMemoryFreeCapacity;
		}

		private void setNumberDocumentRegisters(int numberDocumentRegisters)
		{
			this.numberRegisteredDocuments = numberDocumentRegisters;
		}

		internal S5PrinterData(string trama)
		{
			if (trama != null && trama.Length > 0)
			{
				try
				{
					string[] array = trama.Split(new char[]
					{
						'\n'
					});
					// With fewer than six fields nothing is set and every value keeps its default.
					// Fields beyond the sixth are ignored.
					if (array.Length >= 6)
					{
						// The first two fields are kept as raw text with no parsing.
						this.setRIF(array[0]);
						this.setRegisteredMachineNumber(array[1]);
						int numberMemoryAudit;
						// Only this number falls back: a non-numeric field becomes 0 instead of
						// failing.
						if (int.TryParse(array[2], out numberMemoryAudit))
						{
							this.setNumberMemoryAudit(numberMemoryAudit);
						}
						else
						{
							this.setNumberMemoryAudit(0);
						}
						// These three use int.Parse, so an empty or non-numeric field throws a
						// FormatException that the catch below does not handle.
						this.setCapacityTotalMemoryAudit(int.Parse(array[3]));
						this.setAuditMemoryFreeCapacity(int.Parse(array[4]));
						this.setNumberDocumentRegisters(int.Parse(array[5]));
					}
				}
				catch (ArgumentOutOfRangeException)
				{
				}
			}
		}
	}
}
