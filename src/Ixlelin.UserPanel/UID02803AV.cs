/*
 * Builds and drives one server-rendered data-entry page for a sales order header (the SORHDTM
 * columns), together with a search box, a paged grid and a toolbar. OnInit has to run first. It
 * reads the shared status store and the session user, creates the database context (Trans), lays
 * out every fixed field plus any custom fields loaded at run time, and registers the form, lookup
 * and grid with a Window. setValue copies control text into the UID02803AE entity, and getValue
 * copies the entity back into the controls. Render reads the entity's status and key, applies any
 * search filter to the grid, writes view state back into the status store, and has the Window emit
 * the HTML. Trans, _STATUS_DATA, oWindow and the entity are the state shared across these calls.
 */
using System;
using System.Web;
using System.Web.UI;
using System.IO;
using System.Collections.Generic;
using Ixlelin.Framework.Business;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Util;
using Ixlelin.Entity;
using System.Web.UI.WebControls;

namespace Ixlelin.UserPanel
{
   #region UI 实体 
	//UID02803A-销售订单
	public class UID02803AV       
	{       
        #region 变量定义 
		/// <summary>
		/// Tag passed to ZZTrace in OnInit and Render, so log lines from this page can be told
		/// apart.
		/// </summary>
		private const string ZFILE_NAME = "UID02803AV";
		/// <summary>
		/// Handed to the grid as ZZMUKI_EDITION in OnInit.
		/// </summary>
		private const string IXLELIN_EDITION = "MIN";

        //声明UI对象
        private XForm oXForm;
        /// <summary>
        /// Created in OnInit from DbName and then handed to almost every helper: converter,
        /// permission filter, tab builder, window, lookup, settings, CDF loader, toolbar, button
        /// builders and grid. It stays null until OnInit runs, so Render must not be called before
        /// it.
        /// </summary>
        private  StreamContext Trans;          //交易
        /// <summary>
        /// Replaced in OnInit by the panels the dbTab builder creates. getValue writes the XSO_NO
        /// key and Render writes view_status and stage, all under the UID02803A panel.
        /// </summary>
        private  WebPanels objWebPanels = new WebPanels();                //数据面板
        private  XEventArgs objXEventArgs = new XEventArgs();            //事件
        /// <summary>
        /// Consulted once in OnInit. Its SECURITY_CODE answer decides whether the security and
        /// audit captions are attached to the form.
        /// </summary>
        private  ZZDocsPermission  _DocsPermission = new ZZDocsPermission();      //权限过滤器
        /// <summary>
        /// String-keyed status store. OnInit loads it from the HttpContext and reads the event,
        /// view and language values from it, and also writes ZZXUID_CODE and ZZUSQL_CODE into it.
        /// setValue tests its IsPostBack entry. Render writes the view codes back and hands the
        /// whole store to the window.
        /// </summary>
        private  XStatus _STATUS_DATA = new XStatus();            //前/后台状态机
        /// <summary>
        /// Holds the search value typed by the user. Exposed as ZZLookup, and Render builds a grid
        /// filter only when both this and _WebOption carry text.
        /// </summary>
        private  WebLookup _WebLookup =  new WebLookup();         //查询对象
        /// <summary>
        /// Drop-down of searchable columns whose Text is the chosen key. It is exposed as
        /// ZZWebOption and filled with SORHDTM column names in OnInit.
        /// </summary>
        private  WebOption _WebOption =  new WebOption();         //下拉筛选
        private  Window oWindow = new Window();                   //窗体
        private  WebBTNS objWebBTNS = new WebBTNS();              //按钮
        /// <summary>
        /// Paged result grid, configured and initialised in OnInit. In Render it receives view
        /// state, the current record key and an optional filter before Process runs.
        /// </summary>
        private  WebCellsPanel    _WebCellsPanel = new WebCellsPanel();   //gridview
        /// <summary>
        /// The security-code, audit and stage captions below are display-only. getValue fills their
        /// text, but they join the form only when the permission check in OnInit passes.
        /// </summary>
        private  WebCaption objSORHDTM_USECURITY_CODE1 = new WebCaption();
        private  WebCaption objSORHDTM_USECURITY_CODE2 = new WebCaption();
        private  WebCaption objSORHDTM_USECURITY_CODE3 = new WebCaption();
        private  WebCaption objSORHDTM_USECURITY_CODE4 = new WebCaption();
        private  WebCaption objSORHDTM_USECURITY_CODE5 = new WebCaption();
        private  WebCaption objSORHDTM_USECURITY_CODE6 = new WebCaption();
        private  WebCaption objSORHDTM_UZADD_DATE = new WebCaption();
        private  WebCaption objSORHDTM_UZADD_USER = new WebCaption();
        private  WebCaption objSORHDTM_UZCHG_DATE = new WebCaption();
        private  WebCaption objSORHDTM_UZCHG_USER = new WebCaption();
        private  WebCaption objSORHDTM_USECURITY_RIGHT = new WebCaption();
        /// <summary>
        /// Its text comes from ZZVIEW_STAGEU_CODE in Render, not from the entity.
        /// </summary>
        private  WebCaption objSORHDTM_USTAGE_CODE = new WebCaption();
        /// <summary>
        /// Registered as a HIDDEN field in OnInit whatever the permission result. Nothing in this
        /// class sets its text.
        /// </summary>
        private  WebHideBox objDATA_VFS_UXDIR_CODE = new WebHideBox();
        /// <summary>
        /// Always attached to the form, with its text fixed to the UID code.
        /// </summary>
        private  WebCaption objSORHDTM_XUID_CODE = new WebCaption();
        /// <summary>
        /// Collects every custom-field control created from the CDF rows in OnInit, in the order
        /// the rows arrive.
        /// </summary>
        private List<AComponent> _ZZCDFElect = new List<AComponent>();
        /// <summary>
        /// Passed to the window just before Render emits HTML.
        /// </summary>
        public  List<LogisticException> Exceptions = new List<LogisticException>();   //异常清单

        //界面交互属性
        private string _ATVT_CODE = "";
        /// <summary>
        /// Key used for captions, panels, permissions, buttons and the grid. OnInit assigns it the
        /// same value again.
        /// </summary>
        private string UID_CODE = "UID02803A";
        private string _DbName = "";
        /// <summary>
        /// Exposed through DATA_STATUS_CODE. Render drives the toolbar and buttons from the
        /// entity's own DATA_STATUS_CODE instead.
        /// </summary>
        private string _DATA_STATUS_CODE = "NONE";
        private string _LOGON_LANG = "";
        /// <summary>
        /// Key into XLiveManagement for the logged-in session's values (LOGON_ID, LOGON_LANG). It
        /// is also handed to the converter and the window.
        /// </summary>
        private string _ZZLiveBlock = "";
        private string _ZZEventOpts = "";
        private string _ZZVIEW_STATUS_CODE = "";
        private string _ZZVIEW_STAGEU_CODE = "";
        private string _ZZEventStatus = "";
        private string _ZZEventStage = "";
        private string _ZZEventArgs = "";
        private string _ZZLOGON_ID = "";

		//控件是数据对象方法
        private  XConvert    _Convert = new XConvert();              //数据转换
        private  ZZCaptions   _Captions = new ZZCaptions();          //WebCaptions 提取器
        /// <summary>
        /// Data carrier between the controls and the rest of the program. setValue fills it,
        /// getValue reads it, and Render reads its DATA_STATUS_CODE and PK_DATA.
        /// </summary>
        private  UID02803AE _UID02803AEntity = new UID02803AE();	//UID02803A	销售订单                

		//检查控件赋值
		private 	WebTextBox objSORHDTM_SO_NO = new WebTextBox();	//销售单号
		/// <summary>
		/// Digit box; setValue reads it back through _Convert.ToInt, unlike the plain text boxes.
		/// </summary>
		private 	WebDigitBox objSORHDTM_ODTP_XREV = new WebDigitBox();	//销售方案版次
		private 	WebTextBox objSORHDTM_ODTP_STATUS = new WebTextBox();	//销售方案状态
		private 	WebTextBox objSORHDTM_ODTP_CODE = new WebTextBox();	//销售方案编号
		/// <summary>
		/// Each WebBrowser is tied to its text box in OnInit with a lookup code (UGET_CODE) and the
		/// source column it returns (ACTIVE_FIELD).
		/// </summary>
		private  WebBrowser objSORHDTM_ODTP_CODEBrw = new WebBrowser();
		private 	WebTextBox objSORHDTM_COMP_CODE = new WebTextBox();	//公司
		private  WebBrowser objSORHDTM_COMP_CODEBrw = new WebBrowser();
		private 	WebTextBox objSORHDTM_SALES_CODE = new WebTextBox();	//营销人员
		private  WebBrowser objSORHDTM_SALES_CODEBrw = new WebBrowser();
		private 	WebTextBox objSORHDTM_BPN_CODE = new WebTextBox();	//客户
		private  WebBrowser objSORHDTM_BPN_CODEBrw = new WebBrowser();
		/// <summary>
		/// Not a SORHDTM column. It is left out of the search drop-down and the any-column list in
		/// Render, and it spans four columns on the form.
		/// </summary>
		private 	WebTextBox objVARIABLE_BPN_NAME01 = new WebTextBox();	//BPN_NAME01
		private 	WebTextBox objSORHDTM_CUS_TERM = new WebTextBox();	//客户订单付款条件
		private  WebBrowser objSORHDTM_CUS_TERMBrw = new WebBrowser();
		/// <summary>
		/// Read through ToDateTime in setValue and written back as a string in getValue.
		/// </summary>
		private 	WebDateBox objSORHDTM_SO_REQ_DATE = new WebDateBox();	//客户要求交期
		private 	WebTextBox objSORHDTM_CCY_CODE = new WebTextBox();	//币别
		private  WebBrowser objSORHDTM_CCY_CODEBrw = new WebBrowser();
		private 	WebTextBox objSORHDTM_PTERM_CODE = new WebTextBox();	//价格条件
		private  WebBrowser objSORHDTM_PTERM_CODEBrw = new WebBrowser();
		private 	WebTextBox objSORHDTM_CUS_ORD = new WebTextBox();	//客户PO
		/// <summary>
		/// Float box set to 7 decimal places in OnInit, against 2 for the discount and tax rates.
		/// </summary>
		private 	WebFloatBox objSORHDTM_XCHG_RATE = new WebFloatBox();	//汇率
		private 	WebTextBox objSORHDTM_DELY_CODE = new WebTextBox();	//交运条件
		private  WebBrowser objSORHDTM_DELY_CODEBrw = new WebBrowser();
		private 	WebTextBox objSORHDTM_REGN_CODE = new WebTextBox();	//国内外
		private  WebBrowser objSORHDTM_REGN_CODEBrw = new WebBrowser();
		private 	WebTextBox objSORHDTM_SVIA_CODE = new WebTextBox();	//交运方式
		private  WebBrowser objSORHDTM_SVIA_CODEBrw = new WebBrowser();
		private 	WebTextBox objSORHDTM_CUS_REFX = new WebTextBox();	//客户内部单号
		private 	WebTextBox objSORHDTM_ORG_CTRY = new WebTextBox();	//原产地
		private 	WebTextBox objSORHDTM_ORG_CERT = new WebTextBox();	//产区证明
		private 	WebFloatBox objSORHDTM_DISCOUNT_RATE = new WebFloatBox();	//折扣率
		private 	WebFloatBox objSORHDTM_TAX_RATE = new WebFloatBox();	//税率
		/// <summary>
		/// Memo box laid out on its own row spanning four columns.
		/// </summary>
		private 	WebMemoBox objSORHDTM_SO_ODTP_RMKS = new WebMemoBox();	//订单备注
		
