/*
 * Helpers for physical-exam registrations and their billing, all run on the shared
 * PublicDataBase._HisConn connection. Lookups build SQL text with EscapeSql and read the first row
 * of the first table, falling back to "", 0 or false when nothing matches. Posting and reversing a
 * charge goes through one of three routes: Pes_RecFee packs a delimited string that
 * SaveFee_List_TJ copies into Fee_List itself, InFeeList and CnlFeeList call the SPRF procedures,
 * and insertLab binds parameters directly on an OracleCommand. getOrdInfo supplies the REC_SEQ
 * segment that the posting routes send on, and judgeFee, judgeFee_All and judgeFee_All_2 read
 * charge flags for the same registrations.
 */
using System;
using System.Data;
using System.Data.OracleClient;
namespace Pes_SysFrame
{
    public static partial class PublicGlobal
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal, e.g. O'Neil
        /// becomes O''Neil; null passes through as null, which string concatenation then turns into
        /// an empty literal.
        /// </summary>
        private static string EscapeSql(string value)
        {
            if (value == null)
                return null;
            return value.Replace("'", "''");
        }

        /// <summary>
        /// 查询挂号记录，是否可以记账
        /// </summary>
        public static bool judgeFee_All(string regst_cde)
        {
            // An empty or null code is never billable, and no query runs for it.
            if (string.IsNullOrEmpty(regst_cde))
                return false;

            // getRegstType returns "" when Reg_Ticket has no row, so an unknown code falls through
            // to the error branch below.
            string Reg_Type = getRegstType(regst_cde);
            if (Reg_Type == "0")//普通挂号
                return true;
            if (Reg_Type == "3")//体检记录
            {
                // Type "3" is billable only when its price record is already charged; this reads
                // Rows[0] directly, so it expects the registration row to exist.
                string strSql = "Select Price_Seq from pes_cust_regst where Regst_Cde='" + EscapeSql(regst_cde) + "'";
                DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(strSql);
                return judgeFee(ds.Tables[0].Rows[0]["Price_Seq"].ToString());
            }

            // Any other type, including an unknown code, constructs an ExceptionError with the
            // code in its message and reports false.
            ExceptionError ex = new ExceptionError(regst_cde + "该挂号记录不是体检挂号号码！");

            return false;
        }

