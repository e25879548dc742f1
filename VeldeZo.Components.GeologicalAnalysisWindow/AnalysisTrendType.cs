namespace VeldeZo.Components.GeologicalAnalysisWindow
{
	/// <summary>
	/// The trend analysis type.
	/// </summary>
	public enum AnalysisTrendType
	{
		/// <summary>
		/// <para>The trend analysis type for</para><para><term><c>Map X</c></term></para>
		/// </summary>
		MapX,

		/// <summary>
		/// <para>The trend analysis type for</para><para><term><c>Map Y</c></term></para>
		/// </summary>
		MapY,

		/// <summary>
		/// <para>The trend analysis type for</para><para><term><c>Depth</c></term></para>
		/// </summary>
		Depth,

		/// <summary>
		/// <para>The trend analysis type for</para><para><term><c>Stratigraphy</c></term></para>
		/// </summary>
		Stratigraphy,

		/// <summary>
		/// <para>The trend analysis type for</para><para><term><c>Correlative</c></term></para>
		/// </summary>
		Correlative
	}
}
