namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// A hidden field (its STATUS_CODE is HIDDEN).
    /// </summary>
    public class WebHideBox : AComponent
    {
    }
}