        #endregion
		
        #region 获取表单资料 setValue()
		/// <summary>
		/// Reads every editable control into the entity through _Convert, using a conversion that
		/// matches each control type. Only SO_NO has an extra source. On a first request
		/// (IsPostBack empty) a non-empty lnk_SORHDTM_SO_NO request value replaces what the box
		/// held. For example, a first load with lnk_SORHDTM_SO_NO=A001 sets SO_NO to A001, while on
		/// a postback the typed box value is kept.
		/// </summary>
		public void setValue()
        {			
			// Assigned from the box first so the request value below can override it.
			_UID02803AEntity.SO_NO = _Convert.ToString(objSORHDTM_SO_NO.Text);	//销售单号
			//动态表单赋值
            if (_STATUS_DATA["IsPostBack"] == "")
            {
                // Only a non-empty value overrides; an empty or absent parameter leaves the box
                // value in place.
                if (ZZGeneral.XRequest("lnk_SORHDTM_SO_NO") != "")
                {
	               _UID02803AEntity.SO_NO = ZZGeneral.XRequest("lnk_SORHDTM_SO_NO");           //销售单号
                }
            } 
			// How empty or non-numeric text converts here depends on XConvert.ToInt.
			_UID02803AEntity.ODTP_XREV = _Convert.ToInt(objSORHDTM_ODTP_XREV.Text);	//销售方案版次
			_UID02803AEntity.ODTP_STATUS = _Convert.ToString(objSORHDTM_ODTP_STATUS.Text);	//销售方案状态
			_UID02803AEntity.ODTP_CODE = _Convert.ToString(objSORHDTM_ODTP_CODE.Text);	//销售方案编号
			_UID02803AEntity.COMP_CODE = _Convert.ToString(objSORHDTM_COMP_CODE.Text);	//公司
			_UID02803AEntity.SALES_CODE = _Convert.ToString(objSORHDTM_SALES_CODE.Text);	//营销人员
			_UID02803AEntity.BPN_CODE = _Convert.ToString(objSORHDTM_BPN_CODE.Text);	//客户
			// This non-table value is copied into the entity like the header columns.
			_UID02803AEntity.BPN_NAME01 = _Convert.ToString(objVARIABLE_BPN_NAME01.Text);	//BPN_NAME01
			_UID02803AEntity.CUS_TERM = _Convert.ToString(objSORHDTM_CUS_TERM.Text);	//客户订单付款条件
			// The date string typed by the user becomes a DateTime through XConvert.
			_UID02803AEntity.SO_REQ_DATE = _Convert.ToDateTime(objSORHDTM_SO_REQ_DATE.Text);	//客户要求交期
			_UID02803AEntity.CCY_CODE = _Convert.ToString(objSORHDTM_CCY_CODE.Text);	//币别
			_UID02803AEntity.PTERM_CODE = _Convert.ToString(objSORHDTM_PTERM_CODE.Text);	//价格条件
			_UID02803AEntity.CUS_ORD = _Convert.ToString(objSORHDTM_CUS_ORD.Text);	//客户PO
			// Exchange, discount and tax rates all go through ToDecimal, whatever decimal places
			// the boxes allow.
			_UID02803AEntity.XCHG_RATE = _Convert.ToDecimal(objSORHDTM_XCHG_RATE.Text);	//汇率
			_UID02803AEntity.DELY_CODE = _Convert.ToString(objSORHDTM_DELY_CODE.Text);	//交运条件
			_UID02803AEntity.REGN_CODE = _Convert.ToString(objSORHDTM_REGN_CODE.Text);	//国内外
			_UID02803AEntity.SVIA_CODE = _Convert.ToString(objSORHDTM_SVIA_CODE.Text);	//交运方式
			_UID02803AEntity.CUS_REFX = _Convert.ToString(objSORHDTM_CUS_REFX.Text);	//客户内部单号
			_UID02803AEntity.ORG_CTRY = _Convert.ToString(objSORHDTM_ORG_CTRY.Text);	//原产地
			_UID02803AEntity.ORG_CERT = _Convert.ToString(objSORHDTM_ORG_CERT.Text);	//产区证明
			_UID02803AEntity.DISCOUNT_RATE = _Convert.ToDecimal(objSORHDTM_DISCOUNT_RATE.Text);	//折扣率
			_UID02803AEntity.TAX_RATE = _Convert.ToDecimal(objSORHDTM_TAX_RATE.Text);	//税率
			// The audit and security captions are never read back here, so they cannot change the
			// entity.
			_UID02803AEntity.SO_ODTP_RMKS = _Convert.ToString(objSORHDTM_SO_ODTP_RMKS.Text);	//订单备注
        }
        #endregion

        #region 表单绑定数据	getValue()
		/// <summary>
		/// Mirror of setValue: pushes each entity value into its control as a string through
		/// _Convert. It also publishes the order number to the panels and fills the read-only
		/// security and audit captions. Call it after the entity is loaded or changed so that the
		/// later Render shows current values.
		/// </summary>
		public void getValue()
		{
			// Publishes the order number as XSO_NO on the UID02803A panel, apart from the text
			// box.
			objWebPanels["UID02803A","XSO_NO"] = _Convert.ToString(_UID02803AEntity.SO_NO);
			objSORHDTM_SO_NO.Text = _Convert.ToString(_UID02803AEntity.SO_NO);   //销售单号
			objSORHDTM_ODTP_XREV.Text = _Convert.ToString(_UID02803AEntity.ODTP_XREV);   //销售方案版次
			objSORHDTM_ODTP_STATUS.Text = _Convert.ToString(_UID02803AEntity.ODTP_STATUS);   //销售方案状态
			objSORHDTM_ODTP_CODE.Text = _Convert.ToString(_UID02803AEntity.ODTP_CODE);   //销售方案编号
			objSORHDTM_COMP_CODE.Text = _Convert.ToString(_UID02803AEntity.COMP_CODE);   //公司
			objSORHDTM_SALES_CODE.Text = _Convert.ToString(_UID02803AEntity.SALES_CODE);   //营销人员
			objSORHDTM_BPN_CODE.Text = _Convert.ToString(_UID02803AEntity.BPN_CODE);   //客户
			objVARIABLE_BPN_NAME01.Text = _Convert.ToString(_UID02803AEntity.BPN_NAME01);   //BPN_NAME01
			objSORHDTM_CUS_TERM.Text = _Convert.ToString(_UID02803AEntity.CUS_TERM);   //客户订单付款条件
			// The text shown is whatever XConvert.ToString makes of the DateTime, which setValue
			// must be able to parse back.
			objSORHDTM_SO_REQ_DATE.Text = _Convert.ToString(_UID02803AEntity.SO_REQ_DATE);   //客户要求交期
			objSORHDTM_CCY_CODE.Text = _Convert.ToString(_UID02803AEntity.CCY_CODE);   //币别
			objSORHDTM_PTERM_CODE.Text = _Convert.ToString(_UID02803AEntity.PTERM_CODE);   //价格条件
			objSORHDTM_CUS_ORD.Text = _Convert.ToString(_UID02803AEntity.CUS_ORD);   //客户PO
			objSORHDTM_XCHG_RATE.Text = _Convert.ToString(_UID02803AEntity.XCHG_RATE);   //汇率
			objSORHDTM_DELY_CODE.Text = _Convert.ToString(_UID02803AEntity.DELY_CODE);   //交运条件
			objSORHDTM_REGN_CODE.Text = _Convert.ToString(_UID02803AEntity.REGN_CODE);   //国内外
			objSORHDTM_SVIA_CODE.Text = _Convert.ToString(_UID02803AEntity.SVIA_CODE);   //交运方式
			objSORHDTM_CUS_REFX.Text = _Convert.ToString(_UID02803AEntity.CUS_REFX);   //客户内部单号
			objSORHDTM_ORG_CTRY.Text = _Convert.ToString(_UID02803AEntity.ORG_CTRY);   //原产地
			objSORHDTM_ORG_CERT.Text = _Convert.ToString(_UID02803AEntity.ORG_CERT);   //产区证明
			objSORHDTM_DISCOUNT_RATE.Text = _Convert.ToString(_UID02803AEntity.DISCOUNT_RATE);   //折扣率
			objSORHDTM_TAX_RATE.Text = _Convert.ToString(_UID02803AEntity.TAX_RATE);   //税率
			objSORHDTM_SO_ODTP_RMKS.Text = _Convert.ToString(_UID02803AEntity.SO_ODTP_RMKS);   //订单备注
			// Security and audit values are assigned straight from the entity without _Convert.
			objSORHDTM_USECURITY_CODE1.Text = _UID02803AEntity.USECURITY_CODE1;	//启用管控代码1
			objSORHDTM_USECURITY_CODE2.Text = _UID02803AEntity.USECURITY_CODE2;	//启用管控代码2
			objSORHDTM_USECURITY_CODE3.Text = _UID02803AEntity.USECURITY_CODE3;	//启用管控代码3
			objSORHDTM_USECURITY_CODE4.Text = _UID02803AEntity.USECURITY_CODE4;	//启用管控代码4
			objSORHDTM_USECURITY_CODE5.Text = _UID02803AEntity.USECURITY_CODE5;	//启用管控代码5
			objSORHDTM_USECURITY_CODE6.Text = _UID02803AEntity.USECURITY_CODE6;	//启用管控代码6
			// The only non-string member here is turned to text with ToString.
			objSORHDTM_USECURITY_RIGHT.Text = _UID02803AEntity.USECURITY_RIGHT.ToString();	//启用管控权限
			objSORHDTM_UZADD_DATE.Text = _UID02803AEntity.UZADD_DATE;	//单据新增日期
			objSORHDTM_UZADD_USER.Text = _UID02803AEntity.UZADD_USER;	//单据新增子系统
			objSORHDTM_UZCHG_DATE.Text = _UID02803AEntity.UZCHG_DATE;	//单据异动日期
			// No USTAGE_CODE assignment here; Render sets that caption from the view stage.
			objSORHDTM_UZCHG_USER.Text = _UID02803AEntity.UZCHG_USER;	//单据异动子系统
		}
		#endregion		

