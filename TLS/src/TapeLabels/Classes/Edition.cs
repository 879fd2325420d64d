namespace TapeLabels.Classes
{
	/// <summary>
	/// TLS edition for the Windows Store
	/// </summary>
	public enum Edition
	{
		/// <summary>
		/// No edition (patch demo)
		/// </summary>
		Trial,

		/// <summary>
		/// TLS Home Edition
		/// </summary>
		Home,

		/// <summary>
		/// TLS Standard Edition
		/// </summary>
		Standard,

		/// <summary>
		/// TLS Pro Edition
		/// </summary>
		Professional,

		/// <summary>
		/// TLS Enterprise Edition
		/// </summary>
		Enterprise
	}
}
