using IXVEVO.PSA.V4.Shared.Model.PropertyBags.Interfaces;

namespace IXVEVO.PSA.V4.Shared.Model.PropertyBags
{
    /// <summary>
    /// The driver, queue and user property bags of one session, as PrinterPropertyBagsBuilder made
    /// them.
    /// </summary>
    public class PrinterPropertyBags : IPrinterPropertyBags
    {
        public PrinterPropertyBags(IDriverPropertyBag dpb, IQueuePropertyBag qpb, IUserPropertyBag upb)
        {
            DPB = dpb;
            QPB = qpb;
            UPB = upb;
        }

        public IDriverPropertyBag DPB { get; }
        public IQueuePropertyBag QPB { get; }
        public IUserPropertyBag UPB { get; }
    }
}
