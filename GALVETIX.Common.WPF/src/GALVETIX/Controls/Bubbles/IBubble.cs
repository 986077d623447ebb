namespace GALVETIX.Controls.Bubbles
{
    /// <summary>
    /// A notice bubble pushed to the user.
    /// </summary>
    public interface IBubble
    {
    }
}
