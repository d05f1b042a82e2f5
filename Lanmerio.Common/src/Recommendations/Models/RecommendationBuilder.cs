/*
 * Collects recommendation blocks through chained calls and freezes them into a
 * RecommendationRequest. Each Add method builds a RecommendationAlgorithm through the matching
 * factory and appends a block. SetRefreshMode and ShowShevronButton set the two options that apply
 * to the whole request.
 */
using System.Collections.Generic;

namespace Lanmerio.Common.Recommendations.Models
{
    /// <summary>
    /// Builds a recommendation request block by block; blocks show in the order they are added.
    /// The chevron ("show all") is hidden unless ShowShevronButton(hidden: false) is called.
    /// </summary>
    public class RecommendationBuilder
    {
        private readonly List<RecommendationRequest.Block> _blocks = new List<RecommendationRequest.Block>();
        /// <summary>
        /// By default, when a reload fails for a block, RecommendationsViewModel.Load keeps the row
        /// it already showed under the same request id.
        /// </summary>
        private RefreshMode _refreshMode = RefreshMode.UpdateExisting;
        private bool _shevronHidden = true;

        public RecommendationBuilder AddPersonal(string title, string requestId, string stockId) =>
            Add(title, requestId, RecommendationAlgorithm.Personal(stockId));

        public RecommendationBuilder AddPersonalViewed(string title, string requestId, string stockId) =>
            Add(title, requestId, RecommendationAlgorithm.PersonalViewed(stockId));

        public RecommendationBuilder AddPersonalOrdered(string title, string requestId, string stockId) =>
            Add(title, requestId, RecommendationAlgorithm.PersonalOrdered(stockId));

        public RecommendationBuilder AddRelated(string title, string requestId, string stockId, string[] gimaIds) =>
            Add(title, requestId, RecommendationAlgorithm.Related(stockId, gimaIds));

        public RecommendationBuilder AddSearch(string title, string requestId, string stockId, string searchPhrase) =>
            Add(title, requestId, RecommendationAlgorithm.Search(stockId, searchPhrase));

        public RecommendationBuilder SetRefreshMode(RefreshMode refreshMode)
        {
            _refreshMode = refreshMode;
            return this;
        }

        public RecommendationBuilder ShowShevronButton(bool hidden)
        {
            _shevronHidden = hidden;
            return this;
        }

        /// <summary>
        /// ToArray copies the list, so blocks added after Build leave an already built request
        /// unchanged. Calling Build again gives a new request with every block added so far.
        /// </summary>
        public RecommendationRequest Build() => new RecommendationRequest(_blocks.ToArray(), _refreshMode, _shevronHidden);

        /// <summary>
        /// Request ids are not checked for duplicates. When several earlier rows share an id, a
        /// failed reload keeps the first of them.
        /// </summary>
        private RecommendationBuilder Add(string title, string requestId, RecommendationAlgorithm algorithm)
        {
            _blocks.Add(new RecommendationRequest.Block(title, requestId, algorithm));
            return this;
        }
    }
}
