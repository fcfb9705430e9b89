namespace EllaDex.IF.DO
{
	using System;
	
	public class S5PrinterData
	{ 
		private string rnc;
		private string registeredMachineNumber;
		private int auditMemoryNumber;
		private int auditMemoryTotalCapacity;
		private int auditMemoryFreeCapacity;
		private int numberRegisteredDocuments;

		public string RNC
		{
			get
			{
				return rnc;
			}	
		}

		public string RegisteredMachineNumber
		{
			get
			{
				return registeredMachineNumber;
			}	
		}

		public int AuditMemoryNumber
		{
			get
			{
				return auditMemoryNumber;
			}	
		}

		/// <summary>
		/// Widens the int counter to double, so the value is always a whole number.
		/// </summary>
		public double AuditMemoryTotalCapacity
		{
			get
			{
				return auditMemoryTotalCapacity;
			}	
		}

		public double AuditMemoryFreeCapacity
		{
			get
			{
				return auditMemoryFreeCapacity;
			}	
		}

		public int NumberRegisteredDocuments
		{
			get
			{
				return numberRegisteredDocuments;
			}	
		}

		private void setRNC(string RNC)
		{
			rnc = RNC;
		}
		
		private void setRegisteredMachineNumber(string registeredMachineNumber)
		{
			this.registeredMachineNumber = registeredMachineNumber;
		}
		
		private void setNumberMemoryAudit(int numberMemoryAudit)
		{
			auditMemoryNumber = numberMemoryAudit;
		}
		
		private void setCapacityTotalMemoryAudit(int capacityTotalMemoryAudit)
		{
			auditMemoryTotalCapacity = capacityTotalMemoryAudit;
		}
		
		private void setDisponyCapacityMemoryAudit(int disponyCapacityMemoryAudit)
		{
			auditMemoryFreeCapacity = disponyCapacityMemoryAudit;
		}
		
		private void setNumberDocumentRegisters(int numberDocumentRegisters)
		{
			numberRegisteredDocuments = numberDocumentRegisters;
		}

		internal S5PrinterData(String trama)
		{

			if(trama != null && trama.Length > 0)
			{
				char[] delimiter = new char[] {'\n'};
				String[] words = trama.Split(delimiter);
                // At least two lines are needed before parsing starts; shorter replies leave every
                // field unset.
                if (words.Length > 1)
                {
                    // Besides ArgumentOutOfRangeException, the general catch also swallows a
                    // FormatException from int.Parse and the IndexOutOfRangeException from a
                    // missing line.
                    try
                    {
                        setRNC(words[0].Substring(2));
                        setRegisteredMachineNumber(words[1]);
                        setNumberMemoryAudit(int.Parse(words[2]));
                        setCapacityTotalMemoryAudit(int.Parse(words[3]));
                        setDisponyCapacityMemoryAudit(int.Parse(words[4]));
                        setNumberDocumentRegisters(int.Parse(words[5]));
                    }
                    catch (ArgumentOutOfRangeException)
                    {

                    }
                    catch
                    {

                    }
                }
			}
		}
	}
}