        #region 创建界面 OnInit()
        /// <summary>
        /// Builds the page for one request, and the order of steps matters. Status values and
        /// DbName come first, then Trans, the session user, and captions (LoadCaption must run
        /// before any Caption call). Next come the search drop-down and lookup, the fixed fields,
        /// the custom fields, the permission-gated captions, dependencies, and the grid. The
        /// window's OnInit runs last, after every panel, lookup, form and grid has been added to
        /// it.
        /// </summary>
        public void OnInit(HttpContext objHttpContext)
        {
            // Must be set before the status store and captions are touched, since both are keyed
            // by it.
            UID_CODE = "UID02803A"; //安全控制代码
            DbName = ZZGeneral.DbName();
            _STATUS_DATA.OnInit(objHttpContext); //获取状态机
            _STATUS_DATA["ZZXUID_CODE"] = UID_CODE;
            // This query code matches the grid's USQL_CODE set below.
            _STATUS_DATA["ZZUSQL_CODE"] =  "QID02803A";
            // These status values feed the event and view properties later used by Render and by
            // the grid.
            ZZEventOpts = _STATUS_DATA["ZZEventOpts"];
            ZZLiveBlock = _STATUS_DATA["ZZLiveBlock"];
            LOGON_LANG = _STATUS_DATA["LOGON_LANG"];
            ZZEventStatus = _STATUS_DATA["ZZEventStatus"];
            ZZEventStage = _STATUS_DATA["ZZEventStage"];
            ZZEventArgs = _STATUS_DATA["ZZEventArgs"];
            ZZVIEW_STATUS_CODE = _STATUS_DATA["ZZVIEW_STATUS_CODE"];
            ZZVIEW_STAGEU_CODE = _STATUS_DATA["ZZVIEW_STAGEU_CODE"];
            // Created only after DbName is known; every later helper shares this one context.
            Trans = new StreamContext(DbName);
            // Debug trace of the live-block key under this page's ZFILE_NAME tag.
            ZZTrace.Debug(ZFILE_NAME,"...123456...---" + ZZLiveBlock);

            //获取当前账户信息
            XLiveManagement lm = XLiveManagement.getInstance();
            // The shared live manager is pointed at this account's database before it is indexed
            // by live block.
            lm.DbName = DbName;
            // The logon ID read here is what the SECURITY_CODE permission check uses later.
            ZZLOGON_ID = lm[ZZLiveBlock].getValue("LOGON_ID");
            // The session language is used only when the status store gave no language.
            if (LOGON_LANG == "")
            {
                LOGON_LANG = lm[ZZLiveBlock].getValue("LOGON_LANG");
            }
            //公用对象初始化
            _Convert.ZZLiveBlock = ZZLiveBlock;
            // The converter shares the page's Trans.
            _Convert.Trans = Trans;
            // Replaces the field's initial instance. LoadCaption must then run on it before the
            // first Caption lookup.
            _Captions = new ZZCaptions();
            _Captions.DbName = DbName;
            _DocsPermission.Trans = Trans;

            // The tab builder creates the data panels for this UID from the database. Its result
            // replaces objWebPanels, which the window then receives.
            dbTab oTab = new dbTab(); //生成页面
            oTab.UID_CODE = UID_CODE;  //互动参数：UID代码
            oTab.Trans = Trans; //互动参数：数据库连接
            oTab.Create();    //创建Panels
            objWebPanels = oTab.Panels;
            //注入数据面板
            oWindow.AddPanels(objWebPanels);
            // The window gets the same Trans, live block and language as the rest of the page.
            oWindow.Trans = Trans;
            oWindow.ZZLiveBlock = ZZLiveBlock;
            oWindow.LOGON_LANG = LOGON_LANG;

            // Used only to read the ZZLOOKUP_ANY_COLUMN switch below.
            ZZSetting oZZSetting = new ZZSetting();
            oZZSetting.Trans = Trans;
            
            // Loaded once; every Caption call after this point depends on it.
            _Captions.LoadCaption();

            // 下拉筛选
            _WebOption.Name = "Txt_Quick_Field";
            // Both start as VIEW and are changed only when the any-column search is switched on.
            _WebOption.STATUS_CODE = "VIEW";
            _WebOption.VIEW_STATUS_CODE = "VIEW";

            // Reads the ZZLOOKUP_ANY_COLUMN setting, passing YES as the second argument. When
            // true, an any-column entry is added ahead of the real columns and the drop-down's
            // status and stage codes become HIDDEN.
            bool ZZLOOKUP_ANY_COLUMN = oZZSetting.getBoolean("ZZLOOKUP_ANY_COLUMN", "YES");
            if (ZZLOOKUP_ANY_COLUMN)
            {
                _WebOption.Add("ZZLOOKUP_ANY_COLUMN", _Captions.Caption(UID_CODE, "lbl_ZZLOOKUP_ANY_COLUMN")); 
                _WebOption.STATUS_CODE = "HIDDEN";
                _WebOption.VIEW_STAGEU_CODE = "HIDDEN";
            }
            // Seventeen searchable columns follow. ODTP_XREV, SO_REQ_DATE and the three rate
            // fields are not offered. The keys are table-qualified column names that Render passes
            // to the grid filter.
            _WebOption.Add("SORHDTM.SO_NO", _Captions.Caption(UID_CODE,"lbl_SO_NO"));
            _WebOption.Add("SORHDTM.ODTP_STATUS", _Captions.Caption(UID_CODE,"lbl_ODTP_STATUS"));
            _WebOption.Add("SORHDTM.ODTP_CODE", _Captions.Caption(UID_CODE,"lbl_ODTP_CODE"));
            _WebOption.Add("SORHDTM.COMP_CODE", _Captions.Caption(UID_CODE,"lbl_COMP_CODE"));
            _WebOption.Add("SORHDTM.SALES_CODE", _Captions.Caption(UID_CODE,"lbl_SALES_CODE"));
            _WebOption.Add("SORHDTM.BPN_CODE", _Captions.Caption(UID_CODE,"lbl_BPN_CODE"));
            _WebOption.Add("SORHDTM.CUS_TERM", _Captions.Caption(UID_CODE,"lbl_CUS_TERM"));
            _WebOption.Add("SORHDTM.CCY_CODE", _Captions.Caption(UID_CODE,"lbl_CCY_CODE"));
            _WebOption.Add("SORHDTM.PTERM_CODE", _Captions.Caption(UID_CODE,"lbl_PTERM_CODE"));
            _WebOption.Add("SORHDTM.CUS_ORD", _Captions.Caption(UID_CODE,"lbl_CUS_ORD"));
            _WebOption.Add("SORHDTM.DELY_CODE", _Captions.Caption(UID_CODE,"lbl_DELY_CODE"));
            _WebOption.Add("SORHDTM.REGN_CODE", _Captions.Caption(UID_CODE,"lbl_REGN_CODE"));
            _WebOption.Add("SORHDTM.SVIA_CODE", _Captions.Caption(UID_CODE,"lbl_SVIA_CODE"));
            _WebOption.Add("SORHDTM.CUS_REFX", _Captions.Caption(UID_CODE,"lbl_CUS_REFX"));
            _WebOption.Add("SORHDTM.ORG_CTRY", _Captions.Caption(UID_CODE,"lbl_ORG_CTRY"));
            _WebOption.Add("SORHDTM.ORG_CERT", _Captions.Caption(UID_CODE,"lbl_ORG_CERT"));
            _WebOption.Add("SORHDTM.SO_ODTP_RMKS", _Captions.Caption(UID_CODE,"lbl_SO_ODTP_RMKS"));

            //查询对象初始化
            _WebLookup.UGET_CODE = "QDD02803A";
            // The lookup shares the page's Trans and database, and it carries the drop-down so
            // both values travel together to the window.
            _WebLookup.Trans = Trans;
            _WebLookup.DbName = DbName;
            _WebLookup.XWebOption = _WebOption;
            oWindow.AddLookUp(_WebLookup);

            //创建Option
            XOption oXOption = new XOption();
            oXOption.UID_CODE = UID_CODE;
            oXOption.Trans = Trans;
            //创建依赖XDepend
            XDepend oXDepend = new XDepend();
            // Processed after all fields exist, and its Depends list is handed to the form at the
            // end of OnInit.
            oXDepend.UID_CODE = UID_CODE;
            oXDepend.Trans = Trans;

            //创建ZZCDF
            ZZCDF oZZCDF = new ZZCDF();
            // Its Process call after the fixed fields produces the custom-field rows that become
            // extra controls.
            oZZCDF.UID_CODE = UID_CODE;
            oZZCDF.Trans = Trans;

            // The form collects every field; it is added to the window only after dependencies are
            // attached.
            oXForm = new XForm();
            oXForm.UID_CODE = UID_CODE;
            oXForm.DbName = DbName;
			//***注册表单动态对象***
			objSORHDTM_SO_NO.Name = "Txt_SORHDTM_SO_NO";              //销售单号
			// Every fixed field gets the same set of properties: a Txt_-prefixed Name, Length,
			// decimals, a comma-separated STATUS_CODE list, Compulsory, a looked-up caption,
			// spans, Index and line flags. SO_NO, ODTP_XREV, ODTP_STATUS and BPN_NAME01 get an
			// empty STATUS_CODE. ODTP_CODE and COMP_CODE list only ADDNEW, and the rest list
			// ADDNEW,UPDATE.
			objSORHDTM_SO_NO.OnBlurEvents = "";
			objSORHDTM_SO_NO.Length = 12;
			objSORHDTM_SO_NO.Height = 0 ;
			objSORHDTM_SO_NO.Decimal_Point = 0 ;
			objSORHDTM_SO_NO.STATUS_CODE =  "";
			objSORHDTM_SO_NO.Compulsory =  false ;
			objSORHDTM_SO_NO.Caption = _Captions.Caption(UID_CODE,"lbl_SO_NO");	//销售单号
			objSORHDTM_SO_NO.COLSPAN = 1;
			objSORHDTM_SO_NO.ROWSPAN = 1;
			// Index values rise by 1000 per field in declaration order, from 102000 up to 124000
			// for the remarks.
			objSORHDTM_SO_NO.Index =  102000 ;
			// NEW_LINE true marks the first field of each group. This gives nine groups: SO_NO,
			// XREV, STATUS / ODTP_CODE, COMP, SALES / BPN_CODE, BPN_NAME01 / CUS_TERM, REQ_DATE,
			// CCY / PTERM, CUS_ORD, XCHG / DELY, REGN, SVIA / CUS_REFX, ORG_CTRY, ORG_CERT /
			// DISCOUNT, TAX / remarks.
			objSORHDTM_SO_NO.NEW_LINE = true;
			objSORHDTM_SO_NO.NEW_CELL = true;
			objSORHDTM_SO_NO.LINE_REVEAL = false ;
			oXForm.AddObject(objSORHDTM_SO_NO);
			objSORHDTM_ODTP_XREV.Name = "Txt_SORHDTM_ODTP_XREV";              //销售方案版次
			objSORHDTM_ODTP_XREV.OnBlurEvents = "";
			objSORHDTM_ODTP_XREV.Length = 10;
			objSORHDTM_ODTP_XREV.Height = 0 ;
			objSORHDTM_ODTP_XREV.Decimal_Point = 0 ;
			objSORHDTM_ODTP_XREV.STATUS_CODE =  "";
			objSORHDTM_ODTP_XREV.Compulsory =  false ;
			objSORHDTM_ODTP_XREV.Caption = _Captions.Caption(UID_CODE,"lbl_ODTP_XREV");	//销售方案版次
			objSORHDTM_ODTP_XREV.COLSPAN = 1;
			objSORHDTM_ODTP_XREV.ROWSPAN = 1;
			objSORHDTM_ODTP_XREV.Index =  103000 ;
			objSORHDTM_ODTP_XREV.NEW_LINE = false;
			objSORHDTM_ODTP_XREV.NEW_CELL = true;
			objSORHDTM_ODTP_XREV.LINE_REVEAL = false ;
			oXForm.AddObject(objSORHDTM_ODTP_XREV);
			objSORHDTM_ODTP_STATUS.Name = "Txt_SORHDTM_ODTP_STATUS";              //销售方案状态
			objSORHDTM_ODTP_STATUS.OnBlurEvents = "";
			objSORHDTM_ODTP_STATUS.Length = 8;
			objSORHDTM_ODTP_STATUS.Height = 0 ;
			objSORHDTM_ODTP_STATUS.Decimal_Point = 0 ;
			objSORHDTM_ODTP_STATUS.STATUS_CODE =  "";
			objSORHDTM_ODTP_STATUS.Compulsory =  false ;
			objSORHDTM_ODTP_STATUS.Caption = _Captions.Caption(UID_CODE,"lbl_ODTP_STATUS");	//销售方案状态
			objSORHDTM_ODTP_STATUS.COLSPAN = 1;
			objSORHDTM_ODTP_STATUS.ROWSPAN = 1;
			objSORHDTM_ODTP_STATUS.Index =  104000 ;
			objSORHDTM_ODTP_STATUS.NEW_LINE = false;
			objSORHDTM_ODTP_STATUS.NEW_CELL = true;
			objSORHDTM_ODTP_STATUS.LINE_REVEAL = false ;
			oXForm.AddObject(objSORHDTM_ODTP_STATUS);
			objSORHDTM_ODTP_CODE.Name = "Txt_SORHDTM_ODTP_CODE";              //销售方案编号
			objSORHDTM_ODTP_CODE.OnBlurEvents = "";
			objSORHDTM_ODTP_CODE.Length = 8;
			objSORHDTM_ODTP_CODE.Height = 0 ;
			objSORHDTM_ODTP_CODE.Decimal_Point = 0 ;
			objSORHDTM_ODTP_CODE.STATUS_CODE =  "ADDNEW";
			// The sales plan code is the first field marked compulsory; the three fields before it
			// are not.
			objSORHDTM_ODTP_CODE.Compulsory =  true ;
			objSORHDTM_ODTP_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_ODTP_CODE");	//销售方案编号
			objSORHDTM_ODTP_CODE.COLSPAN = 1;
			objSORHDTM_ODTP_CODE.ROWSPAN = 1;
			objSORHDTM_ODTP_CODE.Index =  105000 ;
			objSORHDTM_ODTP_CODE.NEW_LINE = true;
			objSORHDTM_ODTP_CODE.NEW_CELL = true;
			objSORHDTM_ODTP_CODE.LINE_REVEAL = false ;
			oXForm.AddObject(objSORHDTM_ODTP_CODE);
			// The lookup wiring repeats for each coded field. The browser is attached and given a
			// lookup code and a returned column. Then the empty OnBlurEvents set above is replaced
			// by a RefreshData call string whose arguments are that same code, a mode, and this
			// control's Name.
			objSORHDTM_ODTP_CODE.Browser = objSORHDTM_ODTP_CODEBrw;             //销售方案编号
	        objSORHDTM_ODTP_CODEBrw.UGET_CODE = "BXD20056A";
	        objSORHDTM_ODTP_CODEBrw.Data_Viewer = "";
			objSORHDTM_ODTP_CODEBrw.ACTIVE_FIELD = "ZUODTPTM.ODTP_CODE";
			// The first and third arguments must stay in step with the browser's UGET_CODE and the
			// control Name set above.
			objSORHDTM_ODTP_CODE.OnBlurEvents = "RefreshData('BXD20056A','XREF','Txt_SORHDTM_ODTP_CODE');";	//销售方案编号
			objSORHDTM_ODTP_CODE.UGET_CODE = "BXD20056A";	//销售方案编号
			objSORHDTM_COMP_CODE.Name = "Txt_SORHDTM_COMP_CODE";              //公司
			objSORHDTM_COMP_CODE.OnBlurEvents = "";
			objSORHDTM_COMP_CODE.Length = 8;
			objSORHDTM_COMP_CODE.Height = 0 ;
			objSORHDTM_COMP_CODE.Decimal_Point = 0 ;
			objSORHDTM_COMP_CODE.STATUS_CODE =  "ADDNEW";
			objSORHDTM_COMP_CODE.Compulsory =  true ;
			objSORHDTM_COMP_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_COMP_CODE");	//公司
			objSORHDTM_COMP_CODE.COLSPAN = 1;
			objSORHDTM_COMP_CODE.ROWSPAN = 1;
			objSORHDTM_COMP_CODE.Index =  106000 ;
			objSORHDTM_COMP_CODE.NEW_LINE = false;
			objSORHDTM_COMP_CODE.NEW_CELL = true;
			objSORHDTM_COMP_CODE.LINE_REVEAL = false ;
			oXForm.AddObject(objSORHDTM_COMP_CODE);
			objSORHDTM_COMP_CODE.Browser = objSORHDTM_COMP_CODEBrw;             //公司
	        // The company lookup uses a column-style code here rather than a BXD code.
	        objSORHDTM_COMP_CODEBrw.UGET_CODE = "COMP_CODE";
	        objSORHDTM_COMP_CODEBrw.Data_Viewer = "";
			objSORHDTM_COMP_CODEBrw.ACTIVE_FIELD = "ZNCOMPTM.COMP_CODE";
			objSORHDTM_COMP_CODE.OnBlurEvents = "RefreshData('COMP_CODE','XREF','Txt_SORHDTM_COMP_CODE');";	//公司
			objSORHDTM_COMP_CODE.UGET_CODE = "COMP_CODE";	//公司
			objSORHDTM_SALES_CODE.Name = "Txt_SORHDTM_SALES_CODE";              //营销人员
			objSORHDTM_SALES_CODE.OnBlurEvents = "";
			objSORHDTM_SALES_CODE.Length = 8;
			objSORHDTM_SALES_CODE.Height = 0 ;
			objSORHDTM_SALES_CODE.Decimal_Point = 0 ;
			objSORHDTM_SALES_CODE.STATUS_CODE =  "ADDNEW,UPDATE";
			objSORHDTM_SALES_CODE.Compulsory =  true ;
			objSORHDTM_SALES_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_SALES_CODE");	//营销人员
			objSORHDTM_SALES_CODE.COLSPAN = 1;
			objSORHDTM_SALES_CODE.ROWSPAN = 1;
			objSORHDTM_SALES_CODE.Index =  107000 ;
			objSORHDTM_SALES_CODE.NEW_LINE = false;
			objSORHDTM_SALES_CODE.NEW_CELL = true;
			objSORHDTM_SALES_CODE.LINE_REVEAL = false ;
			oXForm.AddObject(objSORHDTM_SALES_CODE);
			objSORHDTM_SALES_CODE.Browser = objSORHDTM_SALES_CODEBrw;             //营销人员
	        objSORHDTM_SALES_CODEBrw.UGET_CODE = "SALES_CODE";
	        objSORHDTM_SALES_CODEBrw.Data_Viewer = "";
			objSORHDTM_SALES_CODEBrw.ACTIVE_FIELD = "SALESTM.SALES_CODE";
			// Same pattern for the salesperson, in XREF mode.
			objSORHDTM_SALES_CODE.OnBlurEvents = "RefreshData('SALES_CODE','XREF','Txt_SORHDTM_SALES_CODE');";	//营销人员
			objSORHDTM_SALES_CODE.UGET_CODE = "SALES_CODE";	//营销人员
			objSORHDTM_BPN_CODE.Name = "Txt_SORHDTM_BPN_CODE";              //客户
			objSORHDTM_BPN_CODE.OnBlurEvents = "";
			objSORHDTM_BPN_CODE.Length = 8;
			objSORHDTM_BPN_CODE.Height = 0 ;
			objSORHDTM_BPN_CODE.Decimal_Point = 0 ;
			objSORHDTM_BPN_CODE.STATUS_CODE =  "ADDNEW,UPDATE";
			objSORHDTM_BPN_CODE.Compulsory =  true ;
			objSORHDTM_BPN_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_BPN_CODE");	//客户
			objSORHDTM_BPN_CODE.COLSPAN = 1;
			objSORHDTM_BPN_CODE.ROWSPAN = 1;
			objSORHDTM_BPN_CODE.Index =  108000 ;
			objSORHDTM_BPN_CODE.NEW_LINE = true;
			objSORHDTM_BPN_CODE.NEW_CELL = true;
			objSORHDTM_BPN_CODE.LINE_REVEAL = false ;
			oXForm.AddObject(objSORHDTM_BPN_CODE);
			objSORHDTM_BPN_CODE.Browser = objSORHDTM_BPN_CODEBrw;             //客户
	        objSORHDTM_BPN_CODEBrw.UGET_CODE = "BXD20120A";
	        objSORHDTM_BPN_CODEBrw.Data_Viewer = "";
			objSORHDTM_BPN_CODEBrw.ACTIVE_FIELD = "BPNRTBM.BPN_CODE";
			// The next line assigns OnBlurEvents again and replaces this one, so the customer box
			// calls RefreshData in VIEW mode.
			objSORHDTM_BPN_CODE.OnBlurEvents = "RefreshData('BXD20120A','XREF','Txt_SORHDTM_BPN_CODE');";	//客户
			objSORHDTM_BPN_CODE.OnBlurEvents = "RefreshData('BXD20120A','VIEW','Txt_SORHDTM_BPN_CODE');";	//客户
			objSORHDTM_BPN_CODE.UGET_CODE = "BXD20120A";	//客户
			objVARIABLE_BPN_NAME01.Name = "Txt_VARIABLE_BPN_NAME01";              //BPN_NAME01
			objVARIABLE_BPN_NAME01.OnBlurEvents = "";
			objVARIABLE_BPN_NAME01.Length = 40;
			objVARIABLE_BPN_NAME01.Height = 0 ;
			objVARIABLE_BPN_NAME01.Decimal_Point = 0 ;
			objVARIABLE_BPN_NAME01.STATUS_CODE =  "";
			objVARIABLE_BPN_NAME01.Compulsory =  false ;
			objVARIABLE_BPN_NAME01.Caption = _Captions.Caption(UID_CODE,"lbl_BPN_NAME01");	//BPN_NAME01
			// Spans four columns next to the customer code, and has no lookup or blur handler.
			objVARIABLE_BPN_NAME01.COLSPAN = 4;
			objVARIABLE_BPN_NAME01.ROWSPAN = 1;
			objVARIABLE_BPN_NAME01.Index =  109000 ;
			objVARIABLE_BPN_NAME01.NEW_LINE = false;
			objVARIABLE_BPN_NAME01.NEW_CELL = true;
			objVARIABLE_BPN_NAME01.LINE_REVEAL = false ;
			oXForm.AddObject(objVARIABLE_BPN_NAME01);
			objSORHDTM_CUS_TERM.Name = "Txt_SORHDTM_CUS_TERM";              //客户订单付款条件
			objSORHDTM_CUS_TERM.OnBlurEvents = "";
			objSORHDTM_CUS_TERM.Length = 8;
			objSORHDTM_CUS_TERM.Height = 0 ;
			objSORHDTM_CUS_TERM.Decimal_Point = 0 ;
			// From the payment terms on, every header field lists both ADDNEW and UPDATE.
			objSORHDTM_CUS_TERM.STATUS_CODE =  "ADDNEW,UPDATE";
			objSORHDTM_CUS_TERM.Compulsory =  true ;
			objSORHDTM_CUS_TERM.Caption = _Captions.Caption(UID_CODE,"lbl_CUS_TERM");	//客户订单付款条件
			objSORHDTM_CUS_TERM.COLSPAN = 1;
			objSORHDTM_CUS_TERM.ROWSPAN = 1;
			objSORHDTM_CUS_TERM.Index =  110000 ;
			objSORHDTM_CUS_TERM.NEW_LINE = true;
			objSORHDTM_CUS_TERM.NEW_CELL = true;
			objSORHDTM_CUS_TERM.LINE_REVEAL = false ;
			oXForm.AddObject(objSORHDTM_CUS_TERM);
			objSORHDTM_CUS_TERM.Browser = objSORHDTM_CUS_TERMBrw;             //客户订单付款条件
	        objSORHDTM_CUS_TERMBrw.UGET_CODE = "PAY_CODE";
	        objSORHDTM_CUS_TERMBrw.Data_Viewer = "";
			objSORHDTM_CUS_TERMBrw.ACTIVE_FIELD = "PMTCDTM.PMT_CODE";
			objSORHDTM_CUS_TERM.OnBlurEvents = "RefreshData('PAY_CODE','XREF','Txt_SORHDTM_CUS_TERM');";	//客户订单付款条件
			objSORHDTM_CUS_TERM.UGET_CODE = "PAY_CODE";	//客户订单付款条件
			objSORHDTM_SO_REQ_DATE.Name = "Txt_SORHDTM_SO_REQ_DATE";              //客户要求交期
			objSORHDTM_SO_REQ_DATE.OnBlurEvents = "";
			// Date boxes get Length 0, unlike the text boxes.
			objSORHDTM_SO_REQ_DATE.Length = 0;
			objSORHDTM_SO_REQ_DATE.Height = 0 ;
			objSORHDTM_SO_REQ_DATE.Decimal_Point = 0 ;
			objSORHDTM_SO_REQ_DATE.STATUS_CODE =  "ADDNEW,UPDATE";
			objSORHDTM_SO_REQ_DATE.Compulsory =  true ;
			objSORHDTM_SO_REQ_DATE.Caption = _Captions.Caption(UID_CODE,"lbl_SO_REQ_DATE");	//客户要求交期
			objSORHDTM_SO_REQ_DATE.COLSPAN = 1;
			objSORHDTM_SO_REQ_DATE.ROWSPAN = 1;
			objSORHDTM_SO_REQ_DATE.Index =  111000 ;
			objSORHDTM_SO_REQ_DATE.NEW_LINE = false;
			objSORHDTM_SO_REQ_DATE.NEW_CELL = true;
			objSORHDTM_SO_REQ_DATE.LINE_REVEAL = false ;
			// The only field with a Title, looked up with no UID_CODE argument.
			objSORHDTM_SO_REQ_DATE.Title = _Captions.Caption("lbl_Date_Column_Title");	//客户要求交期
			oXForm.AddObject(objSORHDTM_SO_REQ_DATE);
			objSORHDTM_CCY_CODE.Name = "Txt_SORHDTM_CCY_CODE";              //币别
			objSORHDTM_CCY_CODE.OnBlurEvents = "";
			objSORHDTM_CCY_CODE.Length = 3;
			objSORHDTM_CCY_CODE.Height = 0 ;
			objSORHDTM_CCY_CODE.Decimal_Point = 0 ;
			objSORHDTM_CCY_CODE.STATUS_CODE =  "ADDNEW,UPDATE";
			objSORHDTM_CCY_CODE.Compulsory =  true ;
			objSORHDTM_CCY_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_CCY_CODE");	//币别
			objSORHDTM_CCY_CODE.COLSPAN = 1;
			objSORHDTM_CCY_CODE.ROWSPAN = 1;
			objSORHDTM_CCY_CODE.Index =  112000 ;
			objSORHDTM_CCY_CODE.NEW_LINE = false;
			objSORHDTM_CCY_CODE.NEW_CELL = true;
			objSORHDTM_CCY_CODE.LINE_REVEAL = false ;
			oXForm.AddObject(objSORHDTM_CCY_CODE);
			objSORHDTM_CCY_CODE.Browser = objSORHDTM_CCY_CODEBrw;             //币别
	        // The currency lookup returns CCYRTBM.CCY_CODE into a box limited to 3 characters.
	        objSORHDTM_CCY_CODEBrw.UGET_CODE = "BXD20117A";
	        objSORHDTM_CCY_CODEBrw.Data_Viewer = "";
			objSORHDTM_CCY_CODEBrw.ACTIVE_FIELD = "CCYRTBM.CCY_CODE";
			objSORHDTM_CCY_CODE.OnBlurEvents = "RefreshData('BXD20117A','XREF','Txt_SORHDTM_CCY_CODE');";	//币别
			objSORHDTM_CCY_CODE.UGET_CODE = "BXD20117A";	//币别
			objSORHDTM_PTERM_CODE.Name = "Txt_SORHDTM_PTERM_CODE";              //价格条件
			objSORHDTM_PTERM_CODE.OnBlurEvents = "";
			objSORHDTM_PTERM_CODE.Length = 8;
			objSORHDTM_PTERM_CODE.Height = 0 ;
			objSORHDTM_PTERM_CODE.Decimal_Point = 0 ;
			objSORHDTM_PTERM_CODE.STATUS_CODE =  "ADDNEW,UPDATE";
			objSORHDTM_PTERM_CODE.Compulsory =  true ;
			objSORHDTM_PTERM_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_PTERM_CODE");	//价格条件
			objSORHDTM_PTERM_CODE.COLSPAN = 1;
			objSORHDTM_PTERM_CODE.ROWSPAN = 1;
			objSORHDTM_PTERM_CODE.Index =  113000 ;
			objSORHDTM_PTERM_CODE.NEW_LINE = true;
			objSORHDTM_PTERM_CODE.NEW_CELL = true;
			objSORHDTM_PTERM_CODE.LINE_REVEAL = false ;
			oXForm.AddObject(objSORHDTM_PTERM_CODE);
			objSORHDTM_PTERM_CODE.Browser = objSORHDTM_PTERM_CODEBrw;             //价格条件
	        objSORHDTM_PTERM_CODEBrw.UGET_CODE = "PTERM_CODE";
	        objSORHDTM_PTERM_CODEBrw.Data_Viewer = "";
			objSORHDTM_PTERM_CODEBrw.ACTIVE_FIELD = "PTERMTM.PTERM_CODE";
			objSORHDTM_PTERM_CODE.OnBlurEvents = "RefreshData('PTERM_CODE','XREF','Txt_SORHDTM_PTERM_CODE');";	//价格条件
			objSORHDTM_PTERM_CODE.UGET_CODE = "PTERM_CODE";	//价格条件
			objSORHDTM_CUS_ORD.Name = "Txt_SORHDTM_CUS_ORD";              //客户PO
			objSORHDTM_CUS_ORD.OnBlurEvents = "";
			objSORHDTM_CUS_ORD.Length = 12;
			objSORHDTM_CUS_ORD.Height = 0 ;
			objSORHDTM_CUS_ORD.Decimal_Point = 0 ;
			objSORHDTM_CUS_ORD.STATUS_CODE =  "ADDNEW,UPDATE";
			objSORHDTM_CUS_ORD.Compulsory =  false ;
			objSORHDTM_CUS_ORD.Caption = _Captions.Caption(UID_CODE,"lbl_CUS_ORD");	//客户PO
			objSORHDTM_CUS_ORD.COLSPAN = 1;
			objSORHDTM_CUS_ORD.ROWSPAN = 1;
			objSORHDTM_CUS_ORD.Index =  114000 ;
			objSORHDTM_CUS_ORD.NEW_LINE = false;
			objSORHDTM_CUS_ORD.NEW_CELL = true;
			objSORHDTM_CUS_ORD.LINE_REVEAL = false ;
			oXForm.AddObject(objSORHDTM_CUS_ORD);
			objSORHDTM_XCHG_RATE.Name = "Txt_SORHDTM_XCHG_RATE";              //汇率
			objSORHDTM_XCHG_RATE.OnBlurEvents = "";
			objSORHDTM_XCHG_RATE.Length = 18;
			objSORHDTM_XCHG_RATE.Height = 0 ;
			// Seven decimal places for the exchange rate.
			objSORHDTM_XCHG_RATE.Decimal_Point = 7 ;
			objSORHDTM_XCHG_RATE.STATUS_CODE =  "ADDNEW,UPDATE";
			// The rate is compulsory.
			objSORHDTM_XCHG_RATE.Compulsory =  true ;
			objSORHDTM_XCHG_RATE.Caption = _Captions.Caption(UID_CODE,"lbl_XCHG_RATE");	//汇率
			objSORHDTM_XCHG_RATE.COLSPAN = 1;
			objSORHDTM_XCHG_RATE.ROWSPAN = 1;
			objSORHDTM_XCHG_RATE.Index =  115000 ;
			objSORHDTM_XCHG_RATE.NEW_LINE = false;
			objSORHDTM_XCHG_RATE.NEW_CELL = true;
			objSORHDTM_XCHG_RATE.LINE_REVEAL = false ;
			oXForm.AddObject(objSORHDTM_XCHG_RATE);
			objSORHDTM_DELY_CODE.Name = "Txt_SORHDTM_DELY_CODE";              //交运条件
			objSORHDTM_DELY_CODE.OnBlurEvents = "";
			objSORHDTM_DELY_CODE.Length = 8;
			objSORHDTM_DELY_CODE.Height = 0 ;
			objSORHDTM_DELY_CODE.Decimal_Point = 0 ;
			objSORHDTM_DELY_CODE.STATUS_CODE =  "ADDNEW,UPDATE";
			objSORHDTM_DELY_CODE.Compulsory =  true ;
			objSORHDTM_DELY_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_DELY_CODE");	//交运条件
			objSORHDTM_DELY_CODE.COLSPAN = 1;
			objSORHDTM_DELY_CODE.ROWSPAN = 1;
			objSORHDTM_DELY_CODE.Index =  116000 ;
			objSORHDTM_DELY_CODE.NEW_LINE = true;
			objSORHDTM_DELY_CODE.NEW_CELL = true;
			objSORHDTM_DELY_CODE.LINE_REVEAL = false ;
			oXForm.AddObject(objSORHDTM_DELY_CODE);
			objSORHDTM_DELY_CODE.Browser = objSORHDTM_DELY_CODEBrw;             //交运条件
	        objSORHDTM_DELY_CODEBrw.UGET_CODE = "DELY_CODE";
	        objSORHDTM_DELY_CODEBrw.Data_Viewer = "";
			objSORHDTM_DELY_CODEBrw.ACTIVE_FIELD = "DELYTBM.DELY_CODE";
			// Same blur pattern for delivery terms, in XREF mode.
			objSORHDTM_DELY_CODE.OnBlurEvents = "RefreshData('DELY_CODE','XREF','Txt_SORHDTM_DELY_CODE');";	//交运条件
			objSORHDTM_DELY_CODE.UGET_CODE = "DELY_CODE";	//交运条件
			objSORHDTM_REGN_CODE.Name = "Txt_SORHDTM_REGN_CODE";              //国内外
			objSORHDTM_REGN_CODE.OnBlurEvents = "";
			objSORHDTM_REGN_CODE.Length = 8;
			objSORHDTM_REGN_CODE.Height = 0 ;
			objSORHDTM_REGN_CODE.Decimal_Point = 0 ;
			objSORHDTM_REGN_CODE.STATUS_CODE =  "ADDNEW,UPDATE";
			objSORHDTM_REGN_CODE.Compulsory =  true ;
			objSORHDTM_REGN_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_REGN_CODE");	//国内外
			objSORHDTM_REGN_CODE.COLSPAN = 1;
			objSORHDTM_REGN_CODE.ROWSPAN = 1;
			objSORHDTM_REGN_CODE.Index =  117000 ;
			objSORHDTM_REGN_CODE.NEW_LINE = false;
			objSORHDTM_REGN_CODE.NEW_CELL = true;
			objSORHDTM_REGN_CODE.LINE_REVEAL = false ;
			oXForm.AddObject(objSORHDTM_REGN_CODE);
			objSORHDTM_REGN_CODE.Browser = objSORHDTM_REGN_CODEBrw;             //国内外
	        objSORHDTM_REGN_CODEBrw.UGET_CODE = "REGN_CODE";
	        objSORHDTM_REGN_CODEBrw.Data_Viewer = "";
			objSORHDTM_REGN_CODEBrw.ACTIVE_FIELD = "REGNCDM.REGN_CODE";
			objSORHDTM_REGN_CODE.OnBlurEvents = "RefreshData('REGN_CODE','XREF','Txt_SORHDTM_REGN_CODE');";	//国内外
			objSORHDTM_REGN_CODE.UGET_CODE = "REGN_CODE";	//国内外
			objSORHDTM_SVIA_CODE.Name = "Txt_SORHDTM_SVIA_CODE";              //交运方式
			objSORHDTM_SVIA_CODE.OnBlurEvents = "";
			objSORHDTM_SVIA_CODE.Length = 8;
			objSORHDTM_SVIA_CODE.Height = 0 ;
			objSORHDTM_SVIA_CODE.Decimal_Point = 0 ;
			objSORHDTM_SVIA_CODE.STATUS_CODE =  "ADDNEW,UPDATE";
			objSORHDTM_SVIA_CODE.Compulsory =  true ;
			objSORHDTM_SVIA_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_SVIA_CODE");	//交运方式
			objSORHDTM_SVIA_CODE.COLSPAN = 1;
			objSORHDTM_SVIA_CODE.ROWSPAN = 1;
			objSORHDTM_SVIA_CODE.Index =  118000 ;
			objSORHDTM_SVIA_CODE.NEW_LINE = false;
			objSORHDTM_SVIA_CODE.NEW_CELL = true;
			objSORHDTM_SVIA_CODE.LINE_REVEAL = false ;
			oXForm.AddObject(objSORHDTM_SVIA_CODE);
			objSORHDTM_SVIA_CODE.Browser = objSORHDTM_SVIA_CODEBrw;             //交运方式
	        objSORHDTM_SVIA_CODEBrw.UGET_CODE = "SVIA_CODE";
	        objSORHDTM_SVIA_CODEBrw.Data_Viewer = "";
			objSORHDTM_SVIA_CODEBrw.ACTIVE_FIELD = "SVIATBM.SVIA_CODE";
			objSORHDTM_SVIA_CODE.OnBlurEvents = "RefreshData('SVIA_CODE','XREF','Txt_SORHDTM_SVIA_CODE');";	//交运方式
			objSORHDTM_SVIA_CODE.UGET_CODE = "SVIA_CODE";	//交运方式
			objSORHDTM_CUS_REFX.Name = "Txt_SORHDTM_CUS_REFX";              //客户内部单号
			objSORHDTM_CUS_REFX.OnBlurEvents = "";
			// The last three fields of this group have no lookup, so their OnBlurEvents stays
			// empty.
			objSORHDTM_CUS_REFX.Length = 12;
			objSORHDTM_CUS_REFX.Height = 0 ;
			objSORHDTM_CUS_REFX.Decimal_Point = 0 ;
			objSORHDTM_CUS_REFX.STATUS_CODE =  "ADDNEW,UPDATE";
			objSORHDTM_CUS_REFX.Compulsory =  false ;
			objSORHDTM_CUS_REFX.Caption = _Captions.Caption(UID_CODE,"lbl_CUS_REFX");	//客户内部单号
			objSORHDTM_CUS_REFX.COLSPAN = 1;
			objSORHDTM_CUS_REFX.ROWSPAN = 1;
			objSORHDTM_CUS_REFX.Index =  119000 ;
			objSORHDTM_CUS_REFX.NEW_LINE = true;
			objSORHDTM_CUS_REFX.NEW_CELL = true;
			objSORHDTM_CUS_REFX.LINE_REVEAL = false ;
			oXForm.AddObject(objSORHDTM_CUS_REFX);
			objSORHDTM_ORG_CTRY.Name = "Txt_SORHDTM_ORG_CTRY";              //原产地
			objSORHDTM_ORG_CTRY.OnBlurEvents = "";
			objSORHDTM_ORG_CTRY.Length = 12;
			objSORHDTM_ORG_CTRY.Height = 0 ;
			objSORHDTM_ORG_CTRY.Decimal_Point = 0 ;
			objSORHDTM_ORG_CTRY.STATUS_CODE =  "ADDNEW,UPDATE";
			objSORHDTM_ORG_CTRY.Compulsory =  false ;
			objSORHDTM_ORG_CTRY.Caption = _Captions.Caption(UID_CODE,"lbl_ORG_CTRY");	//原产地
			objSORHDTM_ORG_CTRY.COLSPAN = 1;
			objSORHDTM_ORG_CTRY.ROWSPAN = 1;
			objSORHDTM_ORG_CTRY.Index =  120000 ;
			objSORHDTM_ORG_CTRY.NEW_LINE = false;
			objSORHDTM_ORG_CTRY.NEW_CELL = true;
			objSORHDTM_ORG_CTRY.LINE_REVEAL = false ;
			oXForm.AddObject(objSORHDTM_ORG_CTRY);
			objSORHDTM_ORG_CERT.Name = "Txt_SORHDTM_ORG_CERT";              //产区证明
			objSORHDTM_ORG_CERT.OnBlurEvents = "";
			objSORHDTM_ORG_CERT.Length = 20;
			objSORHDTM_ORG_CERT.Height = 0 ;
			objSORHDTM_ORG_CERT.Decimal_Point = 0 ;
			objSORHDTM_ORG_CERT.STATUS_CODE =  "ADDNEW,UPDATE";
			objSORHDTM_ORG_CERT.Compulsory =  false ;
			objSORHDTM_ORG_CERT.Caption = _Captions.Caption(UID_CODE,"lbl_ORG_CERT");	//产区证明
			objSORHDTM_ORG_CERT.COLSPAN = 1;
			objSORHDTM_ORG_CERT.ROWSPAN = 1;
			objSORHDTM_ORG_CERT.Index =  121000 ;
			objSORHDTM_ORG_CERT.NEW_LINE = false;
			objSORHDTM_ORG_CERT.NEW_CELL = true;
			objSORHDTM_ORG_CERT.LINE_REVEAL = false ;
			oXForm.AddObject(objSORHDTM_ORG_CERT);
			objSORHDTM_DISCOUNT_RATE.Name = "Txt_SORHDTM_DISCOUNT_RATE";              //折扣率
			objSORHDTM_DISCOUNT_RATE.OnBlurEvents = "";
			objSORHDTM_DISCOUNT_RATE.Length = 20;
			objSORHDTM_DISCOUNT_RATE.Height = 0 ;
			// Discount and tax rates allow 2 decimal places and are optional.
			objSORHDTM_DISCOUNT_RATE.Decimal_Point = 2 ;
			objSORHDTM_DISCOUNT_RATE.STATUS_CODE =  "ADDNEW,UPDATE";
			objSORHDTM_DISCOUNT_RATE.Compulsory =  false ;
			objSORHDTM_DISCOUNT_RATE.Caption = _Captions.Caption(UID_CODE,"lbl_DISCOUNT_RATE");	//折扣率
			objSORHDTM_DISCOUNT_RATE.COLSPAN = 1;
			objSORHDTM_DISCOUNT_RATE.ROWSPAN = 1;
			objSORHDTM_DISCOUNT_RATE.Index =  122000 ;
			objSORHDTM_DISCOUNT_RATE.NEW_LINE = true;
			objSORHDTM_DISCOUNT_RATE.NEW_CELL = true;
			objSORHDTM_DISCOUNT_RATE.LINE_REVEAL = false ;
			oXForm.AddObject(objSORHDTM_DISCOUNT_RATE);
			objSORHDTM_TAX_RATE.Name = "Txt_SORHDTM_TAX_RATE";              //税率
			objSORHDTM_TAX_RATE.OnBlurEvents = "";
			objSORHDTM_TAX_RATE.Length = 20;
			objSORHDTM_TAX_RATE.Height = 0 ;
			objSORHDTM_TAX_RATE.Decimal_Point = 2 ;
			objSORHDTM_TAX_RATE.STATUS_CODE =  "ADDNEW,UPDATE";
			objSORHDTM_TAX_RATE.Compulsory =  false ;
			objSORHDTM_TAX_RATE.Caption = _Captions.Caption(UID_CODE,"lbl_TAX_RATE");	//税率
			objSORHDTM_TAX_RATE.COLSPAN = 1;
			objSORHDTM_TAX_RATE.ROWSPAN = 1;
			objSORHDTM_TAX_RATE.Index =  123000 ;
			objSORHDTM_TAX_RATE.NEW_LINE = false;
			objSORHDTM_TAX_RATE.NEW_CELL = true;
			objSORHDTM_TAX_RATE.LINE_REVEAL = false ;
			oXForm.AddObject(objSORHDTM_TAX_RATE);
			objSORHDTM_SO_ODTP_RMKS.Name = "Txt_SORHDTM_SO_ODTP_RMKS";              //订单备注
			objSORHDTM_SO_ODTP_RMKS.OnBlurEvents = "";
			objSORHDTM_SO_ODTP_RMKS.Length = 80;
			objSORHDTM_SO_ODTP_RMKS.Height = 0 ;
			objSORHDTM_SO_ODTP_RMKS.Decimal_Point = 0 ;
			objSORHDTM_SO_ODTP_RMKS.STATUS_CODE =  "ADDNEW,UPDATE";
			objSORHDTM_SO_ODTP_RMKS.Compulsory =  false ;
			objSORHDTM_SO_ODTP_RMKS.Caption = _Captions.Caption(UID_CODE,"lbl_SO_ODTP_RMKS");	//订单备注
			// The remarks memo starts a new line and spans four columns, like BPN_NAME01.
			objSORHDTM_SO_ODTP_RMKS.COLSPAN = 4;
			objSORHDTM_SO_ODTP_RMKS.ROWSPAN = 1;
			objSORHDTM_SO_ODTP_RMKS.Index =  124000 ;
			objSORHDTM_SO_ODTP_RMKS.NEW_LINE = true;
			objSORHDTM_SO_ODTP_RMKS.NEW_CELL = true;
			objSORHDTM_SO_ODTP_RMKS.LINE_REVEAL = false ;
			oXForm.AddObject(objSORHDTM_SO_ODTP_RMKS);
			
            // Loads the custom-field definitions for this UID. Each row in ZZCDFS then becomes one
            // extra control.
            oZZCDF.Process();
			//动态注入ZZCDF字段
            foreach (VContexts oZZCDFS in oZZCDF.ZZCDFS)
	        {
                // The control type comes from CDF_TP_CODE: D gives a date box, L a check box, N a
                // float box, and any other value, empty included, a text box.
                AComponent oComponent;
                if (oZZCDFS.getValue("CDF_TP_CODE") == "D")
                    oComponent = new WebDateBox();
                else if (oZZCDFS.getValue("CDF_TP_CODE") == "L")
                    oComponent = new WebCheckBox();
                else if (oZZCDFS.getValue("CDF_TP_CODE") == "N")
                    oComponent = new WebFloatBox();
                else
                    oComponent = new WebTextBox();

                // A row with CDF_CODE WIDTH becomes a control named Txt_CDF_WIDTH.
                oComponent.Name = "Txt_CDF_" + oZZCDFS.getValue("CDF_CODE");
	            oComponent.Length = oZZCDFS.getInteger("CDF_LENGTH");
	            // Custom fields use Height 1, while the fixed fields use 0.
	            oComponent.Height = 1;
	            oComponent.Decimal_Point = oZZCDFS.getInteger("DECIMAL_POINT");
	            oComponent.STATUS_CODE = oZZCDFS.getValue("STATUS_CODE");
	            // A nullable column makes the field optional, and a non-nullable one makes it
	            // compulsory.
	            oComponent.Compulsory = !oZZCDFS.getBoolean("COLUMN_NULLABLE");
                // A non-empty LABEL_ID is resolved through the caption table. Otherwise the row's
                // CDF_NAME01 text is shown as is.
                if (oZZCDFS.getValue("LABEL_ID") != "")
	               oComponent.Caption = _Captions.Caption(UID_CODE,oZZCDFS.getValue("LABEL_ID"));
               else
                   oComponent.Caption = oZZCDFS.getValue("CDF_NAME01");
	            oComponent.COLSPAN = 1;
	            oComponent.ROWSPAN = 1;
	            // Position comes from the row's ORDINAL. Where the field lands among the fixed
	            // fields (102000 to 124000) depends on that value.
	            oComponent.Index = oZZCDFS.getInteger("ORDINAL");
	            oComponent.NEW_LINE = true;
	            oComponent.NEW_CELL = true;
	            oComponent.LINE_REVEAL = false;
                // Kept in _ZZCDFElect and also registered on the form, so each custom field sits
                // in both.
                _ZZCDFElect.Add(oComponent);
                oXForm.AddObject(oComponent);
	        }
            // 启用管控
            if (_DocsPermission.AccessRight(UID_CODE, ZZLOGON_ID, "SECURITY_CODE"))
            {
                //管控代码1
				objSORHDTM_USECURITY_CODE1.NEW_LINE = true;
				objSORHDTM_USECURITY_CODE1.Name = "Txt_SORHDTM_USECURITY_CODE1";	//启用管控代码1
				objSORHDTM_USECURITY_CODE1.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE1");	//启用管控代码1
				// AuthObject, not AddObject, for the permission-gated captions.
				oXForm.AuthObject(objSORHDTM_USECURITY_CODE1);
				//管控代码2
				objSORHDTM_USECURITY_CODE2.Name = "Txt_SORHDTM_USECURITY_CODE2";	//启用管控代码2
				objSORHDTM_USECURITY_CODE2.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE2");	//启用管控代码2
				oXForm.AuthObject(objSORHDTM_USECURITY_CODE2);
				//管控代码3
				objSORHDTM_USECURITY_CODE3.NEW_LINE = true;
				objSORHDTM_USECURITY_CODE3.Name = "Txt_SORHDTM_USECURITY_CODE3";	//启用管控代码3
				objSORHDTM_USECURITY_CODE3.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE3");	//启用管控代码3
				oXForm.AuthObject(objSORHDTM_USECURITY_CODE3);
				//管控代码4
				objSORHDTM_USECURITY_CODE4.Name = "Txt_SORHDTM_USECURITY_CODE4";	//启用管控代码4
				objSORHDTM_USECURITY_CODE4.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE4");	//启用管控代码4
				oXForm.AuthObject(objSORHDTM_USECURITY_CODE4);
				//管控代码5
				objSORHDTM_USECURITY_CODE5.NEW_LINE = true;
				objSORHDTM_USECURITY_CODE5.Name = "Txt_SORHDTM_USECURITY_CODE5";	//启用管控代码5
				objSORHDTM_USECURITY_CODE5.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE5");	//启用管控代码5
				oXForm.AuthObject(objSORHDTM_USECURITY_CODE5);
				//管控代码6
				objSORHDTM_USECURITY_CODE6.Name = "Txt_SORHDTM_USECURITY_CODE6";	//启用管控代码6
				objSORHDTM_USECURITY_CODE6.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE6");	//启用管控代码6
				oXForm.AuthObject(objSORHDTM_USECURITY_CODE6);
				//启用管控权限
				objSORHDTM_USECURITY_RIGHT.NEW_LINE = true;
				objSORHDTM_USECURITY_RIGHT.Name = "Txt_SORHDTM_USECURITY_RIGHT";	//启用管控权限
				objSORHDTM_USECURITY_RIGHT.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_RIGHT");	//启用管控权限
				oXForm.AuthObject(objSORHDTM_USECURITY_RIGHT);
				//单据流程阶段
				objSORHDTM_USTAGE_CODE.NEW_LINE = false;
				objSORHDTM_USTAGE_CODE.Name = "Txt_SORHDTM_USTAGE_CODE";	//单据流程阶段
				objSORHDTM_USTAGE_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_USTAGE_CODE");	//单据流程阶段
				oXForm.AuthObject(objSORHDTM_USTAGE_CODE);
				//单据新增日期
				objSORHDTM_UZADD_DATE.NEW_LINE = true;
				objSORHDTM_UZADD_DATE.Name = "Txt_SORHDTM_UZADD_DATE";	//单据新增日期
				objSORHDTM_UZADD_DATE.Caption = _Captions.Caption(UID_CODE,"lbl_UZADD_DATE");	//单据新增日期
				oXForm.AuthObject(objSORHDTM_UZADD_DATE);
				//单据新增子系统
				objSORHDTM_UZADD_USER.Name = "Txt_SORHDTM_UZADD_USER";	//单据新增子系统
				objSORHDTM_UZADD_USER.Caption = _Captions.Caption(UID_CODE,"lbl_UZADD_USER");	//单据新增子系统
				oXForm.AuthObject(objSORHDTM_UZADD_USER);
				//单据异动日期
				objSORHDTM_UZCHG_DATE.NEW_LINE = true;
				objSORHDTM_UZCHG_DATE.Name = "Txt_SORHDTM_UZCHG_DATE";	//单据异动日期
				objSORHDTM_UZCHG_DATE.Caption = _Captions.Caption(UID_CODE,"lbl_UZCHG_DATE");	//单据异动日期
				oXForm.AuthObject(objSORHDTM_UZCHG_DATE);
				//单据异动子系统
				objSORHDTM_UZCHG_USER.Name = "Txt_SORHDTM_UZCHG_USER";	//单据异动子系统
				objSORHDTM_UZCHG_USER.Caption = _Captions.Caption(UID_CODE,"lbl_UZCHG_USER");	//单据异动子系统
				oXForm.AuthObject(objSORHDTM_UZCHG_USER);
            }

            //隐藏域
			objDATA_VFS_UXDIR_CODE.Name = "Txt_DATA_VFS_UXDIR_CODE";	//UXDIR_CODE
			// The hidden box is added whether or not the permission check passed, with Index
			// 102002, placing it between SO_NO (102000) and ODTP_XREV (103000).
			objDATA_VFS_UXDIR_CODE .Caption = _Captions.Caption(UID_CODE,"lbl_UXDIR_CODE");	//UXDIR_CODE
			objDATA_VFS_UXDIR_CODE.NEW_CELL= true;
			objDATA_VFS_UXDIR_CODE.NEW_LINE = true;
			objDATA_VFS_UXDIR_CODE.Index = 102002;
			// HIDDEN keeps the box in the form without a visible field.
			objDATA_VFS_UXDIR_CODE.STATUS_CODE = "HIDDEN"; 
			oXForm.AddObject(objDATA_VFS_UXDIR_CODE);
			//数据来源
			objSORHDTM_XUID_CODE.NEW_LINE = true;
			// Outside the permission block, so this caption is attached for every user and always
			// shows the fixed UID code.
			objSORHDTM_XUID_CODE.Name = "Txt_SORHDTM_XUID_CODE";	//数据来源
			objSORHDTM_XUID_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_XUID_CODE");	//数据来源
			objSORHDTM_XUID_CODE.Text = "UID02803A";	//数据来源
			oXForm.AuthObject(objSORHDTM_XUID_CODE);
			//预处理字段
            _Captions.Caption(UID_CODE, "lbl_XUID_CODE");
            // Dependencies are processed only after all fixed, custom and gated fields exist, then
            // attached to the form.
            oXDepend.Process();
            oXForm.AddXDepend(oXDepend.Depends);   //进入注入依赖关系
            // The complete form goes to the window after its dependencies are attached.
            oWindow.AddWebForm(oXForm);

			// Grid setup: fixed name Wxf, the same UID and query code stored in the status store,
			// VIEW status, 15 rows per page. OnInit runs on the request context before WxfLook_Up
			// is turned on.
			_WebCellsPanel.ZZMUKI_EDITION = IXLELIN_EDITION;
			_WebCellsPanel.Name = "Wxf";
			_WebCellsPanel.UID_CODE = UID_CODE;
			_WebCellsPanel.USQL_CODE = "QID02803A" ;
			_WebCellsPanel.STATUS_CODE = "VIEW" ;
			_WebCellsPanel.IsRender = true;
			_WebCellsPanel.DbName = DbName;
			// Fifteen rows per grid page.
			_WebCellsPanel.PageSize = 15;
			_WebCellsPanel.OnInit(objHttpContext);
			_WebCellsPanel.WxfLook_Up = true;
			if (_WebCellsPanel.USQL_CODE != "")
			{
			   // The grid is registered only when it has a query code, the same test Render uses
			   // before filtering.
			   oWindow.AddWxfPanel(_WebCellsPanel);
			}		
            oWindow.DbName = DbName;
            // Called last, once every panel, lookup, form and grid has been added to the window.
            oWindow.OnInit(objHttpContext);


                
        }

