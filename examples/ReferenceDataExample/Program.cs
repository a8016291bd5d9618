/*
 * Console demo that reads up to four positional arguments (culture, norm, parent code, search
 * text), prints one sample entry from four lookup caches, then reports on the category tree for
 * the chosen norm. All lookups go through the model caches, which load their embedded tables on
 * first use. The culture is set first because every Description and Name printed is read in the
 * current culture. A norm with no matching category type ends the run with exit code 1 before any
 * tree query.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using AlneDex.CommonBusiness.Services.Contracts.Categories;
using AlneDex.ReferenceData.Mvc.Client.Helpers;
using Fenlalio.ReferenceData.Mvc.Core.Models;

namespace ReferenceDataExample
{
    public static class Program
    {
        private const string CategoryVersion = "1";

        public static void Main(string[] args)
        {
            // Missing arguments fall back to defaults, so a run with no arguments uses en-US and
            // CPV and skips both the children and search sections.
            CultureInfo.CurrentCulture = CultureInfo.CreateSpecificCulture(args.Length > 0 ? args[0] : "en-US");
            string norm = args.Length > 1 ? args[1] : "CPV";
            string parentCode = args.Length > 2 ? args[2] : null;
            string searchText = args.Length > 3 ? args[3] : null;

            Print(CurrencyRefDataCache.Instance.Get("EUR"));
            Print(CommercialTermRefDataCache.Instance.Get("EXW"));
            Print(LanguageRefDataCache.Instance.Get("aa"));
            Print(TimeZoneRefDataCache.Instance.Get("UTC-00:00"));

            // Category types are matched on Code alone, so the norm string must equal a type's
            // code.
            CategoryTypeRefDataModel categoryType = CategoryTypeRefDataCache.Instance.Get(norm);
            if (categoryType == null)
            {
                Console.Error.WriteLine($"{norm} is not a category type");
                Environment.ExitCode = 1;
                return;
            }
            // Only roots of version "1" are counted; roots of other versions are filtered out by
            // the model cache.
            int rootCount = CategoryRefDataCache.Instance.GetRootsByCategoryTypeOwner(norm, CategoryVersion).Count;
            Console.WriteLine($"{categoryType.Name.Value}: {rootCount} roots");

            if (parentCode != null)
            {
                List<CategoryRefDataModel> children = CategoryRefDataCache.Instance.GetChildrenByParentCategory(parentCode, norm, CategoryVersion);
                // Null, not an empty list, is how the cache reports a parent with no children in
                // this norm and version.
                if (children == null)
                {
                    Console.WriteLine($"{parentCode} has no children");
                }
                else
                {
                    Console.WriteLine($"Children of {parentCode}:");
                    children.ForEach(Print);
                }
            }

            if (searchText != null)
            {
                Console.WriteLine($"Search \"{searchText}\":");
                foreach (CategoryRefDataModel node in CategoryRefDataCache.Instance.SearchTreeNodes(searchText, norm, CategorizationRulesDataContract.RootTreeLevel, CategoryVersion))
                {
                    // Indent is two spaces per level, e.g. level 3 gives six spaces.
                    Console.Write($"{new string(' ', 2 * node.TreeLevel)}level {node.TreeLevel} ");
                    Print(node);
                }
            }
        }

        /// <summary>
        /// Expects a non-null model; a Description with no text for the current culture prints as
        /// empty.
        /// </summary>
        private static void Print(RefDataModel model)
        {
            Console.WriteLine($"{model.Code.Value}: {model.Description.Value}");
        }
    }
}
