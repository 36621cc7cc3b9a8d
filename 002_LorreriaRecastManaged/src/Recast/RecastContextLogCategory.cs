namespace Lorreria.RecastManaged.Recast
{
	/// <summary>
	/// Values start at 1 so they match the native log category numbers.
	/// </summary>
	public enum RecastContextLogCategory : int
	{
		/// A progress log entry.
		RC_LOG_PROGRESS = 1,
		/// A warning log entry.
		RC_LOG_WARNING,
		/// An error log entry.
		RC_LOG_ERROR
	}
}
