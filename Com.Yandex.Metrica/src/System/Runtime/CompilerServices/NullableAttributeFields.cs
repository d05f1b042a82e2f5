namespace System.Runtime.CompilerServices
{
	/// <summary>
	/// The flags the constructors store: one per type position, as the compiler emits them.
	/// </summary>
	partial class NullableAttribute
	{
		public readonly byte[] NullableFlags;
	}

	/// <summary>
	/// The default nullability flag of the annotated scope.
	/// </summary>
	partial class NullableContextAttribute
	{
		public readonly byte Flag;
	}
}
