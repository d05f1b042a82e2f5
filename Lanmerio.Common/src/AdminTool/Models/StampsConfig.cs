/*
 * The stamps section of AppConfig: three visibility flags and the text and link of the expiration
 * informer.
 */
namespace Lanmerio.Common.AdminTool.Models
{
    public class StampsConfig
    {
        public bool ShowStampsToCurrentUser { get; set; }
        public bool ShowStampsBalance { get; set; }
        public bool ShowStampsInHistory { get; set; }
        public string ExpirationInformerText { get; set; }
        public string ExpirationInformerLink { get; set; }
    }
}
