namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// A decimal field.
    /// </summary>
    public class WebFloatBox : AComponent
    {
    }
}
