/*
 * Maps a printer name to three path strings: DPB, QPB and a general path.
 */
namespace PelbeVex.Interfaces;

public interface IQueueHelper
{
    string GetDPBPath(string printerName);
    string GetQPBPath(string printerName);
    string GetPath(string printerName);
}
