/*
 * Assembly names used when building the dependency container. All but RevitCommon are fully
 * qualified with version, culture and public key token, so loading by name requires those to match
 * the deployed assemblies exactly.
 */
namespace Qualelio.Client.BimLib.Revit.User.PluginConstants
{ 
    internal static class Assembly
    {
        public const string RevitCommon = "Qualelio.Client.Revit.Common";
        public const string CommonTelerik = "Qualelio.Client.BimLib.Common.Telerik, Version=2019.1.0.1049, Culture=neutral, PublicKeyToken=b711c227f5e3a159";
        public const string CommonAutofac = "Qualelio.Client.BimLib.Common.Autofac, Version=2019.1.0.1049, Culture=neutral, PublicKeyToken=b711c227f5e3a159";
        public const string User = "Qualelio.Client.BimLib.User, Version=2019.1.0.1049, Culture=neutral, PublicKeyToken=b711c227f5e3a159";
        public const string UserWpf = "Qualelio.Client.BimLib.User.Wpf, Version=2019.1.0.1049, Culture=neutral, PublicKeyToken=b711c227f5e3a159";
        public const string Common = "Qualelio.Client.BimLib.Common, Version=2019.1.0.1049, Culture=neutral, PublicKeyToken=b711c227f5e3a159";
    }
}
