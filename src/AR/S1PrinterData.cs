using System;
namespace EllaDex.IF.AR
{
	/// <summary>
	/// The constructor is internal, so instances come only from code in this assembly, and nothing
	/// outside the constructor can refill the read-only properties.
	/// </summary>
	public class S1PrinterData
	{
		/// <summary>
		/// Taken from the first field after its first two characters are dropped, so a first field
		/// of "xx12" yields 12.
		/// </summary>
		public int CashierNumber
		{
			get;
			private set;
		}

		/// <summary>
		/// Index 1 of the reply. From here through index 36 the fields alternate between an amount
		/// and an int counter, so index 3 holds TicketInvoiceATotalAmmount and index 4 holds
		/// TicketInvoiceALastNumber.
		/// </summary>
		public double TicketTotalAmmount
		{
			get;
			private set;
		}

		public int TicketLastNumber
		{
			get;
			private set;
		}

		public double TicketInvoiceATotalAmmount
		{
			get;
			private set;
		}

		public int TicketInvoiceALastNumber
		{
			get;
			private set;
		}

		public double TicketInvoiceBTotalAmmount
		{
			get;
			private set;
		}

		public int TicketInvoiceBLastNumber
		{
			get;
			private set;
		}

		public double TicketInvoiceCTotalAmmount
		{
			get;
			private set;
		}

		public int TicketInvoiceCLastNumber
		{
			get;
			private set;
		}

		public double TicketInvoiceMTotalAmmount
		{
			get;
			private set;
		}

		public int TicketInvoiceMLastNumber
		{
			get;
			private set;
		}

		public double TicketCreditNoteTotalAmmount
		{
			get;
			private set;
		}

		public int TicketCreditNoteLastNumber
		{
			get;
			private set;
		}

		public double TicketCreditNoteAAmmount
		{
			get;
			private set;
		}

		public int TicketCreditNoteALastNumber
		{
			get;
			private set;
		}

		public double TicketCreditNoteBTotalAmmount
		{
			get;
			private set;
		}

		public int TicketCreditNoteBNumber
		{
			get;
			private set;
		}

		public double TicketCreditNoteCTotalAmmount
		{
			get;
			private set;
		}

		public int TicketCreditNoteCNumber
		{
			get;
			private set;
		}

		public double TicketCreditNoteMTotalAmmount
		{
			get;
			private set;
		}

		public int TicketCreditNoteMNumber
		{
			get;
			private set;
		}

		public double TicketDebitNoteATotalAmmount
		{
			get;
			private set;
		}

		public int TicketDebitNoteANumber
		{
			get;
			private set;
		}

		public double TicketDebitNoteBTotalAmmount
		{
			get;
			private set;
		}

		public int TicketDebitNoteBNumber
		{
			get;
			private set;
		}

		public double TicketDebitNoteCTotalAmmount
		{
			get;
			private set;
		}

		public int TicketDebitNoteCNumber
		{
			get;
			private set;
		}

		public double TicketDebitNoteMTotalAmmount
		{
			get;
			private set;
		}

		public int TicketDebitNoteMNumber
		{
			get;
			private set;
		}

		public double ReceiptATotalAmmount
		{
			get;
			private set;
		}

		public int TicketReceiptALastNumber
		{
			get;
			private set;
		}

		public double ReceiptBTotalAmmount
		{
			get;
			private set;
		}

		public int TicketReceiptBLastNumber
		{
			get;
			private set;
		}

		public double ReceiptCTotalAmmount
		{
			get;
			private set;
		}

		public int TicketReceiptCLastNumber
		{
			get;
			private set;
		}

		public double ReceiptMTotalAmmount
		{
			get;
			private set;
		}

		public int TicketReceiptMLastNumber
		{
			get;
			private set;
		}

		/// <summary>
		/// Index 37. From here to index 54 (ZReportCounter), every field is a plain int counter
		/// with no amount beside it.
		/// </summary>
		public int BudgetLastNumber
		{
			get;
			private set;
		}

		public int ReceiptXLastNumber
		{
			get;
			private set;
		}

		public int ShippingListXLastNumber
		{
			get;
			private set;
		}

		public int ShippingListRLastNumber
		{
			get;
			private set;
		}

		public int DonationsLastNumber
		{
			get;
			private set;
		}

