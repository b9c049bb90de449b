/*
 * Runs PublicGlobal's database helpers against the HIS connection. Each test deletes and then
 * inserts rows keyed by a prefix of its own (R19, R21 to R27, T23, T27 and so on), so it sees only
 * its own data. Exec, shared from DatabaseTests, does the setup, and Value reads one cell back so
 * a test can check what a helper wrote. The tests cover counters, age text, fee and registration
 * state, fee posting and reversal, examination state, company groups, lab and examination
 * requests, prices, and dictionary and name lookups.
 */
using System;
using Xunit;
using static Pes_SysFrame.PublicGlobal;
using static Pes_SysFrame.Tests.DatabaseTests;

namespace Pes_SysFrame.Tests
{
    /// <summary>
    /// PublicGlobal on the HIS database, each on rows of its own.
    /// </summary>
    public class HisTests
    {
        private static string Value(string sql)
        {
            // Takes row 0, column 0 as text, so the query must return at least one row. Amounts
            // come back in the server's text form, such as 30.50.
            return PublicDataBase._HisConn.ExecuteSelectCmd(sql).Tables[0].Rows[0][0].ToString();
        }

        [Fact]
        public void NumbersComeFromTheirCounters()
        {
            // Each call takes the next number from its counter, so two calls in a row differ by
            // exactly one whatever the starting value.
            double id = GetMaxId("Pes_Test", "Id");
            Assert.Equal(id + 1, GetMaxId("Pes_Test", "Id"));
            int ps = int.Parse(getPsSeq("R19"));
            Assert.Equal((ps + 1).ToString(), getPsSeq("R19"));

            Exec("delete from Reg_Ticket where Reg_Ticket_Id like 'R19%'",
                 "delete from Opd_Presc where Reg_Seq = 'R19'",
                 "insert into Reg_Ticket (Reg_Ticket_Id, Reg_Seq, Reg_Dt, Reg_Div_Cde) values ('R19', 7, '" + DateTime.Now.ToShortDateString() + "', 'D19')",
                 "insert into Reg_Ticket (Reg_Ticket_Id, Reg_Seq, Reg_Dt, Reg_Div_Cde) values ('R19B', 30, '2000-01-01', 'D19')",
                 "insert into Opd_Presc values ('R19', '1', 3)");
            // With these rows the expected 8 is one past R19's Reg_Seq of 7, which is dated today.
            // R19B's 30, dated 2000-01-01, does not count.
            Assert.Equal("8", getSeq("D19"));
            // For R19 the result is 4, one past the 3 inserted in Opd_Presc under key 1; key 2 has
            // no row and gives 1.
            Assert.Equal("4", getOrdSeq("R19", "1"));
            Assert.Equal("1", getOrdSeq("R19", "2"));
        }

        [Fact]
        public void GetAgeAsksTheDatabase()
        {
            // From 1990-03-15 to 2026-12-10 is 36 whole years. With option 1 the full months since
            // 15 March are added: 8, up to 15 November, giving 36岁8月.
            Assert.Equal("36岁", GetAge(new DateTime(1990, 3, 15), new DateTime(2026, 12, 10), "0"));
            Assert.Equal("36岁8月", GetAge(new DateTime(1990, 3, 15), new DateTime(2026, 12, 10), "1"));
        }

