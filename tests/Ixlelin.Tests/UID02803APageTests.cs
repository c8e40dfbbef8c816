/*
 * Drives the UID02803AUI page through PageRequest. Each test opens the page with a live block and
 * then posts toolbar events as ZZEventArgs, with the next view state in ZZEventStatus. Checks run
 * on the scraped fields, the HTML and the tables. Seed writes orders straight into SORHDTM, InGrid
 * looks for a grid row's pick call, and Editable checks whether an input is readonly.
 */
using System.Text.RegularExpressions;
using Ixlelin.Framework.Util;
using Xunit;

namespace Ixlelin.Tests
{
    // The page through UID02803AUI as the web server calls it: a GET, then the toolbar's posts.
    public class UID02803APageTests
    {
        private const string LIVE_BLOCK = "ZZLiveBlock=LB-ADMIN-0001";

        public UID02803APageTests()
        {
            TestDatabase.Create();
        }

        private static string SO(int i)
        {
            // Pads to ten digits, so SO(12) gives SO0000000012.
            return "SO" + i.ToString("0000000000");
        }

        // orders SO0000000001.. with customers B001, B002, B001, ...
        private static void Seed(int iCount)
        {
            for (int i = 1; i <= iCount; i++)
            {
                // 2 - i % 2 gives B001 for odd i and B002 for even i, so order 2 belongs to B002.
                TestDatabase.Execute("INSERT INTO SORHDTM (SO_NO, ODTP_STATUS, ODTP_CODE, COMP_CODE, SALES_CODE, BPN_CODE, CUS_TERM,"
                    + " SO_REQ_DATE, CCY_CODE, PTERM_CODE, XCHG_RATE, DELY_CODE, REGN_CODE, SVIA_CODE) VALUES ('" + SO(i)
                    + "', 'Draft', 'SO', 'C01', 'S001', 'B00" + (2 - i % 2) + "', 'NET30', '2027-01-15 00:00:00', 'USD', 'FOB', 1, 'SEA', 'EXP', 'SHIP')");
            }
        }

        // the grid row that picks this order
        private static bool InGrid(PageRequest objPage, int i)
        {
            // The quotes inside the row's click handler come HTML-encoded as &#39;, so the match
            // uses the encoded text.
            return objPage.Html.Contains("PICKUP&#39;,&#39;VIEW&#39;,&#39;" + ZZGeneral.Base64Encoder("SO_NO=" + SO(i)) + "&#39;");
        }

        private static bool Editable(PageRequest objPage, string cName)
        {
            // A missing input yields an empty match and counts as editable.
            return !Regex.Match(objPage.Html, "<input [^>]*name=\"" + cName + "\"[^>]*>").Value.Contains("readonly");
        }

        [Fact]
        public void Open_ShowsTheFormToolbarLookupAndGrid_WithTheFirstOrderOrTheLinkedOne()
        {
            Seed(2);
            PageRequest objPage = PageRequest.Open(LIVE_BLOCK);
            Assert.Equal(SO(1), objPage.Field("Txt_SORHDTM_SO_NO"));
            Assert.Equal("Acme Trading Co.", objPage.Field("Txt_VARIABLE_BPN_NAME01"));
            Assert.Contains("销售单号", objPage.Html);
            Assert.Contains(">新增</button>", objPage.Html);
            Assert.Equal("", objPage.Field("Txt_Quick_Lookup"));
            Assert.True(InGrid(objPage, 1) && InGrid(objPage, 2));
            // In view mode the code inputs are readonly.
            Assert.False(Editable(objPage, "Txt_SORHDTM_BPN_CODE"));

            // lnk_SORHDTM_SO_NO chooses which order is shown on opening.
            Assert.Equal(SO(2), PageRequest.Open(LIVE_BLOCK + "&lnk_SORHDTM_SO_NO=" + SO(2)).Field("Txt_SORHDTM_SO_NO"));
        }

        [Fact]
        public void Toolbar_BrowsesTheOrders_AndSaysWhenThereIsNoMore()
        {
            Seed(2);
            PageRequest objPage = PageRequest.Open(LIVE_BLOCK).Post("RETRIEVE;NEXT", "VIEW");
            Assert.Equal(SO(2), objPage.Field("Txt_SORHDTM_SO_NO"));
            // NEXT past the last order keeps that order on screen and adds the end-of-data
            // message.
            objPage = objPage.Post("RETRIEVE;NEXT", "VIEW");
            Assert.Equal(SO(2), objPage.Field("Txt_SORHDTM_SO_NO"));
            Assert.Contains("已是最后一笔", objPage.Html);
            Assert.Equal(SO(1), objPage.Post("RETRIEVE;FIRST", "VIEW").Field("Txt_SORHDTM_SO_NO"));
        }

