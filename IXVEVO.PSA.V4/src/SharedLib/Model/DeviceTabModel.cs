/*
 * Holds the printer destinations shown on a device tab and tracks which one is selected.
 * Initialize adds or reuses the entry for the event's queue name, then fills in its name and
 * compatible ID from the UCDE model and the bidi values, which may be null. Entries are looked up
 * by queue name, so adding the same non-blank queue twice yields a single entry.
 */
using IXVEVO.PSA.V4.Shared.Model;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.SharedLib.Model.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Collections.ObjectModel;
using System.Linq;
namespace IXVEVO.PSA.V4.SharedLib.Model;
public class DeviceTabModel : ModelBase, IDeviceTabModel
{
    private readonly IUCDEModel _ucdeModel;
    private readonly IStringWrapper _stringWrapper;
    public ObservableCollection<IPrinterDestinationModel> PrinterDestinationModels { get; } = new ObservableCollection<IPrinterDestinationModel>();

    /// <summary>
    /// Set to the first destination added, and only AddPrinterDestinationModel assigns it, and only
    /// while it is still null.
    /// </summary>
    public IPrinterDestinationModel? SelectedPrinterDestinationModel { get; private set; }

    public DeviceTabModel(IUCDEModel ucdeModel, IStringWrapper stringWrapper)
    {
        _ucdeModel = ucdeModel;
        _stringWrapper = stringWrapper;
    }

    public void Initialize(IPrinterExtensionEventArgsBase args)
    {
        var item = AddPrinterDestinationModel(args.QueueName);
        item.Update(_ucdeModel.PrinterDestinationName, args.BidiValues?.ModelName);
        item.UpdateCompatibleID(_ucdeModel.PrinterDestinationCID, args.BidiValues?.CompatibleID);
    }

    public void UnInitialize() { }

    public IPrinterDestinationModel? FindPrinterDestinationByQueueName(string? queueName)
    {
        // Null, empty or whitespace names return null without searching the collection.
        if (_stringWrapper.IsNullOrWhiteSpace(queueName)) return null;
        // Returns the first entry whose queue name the wrapper judges equal under current-culture,
        // case-sensitive comparison.
        return PrinterDestinationModels.FirstOrDefault(item => _stringWrapper.Equals(item.QueueName, queueName, StringComparison.CurrentCulture));
    }

    public IPrinterDestinationModel AddPrinterDestinationModel(string queueName)
    {
        var item = FindPrinterDestinationByQueueName(queueName);

        // A blank queue name never finds a match, so each call with one adds a new entry; adding "
        // " twice gives two entries.
        if (item == null)
        {
            item = new PrinterDestinationModel(queueName, _stringWrapper);
            PrinterDestinationModels.Add(item);
        }

        if (SelectedPrinterDestinationModel == null)
        {
            SelectedPrinterDestinationModel = item;
        }

        return item;
    }
}
