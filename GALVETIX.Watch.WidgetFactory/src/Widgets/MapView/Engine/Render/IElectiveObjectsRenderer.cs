namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.Render
{
	/// <summary>
	/// A renderer whose objects can be hit-tested and selected.
	/// </summary>
	public interface IElectiveObjectsRenderer<in TDataObject, TMapObject> :
		IElectiveObjectsRenderer, IObjectsRenderer<TDataObject, TMapObject>, IElective<TMapObject>
	{
	}

	public interface IElectiveObjectsRenderer : IObjectsRenderer, IElective
	{
	}
}
