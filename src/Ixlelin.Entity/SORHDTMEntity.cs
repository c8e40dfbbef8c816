/*
 * Holds one SORHDTM row as typed properties, each tagged with AttributeMapping for table SORHDTM
 * and the column of the same name. Every backing field starts non-null: strings start empty,
 * numbers start at 0 and dates at DateTime.MinValue, so a property read before it is set gives
 * these values and not null. The properties are plain get/set pairs with no checks. Any value,
 * including negative rates or empty codes, is stored as given. ZSECURITY_CODE1 to ZSECURITY_CODE6
 * and ZSECURITY_RIGHT carry the same column names that ZZDataPermission uses to narrow conditions.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    /// <summary>
    /// SORHDTM: sales order header
    /// </summary>
    public class SORHDTMEntity : EntityObject
    {
        /// <summary>
        /// The column name SO_NO also appears in SORDTLMEntity and SORMITMEntity. Empty until set.
        /// </summary>
        private string _SO_NO = "";
        /// <summary>
        /// An integer starting at 0. Nothing here increments it; whatever code sets it decides its
        /// value.
        /// </summary>
        private int _ODTP_XREV = 0;
        /// <summary>
        /// Status text with no check on the values allowed.
        /// </summary>
        private string _ODTP_STATUS = "";
        /// <summary>
        /// Shares its name with ZUODTPTM.ODTP_CODE. ZZHDKeyLib puts a value of this column in front
        /// of the numbers it builds.
        /// </summary>
        private string _ODTP_CODE = "";
        private string _COMP_CODE = "";
        private string _SALES_CODE = "";
        private string _BPN_CODE = "";
        private string _CUS_TERM = "";
        /// <summary>
        /// DateTime.MinValue stands for "not set" only by convention. A stored MinValue and an
        /// unset field look the same.
        /// </summary>
        private DateTime _SO_REQ_DATE = DateTime.MinValue;
        private string _CCY_CODE = "";
        private string _PTERM_CODE = "";
        private string _CUS_ORD = "";
        /// <summary>
        /// Decimal starting at 0. Nothing here checks its range, so a header never given a rate
        /// reads back 0.
        /// </summary>
        private decimal _XCHG_RATE = 0;
        private string _DELY_CODE = "";
        private string _REGN_CODE = "";
        private string _SVIA_CODE = "";
        private string _CUS_REFX = "";
        private string _ORG_CTRY = "";
        private string _ORG_CERT = "";
        /// <summary>
        /// Decimal starting at 0, stored as given. This class applies it to nothing.
        /// </summary>
        private decimal _DISCOUNT_RATE = 0;
        private decimal _TAX_RATE = 0;
        private string _SO_ODTP_RMKS = "";
        /// <summary>
        /// ZADD_DATE/ZADD_USER and ZCHG_DATE/ZCHG_USER are separate pairs. This class fills none of
        /// them by itself; they keep MinValue and "" until a caller sets them.
        /// </summary>
        private DateTime _ZADD_DATE = DateTime.MinValue;
        private string _ZADD_USER = "";
        private DateTime _ZCHG_DATE = DateTime.MinValue;
        private string _ZCHG_USER = "";
        /// <summary>
        /// Six code fields, ZSECURITY_CODE1 to ZSECURITY_CODE6. ZZDataPermission.Narrow adds an
        /// equality on each of these column names for which the logon's SECURITY_CODE is non-empty.
        /// </summary>
        private string _ZSECURITY_CODE1 = "";
        private string _ZSECURITY_CODE2 = "";
        private string _ZSECURITY_CODE3 = "";
        private string _ZSECURITY_CODE4 = "";
        private string _ZSECURITY_CODE5 = "";
        private string _ZSECURITY_CODE6 = "";
        /// <summary>
        /// ZZDataPermission.Narrow caps this column on update and delete conditions. For example, a
        /// logon right of 3 gives ZSECURITY_RIGHT &lt; 4.
        /// </summary>
        private int _ZSECURITY_RIGHT = 0;

        [AttributeMapping(TableName = "SORHDTM", ColumnName = "SO_NO")]
        public string SO_NO
        {
            get { return _SO_NO; }
            set { _SO_NO = value; }
        }

        /// <summary>
        /// The mapping names the same table in every property. A column renamed in SORHDTM must be
        /// changed in the ColumnName here as well.
        /// </summary>
        [AttributeMapping(TableName = "SORHDTM", ColumnName = "ODTP_XREV")]
        public int ODTP_XREV
        {
            get { return _ODTP_XREV; }
            set { _ODTP_XREV = value; }
        }

        [AttributeMapping(TableName = "SORHDTM", ColumnName = "ODTP_STATUS")]
        public string ODTP_STATUS
        {
            get { return _ODTP_STATUS; }
            set { _ODTP_STATUS = value; }
        }

        [AttributeMapping(TableName = "SORHDTM", ColumnName = "ODTP_CODE")]
        public string ODTP_CODE
        {
            get { return _ODTP_CODE; }
            set { _ODTP_CODE = value; }
        }

        [AttributeMapping(TableName = "SORHDTM", ColumnName = "COMP_CODE")]
        public string COMP_CODE
        {
            get { return _COMP_CODE; }
            set { _COMP_CODE = value; }
        }

        [AttributeMapping(TableName = "SORHDTM", ColumnName = "SALES_CODE")]
        public string SALES_CODE
        {
            get { return _SALES_CODE; }
            set { _SALES_CODE = value; }
        }

        [AttributeMapping(TableName = "SORHDTM", ColumnName = "BPN_CODE")]
        public string BPN_CODE
        {
            get { return _BPN_CODE; }
            set { _BPN_CODE = value; }
        }

        [AttributeMapping(TableName = "SORHDTM", ColumnName = "CUS_TERM")]
        public string CUS_TERM
        {
            get { return _CUS_TERM; }
            set { _CUS_TERM = value; }
        }

        /// <summary>
        /// ZZDefault.getDefault has an overload for DateTime, like this property, and converts the
        /// stored text with XConvert.ToDateTime.
        /// </summary>
        [AttributeMapping(TableName = "SORHDTM", ColumnName = "SO_REQ_DATE")]
        public DateTime SO_REQ_DATE
        {
            get { return _SO_REQ_DATE; }
            set { _SO_REQ_DATE = value; }
        }

        [AttributeMapping(TableName = "SORHDTM", ColumnName = "CCY_CODE")]
        public string CCY_CODE
        {
            get { return _CCY_CODE; }
            set { _CCY_CODE = value; }
        }

        [AttributeMapping(TableName = "SORHDTM", ColumnName = "PTERM_CODE")]
        public string PTERM_CODE
        {
            get { return _PTERM_CODE; }
            set { _PTERM_CODE = value; }
        }

        [AttributeMapping(TableName = "SORHDTM", ColumnName = "CUS_ORD")]
        public string CUS_ORD
        {
            get { return _CUS_ORD; }
            set { _CUS_ORD = value; }
        }

        /// <summary>
        /// Decimal, so ZZDefault's decimal overload of getDefault matches this property's type.
        /// </summary>
        [AttributeMapping(TableName = "SORHDTM", ColumnName = "XCHG_RATE")]
        public decimal XCHG_RATE
        {
            get { return _XCHG_RATE; }
            set { _XCHG_RATE = value; }
        }

        [AttributeMapping(TableName = "SORHDTM", ColumnName = "DELY_CODE")]
        public string DELY_CODE
        {
            get { return _DELY_CODE; }
            set { _DELY_CODE = value; }
        }

        [AttributeMapping(TableName = "SORHDTM", ColumnName = "REGN_CODE")]
        public string REGN_CODE
        {
            get { return _REGN_CODE; }
            set { _REGN_CODE = value; }
        }

        [AttributeMapping(TableName = "SORHDTM", ColumnName = "SVIA_CODE")]
        public string SVIA_CODE
        {
            get { return _SVIA_CODE; }
            set { _SVIA_CODE = value; }
        }

        [AttributeMapping(TableName = "SORHDTM", ColumnName = "CUS_REFX")]
        public string CUS_REFX
        {
            get { return _CUS_REFX; }
            set { _CUS_REFX = value; }
        }

        [AttributeMapping(TableName = "SORHDTM", ColumnName = "ORG_CTRY")]
        public string ORG_CTRY
        {
            get { return _ORG_CTRY; }
            set { _ORG_CTRY = value; }
        }

        [AttributeMapping(TableName = "SORHDTM", ColumnName = "ORG_CERT")]
        public string ORG_CERT
        {
            get { return _ORG_CERT; }
            set { _ORG_CERT = value; }
        }

        /// <summary>
        /// Kept apart from TAX_RATE. The class never combines the two rates.
        /// </summary>
        [AttributeMapping(TableName = "SORHDTM", ColumnName = "DISCOUNT_RATE")]
        public decimal DISCOUNT_RATE
        {
            get { return _DISCOUNT_RATE; }
            set { _DISCOUNT_RATE = value; }
        }

        [AttributeMapping(TableName = "SORHDTM", ColumnName = "TAX_RATE")]
        public decimal TAX_RATE
        {
            get { return _TAX_RATE; }
            set { _TAX_RATE = value; }
        }

        [AttributeMapping(TableName = "SORHDTM", ColumnName = "SO_ODTP_RMKS")]
        public string SO_ODTP_RMKS
        {
            get { return _SO_ODTP_RMKS; }
            set { _SO_ODTP_RMKS = value; }
        }

        [AttributeMapping(TableName = "SORHDTM", ColumnName = "ZADD_DATE")]
        public DateTime ZADD_DATE
        {
            get { return _ZADD_DATE; }
            set { _ZADD_DATE = value; }
        }

        [AttributeMapping(TableName = "SORHDTM", ColumnName = "ZADD_USER")]
        public string ZADD_USER
        {
            get { return _ZADD_USER; }
            set { _ZADD_USER = value; }
        }

        [AttributeMapping(TableName = "SORHDTM", ColumnName = "ZCHG_DATE")]
        public DateTime ZCHG_DATE
        {
            get { return _ZCHG_DATE; }
            set { _ZCHG_DATE = value; }
        }

        [AttributeMapping(TableName = "SORHDTM", ColumnName = "ZCHG_USER")]
        public string ZCHG_USER
        {
            get { return _ZCHG_USER; }
            set { _ZCHG_USER = value; }
        }

        /// <summary>
        /// Each of the six codes is compared on its own. An empty SECURITY_CODE for the logon
        /// leaves the matching column unrestricted.
        /// </summary>
        [AttributeMapping(TableName = "SORHDTM", ColumnName = "ZSECURITY_CODE1")]
        public string ZSECURITY_CODE1
        {
            get { return _ZSECURITY_CODE1; }
            set { _ZSECURITY_CODE1 = value; }
        }

        [AttributeMapping(TableName = "SORHDTM", ColumnName = "ZSECURITY_CODE2")]
        public string ZSECURITY_CODE2
        {
            get { return _ZSECURITY_CODE2; }
            set { _ZSECURITY_CODE2 = value; }
        }

        [AttributeMapping(TableName = "SORHDTM", ColumnName = "ZSECURITY_CODE3")]
        public string ZSECURITY_CODE3
        {
            get { return _ZSECURITY_CODE3; }
            set { _ZSECURITY_CODE3 = value; }
        }

        [AttributeMapping(TableName = "SORHDTM", ColumnName = "ZSECURITY_CODE4")]
        public string ZSECURITY_CODE4
        {
            get { return _ZSECURITY_CODE4; }
            set { _ZSECURITY_CODE4 = value; }
        }

        [AttributeMapping(TableName = "SORHDTM", ColumnName = "ZSECURITY_CODE5")]
        public string ZSECURITY_CODE5
        {
            get { return _ZSECURITY_CODE5; }
            set { _ZSECURITY_CODE5 = value; }
        }

        [AttributeMapping(TableName = "SORHDTM", ColumnName = "ZSECURITY_CODE6")]
        public string ZSECURITY_CODE6
        {
            get { return _ZSECURITY_CODE6; }
            set { _ZSECURITY_CODE6 = value; }
        }

        /// <summary>
        /// Integer, so the right+1 bound that ZZDataPermission builds compares as a number.
        /// </summary>
        [AttributeMapping(TableName = "SORHDTM", ColumnName = "ZSECURITY_RIGHT")]
        public int ZSECURITY_RIGHT
        {
            get { return _ZSECURITY_RIGHT; }
            set { _ZSECURITY_RIGHT = value; }
        }
    }
}
