/*
 * Shape of a property tab view model, which exposes only its display label.
 */
namespace Qualelio.Client.BimLib.User.Wpf.ViewModels
{
    public interface IPropertyTabViewModel
    {
        string Label { get; }
    }
}
