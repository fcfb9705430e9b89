// The library's example: opens a Venezuelan printer on the serial port named as the argument (or
// on the relay that config.txt in the current directory names), prints its status, its S1 data
// and its X report, and closes.
using EllaDex.IF;

string port = args.Length > 0 ? args[0] : "COM1";
var printer = new EllaDex.IF.VE.Branevio();
if (!printer.OpenFpCtrl(port))
{
    Console.WriteLine("No printer on " + port + ". " + printer.Estado);
    return 1;
}

PrinterStatus status = printer.GetPrinterStatus();
Console.WriteLine("Status: " + status.Status + " " + status.StatusDescription);
Console.WriteLine("Error: " + status.Error + " " + status.ErrorDescription);

EllaDex.IF.VE.S1PrinterData s1 = printer.GetS1PrinterData();
Console.WriteLine("RIF: " + s1.RIF + ", machine " + s1.RegisteredMachineNumber);
Console.WriteLine("Printer time: " + s1.CurrentPrinterDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
Console.WriteLine("Sales today: " + s1.TotalDailySales.ToString("0.00") + " in " + s1.QuantityOfInvoicesToday + " invoices, last " + s1.LastInvoiceNumber);

EllaDex.IF.VE.ReportData x = printer.GetXReport();
Console.WriteLine("X report: next Z " + (x.NumberOfLastZReport + 1) + ", last invoice " + x.NumberOfLastInvoice + " on " + x.LastInvoiceDate.ToString("yyyy-MM-dd HH:mm"));
Console.WriteLine("General rate: sales " + x.GeneralRate1Sale.ToString("0.00") + ", tax " + x.GeneralRate1Tax.ToString("0.00"));

printer.CloseFpCtrl();
return 0;
