namespace VeldeZo.Components.GeologicalAnalysisWindow.Annotations
{
	using System;

	/// <summary>
	/// Indicates that the method raises <see cref="System.ComponentModel.INotifyPropertyChanged.PropertyChanged"/>
	/// for the property whose name it is given.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
	{
	}
}
