/*
 * Range filter contract with read-only nullable bounds and settable nullable from and to
 * selections.
 */
namespace Qualelio.Client.BimLib.User.Wpf.ViewModels
{
    public interface IRangeFilterViewModel
    {
        decimal? MaxValue { get; }
        decimal? MinValue { get; }
        decimal? FromValue { get; set; }
        decimal? ToValue { get; set; }
    }
}
