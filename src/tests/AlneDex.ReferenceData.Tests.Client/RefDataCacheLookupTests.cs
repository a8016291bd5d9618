/*
 * Checks that entity cache lookups report a miss as null, for code-only gets, for full-key gets,
 * and for children of a code without children.
 */
using AlneDex.ReferenceData.Entities.Client.Helpers;
using NUnit.Framework;

namespace AlneDex.ReferenceData.Tests
{
    [TestFixture]
    public class RefDataCacheLookupTests
    {
        [Test]
        public void GetGivesNullWhereAKeyDoesNotMatch()
        {
            Assert.IsNull(CurrencyRefDataCache.Instance.Get("XXZ"));
            // The arguments are code, version and norm, while the key is built norm first.
            Assert.IsNull(LanguageRefDataCache.Instance.Get("aa", "2", "ISO 639"));
            Assert.IsNull(CategoryRefDataCache.Instance.Get("1000", "2", "DUMCAT"));
        }

        [Test]
        public void ChildrenOfAnUnknownCodeAreNull()
        {
            // The test expects null rather than an empty list.
            Assert.IsNull(CategoryRefDataCache.Instance.GetChildrenByParentCategory("9999", "DUMCAT", "1"));
        }
    }
}
