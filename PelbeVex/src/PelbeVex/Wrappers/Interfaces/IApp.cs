/*
 * Exposes the application's current window wrapper as a read-only property.
 */
using Microsoft.UI.Xaml;
using System.ServiceModel;


namespace PelbeVex.Wrappers.Interfaces;

public interface IApp
{
    ICurrentWindowWrapper CurrentWindowWrapper { get; }
}
