/*
 * Quarter1 to Quarter4 are 0 to 3, and Year is 4.
 */
namespace Zalrilia.Apis.Data
{
    public enum FinancialState { Quarter1, Quarter2, Quarter3, Quarter4, Year }
}
