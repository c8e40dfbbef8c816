/*
 * Holds one sales order header. Each mapped property carries an AttributeMapping naming its table
 * and column: all SORHDTM except BPN_NAME01, which names table VARIABLE. Alongside the mapped data
 * it carries unmapped state that the screen handlers read and write: a public Exceptions list, the
 * data status that decides whether a retrieve is accepted, a Wxf object, six security codes with a
 * right level, and add/change audit strings. PK_DATA is derived from SO_NO; every other property
 * just reads or writes its backing field.
 */
using System;
using System.Collections.Generic;

using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel
{
public class UID02803AE : EntityObject
    {
    private string _SO_NO = "";
    private int _ODTP_XREV = 0;
    private string _ODTP_STATUS = "";
    private string _ODTP_CODE = "";
    private string _COMP_CODE = "";
    private string _SALES_CODE = "";
    private string _BPN_CODE = "";
    private string _BPN_NAME01 = "";
    private string _CUS_TERM = "";
    /// <summary>
    /// Has no initialiser, so it stays DateTime.MinValue until a retrieve or a caller sets it.
    /// </summary>
    private DateTime _SO_REQ_DATE;
    private string _CCY_CODE = "";
    private string _PTERM_CODE = "";
    private string _CUS_ORD = "";
    /// <summary>
    /// Numeric fields, including ODTP_XREV and the discount and tax rates, start at zero; strings
    /// start empty.
    /// </summary>
    private decimal _XCHG_RATE = 0;
    private string _DELY_CODE = "";
    private string _REGN_CODE = "";
    private string _SVIA_CODE = "";
    private string _CUS_REFX = "";
    private string _ORG_CTRY = "";
    private string _ORG_CERT = "";
    private decimal _DISCOUNT_RATE = 0;
    private decimal _TAX_RATE = 0;
    private string _SO_ODTP_RMKS = "";
    /// <summary>
    /// Public field created empty, so callers can read Count without a null check. The screen
    /// handlers treat a count of zero as success.
    /// </summary>
    public List<LogisticException> Exceptions = new List<LogisticException>();
    private string _DATA_ATVT_CODE = "";
    /// <summary>
    /// Starts as Unproven. The screen takes over a retrieved entity only when this reads Verified,
    /// so a result still holding this default is not shown.
    /// </summary>
    private string _DATA_STATUS_CODE = "Unproven";
    private string _ATVT_CODE = "";
    private string _P_DATA = "";
    /// <summary>
    /// Each entity gets its own Wxf instance; the setter can replace it.
    /// </summary>
    private Wxf _Wxf = new Wxf();
    private string _USECURITY_CODE1 = "";
    private string _USECURITY_CODE2 = "";
    private string _USECURITY_CODE3 = "";
    private string _USECURITY_CODE4 = "";
    private string _USECURITY_CODE5 = "";
    private string _USECURITY_CODE6 = "";
    /// <summary>
    /// The right level starts at 50, while the six security codes start empty.
    /// </summary>
    private int _USECURITY_RIGHT = 50;
    private string _UZADD_DATE = "";
    private string _UZADD_USER = "";
    private string _UZCHG_DATE = "";
    private string _UZCHG_USER = "";
    /// <summary>
    /// Each property's table and column pair match the SORHDTM.COLUMN names listed for the
    /// any-column lookup in UID02803AUI; SORHDTM.SO_NO is this one.
    /// </summary>
    [AttributeMapping(TableName = "SORHDTM", ColumnName = "SO_NO")]
    public string SO_NO
        {
        get { return _SO_NO; }
        set { _SO_NO = value; }
        }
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
    /// <summary>
    /// Unlike its neighbours, this one names table VARIABLE, not SORHDTM, and it is not among the
    /// any-column lookup columns.
    /// </summary>
    [AttributeMapping(TableName = "VARIABLE", ColumnName = "BPN_NAME01")]
    public string BPN_NAME01
        {
        get { return _BPN_NAME01; }
        set { _BPN_NAME01 = value; }
        }
    [AttributeMapping(TableName = "SORHDTM", ColumnName = "CUS_TERM")]
    public string CUS_TERM
        {
        get { return _CUS_TERM; }
        set { _CUS_TERM = value; }
        }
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
    /// <summary>
    /// From here on, properties carry no AttributeMapping, unlike the ones above.
    /// </summary>
    public string DATA_STATUS_CODE
        {
        get { return _DATA_STATUS_CODE; }
        set { _DATA_STATUS_CODE = value; }
        }
    public string DATA_ATVT_CODE
        {
        get { return _DATA_ATVT_CODE; }
        set { _DATA_ATVT_CODE = value; }
        }
    public string ATVT_CODE
        {
        get { return _ATVT_CODE; }
        set { _ATVT_CODE = value; }
        }
    public string P_DATA
        {
        get { return _P_DATA; }
        set { _P_DATA = value; }
        }
    public Wxf Wxf
        {
        get { return _Wxf; }
        set { _Wxf = value; }
        }
    /// <summary>
    /// Read-only key built from SO_NO: "SO_NO=" is prefixed and the whole string is Base64-encoded.
    /// For example, SO_NO "A1" yields the encoding of "SO_NO=A1". It follows every change to SO_NO
    /// and has no setter.
    /// </summary>
    public string PK_DATA 
        {
        get { return ZZGeneral.Base64Encoder("SO_NO=" + SO_NO); }
        }
    /// <summary>
    /// The security codes and right level are plain holders, with no mapping or range checks.
    /// </summary>
    public string USECURITY_CODE1
        {
        get { return _USECURITY_CODE1; }
        set { _USECURITY_CODE1 = value; }
        }
    public string USECURITY_CODE2
        {
        get { return _USECURITY_CODE2; }
        set { _USECURITY_CODE2 = value; }
        }
    public string USECURITY_CODE3
        {
        get { return _USECURITY_CODE3; }
        set { _USECURITY_CODE3 = value; }
        }
    public string USECURITY_CODE4
        {
        get { return _USECURITY_CODE4; }
        set { _USECURITY_CODE4 = value; }
        }
    public string USECURITY_CODE5
        {
        get { return _USECURITY_CODE5; }
        set { _USECURITY_CODE5 = value; }
        }
    public string USECURITY_CODE6
        {
        get { return _USECURITY_CODE6; }
        set { _USECURITY_CODE6 = value; }
        }
    public int USECURITY_RIGHT
        {
        get { return _USECURITY_RIGHT; }
        set { _USECURITY_RIGHT = value; }
        }
    /// <summary>
    /// Audit dates are held as strings, not DateTime, so their format is whatever the caller
    /// writes.
    /// </summary>
    public string UZADD_DATE
        {
        get { return _UZADD_DATE; }
        set { _UZADD_DATE = value; }
        }
    public string UZADD_USER
        {
        get { return _UZADD_USER; }
        set { _UZADD_USER = value; }
        }
    public string UZCHG_DATE
        {
        get { return _UZCHG_DATE; }
        set { _UZCHG_DATE = value; }
        }
    public string UZCHG_USER
        {
        get { return _UZCHG_USER; }
        set { _UZCHG_USER = value; }
        }

    }
}
