using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// The screen's panel state (values and value sets by screen and key), kept in the page's hidden field ZZPanels.
    /// </summary>
    public class WebPanels
    {
        private VContexts _Values = new VContexts();

        // "" when absent
        public string this[string cUID, string cKey]
        {
            // The key is "<cUID>.<cKey>", so ("A.B","C") and ("A","B.C") share one entry.
            get { return _Values[cUID + "." + cKey]; }
            set { _Values[cUID + "." + cKey] = value; }
        }

        public void setValue(string cUID, string cKey, VContexts objContexts)
        {
            // The whole set is stored as its serialized text in one entry; getVContexts parses it
            // back.
            this[cUID, cKey] = objContexts.Serialize();
        }

        // an empty VContexts when absent
        public VContexts getVContexts(string cUID, string cKey)
        {
            return VContexts.Parse(this[cUID, cKey]);
        }

        // the text of the hidden field
        public string Serialize()
        {
            return _Values.Serialize();
        }

        // restores the state from the hidden field's text (into this object)
        public void Parse(string cText)
        {
            // Replaces every value held, not a merge.
            _Values = VContexts.Parse(cText);
        }
    }
}
