namespace VeldeZo.Components.GeologicalAnalysisWindow.Annotations
{
	using System;

	/// <summary>
	/// Specifies which operation exactly does the method perform with target collection.
	/// </summary>
	[Flags]
	public enum CollectionAccessType
	{
		/// <summary>No action.</summary>
		None = 0,

		/// <summary>Read access to the collection.</summary>
		Read = 1,

		/// <summary>Change the contents of the collection.</summary>
		/// <remarks>Collection content modification includes all element add-and-remove-like operations.</remarks>
		ModifyExistingContent = 2,

		/// <summary>Construct new collection instance or assign collection from elsewhere.</summary>
		UpdatedContent = ModifyExistingContent | 4
	}
}