		public int PharmacyLastNumber
		{
			get;
			private set;
		}

		public int ParkingEntryLastNumber
		{
			get;
			private set;
		}

		public int ParkingOffLastNumber
		{
			get;
			private set;
		}

		public int DeliveryLastNumber
		{
			get;
			private set;
		}

		public int ServicesCharge
		{
			get;
			private set;
		}

		public int CreditOrDebitLastNumber
		{
			get;
			private set;
		}

		public int IOULastNumber
		{
			get;
			private set;
		}

		public int MoneyIncomeLastNumber
		{
			get;
			private set;
		}

		public int MoneyWithdrawalLastNumber
		{
			get;
			private set;
		}

		public int PromotionalTicketStubLastNumber
		{
			get;
			private set;
		}

		public int DateTimeLastChangeNumber
		{
			get;
			private set;
		}

		public int InternDocumentLastNumber
		{
			get;
			private set;
		}

		public int ZReportCounter
		{
			get;
			private set;
		}

		/// <summary>
		/// Index 55, stored as the raw field text with no parsing or trimming.
		/// </summary>
		public string CUIT
		{
			get;
			private set;
		}

		/// <summary>
		/// Index 56, stored verbatim like CUIT.
		/// </summary>
		public string PrinterSerial
		{
			get;
			private set;
		}

		/// <summary>
		/// Built from indexes 57 and 58. It is the only property with a public setter, so callers
		/// can overwrite the value read from the reply.
		/// </summary>
		public DateTime PrinterCurrentDateTime
		{
			get;
			set;
		}

