/*
 * Builds the plugin's Revit ribbon at startup: it creates a tab and a panel with localized names
 * and adds a single push button. The overrides supply the command class, the availability class,
 * the assembly path, the localized button text and the resource manager for the inherited button
 * creation.
 */
using System;
using Qualelio.Client.BimLib.Revit.User.Commands;
using Qualelio.Client.BimLib.Revit.User.PluginConstants;
using Qualelio.Client.BimLib.User.Wpf.Utils;
using Qualelio.Client.Revit.Common.Services;
using Qualelio.Client.Revit.Common.Services.Impl;
using System.Resources;
using Autodesk.Revit.UI;

namespace Qualelio.Client.BimLib.Revit.User.Services.Impl
{
    public class RevitRibbonService : BaseRibbonService, IRevitRibbonService
    {
            public void InitRibbon(UIControlledApplication application)
            {
                string tabName = LocalizationHelper.GetString(Ribbon.Name);
                string panel = LocalizationHelper.GetString(Ribbon.Panel.Manufacturer);

                CreateRibbonTab(application, tabName);
                RibbonPanel ribbonPanel = CreateRibbonPanel(application, tabName, panel);

                AddButtonList(ribbonPanel);
            }

            protected virtual void AddButtonList(RibbonPanel ribbonPanel)
            {
                PushButtonData buttonUser = CreateButton(Ribbon.Action.User, true);

                ribbonPanel.AddItem(buttonUser);
            }


            /// <summary>
            /// Every code maps to CommandPluginUser, since the panel has only one button.
            /// </summary>
            protected override string GetClassNameByCode(string code)
            {
                return typeof (CommandPluginUser).ToString();
            }

            protected override string GetCommandNameText(string code)
            {
                // For the code plugin.user the key looked up is app.label.ribbon.plugin.user.
                return LocalizationHelper.GetString(string.Format(Ribbon.Action.Prefix, code));
            }

            protected override string AvailabilityClassName
            {
                get { return typeof (CommandAvailability).ToString(); }
            }

            protected override string PlugInPath
            {
                get { return typeof(PlugIn).Assembly.Location; }
            }


            /// <summary>
            /// A new ResourceManager over this assembly's Properties.Resources is created on each
            /// access.
            /// </summary>
            protected override ResourceManager ResourceManager
            {
                get
                {
                    return new ResourceManager(
                        typeof (Properties.Resources).ToString(),
                        typeof (Properties.Resources).Assembly);
                }
            }
    }
}
