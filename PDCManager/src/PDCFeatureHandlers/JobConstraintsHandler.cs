using System;
using PelbeVex.Interfaces;
using PDCManager.Interfaces;
using PelbeVex.Helpers.Xml.Interfaces;
using RalbeTia;
using PelbeVex.Wrappers.Interfaces;
using BIDIManager.Templates;
using Windows.Data.Xml.Dom;
namespace PDCManager.PDCFeatureHandlers
{
  /// <summary>
  /// Reads the constraints from a file and passes them to the handler.
  /// </summary>
  public class JobConstraintsHandler : IPDCFeatureHandler
  {
    #region Fields, Properties
    /// <summary>
    /// Queue helper used to find the folder of the constraints file.
    /// </summary>
    private readonly IQueueHelper _queue;
    /// <summary>
    /// The files manager
    /// </summary>
    private readonly IFileSystemManager _fileSystemManager;

    /// <summary>
    /// The log manager
    /// </summary>
    private readonly IPSALogger _log;

    /// <summary>
    /// Helper class for reading and managing PDCs.
    /// </summary>
    private readonly IXmlPrintDeviceCapabilitiesWrapper _pdcWrapper;

    /// <summary>
    /// The path wrapper
    /// </summary>
    private readonly IPathWrapper _path;
    #endregion
    #region Constructors
    public JobConstraintsHandler(IPSALogger log, IQueueHelper queue, IFileSystemManager fileman,
     IXmlPrintDeviceCapabilitiesWrapper pdcWrapper, IPathWrapper path, IXmlDriverConstraintsWrapper driverConstraintsWrapper,
     ITaskWrapper taskWrapper)
    {
      _log = log;
      _queue = queue;
      _fileSystemManager = fileman;
      _pdcWrapper = pdcWrapper;
      _path = path;
      _driverConstraints = driverConstraintsWrapper;
      _task = taskWrapper;
    }
    #endregion
    #region Target_readFromFile
    /// <summary>
    /// Loads the driver constraints from the file stored beside the device property bag.
    /// </summary>
    /// <param name="strPrinterName">Name of the printer.</param>
    /// <returns>True when the constraints file exists and was parsed.</returns>
    private bool LoadConstraints(string strPrinterName)
    {
      try
      {
        // The file name and folder must match SaveConstraints, or constraints written on one run
        // will not be found on the next.
        string strConstraintPath = _path.Combine(_queue.GetDPBPath(strPrinterName), "PSAconstraints.xml");
        if (_fileSystemManager.Exists(strConstraintPath))
        {
          string textData = _fileSystemManager.ReadAllText(strConstraintPath);
          _driverConstraints.Parse(textData);
          return true;
        }
      }
      catch (System.Exception e)
      {
        _log.E(() => e);
      }
      return false;
    }

    private readonly IXmlDriverConstraintsWrapper _driverConstraints;
    private readonly ITaskWrapper _task;
    #endregion
    #region Private
    /// <summary>
    /// Writes the constraints into the disk.
    /// </summary>
    /// <remarks>The path is the same as LoadConstraints.</remarks>
    /// <param name="strPrinterName">Name of the printer.</param>
    private async System.Threading.Tasks.Task SaveConstraints(string strPrinterName)
    {
      try
      {
        string strConstraintPath = _path.Combine(_queue.GetDPBPath(strPrinterName), "PSAconstraints.xml");
        await _fileSystemManager.WriteAllTextAsync(strConstraintPath, _driverConstraints.Data);
      }
      catch (System.Exception e)
      {
        _log.E(() => e);
      }
    }
    #endregion
    #region Methods
    /// <summary>
    /// Removes the existing invalid combinations from the PDC when driver constraints are stored, and saves the constraints again
    /// </summary>
    /// <param name="pdc"> The Print Device Capabilities XML document. </param>
    /// <param name="ippBidiData"> bidiData data structure </param>
    /// <param name="printerName"> The printer name </param>
    /// <param name="strDefaultPdl"> PDL out parameter: not modified = "" </param>
    public void Update(XmlDocument pdc, BidiDataTemplate ippBidiData, string printerName, ref string strDefaultPdl)
    {
      try
      {
        _log.I(() => "UpdateJobConstraints() Started");
        _pdcWrapper.Initialize(pdc);

        // Without stored constraints, no invalid combinations are removed and nothing is written
        // back.
        if (!LoadConstraints(printerName))
        {
          _log.W("Driver constraints not found.");
          _log.I(() => "UpdateJobConstraints() End");
          return;
        }
        // Removal needs the parsed constraints, so it must come after LoadConstraints succeeds.
        _pdcWrapper.RemoveExistingInvalidCombinations();
        // The save runs on a background task and is not awaited, so Update can return before the
        // file is written.
        _task.Run(() => SaveConstraints(printerName).Wait());
        _log.I(() => "UpdateJobConstraints() End");
      }
      catch (Exception e)
      {
        _log.E(() => e);
      }
    }
    #endregion
  }
}