        [Fact]
        public void FeeStateOfRegistrations()
        {
            Exec("delete from Reg_Ticket where Reg_Ticket_Id like 'R21%'",
                 "delete from Pes_Cust_Regst where Regst_Cde like 'R21%'",
                 "delete from Pes_Cust_Item where Regst_Cde like 'R21%'",
                 "delete from Opd_Presc_Price where Seq like 'P21%'",
                 "delete from Pes_Fee_Rec where Date_Seq like 'R21%'",
                 "insert into Reg_Ticket (Reg_Ticket_Id, Reg_Type) values ('R21A', '0')",
                 "insert into Reg_Ticket (Reg_Ticket_Id, Reg_Type) values ('R21B', '3')",
                 "insert into Reg_Ticket (Reg_Ticket_Id, Reg_Type) values ('R21C', '3')",
                 "insert into Reg_Ticket (Reg_Ticket_Id, Reg_Type) values ('R21D', '1')",
                 "insert into Pes_Cust_Regst (Regst_Cde, Price_Seq) values ('R21B', 'P21B')",
                 "insert into Pes_Cust_Regst (Regst_Cde, Price_Seq) values ('R21C', 'P21C')",
                 "insert into Pes_Cust_Regst (Regst_Cde) values ('R21E')",
                 "insert into Opd_Presc_Price values ('P21B', 'Y')",
                 "insert into Opd_Presc_Price values ('P21C', 'N')",
                 "insert into Pes_Fee_Rec values ('R21B', 'P21B', 10)",
                 "insert into Pes_Fee_Rec values ('R21C', 'P21C', 10)",
                 "insert into Pes_Cust_Item (Regst_Cde, Pe_Item_Cde, Pe_Item_Prc) values ('R21E', 'I1', 10.5)",
                 "insert into Pes_Cust_Item (Regst_Cde, Pe_Item_Cde, Pe_Item_Prc) values ('R21E', 'I2', 20)");

            Assert.Equal("3", getRegstType("R21B"));
            // True for R21A, whose Reg_Type is 0, and for R21B, whose price P21B is marked Y.
            // False for R21C, whose price is marked N, for R21D with Reg_Type 1, and for an empty
            // id.
            Assert.True(judgeFee_All("R21A"));
            Assert.True(judgeFee_All("R21B"));
            Assert.False(judgeFee_All("R21C"));
            Assert.False(judgeFee_All("R21D"));
            Assert.False(judgeFee_All(""));
            // judgeFee checks one price seq directly: P21B is marked Y, and P21X has no row.
            Assert.True(judgeFee("P21B"));
            Assert.False(judgeFee("P21X"));
            Assert.True(judgeFee_All_2("R21B"));
            Assert.False(judgeFee_All_2("R21C"));
            // R21E has a registration but no Price_Seq, and it gives false like the unpaid R21C.
            Assert.False(judgeFee_All_2("R21E"));
            Assert.Equal("P21C", getPriceSeq("R21C"));
            // An unknown registration gives empty text rather than null.
            Assert.Equal("", getPriceSeq("R21X"));
            Assert.False(Pes_IsNeed_Rec("R21B"));

            // UpdateTotAmt adds R21E's item prices into Tot_Amt: 10.5 + 20 = 30.50.
            Assert.True(UpdateTotAmt("R21E"));
            Assert.Equal("30.50", Value("select Tot_Amt from Pes_Cust_Regst where Regst_Cde = 'R21E'"));
        }

