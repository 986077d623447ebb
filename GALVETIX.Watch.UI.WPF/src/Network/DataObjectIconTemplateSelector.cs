/*
 * Chooses the icon template for a bound item by its IconType: Folder gets the Folder template,
 * while None and items that are not IData get no template.
 */
using GALVETIX.Watch.Objects.Rest.Data;
using System;
using System.Windows;
using System.Windows.Controls;

namespace GALVETIX.Watch.UI.WPF.Network
{
	class DataObjectIconTemplateSelector : DataTemplateSelector
	{
		/// <summary>
		/// Returned as is, so a Folder item shows no icon while this is unset.
		/// </summary>
		public DataTemplate Folder { get; set; }

		public override DataTemplate SelectTemplate(Object item, DependencyObject container)
		{
			if (item is IData data)
			{
				switch (data.IconType)
				{
					case Watch.Objects.Rest.Data.Parts.IconType.None:
						return null;
					case Watch.Objects.Rest.Data.Parts.IconType.Folder:
						return Folder;
					default:
						// Icon types other than None and Folder have no template and throw.
						throw new ArgumentOutOfRangeException();
				}
			}
			// A null item also lands here.
			return null;
		}
	}
}
