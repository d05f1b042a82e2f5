/*
 * Holds a segment record: its own Id, a SegmentId, and created and updated timestamps kept as
 * strings.
 */
namespace Lanmerio.Common.AdminTool
{
    public class Segment
    {
        public int Id { get; set; }
        public int SegmentId { get; set; }
        public string CreatedAt { get; set; }
        public string UpdatedAt { get; set; }
    }
}