        [Fact]
        public void Add_ShowsTheMissingFieldsFirst_ThenSavesTheOrder()
        {
            // DEFAULT with status ADDNEW opens an editable form filled with the configured
            // defaults.
            PageRequest objPage = PageRequest.Open(LIVE_BLOCK).Post("DEFAULT", "ADDNEW");
            Assert.Equal("ADDNEW", objPage.Field("ZZVIEW_STATUS_CODE"));
            Assert.Equal("USD", objPage.Field("Txt_SORHDTM_CCY_CODE"));
            Assert.Equal("1", objPage.Field("Txt_SORHDTM_XCHG_RATE"));
            Assert.True(Editable(objPage, "Txt_SORHDTM_BPN_CODE"));

            // Saving without a customer shows the missing-field message, stays in ADDNEW, and
            // writes nothing.
            objPage = objPage.Post("ADDNEW", "VIEW");
            Assert.Contains("客户 : 必填", objPage.Html);
            Assert.Equal("ADDNEW", objPage.Field("ZZVIEW_STATUS_CODE"));
            Assert.Equal(0L, TestDatabase.Execute("SELECT COUNT(*) FROM SORHDTM"));

            objPage = objPage.Post("ADDNEW", "VIEW", "Txt_SORHDTM_SALES_CODE", "S002", "Txt_SORHDTM_BPN_CODE", "B002", "Txt_SORHDTM_SO_REQ_DATE", "2027-02-01");
            Assert.Equal(SO(1), objPage.Field("Txt_SORHDTM_SO_NO"));
            Assert.Equal("Draft", objPage.Field("Txt_SORHDTM_ODTP_STATUS"));
            Assert.Equal("Globex Ltd.", objPage.Field("Txt_VARIABLE_BPN_NAME01"));
            Assert.Equal("VIEW", objPage.Field("ZZVIEW_STATUS_CODE"));
            // The posted date is stored with a time of midnight.
            Assert.Equal("2027-02-01 00:00:00", TestDatabase.Execute("SELECT SO_REQ_DATE FROM SORHDTM WHERE SALES_CODE = 'S002'"));
        }

        [Fact]
        public void EditSaveAndDelete_ThroughTheToolbar()
        {
            Seed(2);
            // EDIT with status UPDATE opens the shown order for changes. The following UPDATE post
            // saves them and returns to VIEW.
            PageRequest objPage = PageRequest.Open(LIVE_BLOCK).Post("RETRIEVE;EDIT", "UPDATE");
            Assert.Equal("UPDATE", objPage.Field("ZZVIEW_STATUS_CODE"));
            objPage = objPage.Post("UPDATE", "VIEW", "Txt_SORHDTM_CUS_ORD", "PO-9");
            Assert.Equal("VIEW", objPage.Field("ZZVIEW_STATUS_CODE"));
            Assert.Equal("PO-9", TestDatabase.Execute("SELECT CUS_ORD FROM SORHDTM WHERE SO_NO = '" + SO(1) + "'"));

            objPage = objPage.Post("DELETE", "VIEW");
            // After a delete the page shows the next order.
            Assert.Equal(SO(2), objPage.Field("Txt_SORHDTM_SO_NO"));
            Assert.Equal(SO(2), TestDatabase.Execute("SELECT group_concat(SO_NO) FROM SORHDTM"));

            // a database failure is shown, and nothing is deleted
            TestDatabase.Execute("ALTER TABLE SORMITM RENAME TO SORMITM_GONE");
            Assert.Contains("no such table: SORMITM", objPage.Post("DELETE", "VIEW").Html);
            Assert.Equal(SO(2), TestDatabase.Execute("SELECT group_concat(SO_NO) FROM SORHDTM"));
        }

        [Fact]
        public void Lookup_FindsTheOrder_AndFiltersTheGridTheSameWay()
        {
            Seed(3);
            // By default the quick lookup searches any column and narrows the grid to the same
            // orders.
            PageRequest objPage = PageRequest.Open(LIVE_BLOCK).Post("RETRIEVE;LOOKUP", "VIEW", "Txt_Quick_Lookup", "B002");
            Assert.Equal(SO(2), objPage.Field("Txt_SORHDTM_SO_NO"));
            Assert.True(InGrid(objPage, 2) && !InGrid(objPage, 1) && !InGrid(objPage, 3));

            // With ZZLOOKUP_ANY_COLUMN set to NO, the page offers a column select and the lookup
            // searches only the chosen column.
            TestDatabase.Execute("UPDATE ZZSETTING SET SET_VALUE = 'NO' WHERE SET_NAME = 'ZZLOOKUP_ANY_COLUMN'");
            objPage = PageRequest.Open(LIVE_BLOCK);
            Assert.Contains("<select name=\"Txt_Quick_Field\"", objPage.Html);
            objPage = objPage.Post("RETRIEVE;LOOKUP", "VIEW", "Txt_Quick_Field", "SORHDTM.SO_NO", "Txt_Quick_Lookup", "3");
            Assert.Equal(SO(3), objPage.Field("Txt_SORHDTM_SO_NO"));
            Assert.True(InGrid(objPage, 3) && !InGrid(objPage, 1));
        }

