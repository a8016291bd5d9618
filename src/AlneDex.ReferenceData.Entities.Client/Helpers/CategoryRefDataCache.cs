/*
 * Singleton lookup over category rows from the embedded Categories.tsv, adding tree queries to the
 * generic cache. Both queries scan every cached row and return matches sorted by code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fenlalio.ReferenceData.Entities.Core;

namespace AlneDex.ReferenceData.Entities.Client.Helpers
{
    public class CategoryRefDataCache : RefDataCache<CategoryRefData>
    {
        public static CategoryRefDataCache Instance { get; } = new CategoryRefDataCache();

        private CategoryRefDataCache() : base("Categories.tsv")
        {
        }

        public List<CategoryRefData> GetRootsByCategoryTypeOwner(string norm)
        {
            // Roots are rows whose parent cell was empty; version is not checked, so roots of
            // every version come back.
            return FindOrderedByCode(category => category.Norm == norm && category.ParentCode == null);
        }

        public List<CategoryRefData> GetChildrenByParentCategory(string code, string norm, string version)
        {
            List<CategoryRefData> children = FindOrderedByCode(category => category.ParentCode == code && category.Norm == norm && category.Version == version);
            // An empty result becomes null, so callers test for null rather than Count == 0.
            return children.Count > 0 ? children : null;
        }

        private List<CategoryRefData> FindOrderedByCode(Func<CategoryRefData, bool> match)
        {
            // Ordinal order compares character codes, so "10" sorts before "9".
            return GetAll().Values.Where(match).OrderBy(category => category.Code, StringComparer.Ordinal).ToList();
        }
    }
}