        /// <summary>
        /// 查询挂号单，是否已记账
        /// </summary>
        public static bool judgeFee_All_2(string regst_cde)
        {
            bool flag = false;
            string strSql;
            // The scalar subquery pulls Chrg_Flg from the price row linked by Price_Seq, and Nvl
            // turns a missing price row into 'N', so a fee record without a price is read as not
            // charged.
            strSql = "Select Nvl ((Select Chrg_Flg\r\n" +
                        "                        From Opd_Presc_Price\r\n" +
                        "                        Where Seq = A.Price_Seq), 'N') Chrg_Flg\r\n" +
                        "                        From Pes_Fee_Rec A\r\n" +
                        "                        Where Date_Seq ='" + EscapeSql(regst_cde) + "'";
            DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(strSql);

            // Only the first fee row is checked; with no row for this Date_Seq the result stays
            // false.
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0]["Chrg_Flg"].ToString() == "Y")
                {
                    flag = true;
                }
            }
            return flag;
        }

        /// <summary>
        /// 查询传送收费记录的序号
        /// </summary>
        public static string getPriceSeq(string regst_cde)
        {
            // Returns "" both when no registration row exists and when the query throws, so
            // callers cannot tell the two apart.
            string price_seq = "";
            try
            {
                string strSql = "Select Price_Seq from Pes_Cust_Regst where Regst_Cde='" + EscapeSql(regst_cde) + "' ";
                DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(strSql);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    price_seq = ds.Tables[0].Rows[0]["Price_Seq"].ToString();
                }
            }
            catch (Exception ex)
            {
                ExceptionError errLog = new ExceptionError("查询传送收费序号失败！", ex);
            }
            return price_seq;
        }

        /// <summary>
        /// Returns the raw Reg_Type text, or "" when the ticket is not found; judgeFee_All compares
        /// it with "0" and "3".
        /// </summary>
        public static string getRegstType(string regst_cde)
        {
            string strReg_Type = "";
            string strSQL = "Select Reg_Type from Reg_Ticket where Reg_Ticket_Id='" + EscapeSql(regst_cde) + "' ";
            DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(strSQL);
            if (ds.Tables[0].Rows.Count > 0)
            {
                strReg_Type = ds.Tables[0].Rows[0]["Reg_Type"].ToString();
            }
            return strReg_Type;
        }


        /// <summary>
        /// 更新总金额
        /// </summary>
        /// <param name="regst_cde">挂号序号</param>
        /// <returns>返回 t/f表示完成/失败</returns>
        public static bool UpdateTotAmt(string regst_cde)
        {
            // Nvl makes a registration with no items sum to 0 instead of null. For example, item
            // prices 120 and 80 give Tot_Amt 200.
            string strSql = "SELECT nvl(SUM(pe_item_prc),0) Tot_Amt FROM pes_cust_item  WHERE regst_cde = '" + EscapeSql(regst_cde) + "'";
            DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(strSql);
            string tot_amt = ds.Tables[0].Rows[0]["Tot_Amt"].ToString();
            // The sum is written unquoted into total, tot_amt and real_amt alike. The price_seq is
            // null filter leaves registrations that already have a price sequence untouched, and
            // then 0 rows change while the method still returns true.
            strSql = "Update pes_cust_regst SET total =" + tot_amt + " ,tot_amt = " + tot_amt + ",real_amt = " + tot_amt + " WHERE regst_cde='" + EscapeSql(regst_cde) + "' and price_seq is null ";
            try
            {
                // Only a negative count counts as failure; zero updated rows is still success.
                if (PublicDataBase._HisConn.ExecuteUpdateDataCmd(strSql) < 0)
                {
                    ExceptionError ex1 = new ExceptionError("重新计算项目价格失败！");
                    return false;
                }
            }
            catch (Exception ex)
            {
                ExceptionError ex1 = new ExceptionError("重新计算项目价格失败！", ex);
                return false;
            }
            return true;
        }

        public static bool judgeFee(string price_seq)
        {
            bool flag = false;
            // True only when the price row exists and its Chrg_Flg is exactly "Y"; any other
            // value, including null, means not charged.
            string strSql = "Select Chrg_Flg from Opd_Presc_Price where seq='" + EscapeSql(price_seq) + "'";
            DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(strSql);
            if (ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0]["Chrg_Flg"].ToString() == "Y")
            {
                flag = true;
            }
            return flag;
        }

        public static bool Pes_IsNeed_Rec(string regst_Cde)
        {
            // Ignores the registration and returns false for every input.
            return false;
        }

        public static string getOrdInfo(string Regst_Cde, string Pe_Item_Cde, int index)
        {
            // With no matching item, this four-slot array of nulls is what gets indexed, so index
            // 0 to 3 return null and a larger index returns "".
            string[] ordInfo = new string[4];
            string strSql = "Select REC_SEQ from Pes_Cust_Item where Regst_Cde='" + EscapeSql(Regst_Cde) + "' and  Pe_Item_Cde='" + EscapeSql(Pe_Item_Cde) + "'";
            DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(strSql);
            // REC_SEQ is split on PublicGlobal.splitStr keeping empty parts. For example,
            // "12"+splitStr+"34" gives index 1 = "34" and index 2 = "".
            if (ds.Tables[0].Rows.Count > 0)
                ordInfo = ds.Tables[0].Rows[0]["REC_SEQ"].ToString().Split(new string[] { PublicGlobal.splitStr }, StringSplitOptions.None);
            // An index past the last segment yields "" instead of an IndexOutOfRangeException.
            if (index >= ordInfo.Length)
                return "";
            return ordInfo[index];
        }

        public static int getPesState(string Regst_Cde, string Pe_Item_Cde)
        {
            int state = 0;
            string strSql = "Select PE_ITEM_STAT from pes_cust_item where Regst_Cde='" + EscapeSql(Regst_Cde) + "' and pe_Item_Cde = '" + EscapeSql(Pe_Item_Cde) + "'";
            try
            {
                DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(strSql);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // int.Parse runs inside the try, so a null or non-numeric status, like a
                    // failed query, lands in the catch and returns 0, which matches the no-row
                    // result.
                    state = int.Parse(ds.Tables[0].Rows[0]["PE_ITEM_STAT"].ToString());
                }
            }
            catch (Exception ex)
            {
                ExceptionError Err = new ExceptionError("取得项目体检状态失败！", ex);
                return state;
            }
            return state;
        }

        public static string getPesItemState(string Regst_Cde, string Pe_Item_Cde)
        {
            string state = "";
            // Decode maps status '0' to 开单 and '2' to 检查完成; every other value, null included,
            // becomes 体检中. The method returns "" only when the item row is missing or the query
            // fails.
            string strSql = "Select Decode(PE_ITEM_STAT,'0','开单','2','检查完成','体检中') PE_ITEM_STAT from pes_cust_item where Regst_Cde='" + EscapeSql(Regst_Cde) + "' and pe_Item_Cde = '" + EscapeSql(Pe_Item_Cde) + "'";
            try
            {
                DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(strSql);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    state = ds.Tables[0].Rows[0]["PE_ITEM_STAT"].ToString();
                }
            }
            catch (Exception ex)
            {
                ExceptionError Err = new ExceptionError("取得项目体检状态失败！", ex);
                return state;
            }
            return state;
        }

        public static string getCmpnyGrpNm(string cmpny_id, string grp_cde)
        {
            string str = "";
            string strSql = "Select GRP_NM from pes_cmpny_grp_info Where CMPNY_ID='" + EscapeSql(cmpny_id) + "' and GRP_CDE='" + EscapeSql(grp_cde) + "' ";
            DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(strSql);
            if (ds.Tables[0].Rows.Count > 0)
            {
                // The alias comes back as GRP_NM, and the "Grp_Nm" lookup still finds it because
                // DataTable column names fall back to a case-insensitive match.
                str = ds.Tables[0].Rows[0]["Grp_Nm"].ToString();
            }
            return str;
        }

        public static string getPesRegstState(string Regst_Cde)
        {
            string str = "";
            // The scalar subquery reads the Sys_Dict entry under Parent_Id '801' whose Dict_Cde
            // equals Pe_Stat. With no dictionary match Stat_Nm is DBNull, whose ToString gives "",
            // the same as a missing registration.
            string strSql = "Select  (Select Dict_Value" +
                    "                          From Sys_Dict" +
                    "                           Where Parent_Id='801'" +
                    "                       And Dict_Cde=a.Pe_Stat) Stat_Nm " +
                " from Pes_Cust_Regst a where Regst_Cde='" + EscapeSql(Regst_Cde) + "'";
            DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(strSql);
            if (ds.Tables[0].Rows.Count > 0)
            {
                str = ds.Tables[0].Rows[0]["Stat_Nm"].ToString();
            }
            return str;
        }

        public static int getPesRegStat_Cde(string Regst_Cde)
        {
            int state = 0;
            // Unlike getPesState there is no try/catch, so query or parse exceptions reach the
            // caller; only a missing row gives 0.
            string strSql = "Select to_number(Pe_Stat) Pe_Stat from Pes_Cust_Regst a where Regst_Cde='" + EscapeSql(Regst_Cde) + "'";
            DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(strSql);
            if (ds.Tables[0].Rows.Count > 0)
            {
                state = int.Parse(ds.Tables[0].Rows[0]["Pe_Stat"].ToString());
            }
            return state;
        }

        /// <summary>
        /// 更改体检状态
        /// </summary>
        public static bool UpdatePesStat(string regst_cde, string state)
        {
            string strSql = "";
            try
            {
                strSql = "Update PES_CUST_Regst set PE_STAT='" + EscapeSql(state) + "' where Regst_Cde='" + EscapeSql(regst_cde) + "'";
                // Failure means a thrown exception or a negative count; a code that matches no row
                // still returns true.
                if (PublicDataBase._HisConn.ExecuteUpdateDataCmd(strSql) < 0)
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                ExceptionError ex1 = new ExceptionError("修改体检状态失败！", ex);
                return false;
            }
            return true;
        }

        public static bool Pes_RecFee(string regst_cde, string pes_item_cde, string flg, string div_cde, string usr_id)
        {
            // Index 0 is the first splitStr segment of the item's REC_SEQ, null when the item row
            // is missing.
            string rec_info = getOrdInfo(regst_cde, pes_item_cde, 0);
            string str_charge;
            // The leading separator leaves room for the sign character added below, so that after
            // splitting SaveFee_List_TJ reads s[0]=sign, s[1]=regst_cde, s[2]=rec_info,
            // s[3]=div_cde, s[4]=usr_id and a trailing empty s[5]. A value that contains splitStr
            // itself would shift these positions.
            str_charge = PublicGlobal.splitStr + regst_cde + PublicGlobal.splitStr;
            str_charge = str_charge + rec_info + PublicGlobal.splitStr;
            str_charge = str_charge + div_cde + PublicGlobal.splitStr;
            str_charge = str_charge + usr_id + PublicGlobal.splitStr;
            // "1" posts with '+' and "-1" reverses with '-'; any other flag does nothing and
            // reports success.
            if (flg == "1")
            {
                str_charge = '+' + str_charge;
            }
            else if (flg == "-1")
            {
                str_charge = '-' + str_charge;
            }
            else
                return true;

            return SaveFee_List_TJ(str_charge);
        }

        public static bool SaveFee_List_TJ(String Input)
        {
            double tmpId = -1;
            string Acnt_Flag = "";
            string Reg_Seq = "";
            string Ps_Seq = "";
            string Acnt_Div = "";
            string Staf_Cde = "";
            string strSql = "";
            // Positions must match the layout Pes_RecFee builds; an input with fewer than five
            // parts throws here, before the try.
            string[] s = Input.Split(new string[] { PublicGlobal.splitStr }, StringSplitOptions.None);
            Acnt_Flag = s[0].ToString();
            Reg_Seq = s[1].ToString();
            Ps_Seq = s[2].ToString();
            Acnt_Div = s[3].ToString();
            Staf_Cde = s[4].ToString();
            // One JzSeq is taken per call and written as Jz_Seq on every row inserted below, which
            // ties them together as one batch.
            string Price_Id = GetMaxId("Fee_List", "JzSeq").ToString();
            // Posting picks up only rows not yet stamped with Acnt_Dt; any other flag, including
            // '-', picks up stamped rows so they can be reversed.
            if (Acnt_Flag == "+")
            {
                strSql = @"Select * From Opd_Presc_Price_Tj
                          Where Reg_Seq='{0}'
                         And Ps_Seq='{1}' 
                         And Acnt_Dt Is NUll             ";
            }
            else
            {
                strSql = @"Select * From Opd_Presc_Price_Tj
                          Where Reg_Seq='{0}'
                         And Ps_Seq='{1}' 
                         And Acnt_Dt Is Not NUll         ";
            }

            strSql = string.Format(strSql, EscapeSql(Reg_Seq), EscapeSql(Ps_Seq));
            try
            {
                DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(strSql);
                for (int ics = 0; ics < ds.Tables[0].Rows.Count; ics++)
                {
                    // Each copied row gets its own Seq from GetMaxId, fetched just before its
                    // insert.
                    tmpId = GetMaxId("Fee_List", "Seq");
                    strSql = @"Insert Into Fee_List(Seq,
                                      Cht_Id,
                                      Reg_Seq,
                                      Ps_Seq,
                                      Ordseq,
                                      Dept_Cde,
                                      Bed_Cde,
                                      Source,
                                      Inv_Cde,
                                      Acc_Clas_Cde,
                                      Prc_Cde,
                                      Prc_Type,
                                      Unit,
                                      Rtl_Prc,
                                      In_Prc,
                                      Qty,
                                      Tot_Amt,
                                      Disc_Amt,
                                      Self_Amt,
                                      Plan_Amt,
                                      Aply_Div,
                                      Acnt_Div,
                                      Exec_Div,
                                      Acnt_Dt,
                                      Acnt_Dt_C,
                                      Ord_Doc_Cde,
                                      Dr_Cde,
                                      Staf_Cde,
                                      In_No,
                                      Acnt_Seq,
                                      Back_Num,
                                      Days,
                                      Jz_Seq,
                                      Inv_CLas_Cde,
                                      Stk_No,
                                      Zj_Amt,
                                      Ord_Div_Cde) 
                       Select '{0}', 
                                    a.Cht_Id,
                                    a.Reg_Seq,
                                    a.Ps_Seq, 
                                    a.Ordseq,
                                    a.Dept_Cde,
                                    a.Bed_Cde,
                                    a.Source,
                                    a.Inv_Cde,
                                    a.Acc_Clas_Cde,
                                    a.Prc_Cde,
                                    a.Prc_Type,
                                    a.Unit,
                                    a.Rtl_Prc,
                                    a.In_Prc, 
                                    Decode('{1}','-',-1,1)*a.Qty, 
                                    Decode('{2}','-',-1,1)*Round(a.Tot_Amt,2), 
                                    Nvl('{3}',Null),
                                    Decode('{4}','-',-1,1)*Round(a.Tot_Amt-Nvl('{5}',0)-Nvl('{6}',0),2), 
                                    Nvl('{7}',Null),
                                    a.Aply_Div, 
                                    '{8}', 
                                    a.Exec_Div, 
                                    Sysdate, 
                                    To_Char(Sysdate,'YYYY-MM-DD'),
                                    a.Ord_Doc_Cde, 
                                    a.Dr_Cde,
                                    '{9}', 
                                    '{10}', 
                                    '{11}', 
                                    0,
                                    a.Back_Qty,
                                    '{12}', 
                                    b.Inv_Clas_Cde,
                                    Stk_No,
                                    {13}, 
                                    a.Ord_Div_Cde 
                             From Opd_Presc_Price_TJ a, 
                                    Vw_Mst_Prc b 
                             Where Seq='{14}' 
                             And a.Prc_Cde=b.Prc_Cde    ";
                    // Arguments by slot: {1}, {2} and {4} are the sign, so Decode gives -1 for '-'
                    // and 1 otherwise; {3}, {5}, {6}, {7} and {13} are 0; {8} and {9} are division
                    // and staff; {10} is the literal "-2"; {11} and {14} are the source Seq; {12}
                    // is the batch id. For example, Qty 2 and Tot_Amt 35.456 reversed give Qty -2,
                    // Tot_Amt -35.46 and Self_Amt -35.46.
                    strSql = string.Format(strSql, tmpId.ToString(), EscapeSql(Acnt_Flag), EscapeSql(Acnt_Flag), 0, EscapeSql(Acnt_Flag), 0, 0, 0, EscapeSql(Acnt_Div), EscapeSql(Staf_Cde), "-2", ds.Tables[0].Rows[ics]["Seq"].ToString(), Price_Id, 0, ds.Tables[0].Rows[ics]["Seq"].ToString());
                    // A negative count stops the loop and returns false before the Acnt_Dt update,
                    // so earlier inserts from this call stay in place while the source rows keep
                    // their old Acnt_Dt.
                    if (PublicDataBase._HisConn.ExecuteUpdateDataCmd(strSql) < 0)
                    {
                        return false;
                    }
                }
                //满足记账
                if (Acnt_Flag == "+")
                {
                    // Runs only after every copy succeeded, and stamps or clears Acnt_Dt on all
                    // rows for this Reg_Seq and Ps_Seq, so the next '+' or '-' call selects the
                    // opposite set. With no source rows it still runs.
                    strSql = @"Update Opd_Presc_Price_TJ 
                          Set Acnt_Dt=Sysdate 
                        Where Reg_Seq='{0}' 
                         And Ps_Seq='{1}'    ";
                }
                else
                {
                    strSql = @"Update Opd_Presc_Price_TJ 
                          Set Acnt_Dt=Null 
                        Where Reg_Seq='{0}' 
                          And Ps_Seq='{1}'    ";
                }
                strSql = string.Format(strSql, EscapeSql(Reg_Seq), EscapeSql(Ps_Seq));
                if (PublicDataBase._HisConn.ExecuteUpdateDataCmd(strSql) < 0)
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                // The whole packed input string goes into the message so the failing posting can
                // be identified.
                ExceptionError errLog = new ExceptionError("体检记账/取消记账失败！" + Input, ex);
                return false;
            }
            return true;

        }

        public static bool UpdatePesCmpny(string Cmpny_Id, decimal num, decimal tot_amt)
        {
            string result = "";

            // Four parameters in a fixed order: company id, count, total amount, and an output
            // string whose value decides success.
            OracleDB.ProceduceParaType[] parms = new OracleDB.ProceduceParaType[4];
            parms[0] = new OracleDB.ProceduceParaType();
            parms[0].OBJ = Cmpny_Id;
            parms[0].DataType = Varchar2;
            parms[0].InOut = In;

            parms[1] = new OracleDB.ProceduceParaType();
            parms[1].OBJ = num;
            parms[1].DataType = Number;
            parms[1].InOut = In;

            parms[2] = new OracleDB.ProceduceParaType();
            parms[2].OBJ = tot_amt;
            parms[2].DataType = Number;
            parms[2].InOut = In;

            parms[3] = new OracleDB.ProceduceParaType();
            // The empty string only seeds the output slot; the procedure's answer is read back
            // from parms[3] after the call.
            parms[3].OBJ = result;
            parms[3].DataType = Varchar2;
            parms[3].InOut = Out;


            Object returnvalue = null;
            try
            {
                // parms is passed by ref so the output value can be read afterwards.
                PublicDataBase._HisConn.ExecuteProcedure("", "", "UpdatePesCmpny", ref parms, ref returnvalue);
            }
            catch (Exception ex)
            {
                ExceptionError errLog = new ExceptionError("执行修改团体登记信息过程失败" + result, ex);
                return false;
            }
            // Only an output of exactly "0" counts as success; any other text is appended to the
            // error message.
            result = parms[3].OBJ.ToString();
            if (result != "0")
            {
                ExceptionError errLog = new ExceptionError("执行修改团体登记信息过程失败" + result);
                return false;
            }
            return true;
        }

        public static bool Pes_Rec_Item(string Regst_Cde, string Pe_Item_Cde, string Acnt_Div, string Acnt_Staf)
        {
            string ordinfo = getOrdInfo(Regst_Cde, Pe_Item_Cde, 0);
            // Posts through InFeeList with type "0", no bed code and the fixed quantity -1001,
            // using the first REC_SEQ segment as the prescription sequence.
            return InFeeList("0", Regst_Cde, ordinfo, Acnt_Div, Acnt_Staf, "", -1001);
        }

        public static bool Pec_CanclRec_Item(string Regst_Cde, string Pe_Item_Cde, string Acnt_Div, string Acnt_Staf)
        {
            string ordinfo = getOrdInfo(Regst_Cde, Pe_Item_Cde, 0);
            // Reverses through CnlFeeList with quantity 1, which is positive, so that value
            // reaches the procedure unchanged.
            return CnlFeeList("0", Regst_Cde, ordinfo, Acnt_Div, Acnt_Staf, "", 1);

        }


        public static bool InFeeList(string p_type, string p_dateseq, string p_ps_seq, string p_acnt_div, string p_staf_cde, string p_bed_cde, decimal p_qty)
        {
            string result = "";

            // Seven inputs followed by one output, in the order of the method's parameters; result
            // is read from index 7 after the call.
            OracleDB.ProceduceParaType[] parms = new OracleDB.ProceduceParaType[8];
            parms[0] = new OracleDB.ProceduceParaType();
            parms[0].OBJ = p_type;
            parms[0].DataType = Varchar2;
            parms[0].InOut = In;

            parms[1] = new OracleDB.ProceduceParaType();
            parms[1].OBJ = p_dateseq;
            parms[1].DataType = Varchar2;
            parms[1].InOut = In;

            parms[2] = new OracleDB.ProceduceParaType();
            parms[2].OBJ = p_ps_seq;
            parms[2].DataType = Varchar2;
            parms[2].InOut = In;

            parms[3] = new OracleDB.ProceduceParaType();
            parms[3].OBJ = p_acnt_div;
            parms[3].DataType = Varchar2;
            parms[3].InOut = In;

            parms[4] = new OracleDB.ProceduceParaType();
            parms[4].OBJ = p_staf_cde;
            parms[4].DataType = Varchar2;
            parms[4].InOut = In;

            parms[5] = new OracleDB.ProceduceParaType();
            parms[5].OBJ = p_bed_cde;
            parms[5].DataType = Varchar2;
            parms[5].InOut = In;

            parms[6] = new OracleDB.ProceduceParaType();
            parms[6].OBJ = p_qty;
            parms[6].DataType = Number;
            parms[6].InOut = In;

            parms[7] = new OracleDB.ProceduceParaType();
            parms[7].OBJ = result;
            parms[7].DataType = Varchar2;
            parms[7].InOut = Out;

            Object returnvalue = null;
            try
            {
                // Calls INFEELIST in SPRF with parms by ref so the out value in parms[7] can be
                // read once it returns.
                PublicDataBase._HisConn.ExecuteProcedure("", "SPRF", "INFEELIST", ref parms, ref returnvalue);
            }
            catch (Exception ex)
            {
                ExceptionError errLog = new ExceptionError("执行记账过程失败" + result, ex);
                return false;
            }
            // A result of "0" is the only success; any other code is appended to the logged
            // message and false is returned.
            result = parms[7].OBJ.ToString();
            if (result != "0")
            {
                ExceptionError errLog = new ExceptionError("执行记账过程失败" + result);
                return false;
            }
            return true;
        }

        public static bool CnlFeeList(string p_type, string p_dateseq, string p_ps_seq, string p_acnt_div, string p_staf_cde, string p_bed_cde, decimal p_qty)
        {
            string result = "";

            OracleDB.ProceduceParaType[] parms = new OracleDB.ProceduceParaType[8];
            parms[0] = new OracleDB.ProceduceParaType();
            parms[0].OBJ = p_type;
            parms[0].DataType = Varchar2;
            parms[0].InOut = In;

            parms[1] = new OracleDB.ProceduceParaType();
            parms[1].OBJ = p_dateseq;
            parms[1].DataType = Varchar2;
            parms[1].InOut = In;

            parms[2] = new OracleDB.ProceduceParaType();
            parms[2].OBJ = p_ps_seq;
            parms[2].DataType = Varchar2;
            parms[2].InOut = In;

            parms[3] = new OracleDB.ProceduceParaType();
            parms[3].OBJ = p_acnt_div;
            parms[3].DataType = Varchar2;
            parms[3].InOut = In;

            parms[4] = new OracleDB.ProceduceParaType();
            parms[4].OBJ = p_staf_cde;
            parms[4].DataType = Varchar2;
            parms[4].InOut = In;

            parms[5] = new OracleDB.ProceduceParaType();
            parms[5].OBJ = p_bed_cde;
            parms[5].DataType = Varchar2;
            parms[5].InOut = In;

            parms[6] = new OracleDB.ProceduceParaType();
            //p_qty <=0时传回 null 以便于在过程里更新退药数
            if (p_qty <= 0)
            {
                parms[6].OBJ = null;
            }
            else
            {
                parms[6].OBJ = p_qty;
            }
            parms[6].DataType = Number;
            parms[6].InOut = In;

            result = "";
            parms[7] = new OracleDB.ProceduceParaType();
            parms[7].OBJ = result;
            parms[7].DataType = Varchar2;

            parms[7].InOut = Out;



            Object returnvalue = null;
            try
            {                                
                // Calls CNLFEELIST with the same eight-slot layout as InFeeList, except that
                // quantity may be null.
                PublicDataBase._HisConn.ExecuteProcedure("", "SPRF", "CNLFEELIST", ref parms, ref returnvalue);
            }
            catch (ExceptionError ex)
            {
                // An ExceptionError from the call is rethrown to the caller instead of being
                // turned into false; every other exception is wrapped and reported as false.
                throw ex;
            }
            catch (Exception ex)
            {
                ExceptionError errLog = new ExceptionError("执行取消记账过程失败" + result, ex);
                return false;
            }
            result = parms[7].OBJ.ToString();
            if (result != "0")
            {
                ExceptionError errLog = new ExceptionError("执行取消记账过程失败" + result);
                return false;
            }
            return true;
        }


        public static string insertLab(string pCht_Id,
            string pPatInfo,
            string pReg_Seq,
            string pPs_Seq,
            string pOrd_Seq,
            string pSource,
            string pItem_Cde,
            string pOrdInfo,
            string pItem_Nm,
            string pPart_Nm)
        {
            // Commas are stripped from the item name before binding; this runs outside the try, so
            // pItem_Nm must not be null.
            pItem_Nm = pItem_Nm.Replace(",", "");
            using OracleCommand cmd = new OracleCommand();
            //连接
            cmd.Connection = PublicDataBase._HisConn._OracleConn;
            // The command is disposed at the end of the method, while the connection and
            // transaction it borrows stay with PublicDataBase._HisConn.
            cmd.CommandText = "sprf.insertlab";
            //指定要执行的是存储过程
            cmd.CommandType = CommandType.StoredProcedure;
            //如果有事务还需要增加如下内容
            cmd.Transaction = PublicDataBase._HisConn._OracleTrans;

            // The ReturnValue parameter carries the function's numeric status and is added first;
            // p_output carries the text result.
            OracleParameter prm1 = new OracleParameter("result", OracleType.Int32);
            //设置为返回值类型
            prm1.Direction = ParameterDirection.ReturnValue;
            //传入参数
            cmd.Parameters.Add(prm1);

            OracleParameter prm2 = new OracleParameter("pcht_id", OracleType.VarChar, 20);
            prm2.Value = pCht_Id;
            prm2.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(prm2);

            OracleParameter prm3 = new OracleParameter("ppat_info", OracleType.VarChar, 200);
            prm3.Value = pPatInfo;
            prm3.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(prm3);

            OracleParameter prm4 = new OracleParameter("preg_seq", OracleType.VarChar, 20);
            prm4.Value = pReg_Seq;
            prm4.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(prm4);

            // pPs_Seq and pOrd_Seq are strings bound to Int32 parameters, so they need numeric
            // text; a failed conversion during execution lands in the catch and gives "-1".
            OracleParameter prm5 = new OracleParameter("pps_seq", OracleType.Int32);
            prm5.Value = pPs_Seq;
            prm5.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(prm5);

            OracleParameter prm6 = new OracleParameter("pord_seq", OracleType.Int32);
            prm6.Value = pOrd_Seq;
            prm6.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(prm6);


            OracleParameter prm7 = new OracleParameter("psource", OracleType.VarChar, 20);
            prm7.Value = pSource;
            prm7.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(prm7);

            OracleParameter prm8 = new OracleParameter("pitem_cde", OracleType.VarChar, 200);
            prm8.Value = pItem_Cde;
            prm8.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(prm8);

            OracleParameter prm9 = new OracleParameter("pordinfo", OracleType.VarChar, 200);
            prm9.Value = pOrdInfo;
            prm9.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(prm9);

            OracleParameter prm10 = new OracleParameter("pitem_nm", OracleType.VarChar, 2000);
            prm10.Value = pItem_Nm;
            prm10.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(prm10);

            OracleParameter prm11 = new OracleParameter("pes_flg", OracleType.VarChar, 2000);
            // pes_flg is always "Y" for calls made from here.
            prm11.Value = "Y";
            prm11.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(prm11);

            OracleParameter prm12 = new OracleParameter("p_sample_name", OracleType.VarChar, 2000);
            prm12.Value = pPart_Nm;
            prm12.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(prm12);



            OracleParameter prm_result = new OracleParameter("p_output", OracleType.VarChar, 200);
            prm_result.Direction = ParameterDirection.Output;
            cmd.Parameters.Add(prm_result);
            try
            {                
            // Execution and both reads stay inside the try, so any failure, including a null
            // output, returns "-1".
            cmd.ExecuteNonQuery();

            string result = prm_result.Value.ToString();
            string value = prm1.Value.ToString();
            // A status other than "0" returns "-1" whatever p_output holds; on "0" the p_output
            // text is returned as the result.
            if (value != "0")
            {
                ExceptionError errLog = new ExceptionError("调用检验接口失败" + result);
                return "-1";
            }
            return result;
            }
            catch (Exception ex)
            {
                ExceptionError errLog = new ExceptionError("调用检验接口失败！", ex);
                return "-1";
            }

        }




    }
}
