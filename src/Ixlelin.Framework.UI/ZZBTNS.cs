/*
 * Reads the buttons of one or more button sets of a single button class from ZZBTNS and marks each
 * one enabled or not. Process builds a parameterised IN list from the ";"-separated BTNS_CODE and
 * runs it through Trans. For each row it sets ENABLED to Y when the button has no DATA_STATUS_CODE
 * or when AComponent.InList accepts it against the screen's DATA_STATUS_CODE, and to N otherwise.
 * BTNS is left untouched when the query returns no rows.
 */
using System.Collections.Generic;

using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// The buttons of button sets (table ZZBTNS), each marked ENABLED = "Y" when the data status allows it.
    /// </summary>
    public class ZZBTNS
    {
        private string _BTNS_CODE = "";
        private string _UID_CODE = "";
        private string _BTN_CLASS_CODE = "";
        private StreamContext _Trans;
        private string _DATA_STATUS_CODE = "";
        private string _VIEW_STAGEU_CODE = "";
        private List<VContexts> _BTNS;

        // the button sets, ";"-separated
        public string BTNS_CODE
        {
            get { return _BTNS_CODE; }
            set { _BTNS_CODE = value; }
        }
        public string UID_CODE
        {
            get { return _UID_CODE; }
            set { _UID_CODE = value; }
        }
        // only the buttons of this class
        public string BTN_CLASS_CODE
        {
            get { return _BTN_CLASS_CODE; }
            set { _BTN_CLASS_CODE = value; }
        }
        public StreamContext Trans
        {
            get { return _Trans; }
            set { _Trans = value; }
        }
        // the status of the screen's data (Verified, ...)
        public string DATA_STATUS_CODE
        {
            get { return _DATA_STATUS_CODE; }
            set { _DATA_STATUS_CODE = value; }
        }
        public string VIEW_STAGEU_CODE
        {
            get { return _VIEW_STAGEU_CODE; }
            set { _VIEW_STAGEU_CODE = value; }
        }
        // the buttons in ORDINAL order; null when there is none
        public List<VContexts> BTNS
        {
            get { return _BTNS; }
        }

        public void Process()
        {
            List<object> objArgs = new List<object>();
            List<string> objParams = new List<string>();
            foreach (string cCode in BTNS_CODE.Split(';'))
            {
                // Parameter names follow the argument count. Codes "A;B" give @p0 and @p1 with
                // arguments [A, B]. An empty BTNS_CODE still yields one parameter holding an empty
                // code.
                objParams.Add("@p" + objArgs.Count);
                objArgs.Add(cCode);
            }
            // The class code is added last, so its parameter number equals objParams.Count. For
            // "A;B" it becomes @p2.
            objArgs.Add(BTN_CLASS_CODE);
            string cSQL = "SELECT * FROM ZZBTNS WHERE BTNS_CODE IN (" + string.Join(", ", objParams) + ")"
                + " AND BTN_CLASS_CODE = @p" + objParams.Count + " ORDER BY ORDINAL";

            List<VContexts> objList = new List<VContexts>();
            foreach (Dictionary<string, string> objRow in Trans.Select(cSQL, objArgs.ToArray()))
            {
                VContexts objButton = new VContexts(objRow);
                string cDataStatus = objButton.getValue("DATA_STATUS_CODE");
                // A button with an empty DATA_STATUS_CODE is enabled whatever the screen's data
                // status is.
                bool bEnabled = cDataStatus == "" || AComponent.InList(cDataStatus, DATA_STATUS_CODE);
                objButton.setValue("ENABLED", bEnabled ? "Y" : "N");
                objList.Add(objButton);
            }
            // _BTNS is never reset. If nothing matches, the first call leaves it null and a later
            // call keeps the list from an earlier one.
            if (objList.Count > 0)
            {
                _BTNS = objList;
            }
        }
    }
}
