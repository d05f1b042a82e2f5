namespace Lanmerio.Common.AdminTool.Models
{
    /// <summary>
    /// Partner credentials that every recommendation request carries.
    /// </summary>
    public class RocketRetailConfig
    {
        public string ApiKey { get; set; }
        public string PartnerId { get; set; }
    }
}
