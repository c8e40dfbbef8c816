/*
 * Exercises UID02803AM directly against a fresh test database for each test. Run wraps every call
 * in a writeable StreamContext, sets the live block and logon, calls Initialize, runs the job and
 * commits, and closes the context whether or not the job throws. NewOrder fills the fields AddNew
 * requires, while Add and Retrieve wrap the common calls. Results are checked both on the returned
 * entity's Exceptions and by reading the tables with TestDatabase.Execute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
using Ixlelin.UserPanel;
using Xunit;

namespace Ixlelin.Tests
{
    // UID02803AM as UID02803AUI.Process joins it: a writeable StreamContext, Initialize(), the call, Commit.
    public class UID02803AMTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test starts from the shipped SQL with
        /// no orders.
        /// </summary>
        public UID02803AMTests()
        {
            TestDatabase.Create();
        }

        private static T Run<T>(Func<UID02803AM, T> objJob, string cLogon = "ADMIN")
        {
            StreamContext objTrans = new StreamContext(ZZGeneral.DbName());
            objTrans.Writeable = true;
            try
            {
                UID02803AM objLogic = new UID02803AM();
                objLogic.Trans = objTrans;
                objLogic.ZZLiveBlock = "LB-ADMIN-0001";
                objLogic.ZZLOGON_ID = cLogon;
                objLogic.Initialize();
                T objResult = objJob(objLogic);
                // Commit is reached only when the job returns. If the job throws, finally closes
                // the context uncommitted, and the posted-order test relies on that to find the
                // earlier value still stored.
                objTrans.Commit();
                return objResult;
            }
            finally
            {
                objTrans.Close();
            }
        }

        /// <summary>
        /// Fills every field that AddNew reports as DataMiss when empty, using codes present in the
        /// seed data.
        /// </summary>
        private static UID02803AE NewOrder(string cBPN_CODE)
        {
            UID02803AE objEntity = new UID02803AE();
            objEntity.ODTP_CODE = "SO";
            objEntity.COMP_CODE = "C01";
            objEntity.SALES_CODE = "S001";
            objEntity.BPN_CODE = cBPN_CODE;
            objEntity.CUS_TERM = "NET30";
            objEntity.SO_REQ_DATE = new DateTime(2027, 1, 15);
            objEntity.CCY_CODE = "EUR";
            objEntity.PTERM_CODE = "FOB";
            objEntity.XCHG_RATE = 1.0856m;
            objEntity.DELY_CODE = "SEA";
            objEntity.REGN_CODE = "EXP";
            objEntity.SVIA_CODE = "SHIP";
            return objEntity;
        }

        private static UID02803AE Add(string cBPN_CODE = "B001")
        {
            return Run(m => m.AddNew(NewOrder(cBPN_CODE)));
        }

        /// <summary>
        /// cData holds key/value pairs for XEventArgs.Data, such as LOOKUP_DATA and its text. The
        /// entity carries only SO_NO, which is the order NEXT, PREV and CANCEL move from.
        /// </summary>
        private static UID02803AE Retrieve(string cCode, string cSO_NO = "", string cLogon = "ADMIN", params string[] cData)
        {
            XEventArgs objArgs = new XEventArgs();
            objArgs.UDEF_CODE = cCode;
            for (int i = 0; i < cData.Length; i += 2)
            {
                objArgs.Data[cData[i]] = cData[i + 1];
            }
            UID02803AE objEntity = new UID02803AE();
            objEntity.SO_NO = cSO_NO;
            return Run(m => m.Retrieves(objArgs, objEntity), cLogon);
        }

        /// <summary>
        /// Returns the field names of one kind of exception, in the order they were reported.
        /// </summary>
        private static string[] Names(UID02803AE objEntity, string cLogistic)
        {
            return objEntity.Exceptions.Where(e => e.Logistic == cLogistic).Select(e => e.Name).ToArray();
        }

        [Fact]
        public void AddNew_NumbersStampsAndSavesTheOrder()
        {
            UID02803AE objAdded = Add();
            Assert.Empty(objAdded.Exceptions);
            // Order numbers are SO followed by a ten-digit counter, so the second Add below gets
            // SO0000000002.
            Assert.Equal("SO0000000001", objAdded.SO_NO);
            Assert.Equal("Draft", objAdded.ODTP_STATUS);
            Assert.Equal("Acme Trading Co.", objAdded.BPN_NAME01);
            Assert.Equal("ADMIN", objAdded.UZADD_USER);
            Assert.Equal("SO0000000002", Add("B002").SO_NO);

            // An empty code with a given SO_NO reads that order back from the table.
            UID02803AE objRead = Retrieve("", "SO0000000001");
            Assert.Equal("Verified", objRead.DATA_STATUS_CODE);
            Assert.Equal(new DateTime(2027, 1, 15), objRead.SO_REQ_DATE);
            Assert.Equal(1.0856m, objRead.XCHG_RATE);
            Assert.Equal("Draft", objRead.ODTP_STATUS);
            // Execute returns the first column of the first row, which here is the stamped add
            // user.
            Assert.Equal("ADMIN", TestDatabase.Execute("SELECT ZADD_USER FROM SORHDTM WHERE SO_NO = 'SO0000000001'"));
        }

        [Fact]
        public void AddNew_ReportsEveryMissingFieldAndUnknownCode_AndSavesNothing()
        {
            // An empty entity reports all twelve required fields at once, in this order, instead
            // of stopping at the first one.
            UID02803AE objEmpty = Run(m => m.AddNew(new UID02803AE()));
            Assert.Equal(new[] { "ODTP_CODE", "COMP_CODE", "SALES_CODE", "BPN_CODE", "CUS_TERM", "SO_REQ_DATE", "CCY_CODE",
                "PTERM_CODE", "XCHG_RATE", "DELY_CODE", "REGN_CODE", "SVIA_CODE" }, Names(objEmpty, "DataMiss"));

            UID02803AE objUnknown = NewOrder("B999");
            objUnknown.CCY_CODE = "XXX";
            objUnknown = Run(m => m.AddNew(objUnknown));
            // An unknown customer and an unknown currency are each reported as DataNotFd, with the
            // customer first.
            Assert.Equal(new[] { "BPN_CODE", "CCY_CODE" }, Names(objUnknown, "DataNotFd"));
            // Refx carries the code that was not found.
            Assert.Equal("B999", objUnknown.Exceptions[0].Refx);
            // SQLite returns COUNT(*) as a long, hence 0L; a failed add leaves no row behind.
            Assert.Equal(0L, TestDatabase.Execute("SELECT COUNT(*) FROM SORHDTM"));
        }

        [Fact]
        public void RolledBackAdd_LeavesNothing()
        {
            StreamContext objTrans = new StreamContext(ZZGeneral.DbName());
            objTrans.Writeable = true;
            UID02803AM objLogic = new UID02803AM();
            objLogic.Trans = objTrans;
            objLogic.ZZLOGON_ID = "ADMIN";
            objLogic.Initialize();
            Assert.Empty(objLogic.AddNew(NewOrder("B001")).Exceptions);
            // Rolling back removes both the row and the number it took, because the next committed
            // Add gets SO0000000001 again.
            objTrans.RollBack();
            objTrans.Close();
            Assert.Equal(0L, TestDatabase.Execute("SELECT COUNT(*) FROM SORHDTM"));
            Assert.Equal("SO0000000001", Add().SO_NO);
        }

        [Fact]
        public void Browse_WalksTheOrdersBySoNo_AndReportsTheEnds()
        {
            // With no orders, FIRST gives a single DataBlank exception.
            Assert.Equal("DataBlank", Retrieve("FIRST").Exceptions.Single().Logistic);
            Add();
            Add();
            Add();
            Assert.Equal("SO0000000001", Retrieve("FIRST").SO_NO);
            Assert.Equal("SO0000000002", Retrieve("NEXT", "SO0000000001").SO_NO);
            Assert.Equal("SO0000000001", Retrieve("PREV", "SO0000000002").SO_NO);
            Assert.Equal("SO0000000003", Retrieve("LAST").SO_NO);
            // Here CANCEL returns the first order, not the one it was given.
            Assert.Equal("SO0000000001", Retrieve("CANCEL", "SO0000000003").SO_NO);
            // Moving past either end gives a single DataEOF or DataBOF exception.
            Assert.Equal("DataEOF", Retrieve("NEXT", "SO0000000003").Exceptions.Single().Logistic);
            Assert.Equal("DataBOF", Retrieve("PREV", "SO0000000001").Exceptions.Single().Logistic);

            // With ZZOrderByAsc set to NO, the walk runs in descending order: FIRST is the highest
            // number and LAST the lowest.
            TestDatabase.Execute("UPDATE ZZSETTING SET SET_VALUE = 'NO' WHERE SET_NAME = 'ZZOrderByAsc'");
            Assert.Equal("SO0000000003", Retrieve("FIRST").SO_NO);
            Assert.Equal("SO0000000002", Retrieve("NEXT", "SO0000000003").SO_NO);
            Assert.Equal("SO0000000001", Retrieve("LAST").SO_NO);
        }

        [Fact]
        public void Lookup_FindsByOneColumnOrByAnyColumn()
        {
            Add("B001");
            Add("B002");
            // Matching on one column ignores case, so b002 finds B002.
            Assert.Equal("SO0000000002", Retrieve("LOOKUP", "", "ADMIN", "LOOKUP_DATA", "b002", "LOOKUP_COLUMN_NAME", "SORHDTM.BPN_CODE").SO_NO);
            // A column list that starts with ';' searches each listed column. "0001" finds
            // SO0000000001 through part of its number.
            Assert.Equal("SO0000000002", Retrieve("LOOKUP", "", "ADMIN", "LOOKUP_DATA", "B002", "LOOKUP_COLUMN_NAME", ";SORHDTM.SO_NO;SORHDTM.BPN_CODE").SO_NO);
            Assert.Equal("SO0000000001", Retrieve("LOOKUP", "", "ADMIN", "LOOKUP_DATA", "0001", "LOOKUP_COLUMN_NAME", ";SORHDTM.BPN_CODE;SORHDTM.SO_NO").SO_NO);
            // Text missing from the named column leaves DATA_STATUS_CODE as Unproven.
            Assert.Equal("Unproven", Retrieve("LOOKUP", "", "ADMIN", "LOOKUP_DATA", "B002", "LOOKUP_COLUMN_NAME", "SORHDTM.SO_NO").DATA_STATUS_CODE);
        }

        [Fact]
        public void Update_SavesTheChanges_AndRefusesAPostedOrder()
        {
            Add();
            UID02803AE objEntity = Retrieve("FIRST");
            objEntity.BPN_CODE = "B002";
            objEntity.CUS_ORD = "PO-77";
            objEntity = Run(m => m.Update(objEntity));
            Assert.Empty(objEntity.Exceptions);
            // Update refreshes the customer's name from the new code and stamps the change user.
            Assert.Equal("Globex Ltd.", objEntity.BPN_NAME01);
            Assert.Equal("PO-77", TestDatabase.Execute("SELECT CUS_ORD FROM SORHDTM"));
            Assert.Equal("ADMIN", TestDatabase.Execute("SELECT ZCHG_USER FROM SORHDTM"));

            objEntity.SALES_CODE = "";
            // Update checks required fields in the same way AddNew does.
            Assert.Equal(new[] { "SALES_CODE" }, Names(Run(m => m.Update(objEntity)), "DataMiss"));

            // Status A marks the order as posted. Update then throws a LogisticException instead
            // of adding an exception, so Run never commits.
            TestDatabase.Execute("UPDATE SORHDTM SET ODTP_STATUS = 'A'");
            UID02803AE objPosted = Retrieve("FIRST");
            objPosted.CUS_ORD = "PO-78";
            Assert.Equal("Posted", Assert.Throws<LogisticException>(() => Run(m => m.Update(objPosted))).Logistic);
            Assert.Equal("PO-77", TestDatabase.Execute("SELECT CUS_ORD FROM SORHDTM"));
        }

        [Fact]
        public void Delete_RemovesTheOrderWithItsLinesAndItems()
        {
            Add();
            Add();
            // Lines and items are keyed by SO_NO. The first order gets two lines and one item, and
            // the second order gets one of each.
            TestDatabase.Execute("INSERT INTO SORDTLM VALUES ('SO0000000001', 1), ('SO0000000001', 2), ('SO0000000002', 1);"
                + " INSERT INTO SORMITM VALUES ('SO0000000001', 1), ('SO0000000002', 1)");
            UID02803AE objFirst = Retrieve("FIRST");
            Assert.Empty(Run(m => m.Delete(objFirst)).Exceptions);
            // group_concat lists every remaining SO_NO, so a single number shows that the first
            // order's rows are gone from each table.
            Assert.Equal("SO0000000002", TestDatabase.Execute("SELECT group_concat(SO_NO) FROM SORHDTM"));
            Assert.Equal("SO0000000002", TestDatabase.Execute("SELECT group_concat(SO_NO) FROM SORDTLM"));
            Assert.Equal("SO0000000002", TestDatabase.Execute("SELECT group_concat(SO_NO) FROM SORMITM"));
            UID02803AE objGone = NewOrder("B001");
            objGone.SO_NO = "SO0000000001";
            // Deleting an order that no longer exists reports DataNotFd.
            Assert.Equal("DataNotFd", Run(m => m.Delete(objGone)).Exceptions.Single().Logistic);
        }

        [Fact]
        public void Default_FillsConfiguredDefaults_TheCustomersName_AndTheRate()
        {
            UID02803AE objEntity = new UID02803AE();
            objEntity.BPN_CODE = "B002";
            objEntity.CUS_ORD = "PO-1";
            objEntity.CCY_CODE = "EUR";
            // Configured defaults replace fields that are already set: EUR becomes USD with rate
            // 1, while CUS_ORD keeps PO-1 and the name comes from B002.
            objEntity = Run(m => m.Default(objEntity));
            Assert.Equal("SO", objEntity.ODTP_CODE);
            Assert.Equal("C01", objEntity.COMP_CODE);
            Assert.Equal("USD", objEntity.CCY_CODE);
            Assert.Equal(1m, objEntity.XCHG_RATE);
            Assert.Equal(5m, objEntity.TAX_RATE);
            Assert.Equal("PO-1", objEntity.CUS_ORD);
            Assert.Equal("Globex Ltd.", objEntity.BPN_NAME01);

            // Once the currency default is removed, a posted EUR survives Default and the rate is
            // filled from that currency.
            TestDatabase.Execute("DELETE FROM ZZDEFAULT WHERE COLUMN_NAME = 'CCY_CODE'");
            objEntity = Run(m => m.Default(objEntity));
            objEntity.CCY_CODE = "EUR";
            Assert.Equal(1.0856m, Run(m => m.Default(objEntity)).XCHG_RATE);
        }

        [Fact]
        public void Search_FiltersTheQuery_AndGivesRowsWithTheirKeys()
        {
            Add("B001");
            Add("B002");
            Add("B002");
            XEventArgs objArgs = new XEventArgs();
            objArgs.Top = 10;
            // T and V pairs name a column and its filter. BPN_CODE B002 narrows the result to the
            // second and third orders, and SO_NO "3" leaves only SO0000000003.
            objArgs.Data["T1"] = "SORHDTM.BPN_CODE";
            objArgs.Data["V1"] = "B002";
            objArgs.Data["T2"] = "SORHDTM.SO_NO";
            objArgs.Data["V2"] = "3";
            Wxf objWxf = Run(m => m.Search(objArgs, new UID02803AE())).Wxf;
            Assert.Equal(1, objWxf.Count);
            Assert.Equal("SO0000000003", objWxf.Value(0, "SO_NO"));
            // PK gives the row's key in the same encoded column=value form that the page passes
            // back.
            Assert.Equal(ZZGeneral.Base64Encoder("SO_NO=SO0000000003"), objWxf.PK(0));
            Assert.Contains(objWxf.Columns, c => c.Name == "BPN_CODE");

            for (int i = 0; i < 8; i++)
            {
                Add();
            }
            XEventArgs objAll = new XEventArgs();
            objAll.Top = 11;
            // Eleven orders exist by now, and with no filters Search returns up to Top of them.
            Assert.Equal(11, Run(m => m.Search(objAll, new UID02803AE())).Wxf.Count);
        }

        [Fact]
        public void Rights_AMissingRightGivesItsMessage()
        {
            Add();
            // Keeping only the ACCESS right lets reads go through, while AddNew, Update and Delete
            // each report their own missing right.
            TestDatabase.Execute("DELETE FROM ZZDOCSPM WHERE RIGHT_CODE <> 'ACCESS'");
            Assert.Equal("NotAddnewRight", Run(m => m.AddNew(NewOrder("B001"))).Exceptions.Single().Logistic);
            UID02803AE objToUpdate = Retrieve("FIRST");
            UID02803AE objToDelete = Retrieve("FIRST");
            Assert.Equal("NotUpdateRight", Run(m => m.Update(objToUpdate)).Exceptions.Single().Logistic);
            Assert.Equal("NotDeleteRight", Run(m => m.Delete(objToDelete)).Exceptions.Single().Logistic);
            // The refused Update and Delete left the order in place.
            Assert.Equal("SO0000000001", Retrieve("FIRST").SO_NO);
            // GUEST has no rights at all, so both Retrieve and Search report NotAccessRight.
            Assert.Equal("NotAccessRight", Retrieve("FIRST", "", "GUEST").Exceptions.Single().Logistic);
            Assert.Equal("NotAccessRight", Run(m => m.Search(new XEventArgs(), new UID02803AE()), "GUEST").Exceptions.Single().Logistic);
        }

        [Fact]
        public void DataPermission_NarrowsReadsAndChanges_AndStampsNewOrders()
        {
            Add();
            Add();
            // SO0000000001 becomes NORTH and the other order SOUTH. ADMIN is granted NORTH with
            // right 50.
            TestDatabase.Execute("UPDATE SORHDTM SET ZSECURITY_CODE1 = CASE SO_NO WHEN 'SO0000000001' THEN 'NORTH' ELSE 'SOUTH' END;"
                + " INSERT INTO ZZDATAPM (LOGON_ID, TABLE_NAME, SECURITY_CODE1, SECURITY_RIGHT) VALUES ('ADMIN', 'SORHDTM', 'NORTH', 50)");
            // Only the NORTH order is visible to ADMIN, so LAST lands on it and NEXT finds nothing
            // beyond it.
            Assert.Equal("SO0000000001", Retrieve("LAST").SO_NO);
            Assert.Equal("DataEOF", Retrieve("NEXT", "SO0000000001").Exceptions.Single().Logistic);
            XEventArgs objArgs = new XEventArgs();
            objArgs.Top = 10;
            Wxf objWxf = Run(m => m.Search(objArgs, new UID02803AE())).Wxf;
            Assert.Equal(1, objWxf.Count);
            Assert.Equal("SO0000000001", objWxf.Value(0, "SO_NO"));
            // The page's grid applies the same filter as Search.
            string cGrid = PageRequest.Open("ZZLiveBlock=LB-ADMIN-0001").Html;
            Assert.True(cGrid.Contains(ZZGeneral.Base64Encoder("SO_NO=SO0000000001")) && !cGrid.Contains(ZZGeneral.Base64Encoder("SO_NO=SO0000000002")));

            UID02803AE objSouth = NewOrder("B001");
            objSouth.SO_NO = "SO0000000002";
            Assert.Equal("DataNotFd", Run(m => m.Update(objSouth)).Exceptions.Single().Logistic);
            // The Update left its exception on the entity, so it is cleared before Delete reports
            // its own.
            objSouth.Exceptions.Clear();
            Assert.Equal("DataNotFd", Run(m => m.Delete(objSouth)).Exceptions.Single().Logistic);

            // A row right of 60, above ADMIN's 50, still lets the row be read, but a change
            // reports it as not found.
            TestDatabase.Execute("UPDATE SORHDTM SET ZSECURITY_RIGHT = 60");
            UID02803AE objNorth = Retrieve("FIRST");
            Assert.Equal("DataNotFd", Run(m => m.Update(objNorth)).Exceptions.Single().Logistic);

            // A new order takes the logon's security code and right.
            UID02803AE objAdded = Add();
            Assert.Equal("NORTH", objAdded.USECURITY_CODE1);
            Assert.Equal(50L, TestDatabase.Execute("SELECT ZSECURITY_RIGHT FROM SORHDTM WHERE SO_NO = '" + objAdded.SO_NO + "'"));
        }
    }
}
