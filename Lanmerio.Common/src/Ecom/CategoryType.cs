/*
 * Kind of a catalog category; Default is the value a new Category starts with.
 */
namespace Lanmerio.Common.Ecom
{
	public enum CategoryType
	{
		Default,
		NewYearPartyProgram,
		PensionerProgram
	}
}
