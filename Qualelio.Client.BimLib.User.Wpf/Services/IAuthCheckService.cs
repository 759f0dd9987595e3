/*
 * Contract for a synchronous check that reports authentication status as a boolean.
 */
namespace Qualelio.Client.BimLib.User.Wpf.Services
{
    public interface IAuthCheckService
    {
        bool CheckAuth();
    }
}
