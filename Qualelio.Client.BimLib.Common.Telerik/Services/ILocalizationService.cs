/*
 * Contract for plugging a resource manager into Telerik control localization.
 */
using System.Resources;

namespace Qualelio.Client.BimLib.Common.Telerik.Services
{
    public interface ILocalizationService
    {
        void InitLocalization(
            ResourceManager resourceManager);
    }
}
