namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// A text field.
    /// </summary>
    public class WebTextBox : AComponent
    {
    }
}
