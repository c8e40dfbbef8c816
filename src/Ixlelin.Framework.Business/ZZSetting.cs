using System.Collections.Generic;

using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
    /// <summary>
    /// Switches of the installation, from table ZZSETTING (SET_NAME, SET_VALUE).
    /// </summary>
    public class ZZSetting : BLogic
    {
        // the setting's value (cDefault when not set) read as a switch: Y, YES, 1, TRUE → true
        public bool getBoolean(string cName, string cDefault)
        {
            VContexts objSetting = new VContexts();
            // Seeded with cDefault, so a missing setting is read by the same getBoolean rules.
            objSetting.setValue("SET_VALUE", cDefault);
            List<Dictionary<string, string>> objRows = Trans.Select(
                "SELECT SET_VALUE FROM ZZSETTING WHERE SET_NAME = @p0", cName);
            if (objRows.Count > 0)
            {
                // A stored row replaces the default entirely, even when its value is empty.
                objSetting = new VContexts(objRows[0]);
            }
            return objSetting.getBoolean("SET_VALUE");
        }
    }
}
