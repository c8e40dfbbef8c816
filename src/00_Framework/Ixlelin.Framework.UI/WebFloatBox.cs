namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// A decimal field.
    /// </summary>
    public class WebFloatBox : AComponent
    {
        internal override string InputMode
        {
            get { return "decimal"; }
        }
    }
}
