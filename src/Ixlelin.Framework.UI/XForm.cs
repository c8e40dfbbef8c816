/*
 * Collects a screen's posted fields and its read-only audit captions, then writes them as HTML.
 * Callers register fields with AddObject and captions with AuthObject before Render runs. Render
 * sorts the fields by Index and writes the hidden ones first. It then lays out the visible fields
 * in a ZZForm table and the audit captions, in the order they were added, in a ZZAuth table. Each
 * component becomes a header cell with its caption and an input cell. A component flagged NEW_LINE
 * starts a new table row.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;

using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// The screen's form: the fields (a caption cell and an input cell each) and the read-only captions after them.
    /// </summary>
    public class XForm
    {
        private string _UID_CODE = "";
        private string _DbName = "";
        private List<AComponent> _Objects = new List<AComponent>();
        private List<AComponent> _AuthObjects = new List<AComponent>();
        private List<VContexts> _Depends = new List<VContexts>();

        public string UID_CODE
        {
            get { return _UID_CODE; }
            set { _UID_CODE = value; }
        }
        public string DbName
        {
            get { return _DbName; }
            set { _DbName = value; }
        }

        // a field (posted)
        public void AddObject(AComponent objComponent)
        {
            _Objects.Add(objComponent);
        }

        // a read-only caption (security and audit values)
        public void AuthObject(AComponent objComponent)
        {
            _AuthObjects.Add(objComponent);
        }

        // the fields' dependencies (kept)
        public void AddXDepend(List<VContexts> objDepends)
        {
            // Replaces the list instead of appending to it, so only the last call's dependencies
            // are held. The caller's list is held by reference, so later changes to it show here
            // too.
            _Depends = objDepends;
        }

        // the fields, for the posted values
        internal List<AComponent> Objects
        {
            get { return _Objects; }
        }

        /// <summary>
        /// objTrans is handed unchanged to every component's RenderInput. cViewStatus is tested
        /// against each component's STATUS_CODE.
        /// </summary>
        internal void Render(HtmlTextWriter objWriter, string cViewStatus, StreamContext objTrans)
        {
            // in Index order (stable)
            List<AComponent> objFields = _Objects.OrderBy(objItem => objItem.Index).ToList();
            // Hidden fields are written before and outside any table, so they get no caption cell
            // and take no place in a row.
            foreach (AComponent objComponent in objFields.Where(objItem => objItem.IsHidden))
            {
                objComponent.RenderHidden(objWriter);
            }
            // Only the visible fields go to ZZForm. The audit captions are not sorted by Index.
            RenderTable(objWriter, "ZZForm", objFields.Where(objItem => !objItem.IsHidden).ToList(), cViewStatus, objTrans);
            RenderTable(objWriter, "ZZAuth", _AuthObjects, cViewStatus, objTrans);
        }

        // rows of caption + input cells; a new row at NEW_LINE
        private void RenderTable(HtmlTextWriter objWriter, string cClass, List<AComponent> objList, string cViewStatus, StreamContext objTrans)
        {
            // HtmlTextWriter attaches pending attributes to the next tag it opens, so AddAttribute
            // must come right before RenderBeginTag.
            objWriter.AddAttribute(HtmlTextWriterAttribute.Class, cClass);
            objWriter.RenderBeginTag(HtmlTextWriterTag.Table);
            // bRow records whether a tr is open, so the first component always opens one. An empty
            // list yields a table with no rows.
            bool bRow = false;
            foreach (AComponent objComponent in objList)
            {
                // With NEW_LINE false, true, false for A, B, C, the rows are [A] and [B C]. A
                // opens the first row, B closes it and opens a second, and C joins that second
                // row.
                if (!bRow || objComponent.NEW_LINE)
                {
                    if (bRow)
                    {
                        objWriter.RenderEndTag();
                    }
                    objWriter.RenderBeginTag(HtmlTextWriterTag.Tr);
                    bRow = true;
                }
                objWriter.RenderBeginTag(HtmlTextWriterTag.Th);
                objWriter.WriteEncodedText(objComponent.Caption);
                if (objComponent.Compulsory)
                {
                    // The required marker is a span of class ZZMust, written inside the header
                    // cell after the encoded caption.
                    objWriter.AddAttribute(HtmlTextWriterAttribute.Class, "ZZMust");
                    objWriter.RenderBeginTag(HtmlTextWriterTag.Span);
                    objWriter.Write("*");
                    objWriter.RenderEndTag();
                }
                objWriter.RenderEndTag();

                // A COLSPAN of 0 or 1 writes no attribute, so only the input cell can span columns
                // and the header cell never does.
                if (objComponent.COLSPAN > 1)
                {
                    objWriter.AddAttribute(HtmlTextWriterAttribute.Colspan, objComponent.COLSPAN.ToString());
                }
                objWriter.RenderBeginTag(HtmlTextWriterTag.Td);
                // The component writes its own input. It receives the AComponent.InList result for
                // its STATUS_CODE against cViewStatus, along with the transaction.
                objComponent.RenderInput(objWriter, AComponent.InList(objComponent.STATUS_CODE, cViewStatus), objTrans);
                objWriter.RenderEndTag();
            }
            // The closing tr is written only when a row was opened, which keeps the tags balanced
            // for an empty list.
            if (bRow)
            {
                objWriter.RenderEndTag();   // the last row
            }
            objWriter.RenderEndTag();   // the table
        }
    }
}
