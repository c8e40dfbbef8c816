/*
 * Validates, fills defaults for, searches, pages through, inserts, updates and deletes sales-order
 * header rows in SORHDTM, copying values between the screen entity UID02803AE and SORHDTMEntity.
 * Callers set Trans, ZZLiveBlock and ZZLOGON_ID on the BLogic base and then call Initialize, which
 * hands them to the helper objects that the other methods rely on. AddNew and Update run Verify
 * first and stop as soon as the entity carries any exception. Search, Retrieves, AddNew, Update
 * and Delete each begin with a document-right check through ZZDocsPermission. Master-table lookups
 * reuse the scratch fields objRetrieveEntity, objCondition and objEntityContainer and share one
 * ZZDataPermission, whose TABLE_NAME is reassigned before most queries. Problems are mostly
 * reported as LogisticException entries added to the entity, except for the existing-order check
 * in Verify, which throws.
 */
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Entity;
using Ixlelin.Framework.Business;
using Ixlelin.Framework;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel
{
    /// <summary>
    /// Instances keep state between calls in the scratch query fields and in
    /// _DataPermission.TABLE_NAME, so a lookup made by one method changes what a later method finds
    /// in those fields.
    /// </summary>
    public class UID02803AM : BLogic
    {
        /// <summary>
        /// Tag passed as the first argument of every ZZTrace.Debug call in this class, so trace
        /// lines from these methods can be picked out.
        /// </summary>
        private const string ZFILE_NAME = "UID02803AM";
        private const string IXLELIN_EDITION = "MIN";

        /// <summary>
        /// Scratch query object for the single-row master lookups; Retrieves and Verify's
        /// existing-order check declare locals with the same name that hide this field inside their
        /// scopes.
        /// </summary>
        private CriteriaRetrieve objRetrieveEntity;
        /// <summary>
        /// Result list of the most recent lookup; only its first element is ever read, and each
        /// lookup replaces it.
        /// </summary>
        private List<EntityObject> objEntityContainer;
        /// <summary>
        /// Current filter; it is reassigned from each new CriteriaRetrieve's NewCondition, so
        /// conditions added afterwards belong to that retrieve only.
        /// </summary>
        private Condition objCondition;
        /// <summary>
        /// Provides per-field defaults by field name for Default; its UID_CODE is set in the
        /// constructor and its Trans and logon in Initialize.
        /// </summary>
        private ZZDefault objDefault = new ZZDefault();

        /// <summary>
        /// Adds row-level permission filters to conditions; which table's rules it applies follows
        /// TABLE_NAME, which the lookups overwrite as they run.
        /// </summary>
        private ZZDataPermission _DataPermission = new ZZDataPermission();
        /// <summary>
        /// Answers per-action document rights (ACCESS, ADDNEW, UPDATE, DELETE) for code UID02803A.
        /// </summary>
        private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
        /// <summary>
        /// Reads user or system settings; Retrieves uses it for the ZZOrderByAsc sort flag.
        /// </summary>
        private ZZSetting _Setting = new ZZSetting();

        /// <summary>
        /// Formats the audit dates ZADD_DATE and ZCHG_DATE into the string fields of the screen
        /// entity.
        /// </summary>
        private XConvert _Convert = new XConvert();

        /// <summary>
        /// Ties objDefault to code UID02803A, the same code used by the document-right checks and
        /// the Search statement.
        /// </summary>
        public UID02803AM()
        {
            // Set here rather than in Initialize because it does not depend on the transaction or
            // the logon.
            objDefault.UID_CODE = "UID02803A";
        }

        /// <summary>
        /// Must run after Trans, ZZLiveBlock and ZZLOGON_ID are set on the base and before any
        /// other method, because the helpers were built at field initialisation without them and
        /// every query goes through Trans.
        /// </summary>
        public void Initialize()
        {
            // objDefault receives the transaction, live block and logon so that getDefault can run
            // with the caller's context.
            objDefault.ZZLiveBlock = ZZLiveBlock;
	        objDefault.Trans = Trans;
	        objDefault.ZZLOGON_ID = ZZLOGON_ID;

            _Convert.ZZLiveBlock = ZZLiveBlock;
	        _Convert.Trans = Trans;

            _DataPermission.ZZLiveBlock = ZZLiveBlock;
	        _DataPermission.Trans = Trans;
	        // The header table SORHDTM is the starting TABLE_NAME; later lookups switch it to
	        // master tables, and AddNew, Update and Delete work with SORHDTM afterwards.
	        _DataPermission.TABLE_NAME = "SORHDTM";
	        _DataPermission.ZZLOGON_ID = ZZLOGON_ID;
	        // Computes the data access rights once for SORHDTM; AddNew calls DataAccessRight again
	        // before reading ACCESS_AUTH for a new row.
	        _DataPermission.DataAccessRight();

            _DocsPermission.ZZLiveBlock = ZZLiveBlock;
	        _DocsPermission.Trans = Trans;

            // _Setting receives only the logon and transaction, not ZZLiveBlock.
            _Setting.ZZLOGON_ID = ZZLOGON_ID;
	        _Setting.Trans = Trans;
        }

        /// <summary>
        /// STEP#00：檢查必填欄位
        /// STEP#01：檢查代碼存在
        /// STEP#02：檢查資料已存在
        /// </summary>
        /// <param name="_Entity"></param>
        /// <returns></returns>
        public UID02803AE Verify(UID02803AE _Entity)
        {
            // ====================================================================================
            // STEP#00：檢查必填欄位

            _Entity.SO_NO = _Entity.SO_NO.Trim();

            // STEP#00 adds one DataMiss entry for each required field that is null or empty and
            // keeps going, so the caller sees every missing field at once. SO_NO was trimmed just
            // above with a direct Trim call, so it must not be null when Verify is entered.
            if (Util.IsNullOrEmpty(_Entity.ODTP_CODE))
            {
                _Entity.Exceptions.Add(new LogisticException("ODTP_CODE", "DataMiss", ""));
            }
            if (Util.IsNullOrEmpty(_Entity.COMP_CODE))
            {
                _Entity.Exceptions.Add(new LogisticException("COMP_CODE", "DataMiss", ""));
            }
            if (Util.IsNullOrEmpty(_Entity.SALES_CODE))
            {
                _Entity.Exceptions.Add(new LogisticException("SALES_CODE", "DataMiss", ""));
            }
            if (Util.IsNullOrEmpty(_Entity.BPN_CODE))
            {
                _Entity.Exceptions.Add(new LogisticException("BPN_CODE", "DataMiss", ""));
            }
            if (Util.IsNullOrEmpty(_Entity.CUS_TERM))
            {
                _Entity.Exceptions.Add(new LogisticException("CUS_TERM", "DataMiss", ""));
            }
            // SO_REQ_DATE and XCHG_RATE are checked for presence only; STEP#01 has no master
            // lookup for them.
            if (Util.IsNullOrEmpty(_Entity.SO_REQ_DATE))
            {
                _Entity.Exceptions.Add(new LogisticException("SO_REQ_DATE", "DataMiss", ""));
            }
            if (Util.IsNullOrEmpty(_Entity.CCY_CODE))
            {
                _Entity.Exceptions.Add(new LogisticException("CCY_CODE", "DataMiss", ""));
            }
            if (Util.IsNullOrEmpty(_Entity.PTERM_CODE))
            {
                _Entity.Exceptions.Add(new LogisticException("PTERM_CODE", "DataMiss", ""));
            }
            if (Util.IsNullOrEmpty(_Entity.XCHG_RATE))
            {
                _Entity.Exceptions.Add(new LogisticException("XCHG_RATE", "DataMiss", ""));
            }
            if (Util.IsNullOrEmpty(_Entity.DELY_CODE))
            {
                _Entity.Exceptions.Add(new LogisticException("DELY_CODE", "DataMiss", ""));
            }
            if (Util.IsNullOrEmpty(_Entity.REGN_CODE))
            {
                _Entity.Exceptions.Add(new LogisticException("REGN_CODE", "DataMiss", ""));
            }
            if (Util.IsNullOrEmpty(_Entity.SVIA_CODE))
            {
                _Entity.Exceptions.Add(new LogisticException("SVIA_CODE", "DataMiss", ""));
            }
            // ====================================================================================

            // ====================================================================================
            // STEP#01：檢查代碼存在(Code Exist)
            if (!Util.IsNullOrEmpty(_Entity.ODTP_CODE))
            {
                // STEP#01 repeats one pattern for each code: fetch at most one master row whose
                // key equals the entered code, narrowed by that table's data-permission filter. No
                // row, or a row that is not Verified, adds DataNotFd carrying the entered value. A
                // verified row writes the stored code back onto the entity. Fields found empty in
                // STEP#00 are skipped here, so each field is reported only once.
                objRetrieveEntity = new CriteriaRetrieve(typeof(ZUODTPTMEntity));
                // Only existence and the first row matter, so the fetch is capped at one row.
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ODTP_CODE", _Entity.ODTP_CODE);
                // TABLE_NAME is switched before AccessCondition so that the order-type table's
                // permission rules are applied. The new value stays on the shared object after
                // this block.
                _DataPermission.TABLE_NAME = "ZUODTPTM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                // An empty result means the code is unknown or is filtered out by the permission
                // condition; both cases give the same DataNotFd.
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("ODTP_CODE", "DataNotFd", _Entity.ODTP_CODE));
                }
                else
                {
                    ZUODTPTMEntity objEntity = (ZUODTPTMEntity)objEntityContainer[0];
                    // A returned row is still checked for Verified, and an unverified row is
                    // treated the same as a missing one.
                    if (objEntity.Verified)
                    {
                        // The entity now carries the code exactly as stored in the master row
                        // rather than as typed.
                        _Entity.ODTP_CODE = objEntity.ODTP_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("ODTP_CODE", "DataNotFd", _Entity.ODTP_CODE));
                    }
                }
            }

            // Company code is checked against ZNCOMPTM with that table's permission filter.
            if (!Util.IsNullOrEmpty(_Entity.COMP_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(ZNCOMPTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("COMP_CODE", _Entity.COMP_CODE);
                _DataPermission.TABLE_NAME = "ZNCOMPTM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("COMP_CODE", "DataNotFd", _Entity.COMP_CODE));
                }
                else
                {
                    ZNCOMPTMEntity objEntity = (ZNCOMPTMEntity)objEntityContainer[0];
                    if (objEntity.Verified)
                    {
                        _Entity.COMP_CODE = objEntity.COMP_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("COMP_CODE", "DataNotFd", _Entity.COMP_CODE));
                    }
                }
            }
            
            // Salesperson code is checked against SALESTM.
            if (!Util.IsNullOrEmpty(_Entity.SALES_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(SALESTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("SALES_CODE", _Entity.SALES_CODE);
                _DataPermission.TABLE_NAME = "SALESTM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("SALES_CODE", "DataNotFd", _Entity.SALES_CODE));
                }
                else
                {
                    SALESTMEntity objEntity = (SALESTMEntity)objEntityContainer[0];
                    if (objEntity.Verified)
                    {
                        _Entity.SALES_CODE = objEntity.SALES_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("SALES_CODE", "DataNotFd", _Entity.SALES_CODE));
                    }
                }
            }
            
            // Business-partner code is checked against BPNRTBM. Default, Retrieves, AddNew and
            // Update use the same table to fill BPN_NAME01, but without raising errors.
            if (!Util.IsNullOrEmpty(_Entity.BPN_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(BPNRTBMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("BPN_CODE", _Entity.BPN_CODE);
                _DataPermission.TABLE_NAME = "BPNRTBM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("BPN_CODE", "DataNotFd", _Entity.BPN_CODE));
                }
                else
                {
                    BPNRTBMEntity objEntity = (BPNRTBMEntity)objEntityContainer[0];
                    if (objEntity.Verified)
                    {
                        _Entity.BPN_CODE = objEntity.BPN_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("BPN_CODE", "DataNotFd", _Entity.BPN_CODE));
                    }
                }
            }
            
            if (!Util.IsNullOrEmpty(_Entity.CUS_TERM))
            {
                // CUS_TERM is matched against column PMT_CODE of PMTCDTM, the one check where the
                // entity field and the master column have different names.
                objRetrieveEntity = new CriteriaRetrieve(typeof(PMTCDTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("PMT_CODE", _Entity.CUS_TERM);
                _DataPermission.TABLE_NAME = "PMTCDTM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("CUS_TERM", "DataNotFd", _Entity.CUS_TERM));
                }
                else
                {
                    PMTCDTMEntity objEntity = (PMTCDTMEntity)objEntityContainer[0];
                    if (objEntity.Verified)
                    {
                        // The stored PMT_CODE is copied into CUS_TERM, keeping the entity field
                        // name while using the master value.
                        _Entity.CUS_TERM = objEntity.PMT_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("CUS_TERM", "DataNotFd", _Entity.CUS_TERM));
                    }
                }
            }
            
            // Currency code is checked against CCYRTBM. The exchange rate in that row is used only
            // by Default, not here.
            if (!Util.IsNullOrEmpty(_Entity.CCY_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(CCYRTBMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("CCY_CODE", _Entity.CCY_CODE);
                _DataPermission.TABLE_NAME = "CCYRTBM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("CCY_CODE", "DataNotFd", _Entity.CCY_CODE));
                }
                else
                {
                    CCYRTBMEntity objEntity = (CCYRTBMEntity)objEntityContainer[0];
                    if (objEntity.Verified)
                    {
                        _Entity.CCY_CODE = objEntity.CCY_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("CCY_CODE", "DataNotFd", _Entity.CCY_CODE));
                    }
                }
            }
            
            // Payment-term code is checked against PTERMTM.
            if (!Util.IsNullOrEmpty(_Entity.PTERM_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(PTERMTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("PTERM_CODE", _Entity.PTERM_CODE);
                _DataPermission.TABLE_NAME = "PTERMTM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("PTERM_CODE", "DataNotFd", _Entity.PTERM_CODE));
                }
                else
                {
                    PTERMTMEntity objEntity = (PTERMTMEntity)objEntityContainer[0];
                    if (objEntity.Verified)
                    {
                        _Entity.PTERM_CODE = objEntity.PTERM_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("PTERM_CODE", "DataNotFd", _Entity.PTERM_CODE));
                    }
                }
            }
            
            // Delivery code is checked against DELYTBM.
            if (!Util.IsNullOrEmpty(_Entity.DELY_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(DELYTBMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("DELY_CODE", _Entity.DELY_CODE);
                _DataPermission.TABLE_NAME = "DELYTBM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("DELY_CODE", "DataNotFd", _Entity.DELY_CODE));
                }
                else
                {
                    DELYTBMEntity objEntity = (DELYTBMEntity)objEntityContainer[0];
                    if (objEntity.Verified)
                    {
                        _Entity.DELY_CODE = objEntity.DELY_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("DELY_CODE", "DataNotFd", _Entity.DELY_CODE));
                    }
                }
            }
            
            // Region code is checked against REGNCDM.
            if (!Util.IsNullOrEmpty(_Entity.REGN_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(REGNCDMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("REGN_CODE", _Entity.REGN_CODE);
                _DataPermission.TABLE_NAME = "REGNCDM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("REGN_CODE", "DataNotFd", _Entity.REGN_CODE));
                }
                else
                {
                    REGNCDMEntity objEntity = (REGNCDMEntity)objEntityContainer[0];
                    if (objEntity.Verified)
                    {
                        _Entity.REGN_CODE = objEntity.REGN_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("REGN_CODE", "DataNotFd", _Entity.REGN_CODE));
                    }
                }
            }

            // Ship-via code is checked against SVIATBM; it is the last lookup, so TABLE_NAME is
            // left at SVIATBM when Verify returns.
            if (!Util.IsNullOrEmpty(_Entity.SVIA_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(SVIATBMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("SVIA_CODE", _Entity.SVIA_CODE);
                _DataPermission.TABLE_NAME = "SVIATBM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("SVIA_CODE", "DataNotFd", _Entity.SVIA_CODE));
                }
                else
                {
                    SVIATBMEntity objEntity = (SVIATBMEntity)objEntityContainer[0];
                    if (objEntity.Verified)
                    {
                        _Entity.SVIA_CODE = objEntity.SVIA_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("SVIA_CODE", "DataNotFd", _Entity.SVIA_CODE));
                    }
                }
            }
            // ====================================================================================

            // ====================================================================================
            // STEP#02：檢查資料已存在(Data Existing) ATVT_CODE<>'ADDNEW'
            if (_Entity.ATVT_CODE != "ADDNEW")
            {
                // STEP#02 runs for every activity other than ADDNEW. The order must already exist:
                // no row throws DataNotFd, and a row with ODTP_STATUS "A" throws Posted. These
                // throw instead of collecting, so the caller of Verify gets an exception in place
                // of a returned entity. This retrieve sets no Top and no data-permission
                // condition.
                CriteriaRetrieve objRetrieveEntity = new CriteriaRetrieve(typeof(SORHDTMEntity));
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("SO_NO", _Entity.SO_NO);

                // RetrieveEntity yields one EntityObject, or null when nothing matches, which is
                // tested just below.
                EntityObject objEntity = Trans.RetrieveEntity(objRetrieveEntity);
                if (objEntity != null)
                {
                    SORHDTMEntity objEntityx = (SORHDTMEntity)objEntity;
                    // Example: a stored order with ODTP_STATUS "A" can no longer pass Verify for
                    // UPDATE. AddNew stores "Draft", so a freshly added order passes this check.
                    if (objEntityx.ODTP_STATUS == "A")
                    {
                        throw new LogisticException("SO_NO", "Posted", _Entity.SO_NO);
                    }
                }
                else
                {
                    throw new LogisticException("SO_NO", "DataNotFd", _Entity.SO_NO);
                }
            }
            // ====================================================================================

            return _Entity;
        }

        /// <summary>
        /// Verifies each entity in order through the single-item overload. The returned list holds
        /// the same entity instances, mutated in place. A throw from STEP#02 on any item ends the
        /// loop and no list is returned.
        /// </summary>
        public List<UID02803AE> Verify(List<UID02803AE> _Entitys)
        {

            // A new list is built, although every element is the instance that was passed in.
            List<UID02803AE> objList = new List<UID02803AE>();

            foreach (UID02803AE _Entity in _Entitys)
            {
                objList.Add(Verify(_Entity));
            }

            return objList;
        }

        /// <summary>
        /// Default
        /// </summary>
        /// <param name="_Entity"></param>
        /// <returns></returns>
        public UID02803AE Default(UID02803AE _Entity)
        {
            // Each field is replaced by objDefault.getDefault, called with the field name and the
            // entity's current value. Fields not listed here, such as ATVT_CODE and the audit
            // fields, are untouched.
            _Entity.SO_NO = objDefault.getDefault("SO_NO", _Entity.SO_NO);
            _Entity.ODTP_XREV = objDefault.getDefault("ODTP_XREV", _Entity.ODTP_XREV);
            _Entity.ODTP_STATUS = objDefault.getDefault("ODTP_STATUS", _Entity.ODTP_STATUS);
            _Entity.ODTP_CODE = objDefault.getDefault("ODTP_CODE", _Entity.ODTP_CODE);
            _Entity.COMP_CODE = objDefault.getDefault("COMP_CODE", _Entity.COMP_CODE);
            _Entity.SALES_CODE = objDefault.getDefault("SALES_CODE", _Entity.SALES_CODE);
            _Entity.BPN_CODE = objDefault.getDefault("BPN_CODE", _Entity.BPN_CODE);
            // BPN_NAME01 gets a default here and is replaced below if the partner code resolves to
            // a verified row.
            _Entity.BPN_NAME01 = objDefault.getDefault("BPN_NAME01", _Entity.BPN_NAME01);
            _Entity.CUS_TERM = objDefault.getDefault("CUS_TERM", _Entity.CUS_TERM);
            _Entity.SO_REQ_DATE = objDefault.getDefault("SO_REQ_DATE", _Entity.SO_REQ_DATE);
            _Entity.CCY_CODE = objDefault.getDefault("CCY_CODE", _Entity.CCY_CODE);
            _Entity.PTERM_CODE = objDefault.getDefault("PTERM_CODE", _Entity.PTERM_CODE);
            _Entity.CUS_ORD = objDefault.getDefault("CUS_ORD", _Entity.CUS_ORD);
            // XCHG_RATE gets a default here, but a verified currency lookup below overwrites it
            // with the stored rate.
            _Entity.XCHG_RATE = objDefault.getDefault("XCHG_RATE", _Entity.XCHG_RATE);
            _Entity.DELY_CODE = objDefault.getDefault("DELY_CODE", _Entity.DELY_CODE);
            _Entity.REGN_CODE = objDefault.getDefault("REGN_CODE", _Entity.REGN_CODE);
            _Entity.SVIA_CODE = objDefault.getDefault("SVIA_CODE", _Entity.SVIA_CODE);
            _Entity.CUS_REFX = objDefault.getDefault("CUS_REFX", _Entity.CUS_REFX);
            _Entity.ORG_CTRY = objDefault.getDefault("ORG_CTRY", _Entity.ORG_CTRY);
            _Entity.ORG_CERT = objDefault.getDefault("ORG_CERT", _Entity.ORG_CERT);
            _Entity.DISCOUNT_RATE = objDefault.getDefault("DISCOUNT_RATE", _Entity.DISCOUNT_RATE);
            _Entity.TAX_RATE = objDefault.getDefault("TAX_RATE", _Entity.TAX_RATE);
            _Entity.SO_ODTP_RMKS = objDefault.getDefault("SO_ODTP_RMKS", _Entity.SO_ODTP_RMKS);

            // The partner code is traced after defaulting, so the log shows the value the lookup
            // will use.
            ZZTrace.Debug(ZFILE_NAME, "_Entity.BPN_CODE=" + _Entity.BPN_CODE);
            // Fills the partner name from BPNRTBM when the code resolves to a verified row. A
            // missing or unverified row leaves code and name as defaulted and adds no exception,
            // unlike Verify.
            if (!Util.IsNullOrEmpty(_Entity.BPN_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(BPNRTBMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("BPN_CODE", _Entity.BPN_CODE);
                _DataPermission.TABLE_NAME = "BPNRTBM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                // The trace records how many BPNRTBM rows came back (0 or 1, given Top = 1).
                ZZTrace.Debug(ZFILE_NAME, "BPNRTBM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    BPNRTBMEntity objEntity = (BPNRTBMEntity)objEntityContainer[0];
                    if (objEntity.Verified)
                    {
                        _Entity.BPN_CODE = objEntity.BPN_CODE;
                        _Entity.BPN_NAME01 = objEntity.BPN_NAME01;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }

            ZZTrace.Debug(ZFILE_NAME, "_Entity.CCY_CODE=" + _Entity.CCY_CODE);
            // A verified currency row replaces both CCY_CODE and XCHG_RATE. Example: a default
            // rate of 1 and a stored rate of 30 for the currency leave the entity with 30.
            if (!Util.IsNullOrEmpty(_Entity.CCY_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(CCYRTBMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("CCY_CODE", _Entity.CCY_CODE);
                _DataPermission.TABLE_NAME = "CCYRTBM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME, "CCYRTBM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    CCYRTBMEntity objEntity = (CCYRTBMEntity)objEntityContainer[0];
                    if (objEntity.Verified)
                    {
                        _Entity.CCY_CODE = objEntity.CCY_CODE;
                        // This is where the exchange rate is derived; Verify only checks that
                        // XCHG_RATE is present.
                        _Entity.XCHG_RATE = objEntity.XCHG_RATE;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }

            return _Entity;
        }

        /// <summary>
        /// Applies Default to each entity in order. The returned list holds the same, now-defaulted
        /// instances.
        /// </summary>
        public List<UID02803AE> Default(List<UID02803AE> _Entitys)
        {

            List<UID02803AE> objList = new List<UID02803AE>();

            foreach (UID02803AE _Entity in _Entitys)
            {
                objList.Add(Default(_Entity));
            }

            return objList;
        }

        /// <summary>
        /// 搜尋可用的資料
        /// </summary>
        /// <param name="objEventArgs">搜尋條件</param>
        /// <param name="_Entity">資料物件</param>
        /// <returns>資料物件</returns>
        public UID02803AE Search(XEventArgs objEventArgs, UID02803AE _Entity)
        {
            // Without ACCESS right on UID02803A, Search adds NotAccessRight and returns the entity
            // with no Wxf assigned.
            if (!(_DocsPermission.AccessRight("UID02803A", ZZLOGON_ID, "ACCESS")))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02803A", "NotAccessRight", ""));
                return _Entity;
            }

            // The select statement comes from the stored statement QID02803A for screen UID02803A
            // and is built through ZZSQLStatement using the caller's transaction and live block.
            ZZSQLStatement objZZSQLStatement = new ZZSQLStatement();
            objZZSQLStatement.Trans = Trans;
            objZZSQLStatement.UID_CODE = "UID02803A";
            objZZSQLStatement.ZZLiveBlock = ZZLiveBlock;
            // Restrict is one more than the rows requested, e.g. Top 50 gives Restrict 51, while
            // QueryRows below is capped at Top itself.
            objZZSQLStatement.Restrict = objEventArgs.Top + 1;
            objZZSQLStatement.Process("QID02803A");

            ZZQLite objZZQLite = objZZSQLStatement.oZZQLite;
            // Three type/value filter pairs are read from Data under keys T1/V1, T2/V2 and T3/V3
            // and added with an empty first argument.
            objZZQLite.AddXWhereClause("", objEventArgs.Data["T1"], objEventArgs.Data["V1"]);
            objZZQLite.AddXWhereClause("", objEventArgs.Data["T2"], objEventArgs.Data["V2"]);
            objZZQLite.AddXWhereClause("", objEventArgs.Data["T3"], objEventArgs.Data["V3"]);
            // Make composes the final SQLStatement that QueryRows executes, so it must run after
            // every AddXWhereClause.
            objZZQLite.Make();

            QueryRows objQueryRows = new QueryRows(Trans);
            // The rows come from the composed SQL text, not from a CriteriaRetrieve, so no
            // _DataPermission condition is added on this path.
            objQueryRows.CommandText = objZZQLite.SQLStatement;
            objQueryRows.Top = objEventArgs.Top;
            objQueryRows.Open();

            // The Wxf column layout is declared once, one column per AttributeMapping, between
            // XDeclareStart and XDeclareFinal, before any row is added.
            Wxf objWxf = new Wxf();
            objWxf.XDeclareStart();
            foreach (AttributeMapping objAttributeMapping in objZZQLite.AttributeMappings)
            {
                objWxf.XDeclare(objAttributeMapping);
            }
            objWxf.XDeclareFinal();

            // A single ZZCOLUMN is reused for every column of every row to look up column
            // metadata.
            ZZCOLUMN objZZCOLUMN = new ZZCOLUMN();
            objZZCOLUMN.Trans = Trans;

            // Each result row becomes one Wxf row, filled and committed with AddNew and Update
            // before the cursor moves on.
            while (!objQueryRows.EOF)
            {
                // PK_DATA is reset for each row, so every row carries only its own key.
                string PK_DATA = "";

                objWxf.AddNew();
                int i = 0;
                foreach (AttributeMapping objAttributeMapping in objZZQLite.AttributeMappings)
                {
                    // Values are taken by position i, so the order of AttributeMappings must match
                    // the column order of the composed SQL.
                    object objValue = objQueryRows[i];
                    // The Wxf column is addressed by the mapping's Name, while the key test below
                    // uses its TableName and ColumnName.
                    objWxf[objAttributeMapping.Name] = objValue;

                    // Loads metadata for this table and column; PK_COLUMN_BIT then tells whether
                    // the column is part of the key.
                    objZZCOLUMN.getDefault(objAttributeMapping.TableName, objAttributeMapping.ColumnName);
                    if (objZZCOLUMN.PK_COLUMN_BIT == true)
                    {
                        // Key parts are joined with "|". Example: key columns SO_NO = S001 and
                        // COMP_CODE = C1 give Base64("SO_NO=S001") + "|" + Base64("COMP_CODE=C1").
                        if (PK_DATA != "")
                        {
                            PK_DATA += "|";
                        }
                        // Each "name=value" pair is Base64-encoded on its own, and the Base64
                        // alphabet has no "|", so the separator cannot appear inside an encoded
                        // part.
                        PK_DATA += ZZGeneral.Base64Encoder(objAttributeMapping.ColumnName + "=" + objValue);
                    }
                    i++;
                }
                // Assigned just before Update so the key string is stored with the row it was
                // built from.
                objWxf.PK_DATA = PK_DATA;
                objWxf.Update();
                objQueryRows.MoveNext();
            }
            // The reader is closed only after the loop finishes; the filled Wxf is then attached
            // to the entity returned to the caller.
            objQueryRows.Close();
            _Entity.Wxf = objWxf;
            return _Entity;
        }


        /// <summary>
        /// 查詢資料
        /// </summary>
        /// <param name="_Entity"></param>
        /// <returns></returns>
        public UID02803AE Retrieves(XEventArgs objEventArgs, UID02803AE _Entity)
        {
            // Retrieves requires the same ACCESS right as Search and returns the entity unchanged,
            // apart from the added exception, when the right is missing.
            if (!(_DocsPermission.AccessRight("UID02803A", ZZLOGON_ID, "ACCESS")))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02803A", "NotAccessRight", ""));
                return _Entity;
            }

            // ====================================================================================
            // 建立資料庫存取物件
            List<UID02803AE> objItems = new List<UID02803AE>();

            // A local retrieve over SORHDTM, capped at the caller's Top; the switch below adds the
            // filter and sort for the requested navigation.
            CriteriaRetrieve objRetrieveEntity = new CriteriaRetrieve(typeof(SORHDTMEntity));
            objRetrieveEntity.Top = objEventArgs.Top;
            objCondition = objRetrieveEntity.NewCondition();
            // ====================================================================================
            bool objOrderByAsc;
            // The sort direction comes from setting ZZOrderByAsc, read on every call with "YES"
            // passed as the second argument to getBoolean.
            objOrderByAsc = _Setting.getBoolean("ZZOrderByAsc", "YES");

            // UDEF_CODE picks the navigation: FIRST, LAST, NEXT, PREV, CANCEL, LOOKUP, ACTIVETAB,
            // or anything else as an exact-key fetch. Every branch sorts on SO_NO, and only the
            // first returned row is used below.
            switch (objEventArgs.UDEF_CODE)
            {
                case "FIRST":
                    objRetrieveEntity.OrderBy("SO_NO", objOrderByAsc);

                    break;
                // LAST uses the reverse of the configured order, so its first row is the last
                // order in normal order.
                case "LAST":
                    objRetrieveEntity.OrderBy("SO_NO", !objOrderByAsc);

                    break;
                // NEXT compares against P_DATA when it is non-empty and otherwise against SO_NO. A
                // null P_DATA is not equal to "" and therefore takes the P_DATA branch.
                case "NEXT":
                    if (_Entity.P_DATA == "")
                    {
                        if (objOrderByAsc == true)
                        {
                            objCondition.GreaterThan("SO_NO", _Entity.SO_NO);
                        }
                        else
                        {
                            objCondition.LessThan("SO_NO", _Entity.SO_NO);
                        }
                    }
                    else
                    {
                        if (objOrderByAsc == true)
                        {
                            objCondition.GreaterThan("SO_NO", _Entity.P_DATA);
                        }
                        else
                        {
                            objCondition.LessThan("SO_NO", _Entity.P_DATA);
                        }
                    }
                    // Sorting in the configured direction makes the first row returned the nearest
                    // order after the reference.
                    objRetrieveEntity.OrderBy("SO_NO", objOrderByAsc);

                    break;
                // PREV compares against SO_NO only and sorts in reverse. Example with ascending
                // order and SO_NO S005: NEXT filters SO_NO > S005 sorted ascending and returns
                // S006 first, while PREV filters SO_NO < S005 sorted descending and returns S004
                // first.
                case "PREV":
                    if (objOrderByAsc == true)
                    {
                        objCondition.LessThan("SO_NO", _Entity.SO_NO);
                    }
                    else
                    {
                        objCondition.GreaterThan("SO_NO", _Entity.SO_NO);
                    }
                    objRetrieveEntity.OrderBy("SO_NO", !objOrderByAsc);

                    break;
                // CANCEL applies no filter and returns the first order in configured order; when
                // there are no rows, the empty-result branch marks the entity Verified.
                case "CANCEL":
                    objRetrieveEntity.OrderBy("SO_NO", objOrderByAsc);

                    break;
                // LOOKUP matches LOOKUP_DATA against every column named in LOOKUP_COLUMN_NAME,
                // which is a ";"-separated list.
                case "LOOKUP":
                    ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_COLUMN_NAME...[" + objEventArgs.Data["LOOKUP_COLUMN_NAME"]);
                    ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_DATA...[" + objEventArgs.Data["LOOKUP_DATA"]);
                    string lookupcolumnname = objEventArgs.Data["LOOKUP_COLUMN_NAME"];
                    string lookupData = objEventArgs.Data["LOOKUP_DATA"];
                    // Appending ";" before Split gives a trailing empty entry. Example:
                    // "SO_NO;BPN_CODE" becomes "SO_NO;BPN_CODE;" and splits into "SO_NO",
                    // "BPN_CODE" and "", each passed to Expression in turn.
                    lookupcolumnname += ";";

                    string[] strLookupColumnNames;
                    strLookupColumnNames = lookupcolumnname.Split(';');

                    for (int j = 0; j < strLookupColumnNames.Length; j++)
                    {
                        string objLookupColumname = strLookupColumnNames[j];
                        // When Data holds more than one entry, each column gets its own
                        // sub-condition from objCondition.NewCondition. Otherwise the expressions
                        // go straight onto objCondition.
                        if (objEventArgs.Data.Count > 1)
                        {
                            Condition objCondition2 = objCondition.NewCondition();
                            objCondition2.Expression(objLookupColumname, lookupData);
                        }
                        else
                        {
                            objCondition.Expression(objLookupColumname, lookupData);
                        }
                    }
                    objRetrieveEntity.OrderBy("SO_NO", objOrderByAsc);

                    break;
                // ACTIVETAB and the default branch fetch the exact SO_NO when it is non-empty.
                // With an empty SO_NO they have no filter and return the first order in configured
                // order. A null SO_NO is not equal to "" and so is passed to Equals.
                case "ACTIVETAB":
                    if (_Entity.SO_NO != "")
                    {
                        objCondition.Equals("SO_NO", _Entity.SO_NO);
                    }
                    objRetrieveEntity.OrderBy("SO_NO", objOrderByAsc);

                    break;
                default:
                    if (_Entity.SO_NO != "")
                    {
                        objCondition.Equals("SO_NO", _Entity.SO_NO);
                    }
                    objRetrieveEntity.OrderBy("SO_NO", objOrderByAsc);

                    break;
            }

            // The permission filter is applied to whichever branch condition was built. TABLE_NAME
            // is not set in this method, so it holds the value left by Initialize or by the most
            // recent lookup on this instance.
            _DataPermission.AccessCondition(objCondition);
            // The typed overload returns SORHDTMEntity directly, so no cast is needed below.
            List<SORHDTMEntity> objEntitys = Trans.RetrieveEntitys<SORHDTMEntity>(objRetrieveEntity);
            ZZTrace.Debug(ZFILE_NAME, "...123456...[" + objEntitys.Count);
            // An empty result is reported per navigation: NEXT gives DataEOF, PREV gives DataBOF,
            // and FIRST or LAST give DataBlank; each returns immediately. LOOKUP and ACTIVETAB
            // with no rows return the entity as passed, without an exception.
            if (objEntitys.Count == 0 && objEventArgs.UDEF_CODE == "NEXT")
            {
                _Entity.Exceptions.Add(new LogisticException("SO_NO", "DataEOF", "DataEOF"));
                return _Entity;
            }
            else if (objEntitys.Count == 0 && objEventArgs.UDEF_CODE == "PREV")
            {
                _Entity.Exceptions.Add(new LogisticException("SO_NO", "DataBOF", "DataBOF"));
                return _Entity;
            }
            else if (objEntitys.Count == 0 && (objEventArgs.UDEF_CODE == "FIRST" || objEventArgs.UDEF_CODE == "LAST"))
            {
                _Entity.Exceptions.Add(new LogisticException("SO_NO", "DataBlank", "DataBlank"));
                return _Entity;
            }
            else if (objEntitys.Count == 0 && (objEventArgs.UDEF_CODE == "LOOKUP"))
            {

            }
            else if (objEntitys.Count == 0 && (objEventArgs.UDEF_CODE == "ACTIVETAB"))
            {

            }
            else if (objEntitys.Count == 0)
            {
                // Reached only by CANCEL or the default branch with no rows; CANCEL marks the
                // entity Verified and the default branch leaves it as passed.
                if (objEventArgs.UDEF_CODE == "CANCEL")
                {
                    _Entity.DATA_STATUS_CODE = "Verified";
                }
            }
            else
            {
                // Only the first row is copied; the configured sort decides which row that is.
                SORHDTMEntity objEntity = objEntitys[0];

                // Sets the static ZZTrace flag whenever an order is found; nothing here resets it,
                // so it stays set for later calls in the process.
                ZZTrace.IXLELIN_DEBUG_LOG = true;
                _Entity.SO_NO = objEntity.SO_NO;
                _Entity.ODTP_XREV = objEntity.ODTP_XREV;
                _Entity.ODTP_STATUS = objEntity.ODTP_STATUS;
                _Entity.ODTP_CODE = objEntity.ODTP_CODE;
                _Entity.COMP_CODE = objEntity.COMP_CODE;
                _Entity.SALES_CODE = objEntity.SALES_CODE;
                _Entity.BPN_CODE = objEntity.BPN_CODE;
                _Entity.CUS_TERM = objEntity.CUS_TERM;
                _Entity.SO_REQ_DATE = objEntity.SO_REQ_DATE;
                _Entity.CCY_CODE = objEntity.CCY_CODE;
                _Entity.PTERM_CODE = objEntity.PTERM_CODE;
                _Entity.CUS_ORD = objEntity.CUS_ORD;
                _Entity.XCHG_RATE = objEntity.XCHG_RATE;
                _Entity.DELY_CODE = objEntity.DELY_CODE;
                _Entity.REGN_CODE = objEntity.REGN_CODE;
                _Entity.SVIA_CODE = objEntity.SVIA_CODE;
                _Entity.CUS_REFX = objEntity.CUS_REFX;
                _Entity.ORG_CTRY = objEntity.ORG_CTRY;
                _Entity.ORG_CERT = objEntity.ORG_CERT;
                _Entity.DISCOUNT_RATE = objEntity.DISCOUNT_RATE;
                _Entity.TAX_RATE = objEntity.TAX_RATE;
                _Entity.SO_ODTP_RMKS = objEntity.SO_ODTP_RMKS;

                // Audit dates are formatted through _Convert, and the security codes are copied
                // into the USECURITY fields shown on screen.
                _Entity.UZADD_DATE = _Convert.ToDateTimeString(objEntity.ZADD_DATE);
                _Entity.UZADD_USER = objEntity.ZADD_USER;
                _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objEntity.ZCHG_DATE);
                _Entity.UZCHG_USER = objEntity.ZCHG_USER;
                _Entity.USECURITY_CODE1 = objEntity.ZSECURITY_CODE1;
                _Entity.USECURITY_CODE2 = objEntity.ZSECURITY_CODE2;
                _Entity.USECURITY_CODE3 = objEntity.ZSECURITY_CODE3;
                _Entity.USECURITY_CODE4 = objEntity.ZSECURITY_CODE4;
                _Entity.USECURITY_CODE5 = objEntity.ZSECURITY_CODE5;
                _Entity.USECURITY_CODE6 = objEntity.ZSECURITY_CODE6;

                ZZTrace.Debug(ZFILE_NAME, "_Entity.BPN_CODE=" + _Entity.BPN_CODE);
                // BPN_NAME01 is not a column copied from SORHDTM, so it is refilled from BPNRTBM.
                // If that fails, the name keeps whatever value the entity arrived with.
                if (!Util.IsNullOrEmpty(_Entity.BPN_CODE))
                {
                    objRetrieveEntity = new CriteriaRetrieve(typeof(BPNRTBMEntity));
                    objRetrieveEntity.Top = 1;
                    objCondition = objRetrieveEntity.NewCondition();
                    objCondition.Equals("BPN_CODE", _Entity.BPN_CODE);
                    _DataPermission.TABLE_NAME = "BPNRTBM";
                    _DataPermission.AccessCondition(objCondition);
                    objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                    ZZTrace.Debug(ZFILE_NAME, "BPNRTBM" + objEntityContainer.Count);
                    if (objEntityContainer.Count > 0)
                    {
                        BPNRTBMEntity objEntity2 = (BPNRTBMEntity)objEntityContainer[0];
                        if (objEntity2.Verified)
                        {
                            _Entity.BPN_CODE = objEntity2.BPN_CODE;
                            _Entity.BPN_NAME01 = objEntity2.BPN_NAME01;
                        }
                        else
                        {
                        }
                    }
                    else
                    {
                    }
                }

                // Set only when an order was found and copied, marking the entity as loaded.
                _Entity.DATA_STATUS_CODE = "Verified";
            }

            return _Entity;
        }

        /// <summary>
        /// 新增資料
        /// </summary>
        /// <param name="_Entity"></param>
        public UID02803AE AddNew(UID02803AE _Entity)
        {
            // Inserting requires the ADDNEW right; without it AddNew returns the entity with
            // NotAddnewRight and changes nothing.
            if (!(_DocsPermission.AccessRight("UID02803A", ZZLOGON_ID, "ADDNEW")))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02803A", "NotAddnewRight", ""));
                return _Entity;
            }

            // Marks the activity as ADDNEW before Verify so that Verify skips its existing-order
            // check, which would otherwise throw for a number not yet stored.
            _Entity.ATVT_CODE = "ADDNEW";
            _Entity = Verify(_Entity);

            // Any exception stops the insert, including entries already on the entity before
            // AddNew was called, because Exceptions is never cleared.
            if (_Entity.Exceptions.Count > 0)
            {
                return _Entity;
            }

            // ====================================================================================
            SORHDTMEntity objEntity = new SORHDTMEntity();

            // ZZHDKeyLib produces the order number from the company, the order type and class code
            // "SO". Any SO_NO entered by the caller is replaced by this ORD_NO.
            ZZHDKeyLib objZZHDKeyLib = new ZZHDKeyLib();
            objZZHDKeyLib.Trans = Trans;
            objZZHDKeyLib.COMP_CODE = _Entity.COMP_CODE;
            objZZHDKeyLib.ODTP_CODE = _Entity.ODTP_CODE;
            objZZHDKeyLib.ODTP_CLASS_CODE = "SO";
            objZZHDKeyLib.Process();

            _Entity.SO_NO = objZZHDKeyLib.ORD_NO;

            objEntity.SO_NO = _Entity.SO_NO;
            // Loads by the key set just above; a Verified result means the generated number is
            // already stored, so DataExist is added and nothing is saved.
            Trans.RetrieveEntity(objEntity);
            if (objEntity.Verified)
            {
                _Entity.Exceptions.Add(new LogisticException("SO_NO", "DataExist", _Entity.SO_NO));
                return _Entity;
            }

            // Creation audit fields are stamped with the current local time and the logon.
            objEntity.ZADD_DATE = System.DateTime.Now;
            objEntity.ZADD_USER = ZZLOGON_ID;

            _DataPermission.TABLE_NAME = "SORHDTM";
            // DataAccessRight is recomputed for SORHDTM because the lookups in Verify changed
            // TABLE_NAME. ACCESS_AUTH is read after this call.
            _DataPermission.DataAccessRight();
            objEntity.ZSECURITY_CODE1 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
            objEntity.ZSECURITY_CODE2 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
            objEntity.ZSECURITY_CODE3 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
            objEntity.ZSECURITY_CODE4 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
            objEntity.ZSECURITY_CODE5 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");
            objEntity.ZSECURITY_CODE6 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
            // ZSECURITY_RIGHT is stored on the row but not copied back to the screen entity.
            objEntity.ZSECURITY_RIGHT = _DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");
            // ----------------------------------------------------------------------------
            _Entity.UZADD_DATE = _Convert.ToDateTimeString(objEntity.ZADD_DATE);
            _Entity.UZADD_USER = objEntity.ZADD_USER;
            // ZCHG_DATE and ZCHG_USER have not been assigned on this new object, so the screen
            // receives whatever they hold by default.
            _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objEntity.ZCHG_DATE);
            _Entity.UZCHG_USER = objEntity.ZCHG_USER;
            _Entity.USECURITY_CODE1 = objEntity.ZSECURITY_CODE1;
            _Entity.USECURITY_CODE2 = objEntity.ZSECURITY_CODE2;
            _Entity.USECURITY_CODE3 = objEntity.ZSECURITY_CODE3;
            _Entity.USECURITY_CODE4 = objEntity.ZSECURITY_CODE4;
            _Entity.USECURITY_CODE5 = objEntity.ZSECURITY_CODE5;
            _Entity.USECURITY_CODE6 = objEntity.ZSECURITY_CODE6;

            // The validated screen values are copied onto the new row; the codes were normalised
            // to their stored form by Verify.
            objEntity.SO_NO = _Entity.SO_NO;
            objEntity.ODTP_XREV = _Entity.ODTP_XREV;
            objEntity.ODTP_STATUS = _Entity.ODTP_STATUS;
            objEntity.ODTP_CODE = _Entity.ODTP_CODE;
            objEntity.COMP_CODE = _Entity.COMP_CODE;
            objEntity.SALES_CODE = _Entity.SALES_CODE;
            objEntity.BPN_CODE = _Entity.BPN_CODE;
            objEntity.CUS_TERM = _Entity.CUS_TERM;
            objEntity.SO_REQ_DATE = _Entity.SO_REQ_DATE;
            objEntity.CCY_CODE = _Entity.CCY_CODE;
            objEntity.PTERM_CODE = _Entity.PTERM_CODE;
            objEntity.CUS_ORD = _Entity.CUS_ORD;
            objEntity.XCHG_RATE = _Entity.XCHG_RATE;
            objEntity.DELY_CODE = _Entity.DELY_CODE;
            objEntity.REGN_CODE = _Entity.REGN_CODE;
            objEntity.SVIA_CODE = _Entity.SVIA_CODE;
            objEntity.CUS_REFX = _Entity.CUS_REFX;
            objEntity.ORG_CTRY = _Entity.ORG_CTRY;
            objEntity.ORG_CERT = _Entity.ORG_CERT;
            objEntity.DISCOUNT_RATE = _Entity.DISCOUNT_RATE;
            objEntity.TAX_RATE = _Entity.TAX_RATE;
            objEntity.SO_ODTP_RMKS = _Entity.SO_ODTP_RMKS;

            // Whatever status the caller supplied is replaced by "Draft" on both the entity and
            // the row; the earlier copy from the entity is overwritten.
            _Entity.ODTP_STATUS = "Draft";
            objEntity.ODTP_STATUS = _Entity.ODTP_STATUS;

            // The row is saved before the partner-name refresh below, so that refresh affects only
            // the returned entity.
            Trans.SaveChanges(objEntity);

            ZZTrace.Debug(ZFILE_NAME, "_Entity.BPN_CODE=" + _Entity.BPN_CODE);
            // Fills BPN_NAME01 for the response the same way Retrieves does, silently keeping the
            // existing value when the partner row is missing or unverified.
            if (!Util.IsNullOrEmpty(_Entity.BPN_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(BPNRTBMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("BPN_CODE", _Entity.BPN_CODE);
                _DataPermission.TABLE_NAME = "BPNRTBM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME, "BPNRTBM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    BPNRTBMEntity objEntity2 = (BPNRTBMEntity)objEntityContainer[0];
                    if (objEntity2.Verified)
                    {
                        _Entity.BPN_CODE = objEntity2.BPN_CODE;
                        _Entity.BPN_NAME01 = objEntity2.BPN_NAME01;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }

            // Marks the entity Verified only after the row was saved.
            _Entity.DATA_STATUS_CODE = "Verified";

            return _Entity;
        }

        /// <summary>
        /// 修改資料
        /// </summary>
        /// <param name="_Entity"></param>
        public UID02803AE Update(UID02803AE _Entity)
        {
            // Updating requires the UPDATE right; without it the entity is returned with
            // NotUpdateRight and nothing else runs.
            if (!(_DocsPermission.AccessRight("UID02803A", ZZLOGON_ID, "UPDATE")))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02803A", "NotUpdateRight", ""));
                return _Entity;
            }

            // With ATVT_CODE "UPDATE", Verify runs its existing-order check, which throws
            // DataNotFd for an unknown number and Posted for status "A".
            _Entity.ATVT_CODE = "UPDATE";

            // An empty SO_NO adds DataMiss, but Verify still runs afterwards, and its
            // existing-order check queries with that empty number.
            if (_Entity.SO_NO == "")
            {
                _Entity.Exceptions.Add(new LogisticException("SO_NO", "DataMiss", ""));
            }
            _Entity = Verify(_Entity);

            // Any exception, from the DataMiss above or from Verify, stops before the row is
            // loaded.
            if (_Entity.Exceptions.Count > 0)
            {
                return _Entity;
            }
            // ====================================================================================
            objRetrieveEntity = new CriteriaRetrieve(typeof(SORHDTMEntity));

            // Reloads the header by SO_NO, filtered by the update-permission rules for SORHDTM.
            objCondition = objRetrieveEntity.NewCondition();
            objCondition.Equals("SO_NO", _Entity.SO_NO);
            _DataPermission.TABLE_NAME = "SORHDTM";
            // UpdateCondition rather than AccessCondition is used, so rows the user may read but
            // not change are filtered out and end up as DataNotFd below.
            _DataPermission.UpdateCondition(objCondition);
            EntityObject objEntity = Trans.RetrieveEntity(objRetrieveEntity);
            if (objEntity != null)
            {
                SORHDTMEntity objEntity2 = (SORHDTMEntity)objEntity;
                // A returned but unverified row is reported the same way as no row.
                if (objEntity2.Verified)
                {
                    // Change audit fields are stamped; the creation fields and security codes on
                    // the stored row are kept.
                    objEntity2.ZCHG_DATE = System.DateTime.Now;
                    objEntity2.ZCHG_USER = ZZLOGON_ID;

                    objEntity2.SO_NO = _Entity.SO_NO;
                    objEntity2.ODTP_XREV = _Entity.ODTP_XREV;
                    // ODTP_STATUS is taken from the entity as given, unlike AddNew, which forces
                    // "Draft".
                    objEntity2.ODTP_STATUS = _Entity.ODTP_STATUS;
                    objEntity2.ODTP_CODE = _Entity.ODTP_CODE;
                    objEntity2.COMP_CODE = _Entity.COMP_CODE;
                    objEntity2.SALES_CODE = _Entity.SALES_CODE;
                    objEntity2.BPN_CODE = _Entity.BPN_CODE;
                    objEntity2.CUS_TERM = _Entity.CUS_TERM;
                    objEntity2.SO_REQ_DATE = _Entity.SO_REQ_DATE;
                    objEntity2.CCY_CODE = _Entity.CCY_CODE;
                    objEntity2.PTERM_CODE = _Entity.PTERM_CODE;
                    objEntity2.CUS_ORD = _Entity.CUS_ORD;
                    objEntity2.XCHG_RATE = _Entity.XCHG_RATE;
                    objEntity2.DELY_CODE = _Entity.DELY_CODE;
                    objEntity2.REGN_CODE = _Entity.REGN_CODE;
                    objEntity2.SVIA_CODE = _Entity.SVIA_CODE;
                    objEntity2.CUS_REFX = _Entity.CUS_REFX;
                    objEntity2.ORG_CTRY = _Entity.ORG_CTRY;
                    objEntity2.ORG_CERT = _Entity.ORG_CERT;
                    objEntity2.DISCOUNT_RATE = _Entity.DISCOUNT_RATE;
                    objEntity2.TAX_RATE = _Entity.TAX_RATE;
                    objEntity2.SO_ODTP_RMKS = _Entity.SO_ODTP_RMKS;
                    // Saves the modified row before the name refresh and audit copy-back, which
                    // affect only the returned entity.
                    Trans.SaveChanges(objEntity2);

                    ZZTrace.Debug(ZFILE_NAME, "_Entity.BPN_CODE=" + _Entity.BPN_CODE);
                    // The partner name is refilled after saving so the response shows the stored
                    // name for the final code.
                    if (!Util.IsNullOrEmpty(_Entity.BPN_CODE))
                    {
                        objRetrieveEntity = new CriteriaRetrieve(typeof(BPNRTBMEntity));
                        objRetrieveEntity.Top = 1;
                        objCondition = objRetrieveEntity.NewCondition();
                        objCondition.Equals("BPN_CODE", _Entity.BPN_CODE);
                        _DataPermission.TABLE_NAME = "BPNRTBM";
                        _DataPermission.AccessCondition(objCondition);
                        objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                        ZZTrace.Debug(ZFILE_NAME, "BPNRTBM" + objEntityContainer.Count);
                        if (objEntityContainer.Count > 0)
                        {
                            BPNRTBMEntity objEntity3 = (BPNRTBMEntity)objEntityContainer[0];
                            if (objEntity3.Verified)
                            {
                                _Entity.BPN_CODE = objEntity3.BPN_CODE;
                                _Entity.BPN_NAME01 = objEntity3.BPN_NAME01;
                            }
                            else
                            {
                            }
                        }
                        else
                        {
                        }
                    }
                    // ----------------------------------------------------------------------------
                    _Entity.UZADD_DATE = _Convert.ToDateTimeString(objEntity2.ZADD_DATE);
                    // Audit values and security codes are read back from the saved row, so the
                    // screen shows the new change date and user.
                    _Entity.UZADD_USER = objEntity2.ZADD_USER;
                    _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objEntity2.ZCHG_DATE);
                    _Entity.UZCHG_USER = objEntity2.ZCHG_USER;
                    _Entity.USECURITY_CODE1 = objEntity2.ZSECURITY_CODE1;
                    _Entity.USECURITY_CODE2 = objEntity2.ZSECURITY_CODE2;
                    _Entity.USECURITY_CODE3 = objEntity2.ZSECURITY_CODE3;
                    _Entity.USECURITY_CODE4 = objEntity2.ZSECURITY_CODE4;
                    _Entity.USECURITY_CODE5 = objEntity2.ZSECURITY_CODE5;
                    _Entity.USECURITY_CODE6 = objEntity2.ZSECURITY_CODE6;

                    // Verified is set only on the successful save path.
                    _Entity.DATA_STATUS_CODE = "Verified";
                }
                else
                {
                    // The row exists but is not Verified, so it is treated as not found and
                    // nothing is saved.
                    _Entity.Exceptions.Add(new LogisticException("SO_NO", "DataNotFd", ""));
                }
            }
            else
            {
                // No row matched SO_NO together with the update-permission filter.
                _Entity.Exceptions.Add(new LogisticException("SO_NO", "DataNotFd", ""));
            }
            return _Entity;
        }

        /// <summary>
        /// 刪除資料
        /// </summary>
        /// <param name="_Entity">資料物件</param>
        /// <returns>資料物件</returns>
        public UID02803AE Delete(UID02803AE _Entity)
        {
            // Deleting requires the DELETE right and returns NotDeleteRight without touching data
            // when the right is missing.
            if (!(_DocsPermission.AccessRight("UID02803A", ZZLOGON_ID, "DELETE")))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02803A", "NotDeleteRight", ""));
                return _Entity;
            }
            _Entity.ATVT_CODE = "DELETE";

            // An empty SO_NO returns at once. Delete does not call Verify, so the Posted status
            // check in Verify's existing-order step does not apply here.
            if (_Entity.SO_NO == "")
            {
                _Entity.Exceptions.Add(new LogisticException("SO_NO", "DataMiss", ""));
                return _Entity;
            }
            // ====================================================================================
            objRetrieveEntity = new CriteriaRetrieve(typeof(SORHDTMEntity));
            // The header is located by SO_NO and filtered by the delete-permission rules.
            objCondition = objRetrieveEntity.NewCondition();
            objCondition.Equals("SO_NO", _Entity.SO_NO);
            // TABLE_NAME is not set in this method before DeleteCondition; it keeps the value left
            // by Initialize or by the last lookup on this instance.
            _DataPermission.DeleteCondition(objCondition);
            EntityObject objEntity = Trans.RetrieveEntity(objRetrieveEntity);
            if (objEntity != null)
            {
                // Only a Verified header is deleted; otherwise DataNotFd is added and no rows are
                // touched.
                if (objEntity.Verified)
                {
                    // The header is removed first, then every SORDTLM row and every SORMITM row
                    // with the same SO_NO, one at a time. The child queries carry no permission
                    // condition.
                    Trans.DeleteEntity(objEntity);
                    CriteriaRetrieve objRetrieveEntitySORDTLM = new CriteriaRetrieve(typeof(SORDTLMEntity));
                    objCondition = objRetrieveEntitySORDTLM.NewCondition();
                    objCondition.Equals("SO_NO", _Entity.SO_NO);
                    List<EntityObject> objEntitySORDTLM = Trans.RetrieveEntitys(objRetrieveEntitySORDTLM);
                    for (int i = 0; i < objEntitySORDTLM.Count; i++)
                    {
                        // Each matching line row is deleted through the same transaction as the
                        // header.
                        Trans.DeleteEntity(objEntitySORDTLM[i]);
                    }
                    CriteriaRetrieve objRetrieveEntitySORMITM = new CriteriaRetrieve(typeof(SORMITMEntity));
                    objCondition = objRetrieveEntitySORMITM.NewCondition();
                    objCondition.Equals("SO_NO", _Entity.SO_NO);
                    List<EntityObject> objEntitySORMITM = Trans.RetrieveEntitys(objRetrieveEntitySORMITM);
                    for (int i = 0; i < objEntitySORMITM.Count; i++)
                    {
                        // SORMITM rows are removed last, after the header and the SORDTLM rows.
                        Trans.DeleteEntity(objEntitySORMITM[i]);
                    }
                }
                else
                {
                    _Entity.Exceptions.Add(new LogisticException("SO_NO", "DataNotFd", ""));
                    return _Entity;
                }
            }
            else
            {
                // No header row matched the number together with the delete-permission filter, so
                // nothing is deleted.
                _Entity.Exceptions.Add(new LogisticException("SO_NO", "DataNotFd", ""));
            }
            return _Entity;
        }

        /// <summary>
        /// 使用者定義
        /// </summary>
        /// <param name="objEventArgs">事件發生時的參數</param>
        /// <param name="_Entity">資料物件</param>
        /// <returns>資料物件</returns>
        public UID02803AE UserDefine(XEventArgs objEventArgs, UID02803AE _Entity)
        {
             // Hook for screen-specific actions; it returns the entity unchanged and ignores
             // objEventArgs.
             return _Entity;
        }
    
    }
}
