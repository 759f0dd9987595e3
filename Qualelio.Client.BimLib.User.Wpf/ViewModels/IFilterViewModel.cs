/*
 * Shape shared by filter view models: an integer kind code and a display label.
 */
namespace Qualelio.Client.BimLib.User.Wpf.ViewModels
{
    public interface IFilterViewModel
    {
        int Type { get; }
        string Label { get; }
    }
}