        [Fact]
        public void FeesArePostedAndTakenBack()
        {
            Exec("delete from Pes_Cust_Item where Regst_Cde = 'R22'",
                 "delete from Opd_Presc_Price_Tj where Reg_Seq = 'R22'",
                 "delete from Fee_List where Reg_Seq = 'R22'",
                 "delete from Vw_Mst_Prc where Prc_Cde = 'PRC22'",
                 "insert into Pes_Cust_Item (Regst_Cde, Pe_Item_Cde, Rec_Seq) values ('R22', 'I22', '5" + splitStr + "x')",
                 "insert into Vw_Mst_Prc values ('PRC22', 15, 1, 'INV')",
                 "insert into Opd_Presc_Price_Tj (Seq, Reg_Seq, Ps_Seq, Prc_Cde, Rtl_Prc, Qty, Tot_Amt, Back_Qty) values (2201, 'R22', '5', 'PRC22', 15, 2, 30, 0)",
                 "insert into Opd_Presc_Price_Tj (Seq, Reg_Seq, Ps_Seq, Prc_Cde, Rtl_Prc, Qty, Tot_Amt, Back_Qty) values (2202, 'R22', '5', 'PRC22', 15, 1, 15, 0)");
            // total reads the Fee_List sum and the number of Fee_List rows with an Acnt_Dt as
            // sum/count. posted counts the price lines that carry an Acnt_Dt.
            const string total = "select nvl(sum(Tot_Amt), 0) || '/' || count(Acnt_Dt) from Fee_List where Reg_Seq = 'R22'";
            const string posted = "select count(Acnt_Dt) from Opd_Presc_Price_Tj where Reg_Seq = 'R22'";

            // Posting with 1 writes both lines: 30 + 15 = 45.00 over 2 rows. Posting with -1 adds
            // two more rows that cancel them, giving 0.00/4, and leaves no source line posted.
            Assert.True(Pes_RecFee("R22", "I22", "1", "D22", "U22"));
            Assert.Equal("45.00/2", Value(total));
            Assert.Equal("2", Value(posted));
            Assert.True(Pes_RecFee("R22", "I22", "-1", "D22", "U22"));
            Assert.Equal("0.00/4", Value(total));
            Assert.Equal("0", Value(posted));

            // Pes_Rec_Item and Pec_CanclRec_Item repeat the same pair and add rows each time,
            // reaching 6 and then 8. A second cancel returns false because nothing is posted any
            // more.
            Assert.True(Pes_Rec_Item("R22", "I22", "D22", "U22"));
            Assert.Equal("45.00/6", Value(total));
            Assert.Equal("2", Value(posted));
            Assert.True(Pec_CanclRec_Item("R22", "I22", "D22", "U22"));
            Assert.Equal("0.00/8", Value(total));
            Assert.False(Pec_CanclRec_Item("R22", "I22", "D22", "U22"));
        }

        [Fact]
        public void ExaminationState()
        {
            Exec("delete from Pes_Cust_Item where Regst_Cde = 'R23'",
                 "delete from Pes_Cust_Regst where Regst_Cde like 'R23%'",
                 "delete from Sys_Dict where Dict_Id = 'T23'",
                 "insert into Pes_Cust_Item (Regst_Cde, Pe_Item_Cde, Pe_Item_Stat, Pe_Item_Inc, Rec_Seq) values ('R23', 'I23', '2', '未见异常', '7" + splitStr + "8')",
                 "insert into Pes_Cust_Regst (Regst_Cde, Pe_Stat) values ('R23', '1')",
                 "insert into Sys_Dict (Dict_Id, Parent_Id, Dict_Cde, Dict_Value) values ('T23', '801', '3', '体检中')");

            // Rec_Seq holds 7 and 8 joined by splitStr. Index 1 picks 8, and index 2 lies past the
            // end and gives empty text.
            Assert.Equal("8", getOrdInfo("R23", "I23", 1));
            Assert.Equal("", getOrdInfo("R23", "I23", 2));
            // Pe_Item_Stat 2 reads back as state 2, whose name is 检查完成.
            Assert.Equal(2, getPesState("R23", "I23"));
            Assert.Equal("检查完成", getPesItemState("R23", "I23"));
            Assert.Equal("未见异常", getPesConclu("R23", "I23"));
            // hasRegst is false while Pe_Stat is 1 and true once UpdatePesStat sets it to 3. The
            // name 体检中 comes from the Sys_Dict row under parent 801 with code 3.
            Assert.False(hasRegst("R23"));

            Assert.True(UpdatePesStat("R23", "3"));
            Assert.Equal(3, getPesRegStat_Cde("R23"));
            Assert.Equal("体检中", getPesRegstState("R23"));
            Assert.True(hasRegst("R23"));
        }

