namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// An integer field.
    /// </summary>
    public class WebDigitBox : AComponent
    {
    }
}
