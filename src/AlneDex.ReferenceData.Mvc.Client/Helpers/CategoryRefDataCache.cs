/*
 * Category model cache that maps entity rows to models and adds version-aware tree queries and a
 * text search. Every query reads the entity singleton directly, the same object the base class
 * wraps, so both see one set of rows and one ClearCache state. SearchTreeNodes walks each root
 * depth first and returns matching nodes with their ancestors in parent-first order, each tagged
 * with its level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlneDex.CommonBusiness.Services.Contracts.Categories;
using Fenlalio.ReferenceData.Entities.Core;
using Fenlalio.ReferenceData.Mvc.Core.Models;
using EntityCaches = AlneDex.ReferenceData.Entities.Client.Helpers;

namespace AlneDex.ReferenceData.Mvc.Client.Helpers
{
    public class CategoryRefDataCache : RefDataModelCache<CategoryRefData, CategoryRefDataModel>
    {
        public static CategoryRefDataCache Instance { get; } = new CategoryRefDataCache();

        private CategoryRefDataCache() : base(EntityCaches.CategoryRefDataCache.Instance)
        {
        }

        private static EntityCaches.CategoryRefDataCache Categories
        {
            get { return EntityCaches.CategoryRefDataCache.Instance; }
        }

        public List<CategoryRefDataModel> GetRootsByCategoryTypeOwner(string norm, string version)
        {
            return GetRoots(norm, version).Select(Map).ToList();
        }

        public List<CategoryRefDataModel> GetChildrenByParentCategory(string code, string norm, string version)
        {
            // Null from the entity cache passes through unchanged.
            return Categories.GetChildrenByParentCategory(code, norm, version)?.Select(Map).ToList();
        }

        /// <summary>
        /// Forces the entity table to load now instead of on the first query.
        /// </summary>
        public void WarmUp()
        {
            Categories.GetAll();
        }

        public List<CategoryRefDataModel> SearchTreeNodes(string text, string norm, int treeLevel, string version)
        {
            // Splits on whitespace and drops empty entries; blank text gives no tokens, and All
            // over no tokens is true, so every node matches.
            string[] tokens = text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            // A token found in the type's current-culture name matches every category of that
            // norm.
            string typeName = EntityCaches.CategoryTypeRefDataCache.Instance.Get(norm)?.Name.Value;
            List<CategoryRefDataModel> nodes = new List<CategoryRefDataModel>();

            bool AddMatchingBranch(CategoryRefData category, int level)
            {
                // Recorded before the children are visited, so the later insert puts this node
                // ahead of its descendants.
                int position = nodes.Count;
                bool found = tokens.All(token => Contains(category.Code, token) || Contains(category.Description.Value, token) || Contains(typeName, token));
                foreach (CategoryRefData child in Categories.GetChildrenByParentCategory(category.Code, norm, version) ?? new List<CategoryRefData>())
                {
                    // The |= operator evaluates every call, so all children are searched even
                    // after a match; a found descendant also marks this node as found, keeping
                    // ancestors of a match.
                    found |= AddMatchingBranch(child, level + 1);
                }
                // Nodes below treeLevel are still searched but not output: with treeLevel 2 a root
                // is left out while its matching children are kept.
                if (found && level >= treeLevel)
                {
                    CategoryRefDataModel node = Map(category);
                    node.TreeLevel = level;
                    nodes.Insert(position, node);
                }
                return found;
            }

            foreach (CategoryRefData root in GetRoots(norm, version))
            {
                AddMatchingBranch(root, CategorizationRulesDataContract.RootTreeLevel);
            }
            return nodes;
        }

        private static IEnumerable<CategoryRefData> GetRoots(string norm, string version)
        {
            // Keeps the ordinal code order from the entity cache and drops roots of other
            // versions.
            return Categories.GetRootsByCategoryTypeOwner(norm).Where(category => category.Version == version);
        }

        private static bool Contains(string text, string token)
        {
            // Case is ignored by the current culture's rules; a null text, such as a missing
            // translation, never matches.
            return text != null && text.Contains(token, StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
