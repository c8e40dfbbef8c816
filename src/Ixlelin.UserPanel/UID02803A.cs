/*
 * Handles events for one SORHDTM record keyed by SO_NO. OnInit copies the database name, event
 * arguments, view status and logon ID from _UID02803AV. Process then opens a writable
 * StreamContext, shares it with _UID02803AM and runs base.Process, rolling back on any thrown
 * exception and closing the context in every case. Each handler starts with one _UID02803AM call
 * on the entity held by _UID02803AV. Except in OnDelete, a clean result (no exceptions, or
 * Verified for a retrieve) is stored back with the event status and stage, after a commit in the
 * default, update and add handlers. Exceptions are always copied back, and Render hands output to
 * _UID02803AV.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Ixlelin.Framework;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Business;
using Dot.StreamObject;

namespace Ixlelin.UserPanel
{
public class UID02803AUI : BaseAction
    {
    /// <summary>
    /// Source name passed to every ZZTrace call in this class.
    /// </summary>
    private const string ZFILE_NAME = "UID02803AC";
    private const string IXLELIN_EDITION = "MIN";
    /// <summary>
    /// Shared by OnRetrieve and OnUserDef. Values one call sets stay on this instance, so a later
    /// call on the same object still carries any Data key written earlier and not overwritten.
    /// </summary>
    XEventArgs _XEventArgs = new XEventArgs();
    UID02803AM _UID02803AM = new UID02803AM();
    //Controls
    WebLookup objWebLookup = new WebLookup();
    WebOption objWebOption = new WebOption();
    /// <summary>
    /// Replaced in OnInit by the panel from _UID02803AV, so the ACTIVETAB restore writes
    /// VIEW_STATUS onto that panel rather than the one created here.
    /// </summary>
    WebCellsPanel oWebWxfPanel = new WebCellsPanel();
       //Attribute/Methods
    ZZCaptions _Captions = new ZZCaptions();
    #region PROPERTIES AREA =================================
    UID02803AV _UID02803AV = new UID02803AV();
    #endregion PROPERTIES AREA =================================

    //NOTE:===========================================
    //NOTE:Main Method
    //NOTE:===========================================
    public override void OnRetrieve(string cDefined_Code)
        {
        _XEventArgs.UDEF_CODE = cDefined_Code;
        // The PICKUP and ACTIVETAB branches set SO_NO on this entity before the retrieve below
        // runs.
        UID02803AE _Entity = _UID02803AV.Entity;
        if(cDefined_Code == "LOOKUP")
            {
            // An empty option means no column was chosen. The lookup then falls back to SO_NO,
            // while the empty option itself is what gets saved as the panel column.
            if(_UID02803AV.ZZWebOption != "")
            	{
                if (_UID02803AV.ZZWebOption != "ZZLOOKUP_ANY_COLUMN")
                    {
                    _XEventArgs.Data["LOOKUP_DATA"] = _UID02803AV.ZZLookup;
                    _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = _UID02803AV.ZZWebOption;
                    // Saving the lookup text and column in ZZPanels under UID02803A lets the
                    // ACTIVETAB branch restore them when the tab is shown again.
                    _UID02803AV.ZZPanels["UID02803A", "lookup"] = _UID02803AV.ZZLookup;
                    _UID02803AV.ZZPanels["UID02803A", "column"] = _UID02803AV.ZZWebOption;
                    }
                else
                	{
                	// The any-column choice expands into 17 SORHDTM columns, each prefixed by a
                	// semicolon, giving ";SORHDTM.SO_NO;SORHDTM.ODTP_STATUS;..." with a leading
                	// separator. The panel keeps the marker ZZLOOKUP_ANY_COLUMN, not the expanded
                	// list.
                	string cLookups = "";
                    cLookups += ";SORHDTM.SO_NO";
                    cLookups += ";SORHDTM.ODTP_STATUS";
                    cLookups += ";SORHDTM.ODTP_CODE";
                    cLookups += ";SORHDTM.COMP_CODE";
                    cLookups += ";SORHDTM.SALES_CODE";
                    cLookups += ";SORHDTM.BPN_CODE";
                    cLookups += ";SORHDTM.CUS_TERM";
                    cLookups += ";SORHDTM.CCY_CODE";
                    cLookups += ";SORHDTM.PTERM_CODE";
                    cLookups += ";SORHDTM.CUS_ORD";
                    cLookups += ";SORHDTM.DELY_CODE";
                    cLookups += ";SORHDTM.REGN_CODE";
                    cLookups += ";SORHDTM.SVIA_CODE";
                    cLookups += ";SORHDTM.CUS_REFX";
                    cLookups += ";SORHDTM.ORG_CTRY";
                    cLookups += ";SORHDTM.ORG_CERT";
                    cLookups += ";SORHDTM.SO_ODTP_RMKS";
                    _XEventArgs.Data["LOOKUP_DATA"] = _UID02803AV.ZZLookup;
                    _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = cLookups;
                    _UID02803AV.ZZPanels["UID02803A", "lookup"] = _UID02803AV.ZZLookup;
                    _UID02803AV.ZZPanels["UID02803A", "column"] = "ZZLOOKUP_ANY_COLUMN";
                    }
            	}
            else
            	{
                _XEventArgs.Data["LOOKUP_DATA"] = _UID02803AV.ZZLookup;
                _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = "SO_NO";
                _UID02803AV.ZZPanels["UID02803A", "lookup"] = _UID02803AV.ZZLookup;
                _UID02803AV.ZZPanels["UID02803A", "column"] = _UID02803AV.ZZWebOption;
               	}
            }
        else if(cDefined_Code == "PICKUP")
            {
            // ZZEventOpts is parsed as pairs split on '|', with key and value split on '=' and
            // Base64 decoding enabled. Only SO_NO is read, the same key=value form that PK_DATA in
            // UID02803AE builds before encoding.
            Spliter _Spliter = new Spliter(_UID02803AV.ZZEventOpts);
            _Spliter.Separator = '|';
            _Spliter.Separatorb = '=';
            _Spliter.DecodeBase64 = true;
            _Spliter.Split();
            _Entity.SO_NO = _Spliter["SO_NO"];
            }
        else if(cDefined_Code == "ACTIVETAB")
            {
            // Restores what earlier requests stored in ZZPanels under UID02803A, including the key
            // XSO_NO, so the retrieve below reloads the record the tab showed.
            _UID02803AV.ZZLookup = _UID02803AV.ZZPanels["UID02803A", "lookup"] ;
            _UID02803AV.ZZWebOption = _UID02803AV.ZZPanels["UID02803A", "column"];
            _UID02803AV.ZZEventStage = _UID02803AV.ZZPanels["UID02803A", "stage"];
            oWebWxfPanel.VIEW_STATUS = _UID02803AV.ZZPanels.getVContexts("UID02803A", "view_status");
            _Entity.SO_NO = _UID02803AV.ZZPanels["UID02803A","XSO_NO"];
            }
        ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE1 ");
        // Runs for every code, including codes with no branch above, such as NEXT from OnDelete.
        // For those, the entity goes to _UID02803AM unchanged.
        UID02803AE _EntityA = _UID02803AM.Retrieves(_XEventArgs, _Entity);
        ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + _EntityA.DATA_STATUS_CODE);
        foreach (LogisticException _Exception in _EntityA.Exceptions)
            {
            ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + _Exception.Name + " - " + _Exception.Logistic + " - " + _Exception.Refx);
            }
        ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + _EntityA.Exceptions.Count);
        ZZTrace.Debug(ZFILE_NAME, _EntityA.SO_NO);
            // The result replaces the shown entity only when marked Verified. A new entity starts
            // as Unproven, so any other status leaves the previous record and view status in
            // place, while the result's exceptions are still shown.
            if(cDefined_Code == "LOOKUP")
            {
                if(_EntityA.DATA_STATUS_CODE == "Verified")
                {
                    _UID02803AV.Entity = _EntityA;
                    _UID02803AV.ZZVIEW_STATUS_CODE = _UID02803AV.ZZEventStatus;
                            _UID02803AV.ZZVIEW_STAGEU_CODE = _UID02803AV.ZZEventStage;
                }
            }
            else
            {
                if(_EntityA.DATA_STATUS_CODE == "Verified")
                {
                    _UID02803AV.Entity = _EntityA;
                    _UID02803AV.ZZVIEW_STATUS_CODE = _UID02803AV.ZZEventStatus;
                            _UID02803AV.ZZVIEW_STAGEU_CODE = _UID02803AV.ZZEventStage;
                }
            }
            // Assigned whether or not the retrieve succeeded, so an empty result list replaces any
            // exceptions left from an earlier event.
            _UID02803AV.Exceptions = _EntityA.Exceptions;
       }
    public override void OnDefault()
        {
        // Commits only when Default returned no exceptions, and only then takes over the returned
        // entity and the event status and stage.
        UID02803AE _EntityA = _UID02803AM.Default(_UID02803AV.Entity);
        if(_EntityA.Exceptions.Count == 0)
            {
            Trans.Commit();
            _UID02803AV.Entity = _EntityA;
            _UID02803AV.ZZVIEW_STATUS_CODE = _UID02803AV.ZZEventStatus;
            _UID02803AV.ZZVIEW_STAGEU_CODE = _UID02803AV.ZZEventStage;
            }
        _UID02803AV.Exceptions = _EntityA.Exceptions;
        }
    public override void OnUpdate()
        {
        UID02803AE _EntityA = _UID02803AM.Update(_UID02803AV.Entity);
        ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + _EntityA.DATA_STATUS_CODE);
        foreach (LogisticException _Exception in _EntityA.Exceptions)
            {
            ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + _Exception.Name + " - " + _Exception.Logistic + " - " + _Exception.Refx);
            }
        ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + _EntityA.Exceptions.Count);
        if (_EntityA.Exceptions.Count == 0)
            {
            // Commit runs before the entity is stored, so a throwing commit lands in Process's
            // catch and leaves the view holding the entity from before the update.
            Trans.Commit();
            _UID02803AV.Entity = _EntityA;
            _UID02803AV.ZZVIEW_STATUS_CODE = _UID02803AV.ZZEventStatus;
            _UID02803AV.ZZVIEW_STAGEU_CODE = _UID02803AV.ZZEventStage;
            }
        _UID02803AV.Exceptions = _EntityA.Exceptions;
        }
    public override void OnAddNew()
        {
        UID02803AE _EntityA = _UID02803AM.AddNew(_UID02803AV.Entity);
        ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + _EntityA.DATA_STATUS_CODE);
        foreach (LogisticException _Exception in _EntityA.Exceptions)
            {
            ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + _Exception.Name + " - " + _Exception.Logistic + " - " + _Exception.Refx);
            }
        ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + _EntityA.Exceptions.Count);
        if (_EntityA.Exceptions.Count == 0)
            {
            Trans.Commit();
            _UID02803AV.Entity = _EntityA;
            _UID02803AV.ZZVIEW_STATUS_CODE = _UID02803AV.ZZEventStatus;
            _UID02803AV.ZZVIEW_STAGEU_CODE = _UID02803AV.ZZEventStage;
            }

        _UID02803AV.Exceptions = _EntityA.Exceptions;
        }
    public override void OnDelete()
        {
        // After a committed delete, the screen reloads through OnRetrieve with NEXT, which sets no
        // key and so retrieves with the entity still held by _UID02803AV. The delete's own
        // exception list then replaces the one OnRetrieve stored.
        UID02803AE _EntityA = _UID02803AM.Delete(_UID02803AV.Entity);
        if (_EntityA.Exceptions.Count == 0)
            {
            Trans.Commit();
            OnRetrieve("NEXT");
            _UID02803AV.ZZVIEW_STATUS_CODE = _UID02803AV.ZZEventStatus;
            _UID02803AV.ZZVIEW_STAGEU_CODE = _UID02803AV.ZZEventStage;
            }
        _UID02803AV.Exceptions = _EntityA.Exceptions;
        }
    public override void OnUserDef(string cAction_Code, string cDefined_Code)
        {
        // Action, code, current view status and the fixed sender UID02803A travel to UserDefine in
        // _XEventArgs. This handler never calls Trans.Commit.
        _XEventArgs.UDEF_CODE = cDefined_Code;
        _XEventArgs.Events = cAction_Code;
        _XEventArgs.STATUS_CODE = _UID02803AV.ZZVIEW_STATUS_CODE;
        _XEventArgs.Sender = "UID02803A";
        UID02803AE _EntityA = _UID02803AM.UserDefine(_XEventArgs, _UID02803AV.Entity);
        if (_EntityA.Exceptions.Count == 0)
            {
            _UID02803AV.Entity = _EntityA;
           	_UID02803AV.ZZVIEW_STATUS_CODE = _UID02803AV.ZZEventStatus ;
           	_UID02803AV.ZZVIEW_STAGEU_CODE = _UID02803AV.ZZEventStage;
            ZZTrace.Debug(ZFILE_NAME, cAction_Code + "," + cDefined_Code);
            }
        _UID02803AV.Exceptions = _EntityA.Exceptions;
        }
    //NOTE:===========================================
    //NOTE:Basic Method
    //NOTE:===========================================
    public override void Process()
        {
        try
            {
            // DbName and ZZLiveBlock come from OnInit, so OnInit has to run first. The writable
            // transaction is handed to _UID02803AM before Initialize and base.Process run.
            Trans = new StreamContext(DbName);
            Trans.Writeable = true;
            _UID02803AM.Trans = Trans;
            _UID02803AM.ZZLiveBlock = _UID02803AV.ZZLiveBlock;
            _UID02803AM.Initialize();
            base.Process();
            ZZTrace.Debug(ZFILE_NAME, "Process");
            }
        catch (LogisticException ex)
            {
            // Logistic errors reach the screen as thrown; any other exception is wrapped below
            // under sender UID02803A with its message.
            _UID02803AV.Exceptions.Add(ex);
            ZZTrace.Error(ZFILE_NAME, ex);

            // Rollback has its own try, so a failing rollback is logged without replacing the
            // original error. In the general handler below, a rollback failure is ignored.
            try { Trans.RollBack(); }
            catch (Exception exx) { ZZTrace.Error(ZFILE_NAME, exx); }
        	}
        catch (Exception ex)
            {
            _UID02803AV.Exceptions.Add(new LogisticException("UID02803A", ex.Message, ""));
            ZZTrace.Error(ZFILE_NAME, ex);
            try { Trans.RollBack(); }
            catch (Exception) { }

            }
        finally
            {
            // Runs on success and on failure, so the StreamContext opened above is closed once per
            // Process call.
            Trans.Close();
            ZZTrace.Debug(ZFILE_NAME, "Finally");
            }
        }

    public override void OnInit(HttpContext objHttpContext)
        {
        _UID02803AV.OnInit(objHttpContext);
        // Process and the handlers read the panel, database name, event arguments and view status
        // copied here from _UID02803AV after its own OnInit has seen the request.
        oWebWxfPanel = _UID02803AV.ZZWxfPanel;
        DbName = _UID02803AV.DbName;
        ZZEventArgs = _UID02803AV.ZZEventArgs;

        ZZVIEW_STATUS_CODE = _UID02803AV.ZZVIEW_STATUS_CODE;
        _UID02803AM.ZZLOGON_ID = _UID02803AV.ZZLOGON_ID;
        _UID02803AV.setValue();
        }

    public override void Render(HtmlTextWriter objTextWriter)
        {
        _UID02803AV.getValue();
        // Output is delegated entirely to _UID02803AV, which by now holds the entity, statuses and
        // exceptions the handlers set.
        _UID02803AV.Render(objTextWriter);
        }
    }
}
