namespace GALVETIX.Watch.WidgetFactory.Controls.LiveGrid
{
    /// <summary>
    /// Text of a slot value in the live grid's slot column, the way configuration nodes name
    /// slots: slot 2 reads "Slot 2".
    /// </summary>
    public static class SlotConverter
    {
        public static string Convert(object value, object parameter)
        {
            return value == null ? string.Empty : $"Slot {value}";
        }
    }
}
