/*
 * Takes a queue name in Initialize; IsUsbDevice has no arguments, so it answers only for that
 * queue.
 */
namespace PelbeVex.Interfaces;

public interface IUsbDeviceHelper
{
    void Initialize(string queueName);
    bool IsUsbDevice();
}