        [Fact]
        public void CompanyGroups()
        {
            Exec("delete from Pes_Cmpny_Info where Cmpny_Cde = 'C24'",
                 "delete from Pes_Cmpny_Regst_Info where Cmpny_Id like 'G24%'",
                 "delete from Pes_Cmpny_Grp_Info where Cmpny_Id = 'G24'",
                 "delete from Pes_Cust_Regst where Regst_Cde like 'R24%'",
                 "delete from Pes_Cust_Item where Regst_Cde like 'R24%'",
                 "delete from Pes_Fee_Rec where Date_Seq = 'R24A'",
                 "delete from Opd_Presc_Price where Seq = 'P24'",
                 "insert into Pes_Cmpny_Info values ('C24', '某公司')",
                 "insert into Pes_Cmpny_Regst_Info (Cmpny_Id, Cmpny_Cde, Stop_Dt) values ('G24', 'C24', add_months(sysdate, 1))",
                 "insert into Pes_Cmpny_Regst_Info (Cmpny_Id, Cmpny_Cde, Stop_Dt) values ('G24P', 'C24', add_months(sysdate, -1))",
                 "insert into Pes_Cmpny_Grp_Info values ('G24', '01', '一组')",
                 "insert into Pes_Cust_Regst (Regst_Cde, Pe_Type, Pe_Stat, Cmpny_Id) values ('R24A', '1', '3', 'G24')",
                 "insert into Pes_Cust_Regst (Regst_Cde, Pe_Type, Pe_Stat, Cmpny_Id) values ('R24B', '1', '1', 'G24')",
                 "insert into Pes_Cust_Regst (Regst_Cde, Pe_Type, Pe_Stat) values ('R24C', '0', '3')",
                 "insert into Pes_Cust_Regst (Regst_Cde, Pe_Type, Pe_Stat, Cmpny_Id) values ('R24D', '1', '1', 'G24P')",
                 "insert into Pes_Cust_Item (Regst_Cde, Pe_Item_Cde, Pe_Item_Prc, Pe_Item_Stat) values ('R24A', 'I1', 100, '2')",
                 "insert into Pes_Cust_Item (Regst_Cde, Pe_Item_Cde, Pe_Item_Prc, Pe_Item_Stat) values ('R24A', 'I2', 50, '1')",
                 "insert into Pes_Fee_Rec values ('R24A', 'P24', 80)",
                 "insert into Opd_Presc_Price values ('P24', 'Y')");

            // The count and amount are written to G24 and read back as 3/300.00. The unknown group
            // G24X updates nothing and returns false.
            Assert.True(UpdatePesCmpny("G24", 3, 300m));
            Assert.Equal("3/300.00", Value("select Per_Num || '/' || Tot_Amt from Pes_Cmpny_Regst_Info where Cmpny_Id = 'G24'"));
            Assert.False(UpdatePesCmpny("G24X", 1, 1m));
            Assert.Equal("一组", getCmpnyGrpNm("G24", "01"));
            Assert.Equal("某公司", getCmpnyNm("G24"));
            Assert.Equal("C24", getCmpnyCde("G24"));
            // Of G24's two registrations only R24A has Pe_Stat 3, so getRealPerNum gives 1, while
            // getYdtjrs counts both R24A and R24B and gives 2.
            Assert.Equal(1, getRealPerNum("G24"));
            Assert.Equal(2, getYdtjrs("G24"));
            // Both the single registration and group G24 give 100, the price of I1 with
            // Pe_Item_Stat 2. The 50 of I2, whose Pe_Item_Stat is 1, is left out.
            Assert.Equal(100m, getYsje("R24A", "1"));
            Assert.Equal(100m, getYsje("G24", "2"));
            // The 80 comes from R24A's row in Pes_Fee_Rec.
            Assert.Equal(80m, getHasPay("R24A"));

            // Moving R24C to type 1 in group G24 raises the count to 3. Setting it back to type 0
            // with no group drops the count to 2.
            Assert.True(UpdatePeType("1", "R24C", "G24"));
            Assert.Equal(3, getYdtjrs("G24"));
            Assert.True(UpdatePeType("0", "R24C", ""));
            Assert.Equal(2, getYdtjrs("G24"));

            // Only R24D is true: its group G24P stopped a month ago. R24A's group runs for another
            // month, and R24C has no group.
            Assert.False(judgeOutData("R24A"));
            Assert.True(judgeOutData("R24D"));
            Assert.False(judgeOutData("R24C"));
        }

