namespace Google
{
	/// <summary>
	/// FutureAPIImpl object.
	/// </summary>
	internal interface FutureAPIImpl<T>
	{
		/// <summary>
		/// Read-only members: callers can poll Pending, Status and Result but never set them.
		/// </summary>
		bool Pending { get; }
		GoogleSignInStatusCode Status { get; }
		T Result { get; }
	}
}
