/*
 * Builds the view model of one element card from an ElementModel and its ElementViewConfig.
 * CreateElementViewModel fills identity, title, thumbnail and preview file name, then walks the
 * config sections: the Detail section becomes the main attribute section, Text tab sections become
 * attribute tabs, and FileList tab sections become file list tabs. Attribute view models come from
 * the injected attribute factory service, while element and file view models come from injected
 * factory delegates whose results are filled in here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Qualelio.Client.BimLib.Common.Wpf.Utils;
using Qualelio.Client.BimLib.User.Entities;
using Qualelio.Client.BimLib.User.Wpf.ViewModels;

namespace Qualelio.Client.BimLib.User.Wpf.Services.Impl
{
    internal class ElementViewModelFactoryService : IElementViewModelFactoryService
    {
        /// <summary>
        /// Invoked once per built card; every card property is then set on the delegate's result.
        /// </summary>
        private readonly ElementViewModel.Factory _elementViewModelFactory;
        private readonly ElementFileViewModel.Factory _elementFileViewModelFactory;
        private readonly IElementAttrViewModelFactoryService _elementAttrViewModelFactoryService;

        public ElementViewModelFactoryService(ElementViewModel.Factory elementViewModelFactory,
                                              ElementFileViewModel.Factory elementFileViewModelFactory,
                                              IElementAttrViewModelFactoryService elementAttrViewModelFactoryService)
        {
            _elementViewModelFactory = elementViewModelFactory;
            _elementFileViewModelFactory = elementFileViewModelFactory;
            _elementAttrViewModelFactoryService = elementAttrViewModelFactoryService;
        }



        /// <summary>
        /// Builds an element card from one model and its view config. Only the first Detail
        /// section becomes the main attribute section; tab sections are added in config order.
        /// </summary>
        public ElementViewModel CreateElementViewModel(ElementModel model, ElementViewConfig config)
        {
            var vm = _elementViewModelFactory();
            vm.Id = model.Id;
            vm.Title = CreateElementTitle(model.AttrList, config);
            // Thumbnail holds Base64 text; a null or malformed string makes
            // Convert.FromBase64String throw and the whole card fails to build.
            vm.Thumbnail = GetThumbnail(model.Thumbnail);

            // Takes the Name of the first Preview file, or null when the model has none.
            vm.PreviewFileName = model.FileList.FirstOrDefault(f => f.Type == ElementFileType.Preview)?.Name;

            var attributeSectionConfig = config.Sections.FirstOrDefault(s => s.Location == ElementViewSectionConfigLocation.Detail);
            if (attributeSectionConfig != null)
            {
                vm.MainAttributeSection = CreatePropertySection(model.AttrList, attributeSectionConfig);
            }
            // TabList sections whose Type is neither Text nor FileList add nothing.
            foreach (var sectionConfig in config.Sections.Where(s => s.Location == ElementViewSectionConfigLocation.TabList))
            {
                if (sectionConfig.Type == ElementViewSectionConfigType.Text)
                {
                    var propertySection = CreatePropertySection(model.AttrList, sectionConfig);
                    // Text sections where no configured field matched an attribute are dropped, so
                    // no blank tab appears.
                    if (propertySection.PropertyList.Count > 0)
                    {
                        vm.PropertyTabList.Add(propertySection);
                    }
                }
                else if (sectionConfig.Type == ElementViewSectionConfigType.FileList)
                {
                    // Every FileList section adds its own file tab, even when the model has no
                    // Main or Reference files.
                    InitFileList(vm, model.FileList);
                }
            }

            return vm;
        }




        /// <summary>
        /// Uses only the first field of the first Name section. Returns an empty string when there
        /// is no Name section or no attribute has that name.
        /// </summary>
        private static string CreateElementTitle(IEnumerable<ElementAttr> attrModelList, ElementViewConfig config)
        {
            var titleSectionConfig = config.Sections.FirstOrDefault(s => s.Location == ElementViewSectionConfigLocation.Name);
            if (titleSectionConfig != null)
            {
                // The title attribute is matched by Name, unlike section fields, which are matched
                // by Id; a Name section with no fields makes First throw.
                var titleAttr = attrModelList.FirstOrDefault(p => p.Name == titleSectionConfig.Fields.First().Name);
                if (titleAttr != null)
                {
                    return titleAttr.Value.ToString();
                }
            }
            return string.Empty;
        }


        private ElementAttributeSectionViewModel CreatePropertySection(IEnumerable<ElementAttr> attrModelList, ElementViewSectionConfig configSection)
        {
            var section = new ElementAttributeSectionViewModel
            {
                Label = configSection.Label
            };
            // Fields keep config order and are kept only when some attribute has the same Id; for
            // example fields with Ids A, B, C over attributes with Ids C and A give properties for
            // A then C.
            foreach (var configField in configSection.Fields.Where(f => attrModelList.Any(p => p.Id == f.Id)))
            {
                var propertyVm = _elementAttrViewModelFactoryService.CreateElementAttrViewModel(attrModelList, configField);
                section.PropertyList.Add(propertyVm);
            }
            return section;
        }

        private void InitFileList(ElementViewModel elementViewModel, IEnumerable<ElementFileModel> fileModelList)
        {
            var fileListVm = new FileListViewModel();
            // Only Main and Reference files are listed; Preview files feed PreviewFileName
            // instead.
            foreach (var file in fileModelList.Where(f => new[] { ElementFileType.Main, ElementFileType.Reference }.Contains(f.Type)))
            {
                // Each file view model carries the owning element's Id.
                var vm = CreateFileViewModel(file, elementViewModel.Id);
                fileListVm.FileList.Add(vm);
            }
            elementViewModel.PropertyTabList.Add(fileListVm);
        }

        private ElementFileViewModel CreateFileViewModel(ElementFileModel model, Guid elementId)
        {
            var vm = _elementFileViewModelFactory();
            vm.Id = model.Id;
            vm.Title = model.Title;
            vm.Type = model.Type;
            vm.Name = model.Name;
            vm.ElementId = elementId;
            return vm;
        }

        private static System.Windows.Media.Imaging.BitmapImage GetThumbnail(string codedThumbnail)
        {
            return BitmapImageHelper.GetFromByteArray(Convert.FromBase64String(codedThumbnail));
        }
    }
}
