namespace GALVETIX.AppFramework.UICore
{
    /// <summary>
    /// A container whose layout the user can save to a file and load from one.
    /// </summary>
    public interface IConservableWidgetContainer
    {
        bool AllowToConserve { get; }

        void SaveLayout();

        void LoadLayout();
    }
}
