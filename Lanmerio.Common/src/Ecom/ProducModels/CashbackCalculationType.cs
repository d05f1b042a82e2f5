/*
 * How cashback is counted: as a percent or as points.
 */
namespace Lanmerio.Common.Ecom.ProducModels
{
    public enum CashbackCalculationType
    {
        Percent,
        Points
    }
}
