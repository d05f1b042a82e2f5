namespace Lanmerio.Common.Recommendations.Models
{
    /// <summary>
    /// Products that can stand in for one product (e.g. an unavailable cart item).
    /// </summary>
    public sealed class AlternativesAlgorithm : RecommendationAlgorithm
    {
        public AlternativesAlgorithm(string gimaId, string stockId)
            : base(stockId, (api, session, ct) => api.Alternatives(session, stockId, new[] { gimaId }, ct))
        {
        }
    }
}
