/*
 * Shop settings; holds a single read-write flag, CartOnline.
 */
namespace Lanmerio.Common.Ecom
{
	public interface IEcomSettings
	{
		bool CartOnline { get; set; }
	}
}