		/// <summary>
		/// Parses a status reply whose fields are separated by '\n' and read strictly by position.
		/// Only an ArgumentOutOfRangeException or IndexOutOfRangeException from a short or missing
		/// field is swallowed, leaving the remaining properties at their defaults; a FormatException
		/// or OverflowException from int.Parse still reaches the caller.
		/// </summary>
		internal S1PrinterData(string trama)
		{
			if (trama != null && trama.Length > 0)
			{
				try
				{
					// Each '\n' starts a new field. A trailing '\n' adds one empty field at the
					// end, and an empty line at an int position makes int.Parse throw a
					// FormatException.
					string[] array = trama.Split(new char[]
					{
						'\n'
					});
					// The check asks for at least 16 fields, but the parse reads 60 in sequence. A
					// reply with between 16 and 59 fields stops at the first missing one.
					if (array.Length >= 16)
					{
						// A single running cursor drives the whole parse: each assignment reads
						// array[num] and the next increment moves on. Inserting or removing a
						// property shifts every later position.
						int num = 0;
						CashierNumber = int.Parse(array[num].Substring(2));
						num++;
						TicketTotalAmmount = Utilities.ToDouble(array[num]);
						num++;
						TicketLastNumber = int.Parse(array[num]);
						num++;
						TicketInvoiceATotalAmmount = Utilities.ToDouble(array[num]);
						num++;
						TicketInvoiceALastNumber = int.Parse(array[num]);
						num++;
						TicketInvoiceBTotalAmmount = Utilities.ToDouble(array[num]);
						num++;
						TicketInvoiceBLastNumber = int.Parse(array[num]);
						num++;
						TicketInvoiceCTotalAmmount = Utilities.ToDouble(array[num]);
						num++;
						TicketInvoiceCLastNumber = int.Parse(array[num]);
						num++;
						TicketInvoiceMTotalAmmount = Utilities.ToDouble(array[num]);
						num++;
						TicketInvoiceMLastNumber = int.Parse(array[num]);
						num++;
						TicketCreditNoteTotalAmmount = Utilities.ToDouble(array[num]);
						num++;
						TicketCreditNoteLastNumber = int.Parse(array[num]);
						num++;
						TicketCreditNoteAAmmount = Utilities.ToDouble(array[num]);
						num++;
						TicketCreditNoteALastNumber = int.Parse(array[num]);
						num++;
						TicketCreditNoteBTotalAmmount = Utilities.ToDouble(array[num]);
						num++;
						TicketCreditNoteBNumber = int.Parse(array[num]);
						num++;
						TicketCreditNoteCTotalAmmount = Utilities.ToDouble(array[num]);
						num++;
						TicketCreditNoteCNumber = int.Parse(array[num]);
						num++;
						TicketCreditNoteMTotalAmmount = Utilities.ToDouble(array[num]);
						num++;
						TicketCreditNoteMNumber = int.Parse(array[num]);
						num++;
						TicketDebitNoteATotalAmmount = Utilities.ToDouble(array[num]);
						num++;
						TicketDebitNoteANumber = int.Parse(array[num]);
						num++;
						TicketDebitNoteBTotalAmmount = Utilities.ToDouble(array[num]);
						num++;
						TicketDebitNoteBNumber = int.Parse(array[num]);
						num++;
						TicketDebitNoteCTotalAmmount = Utilities.ToDouble(array[num]);
						num++;
						TicketDebitNoteCNumber = int.Parse(array[num]);
						num++;
						TicketDebitNoteMTotalAmmount = Utilities.ToDouble(array[num]);
						num++;
						TicketDebitNoteMNumber = int.Parse(array[num]);
						num++;
						ReceiptATotalAmmount = Utilities.ToDouble(array[num]);
						num++;
						TicketReceiptALastNumber = int.Parse(array[num]);
						num++;
						ReceiptBTotalAmmount = Utilities.ToDouble(array[num]);
						num++;
						TicketReceiptBLastNumber = int.Parse(array[num]);
						num++;
						ReceiptCTotalAmmount = Utilities.ToDouble(array[num]);
						num++;
						TicketReceiptCLastNumber = int.Parse(array[num]);
						num++;
						ReceiptMTotalAmmount = Utilities.ToDouble(array[num]);
						num++;
						TicketReceiptMLastNumber = int.Parse(array[num]);
						num++;
						BudgetLastNumber = int.Parse(array[num]);
						num++;
						ReceiptXLastNumber = int.Parse(array[num]);
						num++;
						ShippingListXLastNumber = int.Parse(array[num]);
						num++;
						ShippingListRLastNumber = int.Parse(array[num]);
						num++;
						DonationsLastNumber = int.Parse(array[num]);
						num++;
						PharmacyLastNumber = int.Parse(array[num]);
						num++;
						ParkingEntryLastNumber = int.Parse(array[num]);
						num++;
						ParkingOffLastNumber = int.Parse(array[num]);
						num++;
						DeliveryLastNumber = int.Parse(array[num]);
						num++;
						ServicesCharge = int.Parse(array[num]);
						num++;
						CreditOrDebitLastNumber = int.Parse(array[num]);
						num++;
						IOULastNumber = int.Parse(array[num]);
						num++;
						MoneyIncomeLastNumber = int.Parse(array[num]);
						num++;
						MoneyWithdrawalLastNumber = int.Parse(array[num]);
						num++;
						PromotionalTicketStubLastNumber = int.Parse(array[num]);
						num++;
						DateTimeLastChangeNumber = int.Parse(array[num]);
						num++;
						InternDocumentLastNumber = int.Parse(array[num]);
						num++;
						ZReportCounter = int.Parse(array[num]);
						num++;
						CUIT = array[num];
						num++;
						PrinterSerial = array[num];
						num++;
						// Index 57 is read as HHMMSS, two digits per part, so "093015" gives hours
						// "09", minutes "30" and seconds "15". A field shorter than six characters
						// throws ArgumentOutOfRangeException, which is swallowed, leaving
						// PrinterCurrentDateTime at default(DateTime).
						string hours = array[num].Substring(0, 2);
						string minutes = array[num].Substring(2, 2);
						string seconds = array[num].Substring(4, 2);
						num++;
						// Index 58 is read as DDMMYY in the same two-digit layout, and the year
						// pair is treated as an offset from 2000.
						string day = array[num].Substring(0, 2);
						string month = array[num].Substring(2, 2);
						string year = array[num].Substring(4, 2);
						num++;
						// The year becomes int.Parse(year) + 2000, so only 2000 through 2099 can
						// be expressed. An impossible value such as month 13 or hour 25 makes the
						// DateTime constructor throw ArgumentOutOfRangeException, which is
						// swallowed. The clock then stays at its default while every earlier
						// property is already set.
						PrinterCurrentDateTime = new DateTime(int.Parse(year) + 2000, int.Parse(month), int.Parse(day), int.Parse(hours), int.Parse(minutes), int.Parse(seconds));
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
}