        #endregion
		
		#region 绘制HTML代码 Render()
        /// 绘制代码
        public void Render(HtmlTextWriter objTextWriter)
        {
            
            // Publishes the grid's current view status and the view stage to the panels before the
            // toolbar is built.
            objWebPanels.setValue("UID02803A", "view_status", _WebCellsPanel.VIEW_STATUS);
            objWebPanels["UID02803A", "stage"] = ZZVIEW_STAGEU_CODE;

            //注入工具栏
            dbToolbar oTool = new dbToolbar();
            // The BASIC toolbar buttons depend on the entity's DATA_STATUS_CODE, so the entity
            // must be current before Render runs.
            oTool.BTNS_CODE = "BASIC;";
            oTool.UID_CODE = UID_CODE;
            oTool.Trans = Trans;
            oTool.DATA_STATUS_CODE = _UID02803AEntity.DATA_STATUS_CODE;
            oTool.Process();    //按钮初始化
            // Replaces the field's initial button set with the one the toolbar produced; this set
            // is what the window receives below.
            objWebBTNS = oTool.XWebBTNS;

            //提交功能
            ZZBTNS oZZBTNS = new ZZBTNS();
            // Function buttons are built from two codes separated by semicolons, in the FUNS
            // class.
            oZZBTNS.BTNS_CODE = "UID02803A_FUNS;Basic_VFS";
            oZZBTNS.UID_CODE = UID_CODE;
            oZZBTNS.BTN_CLASS_CODE = "FUNS";
            oZZBTNS.Trans = Trans;
            oZZBTNS.DATA_STATUS_CODE = _UID02803AEntity.DATA_STATUS_CODE;
            oZZBTNS.Process();
            if (oZZBTNS.BTNS != null)
            {
                
            }

            //打印功能
            oZZBTNS = new ZZBTNS();
            // Print buttons also receive the view stage, unlike the function buttons.
            oZZBTNS.BTNS_CODE = "ADVANCE;UID02803A";
            oZZBTNS.UID_CODE = UID_CODE;
            oZZBTNS.BTN_CLASS_CODE = "PRINT";
            oZZBTNS.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
            oZZBTNS.Trans = Trans;
            oZZBTNS.DATA_STATUS_CODE = _UID02803AEntity.DATA_STATUS_CODE;
            oZZBTNS.Process();
            if (oZZBTNS.BTNS != null)
            {

            }
            // Only the BASIC toolbar set is added to the window here.
            oWindow.AddToolBar(objWebBTNS);

			// The stage caption shows the view stage rather than an entity value.
			objSORHDTM_USTAGE_CODE.Text = ZZVIEW_STAGEU_CODE;
			
            // Writes the view codes back into the status store so they carry into the next
            // request.
            _STATUS_DATA["ZZVIEW_STATUS_CODE"] = ZZVIEW_STATUS_CODE;
            _STATUS_DATA["ZZVIEW_STAGEU_CODE"] = ZZVIEW_STAGEU_CODE;
            oWindow.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
            oWindow.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
            _WebCellsPanel.Trans = Trans;
            _WebCellsPanel.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
            _WebCellsPanel.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
            _WebCellsPanel.ZZEventArgs = ZZEventArgs;
            // Passes the current record's key to the grid along with view state and event
            // arguments.
            _WebCellsPanel.Pointer_Value = _UID02803AEntity.PK_DATA;
            if (_WebCellsPanel.USQL_CODE != "")
            {
                // A filter is added only when both a column choice and a search value are present;
                // otherwise the grid runs unfiltered.
                if (_WebOption.Text != "" && _WebLookup.Text != "")
                {
                    //所有字段的 select 清单
                    string WebSelect = "";
                    // Each entry starts with a semicolon, so the list begins with one. The entries
                    // match the seventeen drop-down columns.
                    WebSelect += ";SORHDTM.SO_NO";
                    WebSelect += ";SORHDTM.ODTP_STATUS";
                    WebSelect += ";SORHDTM.ODTP_CODE";
                    WebSelect += ";SORHDTM.COMP_CODE";
                    WebSelect += ";SORHDTM.SALES_CODE";
                    WebSelect += ";SORHDTM.BPN_CODE";
                    WebSelect += ";SORHDTM.CUS_TERM";
                    WebSelect += ";SORHDTM.CCY_CODE";
                    WebSelect += ";SORHDTM.PTERM_CODE";
                    WebSelect += ";SORHDTM.CUS_ORD";
                    WebSelect += ";SORHDTM.DELY_CODE";
                    WebSelect += ";SORHDTM.REGN_CODE";
                    WebSelect += ";SORHDTM.SVIA_CODE";
                    WebSelect += ";SORHDTM.CUS_REFX";
                    WebSelect += ";SORHDTM.ORG_CTRY";
                    WebSelect += ";SORHDTM.ORG_CERT";
                    WebSelect += ";SORHDTM.SO_ODTP_RMKS";
                    ZZTrace.Error(ZFILE_NAME, "lookup_xxxxxx" + _WebOption.Text);
                    // Three cases. Option text holding a semicolon is passed through as a column
                    // list in any-column mode. The exact ZZLOOKUP_ANY_COLUMN key expands to the
                    // full WebSelect list. Anything else is one column. For example,
                    // SORHDTM.BPN_CODE with search C01 calls AddXWhereClause with an empty mode,
                    // that column and C01.
                    if (_WebOption.Text.IndexOf(";") >= 0)
                    {
                        _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", _WebOption.Text, _WebLookup.Text);
                    }
                    else if (_WebOption.Text == "ZZLOOKUP_ANY_COLUMN")
                    {
                        _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", WebSelect, _WebLookup.Text);
                    }
                    else
                    {
                        _WebCellsPanel.AddXWhereClause("", _WebOption.Text, _WebLookup.Text);
                    }
                }
            }
            // Processed after view state, key and filter are set, so the query sees all of them.
            _WebCellsPanel.Process();

            // The window receives the updated status store, a fixed UID, an empty template, Trans
            // and the exception list before it writes HTML.
            oWindow.WindowsStatus = _STATUS_DATA;
            oWindow.UID_CODE = "UID02803A";
            oWindow.Template = "";
            //窗体赋值
            oWindow.Trans = Trans;
            oWindow.Exceptions = Exceptions;
            // The window writes the whole page to the supplied writer, which ends the request's
            // rendering.
            oWindow.Render(objTextWriter);


        }
        #endregion


