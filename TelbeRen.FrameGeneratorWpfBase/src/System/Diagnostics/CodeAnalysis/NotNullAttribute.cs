namespace System.Diagnostics.CodeAnalysis
{
	/// <summary>
	/// Specifies that an output is not <see langword="null"/> even if the corresponding type allows it.
	/// Specifies that an input argument was not <see langword="null"/> when the call returns.
	/// </summary>
	[AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.ReturnValue | AttributeTargets.Field, Inherited = false)]
	internal sealed class NotNullAttribute : Attribute
	{ }

	/// <summary>
	/// Specifies that when a <see langword="true"/> value is returned, the parameter will not be <see langword="null"/> even if the corresponding type allows it.
	/// Specifies that when a <see langword="false"/> value is returned, the parameter will not be <see langword="null"/> even if the corresponding type allow it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.ReturnValue, AllowMultiple = true, Inherited = false)]
	internal sealed class NotNullIfNotNullAttribute : Attribute
	{
		/// <summary>
		/// parameterName names the parameter whose non-null value makes the return value non-null.
		/// Use nameof so the name stays correct after a rename.
		/// </summary>
		public NotNullIfNotNullAttribute(string parameterName)
		{
			ParameterName = parameterName;
		}

		public string ParameterName { get; }
	}
}
