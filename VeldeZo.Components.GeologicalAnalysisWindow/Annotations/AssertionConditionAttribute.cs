namespace VeldeZo.Components.GeologicalAnalysisWindow.Annotations
{
	/// <summary>
	/// The assertion conditional type.
	/// </summary>
	public enum AssertionConditionType
	{
		/// <summary>
		/// Values follow declaration order from zero, so IS_TRUE is 0 and IS_NOT_NULL is 3.
		/// </summary>
		IS_TRUE,
		IS_FALSE,
		IS_NULL,
		IS_NOT_NULL
	}
}
