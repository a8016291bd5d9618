/*
 * Checks category search under a fixed en-US culture: all tokens must match, only current-culture
 * text counts, and a higher minimum level drops the roots while keeping descendants in
 * parent-first order.
 */
using System.Globalization;
using System.Linq;
using System.Threading;
using AlneDex.CommonBusiness.Services.Contracts.Categories;
using AlneDex.ReferenceData.Mvc.Client.Helpers;
using NUnit.Framework;

namespace AlneDex.ReferenceData.Tests
{
    [TestFixture]
    public class CategorySearchTests
    {
        [SetUp]
        public void UseEnglish()
        {
            // Token matching and Description.Value both read the current culture, so results would
            // otherwise change with the machine's culture.
            Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("en-US");
        }

        [Test]
        public void EveryTokenMustMatchOneCategoryInTheCurrentCulture()
        {
            // Tokens are combined with AND, so two tokens each found only in different categories
            // give no result.
            Assert.IsEmpty(CategoryRefDataCache.Instance.SearchTreeNodes("Cat2 Cat3", "DUMCAT", CategorizationRulesDataContract.RootTreeLevel, "1"));
            Assert.IsEmpty(CategoryRefDataCache.Instance.SearchTreeNodes("Cat5_pt", "DUMCAT", CategorizationRulesDataContract.RootTreeLevel, "1"));
        }

        [Test]
        public void TreeLevelTwoLeavesTheRootsOut()
        {
            // Level 2 as the minimum keeps level-1 nodes out; the expected codes follow the order
            // the search inserts them.
            CollectionAssert.AreEqual(new[] { "1200", "1220" },
                CategoryRefDataCache.Instance.SearchTreeNodes("Cat5", "DUMCAT", CategorizationRulesDataContract.RootTreeLevel + 1, "1").Select(node => node.Code.Value));
        }
    }
}