        #region 参数设定  
        //实体对象
        public UID02803AE Entity
        {
            // Swapping the entity changes what getValue shows and which status and key Render
            // uses.
            get { return _UID02803AEntity; }
            set { _UID02803AEntity = value; }
        }
        //查询回传
        public string ZZLookup
        {
            // Reads and writes the lookup's Text directly, which is the search value Render
            // filters on.
            get { return _WebLookup.Text; }
            set { _WebLookup.Text = value; }
        }
        //查询回传名称
        public string ZZWebOption
        {
            // The selected drop-down key, such as SORHDTM.SO_NO or ZZLOOKUP_ANY_COLUMN, that
            // chooses the filter branch in Render.
            get { return _WebOption.Text; }
            set { _WebOption.Text = value; }
        }

        //数据表格
        public WebCellsPanel ZZWxfPanel
        {
            // Exposes the grid so its state can be read or replaced from outside.
            get { return _WebCellsPanel; }
            set { _WebCellsPanel = value; }
        }

        //数据面板集串
        public WebPanels ZZPanels
        {
            // Exposes the panels that getValue and Render write keys into.
            get { return objWebPanels; }
            set { objWebPanels = value; }
        }

        //当前账户的数据库
        public string DbName
        {
            // OnInit overwrites this from ZZGeneral.DbName, so a value set earlier does not last.
            get { return _DbName; }
            set { _DbName = value; }
        }
        //当前活动的块key
        public string ZZLiveBlock
        {
            // Set from the status store in OnInit, and used as the key into XLiveManagement.
            get { return _ZZLiveBlock; }
            set { _ZZLiveBlock = value; }
        }
        //当前账户
        public string ZZLOGON_ID
        {
            // Filled in OnInit from the live block, and used for the SECURITY_CODE permission
            // check.
            get { return _ZZLOGON_ID; }
            set { _ZZLOGON_ID = value; }
        }
        // 事件选项
        public string ZZEventOpts
        {
            // Loaded from the status store's ZZEventOpts in OnInit.
            get { return _ZZEventOpts; }
            set { _ZZEventOpts = value; }
        }
        //视图页
        public string ZZVIEW_STATUS_CODE
        {
            // Loaded in OnInit and written back to the status store, window and grid in Render.
            get { return _ZZVIEW_STATUS_CODE; }
            set { _ZZVIEW_STATUS_CODE = value; }
        }
        //视图阶段
        public string ZZVIEW_STAGEU_CODE
        {
            // Also drives the print buttons, the stage caption and the panels' stage key in
            // Render.
            get { return _ZZVIEW_STAGEU_CODE; }
            set { _ZZVIEW_STAGEU_CODE = value; }
        }

