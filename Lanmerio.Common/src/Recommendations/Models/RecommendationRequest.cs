/*
 * Immutable result of RecommendationBuilder.Build: the blocks, plus the refresh mode and chevron
 * flag that RecommendationsViewModel.Load applies to all of them.
 */
using System.Collections.Generic;

namespace Lanmerio.Common.Recommendations.Models
{
    /// <summary>
    /// The blocks to load, in display order, as RecommendationBuilder made them.
    /// </summary>
    public class RecommendationRequest
    {
        public RecommendationRequest(IReadOnlyList<Block> blocks, RefreshMode refreshMode, bool shevronHidden)
        {
            Blocks = blocks;
            RefreshMode = refreshMode;
            ShevronHidden = shevronHidden;
        }

        public IReadOnlyList<Block> Blocks { get; }

        public RefreshMode RefreshMode { get; }

        public bool ShevronHidden { get; }

        /// <summary>
        /// One carousel: the title shown, the request id that matches it on reload to the row
        /// already on screen, and the algorithm that fetches its products.
        /// </summary>
        public class Block
        {
            public Block(string title, string requestId, RecommendationAlgorithm algorithm)
            {
                Title = title;
                RequestId = requestId;
                Algorithm = algorithm;
            }

            public string Title { get; }

            public string RequestId { get; }

            public RecommendationAlgorithm Algorithm { get; }
        }
    }
}
