/*
 * Defines an attribute that carries nullability flags as a byte array, built either from one byte
 * or from a whole array.
 */
using System;

namespace System.Runtime.CompilerServices
{
	[global::System.AttributeUsage(
		global::System.AttributeTargets.Class |
		global::System.AttributeTargets.Event |
		global::System.AttributeTargets.Field |
		global::System.AttributeTargets.GenericParameter |
		global::System.AttributeTargets.Parameter |
		global::System.AttributeTargets.Property |
		global::System.AttributeTargets.ReturnValue,
		AllowMultiple = false,
		Inherited = false)]
	sealed partial class NullableAttribute : global::System.Attribute
	{
		/// <summary>
		/// A single byte becomes a one-element array, so both constructors leave the flags in the
		/// same form.
		/// </summary>
		public NullableAttribute (byte a)
			=> NullableFlags = new byte[] { a };

		public NullableAttribute (byte[] a)
			=> NullableFlags = a;
	}
}
