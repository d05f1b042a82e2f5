/*
 * Models a social-status answer from the loyalty program: a status code and boolean value plus a
 * sequence of segments, each pairing a code with an integer id.
 */
using System.Collections.Generic;

namespace Lanmerio.Common.LoyaltyProgram.Models
{
    public class LoyaltyProgramSocialStatusSegment
    {
        public LoyaltyProgramSocialStatusSegment(string code, int id)
        {
            Code = code;
            Id = id;
        }

        public string Code { get; set; }
        public int Id { get; set; }
    }

    public class LoyaltyProgramSocialStatusResponse
    {
        /// <summary>
        /// The empty-string default is overwritten by the constructor, so Code ends up null if null
        /// is passed.
        /// </summary>
        public string Code { get; set; } = string.Empty;

        public LoyaltyProgramSocialStatusResponse(IEnumerable<LoyaltyProgramSocialStatusSegment> segments,
            string code,
            bool value)
        {
            Segments = segments;
            Code = code;
            Value = value;
        }

        public IEnumerable<LoyaltyProgramSocialStatusSegment> Segments { get; set; }

        public bool Value { get; set; }
    }
}
