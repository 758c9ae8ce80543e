// Stand-in for the SharpIpp NuGet package (an IPP client over HttpClient), which is not served
// here. It holds only what PELMELIAElevatedProcess's ObtainDnsNameByIpp uses: the client and the
// Get-Printer-Attributes request it builds. That method sends neither (it reads the name from
// DNS), so nothing here talks IPP.
namespace SharpIpp
{
    public class SharpIppClient
    {
    }
}

namespace SharpIpp.Models
{
    public class GetPrinterAttributesRequest
    {
        public Uri PrinterUri { get; set; }

        public List<string> RequestedAttributes { get; set; }
    }
}
