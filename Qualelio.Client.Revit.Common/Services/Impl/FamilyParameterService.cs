/*
 * Builds FamilyItem snapshots from a Revit document: the owner family's parameters, one
 * FamilyTypeItem per family type with that type's values, and the family category.
 * CreateCatalogParameterList instead takes types from a comma-separated catalog file, whose header
 * gives parameter names and whose rows give a type name and values. Only catalog columns matching
 * a FamilyManager parameter are kept, each cloned from a template built from that parameter.
 * Parameters are added through AddItemToList, which drops empty values, and double values become
 * numbers only when their formatted text parses.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Autodesk.Revit.DB;
using Qualelio.Client.Revit.Common.Entities;
using FamilyParameter = Qualelio.Client.Revit.Common.Entities.FamilyParameter;

namespace Qualelio.Client.Revit.Common.Services.Impl
{
    public class FamilyParameterService : IFamilyParameterService
    {
        private const string EngPattern = "[a-zA-Z]";

        private const char Separator = ',';
        private const string NameSeparator = "##";
        private const char ValueEnvelopeChar = '"';
        private const string ValueQuote = "\"\"";

        /// <summary>
        /// Needs a family document, since it reads OwnerFamily and FamilyManager; the family's name
        /// is the document's file name without its extension.
        /// </summary>
        public virtual FamilyItem CreateFamilyParameterList(Document document)
        {
            var familyName = Path.GetFileNameWithoutExtension(document.PathName);
            var family = new FamilyItem { Name = familyName };

            AddFamilyParameters(document, family);
            AddAllFamilyTypeParameters(document, family);
            SetFamilyCategory(document, family);

            return family;
        }

        /// <summary>
        /// Family parameters and category are read only when asked; type rows always come from the
        /// file. Any exception, such as a missing file or a duplicate FamilyManager parameter name,
        /// gives null rather than a partial result.
        /// </summary>
        public FamilyItem CreateCatalogParameterList(Document document, string txtFilePath, bool isIncludeFamilyParameters)
        {
            try
            {
                var familyName = Path.GetFileNameWithoutExtension(document.PathName);
                var family = new FamilyItem { Name = familyName };
                if (isIncludeFamilyParameters)
                {
                    AddFamilyParameters(document, family);
                    SetFamilyCategory(document, family);
                }

                AddCatalogParameters(document, txtFilePath, family);
                return family;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Collects every element type whose FamilyName equals the name exactly and turns each into
        /// a FamilyTypeItem with its element parameters. The category comes from the first match
        /// only; with no match the result has no types and a null category.
        /// </summary>
        public FamilyItem CreateNamedFamilyParameterList(Document document, string name)
        {
            var familyTypes = from q in new FilteredElementCollector(document).OfClass(typeof(ElementType)).Cast<ElementType>()
                              where q.FamilyName == name
                              select q;

            var family = new FamilyItem { Name = name };
            int i = 0;
            foreach (var familyType in familyTypes)
            {
                if (i == 0)
                {
                    SetFamilyCategory(familyType.Category, family);
                }
                var ft = new FamilyTypeItem { Name = familyType.Name };
                family.TypeList.Add(ft);
                AddFamilyParameters(document, familyType.ParametersMap, ft.ParameterList);
                i++;
            }

            return family;
        }

        

        private void SetFamilyCategory(Document document, FamilyItem family)
        {
            SetFamilyCategory(document.OwnerFamily.FamilyCategory, family);
        }

        private void SetFamilyCategory(Category category, FamilyItem family)
        {
            family.Category = category.Name;
        }

        #region EngParameter

        /// <summary>
        /// Keeps, in order, the parameters whose names contain an ASCII letter, dropping later ones
        /// whose trimmed name matches a kept name ignoring case; ' Width' after 'width' is dropped.
        /// </summary>
        public virtual IList<FamilyParameter> CreateEngNameParameterList(IList<FamilyParameter> paramList)
        {
            var engParamList = new List<FamilyParameter>();

            foreach (var paramItem in paramList)
            {
                if (ContainsEngChar(paramItem))
                {
                    AddEngItemToList(paramItem, engParamList);
                }
            }

            return engParamList;
        }

        #endregion

        /// <summary>
        /// Unfilled bytes of the buffer stay zero, so a file shorter than four bytes can still
        /// match a two- or three-byte mark; anything unrecognised is read as ASCII.
        /// </summary>
        private Encoding GetEncoding(string filename)
        {
            // Read the BOM
            var bom = new byte[4];
            using (var file = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                file.Read(bom, 0, 4);
            }

            // Analyze the BOM
            if (bom[0] == 0x2b && bom[1] == 0x2f && bom[2] == 0x76) return Encoding.UTF7;
            if (bom[0] == 0xef && bom[1] == 0xbb && bom[2] == 0xbf) return Encoding.UTF8;
            if (bom[0] == 0xff && bom[1] == 0xfe) return Encoding.Unicode; //UTF-16LE
            if (bom[0] == 0xfe && bom[1] == 0xff) return Encoding.BigEndianUnicode; //UTF-16BE
            if (bom[0] == 0 && bom[1] == 0 && bom[2] == 0xfe && bom[3] == 0xff) return Encoding.UTF32;
            return Encoding.ASCII;
        }

        /// <summary>
        /// The first line is the header and each later line a type row; the row's first value names
        /// the type, and value i pairs with header name i from index 1. Values past the header and
        /// columns with no value are ignored.
        /// </summary>
        protected void AddCatalogParameters(Document document, string txtFilePath, FamilyItem family)
        {
            // Templates keyed by name; each matched value goes on a clone, so the templates never
            // change.
            var ftTypeProperties = CreateFamilyTypeParametersDictionary(document);

            Encoding enc = GetEncoding(txtFilePath);
            string[] lines = File.ReadAllLines(txtFilePath, enc);
            
            IList<string> paramNames = null;
            var n = 0;
            foreach (var line in lines)
            {
                if (n == 0)
                {
                    paramNames = CreateParamNameList(line);
                }
                else
                {
                    var pValues = CreateParamValueList(line);
                    // Blank lines and lines without a comma give no values and add no type.
                    if (pValues.Count > 0)
                    {
                        var fTType = new FamilyTypeItem();
                        family.TypeList.Add(fTType);
                        fTType.Name = pValues[0];
                        for (var i = 1; i < paramNames.Count; i++)
                        {
                            if (i < pValues.Count)
                            {
                                var pValue = pValues[i];
                                var pName = paramNames[i];

                                FamilyParameter tparam;
                                // Columns whose name has no exact, case-sensitive FamilyManager
                                // match are skipped.
                                if (ftTypeProperties.TryGetValue(pName, out tparam))
                                {
                                    var param = tparam.Clone() as FamilyParameter;
                                    // The value stays the raw catalog string, not converted to the
                                    // storage type; an empty cell is dropped by AddItemToList.
                                    param.Value = pValue;
                                    AddItemToList(param, fTType.ParameterList);
                                }
                            }
                        }
                    }
                }
                n++;
            }
        }

        /// <summary>
        /// Splits a row on commas, then rejoins pieces of one quoted value. Type A,"1,5",x splits
        /// into Type A, "1 and 5" plus x; "1 opens a quote without closing it, so it is joined into
        /// "1,5", which yields 1,5, giving three values.
        /// </summary>
        private IList<string> CreateParamValueList(string line)
        {
            var val = new List<string>();
            var pairArr = line.Split(Separator);

            if (pairArr.Length >= 2) // if Value Item contains ','
            {
                for (var i = 0; i < pairArr.Length; i++)
                {
                    var item = GetCatalogParamValue(pairArr[i]);
                    if (item == null)
                    {
                        // The unfinished piece is carried into the next one with its comma
                        // restored and tested again on the next pass.
                        pairArr[i + 1] = pairArr[i] + "," + pairArr[i + 1];
                    }
                    else
                    {
                        val.Add(item);
                    }
                }            
            }

            return val;
        }

        /// <summary>
        /// Returns the unquoted value, or null when the piece opens a quote it does not close. An
        /// odd run of leading quotes marks a quoted value, which must also end in an odd run; the
        /// outer quotes are cut and each doubled quote becomes one, so "a""b" gives a"b.
        /// </summary>
        private string GetCatalogParamValue(string item)
        {
            var isValueEnvelope = false;
            var cnt = 0;
            for (var j = 0; j < item.Length; j++)
            {
                if (item[j] != ValueEnvelopeChar) break;
                else cnt++;
            }
            if (cnt%2 == 1)
            {
                isValueEnvelope = true;
            }
            if (isValueEnvelope)
            {
                cnt = 0;
                // The first character is the opening quote, so it is not counted as a closing one.
                for(var j = item.Length - 1; j > 0; j--)
                {
                    if (item[j] != ValueEnvelopeChar) break;
                    else cnt++;
                }
                if (cnt%2 != 1)
                {
                    return null;
                }
            }

            if(isValueEnvelope)
            {
                item = item.Substring(1, item.Length - 2);
            }

            return item.Replace(ValueQuote, ValueEnvelopeChar.ToString());
        }

        /// <summary>
        /// Header names use the same rejoining as rows, but with GetCatalogParamName, so a column
        /// grows until it holds two '##' markers. An empty first column stays as an empty name,
        /// keeping names aligned with values, whose index 0 is the type name.
        /// </summary>
        private IList<string> CreateParamNameList(string line)
        {
            var val = new List<string>();
            var paramNames = line.Split(Separator);

            for (var i = 0; i < paramNames.Length; i++)
            {
                var item = GetCatalogParamName(paramNames[i]);
                if (item == null)
                {
                    paramNames[i + 1] = paramNames[i] + "," + paramNames[i + 1];
                }
                else
                {
                    val.Add(item);
                }
            }
            
            return val;
        }

        /// <summary>
        /// Returns the text before the earlier of the last two '##' markers, or null with fewer
        /// than two. For Width##length##millimeters the last marker is at 13, the backward search
        /// from 12 finds '#' at 6 with '#' at 5, giving Width.
        /// </summary>
        private string GetCatalogParamName(string item)
        {
            if (String.IsNullOrEmpty(item)) return item;
            var lastNameSeparatorIndex = item.LastIndexOf(NameSeparator, StringComparison.InvariantCultureIgnoreCase);
            if (lastNameSeparatorIndex <= 0) return null;

            var firstNameSeparatorIndex = item.LastIndexOf(NameSeparator[0], lastNameSeparatorIndex - 1);
            if (firstNameSeparatorIndex <= 0 ||
                item[firstNameSeparatorIndex - 1] != NameSeparator[0])
            {
                return null;
            }
            return item.Substring(0, firstNameSeparatorIndex - 1);
        }

        protected virtual bool ContainsEngChar(FamilyParameter familyParam)
        {
            var m = Regex.Matches(familyParam.Name, EngPattern);
            return m.Count > 0;
        }

        protected virtual void AddEngItemToList(FamilyParameter familyParam, List<FamilyParameter> engParamList)
        {
            foreach (var param in engParamList)
            {
                if (Equals(param.Name, familyParam.Name))
                    return;
            }
            engParamList.Add(familyParam);
        }

        /// <summary>
        /// A null on either side counts as different.
        /// </summary>
        private bool Equals(string value1, string value2)
        {
            if (value1 == null || value2 == null)
            {
                return false;
            }
            return value1.Trim().ToLowerInvariant().Equals(value2.Trim().ToLowerInvariant(), StringComparison.InvariantCultureIgnoreCase);
        }

        protected virtual void AddFamilyParameters(Document document, FamilyItem family)
        {
            AddFamilyParameters(document, document.OwnerFamily.ParametersMap, family.ParameterList);
        }

        /// <summary>
        /// IsInstance and Guid are not set here, so these parameters keep false and Guid.Empty,
        /// unlike those built by CreateParam.
        /// </summary>
        private void AddFamilyParameters(Document document, ParameterMap parametersMap, IList<FamilyParameter> parameterList)
        {
            foreach (Parameter fParam in parametersMap)
            {
                var value = GetParameterValue(document, fParam);
                var param = new FamilyParameter
                {
                    Name = fParam.Definition.Name,
                    Value = value,
                    IsShared = fParam.IsShared,
                    StorageType = fParam.StorageType.ToString()
                };

                AddItemToList(param, parameterList);
            }
        }

        /// <summary>
        /// Null values, and values printing as empty text, never reach a list: empty strings,
        /// storage type None and unresolved element ids in family types are dropped, while an
        /// integer 0 prints as 0 and is kept.
        /// </summary>
        protected virtual void AddItemToList(FamilyParameter param, IList<FamilyParameter> paramList)
        {
            if (param.Value == null || String.IsNullOrEmpty(param.Value.ToString())) return;
            paramList.Add(param);
        }

        /// <summary>
        /// Types named null, empty or whitespace only are skipped.
        /// </summary>
        protected virtual void AddAllFamilyTypeParameters(Document document, FamilyItem familyItem)
        {
            var familyTypes = document.FamilyManager.Types;
            foreach (FamilyType fType in familyTypes)
            {
                if (!String.IsNullOrEmpty(fType.Name) && !String.IsNullOrWhiteSpace(fType.Name))
                {
                    AddFamilyTypeParameters(document, fType, familyItem);
                }
            }
        }

        /// <summary>
        /// Maps each FamilyManager parameter name to a valueless template; Dictionary.Add throws on
        /// a repeated name.
        /// </summary>
        protected virtual Dictionary<string, FamilyParameter> CreateFamilyTypeParametersDictionary(Document document)
        {
            var dict = new Dictionary<string, FamilyParameter>();
            var fManager = document.FamilyManager;
            foreach (Autodesk.Revit.DB.FamilyParameter item in fManager.Parameters)
            {
                var param = CreateParam(item);
                dict.Add(param.Name, param);
            }
            return dict;
        }

        /// <summary>
        /// The type is added before its parameters, so it appears even if every value is dropped.
        /// </summary>
        protected virtual void AddFamilyTypeParameters(Document document, FamilyType fType, FamilyItem family)
        {
            var fManager = document.FamilyManager;

            var famType = new FamilyTypeItem
            {
                Name = fType.Name
            };
            family.TypeList.Add(famType);

            foreach (Autodesk.Revit.DB.FamilyParameter item in fManager.Parameters)
            {
                var value = GetFamilyParameterValue(document, item, fType);

                var param = CreateParam(item);
                param.Value = value;
                AddItemToList(param, famType.ParameterList);
            }
        }

        private FamilyParameter CreateParam(Autodesk.Revit.DB.FamilyParameter item)
        {
            var param = new FamilyParameter
            {
                Name = item.Definition.Name,
                IsShared = item.IsShared,
                IsInstance = item.IsInstance,
                StorageType = item.StorageType.ToString()
            };

            if (item.IsShared)
            {
                param.Guid = GetFamilyParameterGuid(item);
            }

            return param;
        }

        /// <summary>
        /// Any exception while reading GUID gives Guid.Empty, as non-shared parameters have.
        /// </summary>
        protected virtual Guid GetFamilyParameterGuid(Autodesk.Revit.DB.FamilyParameter item)
        {
            try
            {
                return item.GUID;
            }
            catch
            {
            }
            return Guid.Empty;
        }

        /// <summary>
        /// Reads one family type's value by storage type: doubles through GetDoubleValue, element
        /// ids as the element's name or null when none is found, integers and strings as stored;
        /// storage type None gives null.
        /// </summary>
        protected virtual object GetFamilyParameterValue(Document document, Autodesk.Revit.DB.FamilyParameter fParam, FamilyType fType)
        {
            object value = null;
            switch (fParam.StorageType)
            {
                case StorageType.Double:
                    value = GetDoubleValue(fType, fParam);
                    break;
                case StorageType.ElementId:
                    var elId = fType.AsElementId(fParam);
                    var el = document.GetElement(elId);

                    value = el?.Name;
                    break;
                case StorageType.Integer:
                    value = fType.AsInteger(fParam);
                    break;
                case StorageType.String:
                    value = fType.AsString(fParam);
                    break;
            }
            return value;
        }

        /// <summary>
        /// Value may therefore hold a double or a string, depending on the text.
        /// </summary>
        protected virtual object GetDoubleValue(FamilyType fType, Autodesk.Revit.DB.FamilyParameter fParam)
        {
            try
            {
                // A comma is taken as the decimal point and the text is parsed in the invariant
                // culture, so "12.5" and "12,5" both give 12.5 under any culture. Text that does
                // not parse, such as a value with units, is returned as the formatted string instead.
                return Convert.ToDouble(fType.AsValueString(fParam).Replace(',', '.'), CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return fType.AsValueString(fParam);
            }
        }

        /// <summary>
        /// Unlike the family-type version, an element id with no matching element gives the id's
        /// text rather than null, so the parameter is kept.
        /// </summary>
        protected virtual object GetParameterValue(Document document, Parameter fParam)
        {
            object value = null;
            switch (fParam.StorageType)
            {
                case StorageType.Double:
                    value = GetDoubleValue(fParam);
                    break;
                case StorageType.ElementId:
                    var elId = fParam.AsElementId();
                    var el = document.GetElement(elId);

                    value = el != null ? el.Name : elId.ToString();
                    break;
                case StorageType.Integer:
                    value = fParam.AsInteger();
                    break;
                case StorageType.String:
                    value = fParam.AsString();
                    break;
            }
            return value;
        }

        protected virtual object GetDoubleValue(Parameter fParam)
        {
            try
            {
                return Convert.ToDouble(fParam.AsValueString().Replace(',', '.'), CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return fParam.AsValueString();
            }
        }
    }
}
