namespace GALVETIX.CompositeConsole.FrameworkPart
{
    /// <summary>
    /// Пункт главного меню приложения (<see cref="AppManager.OptionTypes"/>)
    /// </summary>
    public interface IMainMenuItem
    {
    }
}
