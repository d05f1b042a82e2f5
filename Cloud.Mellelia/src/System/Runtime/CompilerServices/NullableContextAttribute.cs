/*
 * Defines an attribute that holds one byte flag and may be applied once to a class, delegate,
 * interface, method or struct.
 */
using System;

namespace System.Runtime.CompilerServices
{
	[global::System.AttributeUsage(
		global::System.AttributeTargets.Class |
		global::System.AttributeTargets.Delegate |
		global::System.AttributeTargets.Interface |
		global::System.AttributeTargets.Method |
		global::System.AttributeTargets.Struct,
		AllowMultiple = false,
		Inherited = false)]
	sealed partial class NullableContextAttribute : global::System.Attribute
	{
		/// <summary>
		/// Stores the byte unchanged as the flag.
		/// </summary>
		public NullableContextAttribute (byte a)
			=> Flag = a;
	}
}
