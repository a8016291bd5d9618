/*
 * Holds the level that category search gives to root categories, also used as its lowest output
 * level.
 */
namespace AlneDex.CommonBusiness.Services.Contracts.Categories
{
    public static class CategorizationRulesDataContract
    {
        public const int RootTreeLevel = 1;
    }
}
