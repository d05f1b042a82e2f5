/*
 * Immutable pair of a deeplink type and its string identifier.
 */
namespace Lanmerio.Common.Deeplinks
{
  public class Deeplink
  {
    public Deeplink(DeeplinkType type, string id)
    {
      this.type = type;
      this.id = id;
    }

    public DeeplinkType type { get; }
    
    public string id { get; }

  }
}
