namespace GALVETIX.Watch.WidgetFactory.Logic.Tasks
{
    public enum TaskType
    {
        Background,
        Periodic,
        Sporadic,
        LongRunning
    }
}