        [Fact]
        public void Grid_PagesAndPicksAnOrder_AndActiveTabRestoresThePanel()
        {
            Seed(20);
            PageRequest objPage = PageRequest.Open(LIVE_BLOCK);
            // A grid page holds fifteen rows: the first ends at order 15 and page 2 holds orders
            // 16 to 20.
            Assert.True(InGrid(objPage, 15) && !InGrid(objPage, 16));
            objPage = objPage.Post("RETRIEVE;", "VIEW", "Wxf_PAGE", "2");
            Assert.True(InGrid(objPage, 16) && InGrid(objPage, 20) && !InGrid(objPage, 1));

            // PICKUP reads the encoded key from ZZEventOpts, shows that order, and marks its row
            // ZZCurrent.
            objPage = objPage.Post("RETRIEVE;PICKUP", "VIEW", "ZZEventOpts", ZZGeneral.Base64Encoder("SO_NO=" + SO(18)));
            Assert.Equal(SO(18), objPage.Field("Txt_SORHDTM_SO_NO"));
            Assert.Matches("<tr class=\"ZZCurrent\"[^>]*" + ZZGeneral.Base64Encoder("SO_NO=" + SO(18)), objPage.Html);

            // ACTIVETAB restores the current order and its grid page, even though the post carries
            // page 1 and order 1.
            objPage = objPage.Post("RETRIEVE;ACTIVETAB", "VIEW", "Wxf_PAGE", "1", "Txt_SORHDTM_SO_NO", SO(1));
            Assert.Equal(SO(18), objPage.Field("Txt_SORHDTM_SO_NO"));
            Assert.True(InGrid(objPage, 18) && !InGrid(objPage, 1));

            // a PK_DATA that ends with its separator
            objPage = objPage.Post("RETRIEVE;PICKUP", "VIEW", "ZZEventOpts", ZZGeneral.Base64Encoder("SO_NO=" + SO(16)) + "|");
            Assert.Equal(SO(16), objPage.Field("Txt_SORHDTM_SO_NO"));
        }

        [Fact]
        public void CodeFields_OfferTheirTablesCodes_AndAreCheckedOnLeaving()
        {
            PageRequest objPage = PageRequest.Open(LIVE_BLOCK).Post("DEFAULT", "ADDNEW");
            // Each code field is given a datalist of its table's codes and an onblur RefreshData
            // call, which the page script defines.
            Assert.Matches("<datalist id=\"Txt_SORHDTM_BPN_CODE_list\">\\s*<option value=\"B001\"[^<]*(</option>)?\\s*<option value=\"B002\"", objPage.Html);
            Assert.Matches("<input [^>]*name=\"Txt_SORHDTM_BPN_CODE\"[^>]*onblur=\"RefreshData\\(&#39;BXD20120A&#39;", objPage.Html);
            Assert.Contains("function RefreshData(", objPage.Html);
        }

        [Fact]
        public void Rights_ALogonWithoutRightsIsToldSo_AndSeesNoSecurityFields()
        {
            Seed(1);
            // ADMIN sees the security fields.
            Assert.Contains("Txt_SORHDTM_USECURITY_CODE1", PageRequest.Open(LIVE_BLOCK).Html);
            // A new live block for GUEST, a logon that holds no rights.
            TestDatabase.Execute("INSERT INTO ZZLIVEBLOCK VALUES ('LB-GUEST', 'GUEST', 'zh-CN')");
            PageRequest objPage = PageRequest.Open("ZZLiveBlock=LB-GUEST");
            Assert.Contains("无查询权限", objPage.Html);
            Assert.DoesNotContain("Txt_SORHDTM_USECURITY_CODE1", objPage.Html);
            Assert.Equal("", objPage.Field("Txt_SORHDTM_SO_NO"));
            Assert.False(InGrid(objPage, 1));
        }

        [Fact]
        public void UserDefinedEvent_PassesThroughUserDefine()
        {
            Seed(1);
            // A USERDEF event keeps the posted UPDATE status and the same order.
            PageRequest objPage = PageRequest.Open(LIVE_BLOCK).Post("USERDEF;PRINT;SO", "UPDATE");
            Assert.Equal("UPDATE", objPage.Field("ZZVIEW_STATUS_CODE"));
            Assert.Equal(SO(1), objPage.Field("Txt_SORHDTM_SO_NO"));
        }
    }
}
