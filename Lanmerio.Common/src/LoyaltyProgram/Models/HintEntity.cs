/*
 * Holds one hint: its attributed text, its position index, and whether it is the last one.
 */
using Lanmerio.Common.Common;

namespace Lanmerio.Common.LoyaltyProgram.Models
{
    public class HintEntity
    {
        public AttributedText Text { get; set; }
        public bool IsLast { get; set; }
        public int Index { get; set; }
    }
}
