namespace GALVETIX.Watch.Materials
{
    /// <summary>
    /// Direction of a front; values are fixed numbers.
    /// </summary>
    public enum Slope
    {
        Rising = 0,
        Falling = 1,
        // the opening and closing edge of a pulse
        Leading = Rising,
        Trailing = Falling
    }
}
