/*
 * Reads and writes medical examination data in the hospital Oracle database through the shared
 * PublicDataBase._HisConn connection. insertChk and cancelAply_No call procedures in the sprf
 * package inside that connection's current transaction and read back a return code and an output
 * string. The other methods build SQL text, double single quotes with QuoteSqlText, and run it
 * through ExecuteSelectCmd or ExecuteUpdateDataCmd. Query methods read only the first row of the
 * first result table. Failures are handed to ExceptionError and come back as "-1", false or 0, but
 * getYsje, getHasPay, getRealPerNum, getYdtjrs, getPesConclu, getOrdSeq and getPes_PkgPrc have no
 * try block, so their exceptions reach the caller.
 */
using System;
using System.Data;
using System.Data.OracleClient;

using Microsoft.Win32;
namespace Pes_SysFrame
{
    /*
     *功能描述：系统全局类，该类的公共方法用于全系统
     */
    public static partial class PublicGlobal
    {
        /// <summary>
        /// 功能描述：插入医技申请
        /// </summary>
        /// <returns>申请单号，失败返回-1</returns>
        public static string insertChk(string p_DateSeq, string p_Source, string p_OrdInfo, string p_Cht_Id,
        string p_ChkType, string p_Chk_Cde, string p_Desc, string p_Impress, string p_Chk_Dtl, string p_PatInfo,
        string p_Chi_Nm, string p_Dis_Nm, string p_PSSEQ, string p_dept_cde,string pinfo)
        {
            using OracleCommand _OracleCmd = new OracleCommand();
            // Connection and transaction both come from the shared _HisConn, so the new request is
            // committed or rolled back together with whatever else the caller has done on that
            // connection.
            _OracleCmd.Connection = PublicDataBase._HisConn._OracleConn;
            _OracleCmd.CommandText = "sprf.insertchk";
            _OracleCmd.CommandType = CommandType.StoredProcedure;
            _OracleCmd.Transaction = PublicDataBase._HisConn._OracleTrans;

            OracleParameter op_result = new OracleParameter("result", OracleType.Int32);
            op_result.Direction = ParameterDirection.ReturnValue;
            _OracleCmd.Parameters.Add(op_result);

            OracleParameter op_p_dateseq = new OracleParameter("p_dateseq", OracleType.VarChar, 20);
            op_p_dateseq.Value = p_DateSeq;
            op_p_dateseq.Direction = ParameterDirection.Input;
            _OracleCmd.Parameters.Add(op_p_dateseq);

            OracleParameter op_p_source = new OracleParameter("p_source", OracleType.VarChar, 20);
            op_p_source.Value = p_Source;
            op_p_source.Direction = ParameterDirection.Input;
            _OracleCmd.Parameters.Add(op_p_source);

            OracleParameter op_p_ordinfo = new OracleParameter("p_ordinfo", OracleType.VarChar, 200);
            op_p_ordinfo.Value = p_OrdInfo;
            op_p_ordinfo.Direction = ParameterDirection.Input;
            _OracleCmd.Parameters.Add(op_p_ordinfo);

            OracleParameter op_p_cht_id = new OracleParameter("p_cht_id", OracleType.VarChar, 20);
            op_p_cht_id.Value = p_Cht_Id;
            op_p_cht_id.Direction = ParameterDirection.Input;
            _OracleCmd.Parameters.Add(op_p_cht_id);

            OracleParameter op_p_chktype = new OracleParameter("p_chktype", OracleType.VarChar, 20);
            op_p_chktype.Value = p_ChkType;
            op_p_chktype.Direction = ParameterDirection.Input;
            _OracleCmd.Parameters.Add(op_p_chktype);

            OracleParameter op_p_chk_cde = new OracleParameter("p_chk_cde", OracleType.VarChar, 20);
            op_p_chk_cde.Value = p_Chk_Cde;
            op_p_chk_cde.Direction = ParameterDirection.Input;
            _OracleCmd.Parameters.Add(op_p_chk_cde);

            OracleParameter op_p_desc = new OracleParameter("p_desc", OracleType.VarChar, 20);
            op_p_desc.Value = p_Desc;
            op_p_desc.Direction = ParameterDirection.Input;
            _OracleCmd.Parameters.Add(op_p_desc);

            OracleParameter op_p_impress = new OracleParameter("p_impress", OracleType.VarChar, 20);
            op_p_impress.Value = p_Impress;
            op_p_impress.Direction = ParameterDirection.Input;
            _OracleCmd.Parameters.Add(op_p_impress);

            OracleParameter op_p_chk_dtl = new OracleParameter("p_chk_dtl", OracleType.VarChar, 20);
            op_p_chk_dtl.Value = p_Chk_Dtl;
            op_p_chk_dtl.Direction = ParameterDirection.Input;
            _OracleCmd.Parameters.Add(op_p_chk_dtl);

            OracleParameter op_p_patinfo = new OracleParameter("p_patinfo", OracleType.VarChar, 200);
            op_p_patinfo.Value = p_PatInfo;
            op_p_patinfo.Direction = ParameterDirection.Input;
            _OracleCmd.Parameters.Add(op_p_patinfo);

            OracleParameter op_p_chi_nm = new OracleParameter("p_chi_nm", OracleType.VarChar, 20);
            op_p_chi_nm.Value = p_Chi_Nm;
            op_p_chi_nm.Direction = ParameterDirection.Input;
            _OracleCmd.Parameters.Add(op_p_chi_nm);

            OracleParameter op_p_dis_nm = new OracleParameter("p_dis_nm", OracleType.VarChar, 20);
            op_p_dis_nm.Value = p_Dis_Nm;
            op_p_dis_nm.Direction = ParameterDirection.Input;
            _OracleCmd.Parameters.Add(op_p_dis_nm);

            OracleParameter op_p_ps_seq = new OracleParameter("p_ps_seq", OracleType.Int32);
            // int.Parse runs before the try block, so a null or non-numeric p_PSSEQ throws to the
            // caller instead of producing "-1".
            op_p_ps_seq.Value = int.Parse(p_PSSEQ);
            op_p_ps_seq.Direction = ParameterDirection.Input;
            _OracleCmd.Parameters.Add(op_p_ps_seq);

            OracleParameter op_p_dept_cde = new OracleParameter("p_dept_cde", OracleType.VarChar, 20);
            op_p_dept_cde.Value = p_dept_cde;
            op_p_dept_cde.Direction = ParameterDirection.Input;
            _OracleCmd.Parameters.Add(op_p_dept_cde);

            OracleParameter op_p_Chk_Info = new OracleParameter("p_Chk_Info", OracleType.VarChar, 200);
            op_p_Chk_Info.Value = pinfo;
            op_p_Chk_Info.Direction = ParameterDirection.Input;
            _OracleCmd.Parameters.Add(op_p_Chk_Info);

            OracleParameter op_pes_flg = new OracleParameter("pes_flg", OracleType.VarChar, 2);
            // Every request made through this method passes the flag value "Y".
            op_pes_flg.Value = "Y";
            op_pes_flg.Direction = ParameterDirection.Input;
            _OracleCmd.Parameters.Add(op_pes_flg);

            // Output parameter that receives the new application number, up to 30 characters.
            OracleParameter op_output = new OracleParameter("p_output", OracleType.VarChar, 30);
            op_output.Direction = ParameterDirection.Output;
            _OracleCmd.Parameters.Add(op_output);
            try
            {
                _OracleCmd.ExecuteNonQuery();
                // The output is read before the return code is checked so that, on failure,
                // whatever text the procedure put there can be added to the error message.
                string _aply_no = op_output.Value.ToString();
                string ReturnValue = op_result.Value.ToString();
                if (ReturnValue != "0")
                {
                    // The ExceptionError is only constructed, not thrown, so the caller learns of
                    // the failure only through the "-1" result.
                    ExceptionError _Error = new ExceptionError("调用医技过程失败" + _aply_no);
                    return "-1";
                }
                
                return _aply_no;
                
            }
            catch (Exception _exc)
            {
                // Any exception during execution or while reading the parameters also ends in
                // "-1", so callers cannot tell a procedure error from a database error.
                ExceptionError _Error = new ExceptionError("调用医技过程失败", _exc);
                return "-1";
            }
        }
        /// <summary>
        /// 功能描述：作废申请单
        /// </summary>
        public static bool cancelAply_No(string aply_no)
        {
            using OracleCommand _OracleCmd = new OracleCommand();
            _OracleCmd.Connection = PublicDataBase._HisConn._OracleConn;
            // sprf.updatechk takes only the application number and follows the same pattern as
            // insertChk, with a return code and an output string.
            _OracleCmd.CommandText = "sprf.updatechk";
            _OracleCmd.CommandType = CommandType.StoredProcedure;
            _OracleCmd.Transaction = PublicDataBase._HisConn._OracleTrans;

            OracleParameter op_result = new OracleParameter("result", OracleType.Int32);
            op_result.Direction = ParameterDirection.ReturnValue;
            _OracleCmd.Parameters.Add(op_result);

            OracleParameter op_p_aply_no = new OracleParameter("p_aply_no", OracleType.VarChar, 20);
            op_p_aply_no.Value = aply_no;
            op_p_aply_no.Direction = ParameterDirection.Input;
            _OracleCmd.Parameters.Add(op_p_aply_no);

            OracleParameter op_output = new OracleParameter("p_output", OracleType.VarChar, 30);
            op_output.Direction = ParameterDirection.Output;
            _OracleCmd.Parameters.Add(op_output);
            try
            {
                _OracleCmd.ExecuteNonQuery();
                string aply_no_ = op_output.Value.ToString();
                string ReturnValue = op_result.Value.ToString();
                // A return code other than 0 counts as failure, and the output text is added to
                // the logged message.
                if (ReturnValue != "0")
                {
                    ExceptionError _Error = new ExceptionError("作废申请单号失败" + aply_no_);
                    return false;
                }
                return true;
            }
            catch (ExceptionError _exc)
            {
                return false;
            }
            catch (Exception _exc)
            {
                // Other exceptions are wrapped in a new ExceptionError, and the method still
                // reports failure through false.
                ExceptionError _Error = new ExceptionError("作废申请单号失败", _exc);
                return false;
            }
        }
        /// <summary>
        /// 功能 修改Pes_Cust_Regst表中的Pe_type字段
        /// </summary>
        /// <param name="type">个人：0  团体：1</param>
        /// <param name="regst_cde">挂号号</param>
        /// <param name="cmpny_id">团体ID</param>
        public static bool UpdatePeType(string type, string regst_cde, string cmpny_id)
        {
            string str_sql = "";
            try
            {
                // Type "0" turns a group registration back into an individual one and clears
                // Cmpny_Id. Because of the Pe_Type='1' filter, a row that is already individual is
                // left untouched.
                if (type == "0")
                {
                    str_sql = "Update Pes_Cust_Regst set Pe_Type='0', Cmpny_Id='' where Regst_Cde='" + QuoteSqlText(regst_cde) + "' and Pe_Type='1' ";
                    // Only a negative result from ExecuteUpdateDataCmd counts as failure. Zero
                    // rows updated, for example when the code does not exist or already has the
                    // target type, still returns true.
                    if (PublicDataBase._HisConn.ExecuteUpdateDataCmd(str_sql) < 0)
                    {
                        return false;
                    }
                }
                else
                {
                    // Type "1" attaches the registration to cmpny_id, but only if it is currently
                    // individual. Any other type value runs no SQL and falls through to return
                    // true.
                    if (type == "1")
                    {
                        str_sql = "Update Pes_Cust_Regst set Pe_Type='1', Cmpny_Id='" + QuoteSqlText(cmpny_id) + "' where Regst_Cde='" + QuoteSqlText(regst_cde) + "' and Pe_Type='0' ";
                        if (PublicDataBase._HisConn.ExecuteUpdateDataCmd(str_sql) < 0)
                        {
                            return false;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                ExceptionError error = new ExceptionError("修改个人/团体体检标志失败！",ex);
                return false;
            }
            return true;
        }
        /// <summary>
        /// 功能 查询已预支金额
        /// </summary>
        /// <param name="regst_cde">挂号号/团体ID</param>
        /// <param name="type">1：按挂号号查询  其他：按团体ID查询</param>
        public static decimal getYsje(string regst_cde,string type)
        {
            // Stays 0 when the query returns no row.
            decimal rtnValue=0;
            string str_sql = "";
            DataSet ds;
            // Type "1" sums the items of one registration. Any other type treats regst_cde as a
            // company ID and sums over every group registration of that company.
            if (type == "1")
            {
                // pe_item_stat is compared as text, and NVL turns an empty set into 0. For
                // example, items priced 100 and 50 with status '2', plus one of 30 with status
                // '1', give 150.
                str_sql = @"SELECT NVL (SUM (pe_item_prc), 0) tot_amt
                          FROM pes_cust_item
                         WHERE regst_cde = '" + QuoteSqlText(regst_cde) + @"' AND pe_item_stat > '1'";
            }
            else
            {
                str_sql = @"SELECT NVL (SUM (pe_item_prc), 0) tot_amt
                      FROM pes_cust_item a, pes_cust_regst b
                     WHERE a.regst_cde = b.regst_cde
                       AND b.pe_type = '1'
                       AND b.cmpny_id = '" + QuoteSqlText(regst_cde) + "' AND a.pe_item_stat > '1'";
            }
            ds = PublicDataBase._HisConn.ExecuteSelectCmd(str_sql);
            // An aggregate without GROUP BY returns one row, so this check guards the row index
            // rather than an expected empty result.
            if (ds.Tables[0].Rows.Count > 0)
            {
                rtnValue = Convert.ToDecimal(ds.Tables[0].Rows[0]["tot_amt"].ToString());
            }
            return rtnValue;
            
        }
        /// <summary>
        /// 功能 查询已支付金额
        /// </summary>
        /// <param name="regst_cde">挂号号</param>
        public static decimal getHasPay(string regst_cde)
        {
            decimal rtnValue = 0;
            // The fee records are matched on date_seq = regst_cde, and only fees whose price row
            // has chrg_flg 'Y' are summed. With no matching fees the result is 0.
            string str_sql = @"SELECT NVL(SUM (c.tot_amt), 0) tot_amt
                            FROM pes_fee_rec c, opd_presc_price d
                            WHERE c.price_seq = d.seq
                            AND d.chrg_flg = 'Y'
                            AND c.date_seq = '" + QuoteSqlText(regst_cde) + "'";
            DataSet ds= PublicDataBase._HisConn.ExecuteSelectCmd(str_sql);
            if (ds.Tables[0].Rows.Count > 0)
            {
                rtnValue = Convert.ToDecimal(ds.Tables[0].Rows[0]["tot_amt"].ToString());
            }
            return rtnValue;
        }
        /// <summary>
        /// 功能 查询实查人数
        /// </summary>
        /// <param name="cmpny_id">团体ID</param>
        public static int getRealPerNum(string cmpny_id)
        {
            int rtnValue = 0;
            // Counts the company's group registrations whose Pe_Stat compares above '2' as text.
            // getYdtjrs uses the same query with the threshold '0'.
            string str_sql = @"Select Count (Regst_Cde) Amt
                          From Pes_Cust_Regst
                         Where Cmpny_Id = '" + QuoteSqlText(cmpny_id) + @"' And Pe_Stat > '2' And Pe_Type = '1'";
            DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(str_sql);
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Count always returns one row, so rtnValue is the count itself, which is 0 for an
                // unknown company.
                rtnValue = Convert.ToInt32(ds.Tables[0].Rows[0]["Amt"].ToString());
            }
            return rtnValue;
        }
        /// <summary>
        /// 功能 查询已登记人数
        /// </summary>
        /// <param name="cmpny_id">团体ID</param>
        public static int getYdtjrs(string cmpny_id)
        {
            int rtnValue = 0;
            // Same as getRealPerNum but with Pe_Stat > '0', so this count includes every
            // registration counted there.
            string str_sql = @"Select Count (Regst_Cde) Amt
                          From Pes_Cust_Regst
                         Where Cmpny_Id = '" + QuoteSqlText(cmpny_id) + @"' And Pe_Stat > '0' And Pe_Type = '1'";
            DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(str_sql);
            if (ds.Tables[0].Rows.Count > 0)
            {
                rtnValue = Convert.ToInt32(ds.Tables[0].Rows[0]["Amt"].ToString());
            }
            return rtnValue;
        }
        /// <summary>
        /// 功能 查询项目小结
        /// </summary>
        /// <param name="regst_cde">挂号号</param>
        /// <param name="pe_item_cde">检查项目号</param>
        public static string getPesConclu(string regst_cde, string pe_item_cde)
        {
            // Returned as "" when the registration has no such item. If several rows match, the
            // first one returned by the database is used.
            string Concluson = "";
            string str_sql = @"Select PE_ITEM_INC from Pes_Cust_Item where Regst_Cde='{0}' and Pe_Item_Cde='{1}'";
            str_sql = string.Format(str_sql, QuoteSqlText(regst_cde), QuoteSqlText(pe_item_cde));
            DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(str_sql);
            if (ds.Tables[0].Rows.Count > 0)
            {
                Concluson = ds.Tables[0].Rows[0]["PE_ITEM_INC"].ToString();
            }
            return Concluson;
        }
        /// <summary>
        /// 功能 查询OPD_PRESC表最大ORD_SEQ
        /// </summary>
        public static string getOrdSeq(string reg_seq, string ps_seq)
        {
            string ord_seq = "1";
            // Produces the next order number for the visit as max + 1, or 1 when the visit has no
            // orders. For example, existing ORD_SEQ values 1, 2 and 3 give "4".
            string sql = "select nvl(max(ORD_SEQ),0)+1 ord_seq from OPD_PRESC where  REG_SEQ='" + QuoteSqlText(reg_seq) + "' AND PS_SEQ='" + QuoteSqlText(ps_seq) + "'";
            DataSet ds= PublicDataBase._HisConn.ExecuteSelectCmd(sql);
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Returned as text. The initial "1" is used only if no row comes back.
                ord_seq = ds.Tables[0].Rows[0]["ord_seq"].ToString();
            }
            return ord_seq;
        }
        /// <summary>
        /// 功能 查询套餐价格
        /// </summary>
        public static decimal getPes_PkgPrc(string pkg_cde)
        {
            decimal rtn_value = 0;
            // For each item in the package, the scalar subquery looks up its master price. Items
            // missing from pes_mst_item give NULL, which SUM ignores, and an empty package yields
            // 0 through nvl.
            string str_sql = "Select nvl(sum((select PE_ITEM_PRC FROM pes_mst_item where Pe_Item_Cde = a.Pe_Item_Cde)),0) tot from Pes_Mst_Pkg_Item a where Pkg_Cde='" + QuoteSqlText(pkg_cde) + "'";
            DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(str_sql);
            if (ds.Tables[0].Rows.Count > 0)
            {
                // The alias tot comes back from Oracle as TOT, and the DataRow lookup by "Tot"
                // still finds it because the column match ignores case when no exact match exists.
                rtn_value = Convert.ToDecimal(ds.Tables[0].Rows[0]["Tot"].ToString());
            }
            return rtn_value;
        }
        /// <summary>
        /// 功能 查询指定检查项目计价单价
        /// </summary>
        public static decimal getPesItemPrc(string pkg_cde,string pe_item_cde)
        {
            decimal rtn_value = 0;
            // Each price code linked to the item contributes ROUND(price * qty, 2). Fee_Flg comes
            // from the package-specific table and defaults to 'N' when no row exists there, and
            // only 'Y' lines are summed. For example, a code at 12.5 with qty 2 flagged 'Y', plus
            // a code at 8 with no package row, gives 25.
            string str_sql = @"Select nvl(Sum(Tot),0)  Tot_Amt
                        From (Select Prc_Cde, Round ((Select Price * Qty
                        From Vw_Mst_Prc
                        Where Prc_Cde = A.Prc_Cde), 2) Tot,
                        Nvl ((Select Fee_Flg
                        From Pes_Ord_Corr_Prc
                        Where Prc_Cde = A.Prc_Cde
                        And Item_Cde = A.Item_Cde
                        And Pkg_Cde = '{0}'),
                        'N'
                        ) Fee_Flg
                        From Mst_Ord_Corr_Prc A
                        Where Item_Cde = '{1}')
                        Where Fee_Flg = 'Y'";
            str_sql = string.Format(str_sql, QuoteSqlText(pkg_cde), QuoteSqlText(pe_item_cde));
            try
            {

                DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(str_sql);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    rtn_value = Convert.ToDecimal(ds.Tables[0].Rows[0]["Tot_Amt"].ToString());
                }
            }
            catch(Exception ex)
            {
                // A query failure is logged and gives 0, which callers cannot tell apart from an
                // item that has no charge.
                ExceptionError error = new ExceptionError("查询套餐项目单价失败！",ex);
                rtn_value = 0;
            }
            return rtn_value;
        }

        // 将字符串中的单引号转义，用于拼接到SQL字符串常量中
        private static string QuoteSqlText(string value)
        {
            // A null value stays null, and string concatenation turns it into an empty literal ''
            // in the SQL.
            if (value == null)
            {
                return null;
            }
            // Doubling each quote keeps the value inside its SQL literal. For example, a'b becomes
            // a''b, which Oracle reads back as a'b.
            return value.Replace("'", "''");
        }
    }
}