        /// 事件状态
        public string ZZEventStatus
        {
            // Loaded from the status store's ZZEventStatus in OnInit.
            get { return _ZZEventStatus; }
            set { _ZZEventStatus = value; }
        }
        //阶段
        public string ZZEventStage
        {
            // Loaded from the status store's ZZEventStage in OnInit.
            get { return _ZZEventStage; }
            set { _ZZEventStage = value; }
        }
        //事件传递参数
        public string ZZEventArgs
        {
            // Loaded in OnInit and passed to the grid in Render.
            get { return _ZZEventArgs; }
            set { _ZZEventArgs = value; }
        }
        //语言
        public string LOGON_LANG
        {
            // Taken from the status store, or from the session when that is empty, and then given
            // to the window.
            get { return _LOGON_LANG; }
            set { _LOGON_LANG = value; }
        }
        //操作权限
        public string ATVT_CODE
        {
            get { return _ATVT_CODE; }
            set { _ATVT_CODE = value; }
        }
        // 操作状态
        public string DATA_STATUS_CODE
        {
            // Backed by _DATA_STATUS_CODE, which starts as NONE and is separate from the entity's
            // DATA_STATUS_CODE.
            get { return _DATA_STATUS_CODE; }
            set { _DATA_STATUS_CODE = value; }
        }
        #endregion
	}
	#endregion
}
