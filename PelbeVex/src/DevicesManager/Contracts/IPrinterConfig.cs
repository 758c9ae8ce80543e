/*
 * Contract for one printer's settings: device ID, driver name, port string and URL, plus a SetUri
 * method that takes a URL string.
 */
namespace DevicesManager.Contracts
{
    public interface IPrinterConfig
    {
        string DeviceID { get; set; }
     
        string DriverName { get; set; }        
        string PortString { get; set; }

        string Url { get; set; }
        void SetUri(string url);

    }
}