        [Fact]
        public void LabAndExaminationRequests()
        {
            PublicDataBase._HisConn.ConnectOracle();
            // Each call returns the new request number, with a LAB or CHK prefix. The CHK request
            // is stored with Aply_Stat 1 and Ps_Seq 1.
            string lab = insertLab("CHT25", "病人", "R25", "1", "1", "O", "L01", "info", "血常规", "血");
            string chk = insertChk("R25", "O", "info", "CHT25", "CT", "K01", "desc", "imp", "dtl", "病人", "胸部CT", "dis", "1", "D25", "");
            Assert.StartsWith("LAB", lab);
            Assert.StartsWith("CHK", chk);
            Assert.Equal("1/1", Value("select Aply_Stat || '/' || Ps_Seq from Aply_Rec where Aply_No = '" + chk + "'"));

            // Cancelling sets Aply_Stat to 0 and returns true. A second cancel of the same number
            // and an unknown number both return false.
            Assert.True(cancelAply_No(lab));
            Assert.Equal("0", Value("select Aply_Stat from Aply_Rec where Aply_No = '" + lab + "'"));
            Assert.False(cancelAply_No(lab));
            Assert.False(cancelAply_No("NONE"));
        }

        [Fact]
        public void Prices()
        {
            Exec("delete from Pes_Mst_Item where Pe_Item_Cde like 'I26%'",
                 "delete from Pes_Mst_Pkg_Item where Pkg_Cde = 'K26'",
                 "delete from Mst_Ord_Corr_Prc where Item_Cde = 'I26A'",
                 "delete from Pes_Ord_Corr_Prc where Pkg_Cde = 'K26'",
                 "delete from Vw_Mst_Prc where Prc_Cde like 'PR26%'",
                 "insert into Pes_Mst_Item values ('I26A', '血常规', 20)",
                 "insert into Pes_Mst_Item values ('I26B', '肝功能', 35.5)",
                 "insert into Pes_Mst_Pkg_Item values ('K26', 'I26A')",
                 "insert into Pes_Mst_Pkg_Item values ('K26', 'I26B')",
                 "insert into Mst_Ord_Corr_Prc values ('I26A', 'PR26A')",
                 "insert into Mst_Ord_Corr_Prc values ('I26A', 'PR26B')",
                 "insert into Vw_Mst_Prc values ('PR26A', 8, 2, 'INV')",
                 "insert into Vw_Mst_Prc values ('PR26B', 5, 1, 'INV')",
                 "insert into Pes_Ord_Corr_Prc values ('K26', 'I26A', 'PR26A', 'Y')",
                 "insert into Pes_Ord_Corr_Prc values ('K26', 'I26A', 'PR26B', 'N')");

            // K26's price is the sum of its items, 20 + 35.5 = 55.5, and an unknown package gives
            // 0.
            Assert.Equal(55.5m, getPes_PkgPrc("K26"));
            Assert.Equal(0m, getPes_PkgPrc("K26X"));
            // Only PR26A, marked Y for I26A in K26, counts: 8 × 2 = 16. PR26B, marked N, adds
            // nothing.
            Assert.Equal(16m, getPesItemPrc("K26", "I26A"));
            // The price comes from Pes_Mst_Item, and an unknown item gives 0.
            Assert.Equal(35.5m, getPeItemPrc("I26B"));
            Assert.Equal(0m, getPeItemPrc("I26X"));
        }

