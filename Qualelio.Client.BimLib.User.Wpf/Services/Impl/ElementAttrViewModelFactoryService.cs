/*
 * Builds the display row for one element attribute. It picks the attribute whose Id matches the
 * view config and uses the config label, or the attribute name when that label is empty. It
 * formats the value from the config's data type string: the raw value is converted with invariant
 * culture and then printed with the current culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Qualelio.Client.BimLib.User.Entities;
using Qualelio.Client.BimLib.User.Wpf.ViewModels;

namespace Qualelio.Client.BimLib.User.Wpf.Services.Impl
{
    public class ElementAttrViewModelFactoryService : IElementAttrViewModelFactoryService
    {
        public ElementAttrViewModel CreateElementAttrViewModel(IEnumerable<ElementAttr> attrModelList, ElementViewAttrConfig config)
        {
            // First throws InvalidOperationException when no attribute has config.Id; with
            // duplicate ids the first match wins.
            var attr = attrModelList.First(p => p.Id == config.Id);
            var attrViewModel = new ElementAttrViewModel
            {
                Name = attr.Name,
                Value = GetAttrValueString(attr.Value, config.DataType),
                Label = !string.IsNullOrEmpty(config.Label)
                    ? config.Label
                    : attr.Name
            };
            return attrViewModel;
        }

        private static string GetAttrValueString(object attrValue, string typeString)
        {
            if (attrValue == null)
            {
                return string.Empty;
            }

            if (string.IsNullOrEmpty(typeString))
            {
                return attrValue.ToString();
            }

            Type type = GetAttrValueType(typeString);
            if (type == null)
            {
                return attrValue.ToString();
            }
            
            var value = Convert.ChangeType(attrValue, type, CultureInfo.InvariantCulture);
            return string.Format(CultureInfo.CurrentCulture, "{0}", value);
        }

        private static Type GetAttrValueType(string typeString)
        {
            // Only the Decimal service type maps to the decimal system type; every other non-empty
            // type string maps to the string system type.
            var typeName = typeString == Constants.ViewModel.ElementAttr.ServiceType.Decimal ? 
                Constants.ViewModel.ElementAttr.SystemType.Decimal : 
                Constants.ViewModel.ElementAttr.SystemType.String;
            return Type.GetType(typeName);
        }
    }
}
