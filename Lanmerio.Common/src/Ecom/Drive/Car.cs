namespace Lanmerio.Common.Ecom.Drive
{
    /// <summary>
    /// A user's car for drive pickup. Id is null for a car not saved yet.
    /// </summary>
    public class Car
    {
        public int? Id { get; set; }
        public string CarNumber { get; set; } = string.Empty;
        public string CarMark { get; set; } = string.Empty;
        public string CarColor { get; set; } = string.Empty;
        public bool IsDefault { get; set; }
    }
}