        [Fact]
        public void DictionariesAndNames()
        {
            // Reg_Interval is emptied completely, so the one 全天 row inserted below is the only
            // interval that getApn can see.
            Exec("delete from Mst_Div where Div_Code = 'D27'",
                 "delete from Sys_Parmset where Parm_Cde = 'T27_PARM'",
                 "delete from Pes_Div_Set where Div_Cde like 'D27%'",
                 "delete from Mst_Staf where Staff_Code = 'S27'",
                 "delete from Pes_Mst_Item where Pe_Item_Cde = 'I27'",
                 "delete from Sys_Dict where Dict_Id like 'T27%'",
                 "delete from Pes_Mst_Item_Sugg where Item_Digcde = 'G27'",
                 "delete from Opd_Presc_2 where Reg_Seq = 'R27'",
                 "delete from Mst_Order_Item where Item_Cde like 'O27%'",
                 "delete from Mst_Group where Group_Cde = 'GR27'",
                 "delete from Reg_Interval",
                 "insert into Mst_Div values ('D27', '体检科')",
                 "insert into Sys_Parmset values ('T27_PARM', 'v27')",
                 "insert into Pes_Div_Set values ('D27', '3')",
                 "insert into Pes_Div_Set values ('D27B', '2')",
                 "insert into Mst_Staf values ('S27', 'U27', '张三')",
                 "insert into Pes_Mst_Item values ('I27', '心电图', 10)",
                 "insert into Sys_Dict values ('T27P', '0', 'T27SEX', '性别', 'Y')",
                 "insert into Sys_Dict values ('T27-1', 'T27P', '1', '男', 'Y')",
                 "insert into Sys_Dict values ('T27-2', 'T27P', '2', '女', 'N')",
                 "insert into Sys_Dict values ('T27-3', '224', 'T27R', '放射', 'Y')",
                 "insert into Pes_Mst_Item_Sugg values ('G27', '高血压')",
                 "insert into Opd_Presc_2 values ('R27', 'T27R', 'O27A', '胸部')",
                 "insert into Opd_Presc_2 values ('R27', 'T27R', 'O27B', '腹部')",
                 "insert into Mst_Order_Item values ('O27A', '1', 'GR27')",
                 "insert into Mst_Order_Item values ('O27B', '2', 'GR27')",
                 "insert into Mst_Group values ('GR27', '1', '胸')",
                 "insert into Reg_Interval values ('1', '全天', '0000', '2359')");

            Assert.Equal("体检科", getDivNm("D27"));
            // The lowercase t27_parm still finds T27_PARM, and an unknown code gives empty text.
            Assert.Equal("v27", getSysParm("t27_parm"));
            Assert.Equal("", getSysParm("T27_NONE"));
            // D27 has set value 3 and is true; D27B has 2 and is false.
            Assert.True(isChkType("D27"));
            Assert.False(isChkType("D27B"));
            // With 1 the staff is found by user code U27, and with 0 by staff code S27; both give
            // 张三.
            Assert.Equal("张三", getStafNm("U27", "1"));
            Assert.Equal("张三", getStafNm("S27", "0"));
            Assert.Equal("体检科", getFieldVal("DIV_NAME", "MST_DIV", "DIV_CODE", "D27"));
            Assert.Equal("心电图", getPeItemNm("I27"));
            Assert.Equal("T27P", GetSys_Dict_Id("t27sex"));
            // Code 1 under T27SEX gives 男. Code 2's row has Acti_Flg N and gives empty text.
            Assert.Equal("男", getSysDictVal("1", "T27SEX"));
            Assert.Equal("", getSysDictVal("2", "T27SEX"));
            Assert.Equal("高血压", getDigNm("G27"));

            // For R27 and type T27R, chkDtl is the type's dictionary name followed by each part
            // with a trailing comma. chkPart lists each order's group name, so 胸 appears twice
            // because O27A and O27B share GR27.
            getAllPartNm("R27", "T27R", out string chkDtl, out string chkPart);
            Assert.Equal("放射:胸部,腹部,", chkDtl);
            Assert.Equal("胸,胸,", chkPart);
            // The one-argument form takes comma-separated order codes and gives each group name
            // once, quoted, so the repeated O27A and the shared GR27 still give '胸'.
            Assert.Equal("'胸'", getAllPartNm("O27A,O27B,O27A"));
            getGroupCde("O27B", out string groupCde, out string groupNm);
            // groupCde is GR27 but groupNm is empty for O27B. The only Mst_Group row for GR27 has
            // 1 in its second column, while O27B carries 2.
            Assert.Equal("GR27/", groupCde + "/" + groupNm);
            Assert.Equal("1", getApn("1"));
            Assert.Equal("全天", getApn("0"));
        }
    }
}
