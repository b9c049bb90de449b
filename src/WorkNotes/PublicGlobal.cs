#region Using Directives

using System;
using System.Data;
using System.Configuration;
using System.Collections.Generic;
using System.Text;
using System.Data.OracleClient;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Runtime.InteropServices;
using System.IO;

#endregion

namespace Pes_SysFrame
{
    public static partial class PublicGlobal
    {
        #region Public Variable Define

        /// <summary>
        /// 错误信息
        /// </summary>
        public static string ErrorText;


        //以下为系统所使用的API函数过程

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileInt(
        string lpAppName, string lpKeyName, int nDefault, string lpFileName);

        /// <summary>
        /// 取小字符串api
        /// </summary>
        /// <param name="lpAppName"></param>
        /// <param name="lpKeyName"></param>
        /// <param name="lpDefault"></param>
        /// <param name="lpReturnedString"></param>
        /// <param name="nSize"></param>
        /// <param name="lpFileName"></param>
        /// <returns></returns>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(
            string lpAppName,
            string lpKeyName,
            string lpDefault,
            StringBuilder lpReturnedString,
            int nSize,
            string lpFileName);


        [DllImport("kernel32")]
        private static extern bool WritePrivateProfileString(
        string lpAppName, string lpKeyName, string lpString, string lpFileName);

        /// <summary>
        /// 数据处理中 进行加密、解密操作所使用的公钥
        /// </summary>
        private static string PublicKey = "YOUR_PUBLIC_KEY";

        /// <summary>
        /// 默认字符拼接符号
        /// </summary>
        public static string splitStr = "╋";

        //系统使用
        public static string yxaddr = (!(ConfigurationSettings.AppSettings["yxaddr"] == null)) ? ConfigurationSettings.AppSettings["yxaddr"].ToString() : "203.0.113.5";

        /// <summary>
        /// 数据库数据类型
        /// </summary>
        public static string Number = "Number";
        public static string Varchar2 = "Varchar2";
        public static string Char = "Char";
        public static string Date = "Date";
        public static string Clob = "OracleType.Clob";

        /// <summary>
        /// 过程参数Oracle数据库参数类型
        /// </summary>
        public static string In = "OracleParameterDirection.Input";
        public static string Out = "OracleParameterDirection.Output";
        public static string InOut = "OracleParameterDirection.InputOutput";
        public static string ReturnValue = "OracleParameterDirection.ReturnValue";

        private static string[] strChineseCharList;
        private static string[] strWuBiCharList;

        public static string JYK_DIV_CDE;

        #endregion
        #region  各类代码初始化及使用
        /// <summary>
        /// 标本类型
        /// </summary>
        public static string XSYB { get { return "2"; } }
        public static string NB { get { return "3"; } }
        public static string HZYB { get { return "5"; } }
        public static string HTB { get { return "4"; } }
        public static string MZ { get { return "O"; } }
        public static string ZY { get { return "I"; } }
        public static string YB_JOINT { get { return "Y"; } }
        public static string YB_UN_JOINT { get { return "N"; } }
        public static string PRICE_TYPE_YP { get { return "1"; } }
        public static string PRICE_TYPE_ZY { get { return "5"; } }
        public static string PRICE_TYPE_CZ { get { return "3"; } }
        public static string PRICE_TYPE_FY { get { return "4"; } }
        public static string PRICE_TYPE_CL { get { return "2"; } }
        public static string SP { get { return "1"; } }
        public static string UN_SP { get { return "0"; } }
        public static string JiaLei { get { return "1"; } }
        public static string YiLei { get { return "2"; } }
        public static string BingLei { get { return "3"; } }
        public static string XSYB_TSBBZ { get { return "1"; } }//医保未审核
        public static decimal HZYB_Source_GHJS { get { return 1; } }
        public static decimal HZYB_Source_MZJS { get { return 2; } }
        public static decimal HZYB_Source_ZYJS { get { return 3; } }
        public static int XSYB_SQJYH { get { return 23; } }
        public static int XSYB_JESBDJKJS { get { return 24; } }
        public static int XSYB_SFYZ { get { return 25; } }
        public static int XSYB_ZHQC { get { return 26; } }
        public static int XSYB_MZGH { get { return 28; } }
        public static int XSYB_MZJS { get { return 30; } }
        public static int XSYB_MZTF { get { return 31; } }
        public static int XSYB_ZYDJ { get { return 32; } }
        public static int XSYB_ZYMXJZ { get { return 33; } }
        public static int XSYB_CYBL { get { return 35; } }
        public static int XSYB_CYJS { get { return 36; } }
        public static int XSYB_CYTF { get { return 37; } }
        public static int XSYB_ZYXXBD { get { return 38; } }
        public static int XSYB_YBZZF { get { return 39; } }
        public static int XSYB_QXZYDJ { get { return 40; } }
        #endregion

        #region 处理INI文件相关内容

        public static int ReadInt(string FFileName, string section, string key, int def)
        {
            return GetPrivateProfileInt(section, key, def, FFileName);
        }

        public static string ReadString(string FFileName, string section, string key, string def)
        {
            StringBuilder temp = new StringBuilder(1024);
            GetPrivateProfileString(section, key, def, temp, 1024, FFileName);
            return temp.ToString();
        }

        public static void WriteInt(string FFileName, string section, string key, int iVal)
        {
            WritePrivateProfileString(section, key, iVal.ToString(), FFileName);
        }

        public static void WriteString(string FFileName, string section, string key, string strVal)
        {
            WritePrivateProfileString(section, key, strVal, FFileName);
        }

        /// <summary>
        /// 删除某个Key
        /// </summary>
        /// <param name="FFileName"></param>
        /// <param name="section"></param>
        /// <param name="key"></param>
        public static void DelKey(string FFileName, string section, string key)
        {
            WritePrivateProfileString(section, key, null, FFileName);
        }

        /// <summary>
        /// 删除某个Section
        /// </summary>
        /// <param name="FFileName"></param>
        /// <param name="section"></param>
        public static void DelSection(string FFileName, string section)
        {
            WritePrivateProfileString(section, null, null, FFileName);
        }

        #endregion

        #region　读取目标的二进制码在内存中。
        /// <summary>
        /// 读取目标的二进制码在内存中。
        /// </summary>
        /// <param name="aPath">路径</param>
        /// <param name="aFileName">要读取的文件名</param>
        /// <returns>返回该文件的二进制码</returns>
        public static byte[] ReadFile(string aPath, string aFileName)//读取二进制数据
        {
            string strPath;
            if (aPath.Length == 0)
            {
                strPath = aFileName;
            }
            else
            {
                strPath = aPath + "\\" + aFileName;
            }

            System.IO.FileStream fstr = new System.IO.FileStream(strPath, System.IO.FileMode.Open, System.IO.FileAccess.Read);//打开文件流
            System.IO.BinaryReader Rstr = new System.IO.BinaryReader(fstr);//打开二进制读取器
            byte[] btData = new byte[fstr.Length];
            for (int iLp = 0; iLp < fstr.Length; iLp++)
            {
                btData[iLp] = Rstr.ReadByte();//循环读取每个字节
            }
            Rstr.Close();//关闭读取器
            fstr.Close();//关闭文件流
            return btData;
        }
        #endregion

        #region 以二进制码写入文件。
        public static string WriteFile(string aFileName, byte[] bFile)//写二进制数据
        {
            try
            {
                FileStream fstr = new FileStream(aFileName, FileMode.Create);
                BinaryWriter Bstr = new BinaryWriter(fstr);
                for (int iLp = 0; iLp < bFile.Length; iLp++)
                {
                    Bstr.Write(bFile[iLp]);
                }
                Bstr.Close();
                fstr.Close();
                return "成功";
            }
            catch
            {
                return "失败";
            }

        }
        #endregion

        #region　ErrorLog、写文本文件

        /// <summary>
        /// 记录错误日志
        /// </summary>
        /// <param name="sErrorString"></param>
        public static void ErrorLog(string sErrorString)
        {
            string path = System.AppDomain.CurrentDomain.BaseDirectory;
            string sPath = path + @"\PES_ErrorLog.txt";

            FileStream Fs = null;
            if (File.Exists(sPath))
            {
                Fs = File.Open(sPath, FileMode.Append);
            }
            else
            {
                Fs = File.Create(sPath);
            }
            StreamWriter S = new StreamWriter(Fs);
            S.WriteLine("\r\n" + DateTime.Now.ToString() + " : \r\n ");
            S.WriteLine(sErrorString + "\r\n");
            S.Close();
            Fs.Close();
        }

        /// <summary>
        /// 写文本内容到指定文件中
        /// </summary>
        /// <param name="sPath"></param>
        /// <param name="sTextMemo"></param>
        public static void SaveText(string sPath, string sTextMemo)
        {
            FileStream Fs = null;
            if (File.Exists(sPath))
            {
                Fs = File.Open(sPath, FileMode.Append);
            }
            else
            {
                Fs = File.Create(sPath);
            }
            StreamWriter S = new StreamWriter(Fs);
            S.WriteLine(sTextMemo + "\r\n");
            S.Close();
            Fs.Close();
        }



        #endregion

        #region 处理字符串，比如加密解密，处理null数据，拼音首字母，拆分字符串、日期等等

        public static string DecryptString(string str)
        {
            CryptionData cd = new CryptionData(PublicKey);
            return cd.DecryptionStringdata(str);
        }

        public static string EncryptString(string str)
        {
            CryptionData cd = new CryptionData(PublicKey);
            return cd.EncryptionStringData(str);
        }

        /// <summary>
        /// SQL文本中的单引号转义
        /// </summary>
        /// <param name="sValue"></param>
        /// <returns></returns>
        private static string SqlValue(string sValue)
        {
            if (sValue == null)
            {
                return null;
            }
            return sValue.Replace("'", "''");
        }

        /// <summary>
        /// 取得数据中的单元格内容（错误时为空）
        /// </summary>
        /// <param name="dataTable"></param>
        /// <param name="iRows"></param>
        /// <param name="ColumnName"></param>
        /// <param name="def_value"></param>
        /// <returns></returns>
        public static string GetCellData(DataTable dataTable, int iRows, string ColumnName, string def_value)
        {
            string sGetValue = "";
            try
            {
                sGetValue = dataTable.Rows[iRows][ColumnName].ToString();
            }
            catch (Exception)
            {
                sGetValue = def_value;
            }
            return sGetValue;
        }
        /// <summary>
        /// 取得数据中的单元格内容（错误时为空）
        /// </summary>
        /// <param name="dataTable"></param>
        /// <param name="iRows"></param>
        /// <param name="ColumnName"></param>
        /// <param name="def_value"></param>
        /// <returns></returns>
        public static double GetCellData(DataTable dataTable, int iRows, string ColumnName, double def_value)
        {
            double sGetValue = 0;
            try
            {
                sGetValue = Convert.ToDouble(dataTable.Rows[iRows][ColumnName].ToString());
            }
            catch (Exception)
            {
                sGetValue = def_value;
            }
            return sGetValue;
        }
        /// <summary>
        /// 取得数据中的单元格内容（错误时为空）
        /// </summary>
        /// <param name="dataTable"></param>
        /// <param name="iRows"></param>
        /// <param name="ColumnName"></param>
        /// <param name="def_value"></param>
        /// <returns></returns>
        public static decimal GetCellData(DataTable dataTable, int iRows, string ColumnName, decimal def_value)
        {
            decimal sGetValue = 0;
            try
            {
                sGetValue = Convert.ToDecimal(dataTable.Rows[iRows][ColumnName].ToString());
            }
            catch (Exception)
            {
                sGetValue = def_value;
            }
            return sGetValue;
        }
        /// <summary>
        /// 取得数据中的单元格内容（错误时为空）
        /// </summary>
        /// <param name="dataTable"></param>
        /// <param name="iRows"></param>
        /// <param name="ColumnName"></param>
        /// <param name="def_value"></param>
        /// <returns></returns>
        public static DateTime? GetCellData(DataTable dataTable, int iRows, string ColumnName, DateTime? def_value)
        {
            DateTime? dtGetValue = null;
            try
            {
                dtGetValue = Convert.ToDateTime(dataTable.Rows[iRows][ColumnName].ToString());
            }
            catch (Exception)
            {
                dtGetValue = def_value;
            }
            return dtGetValue;
        }


        public static string GetChineseSpell(string strText)
        {
            if (strText == null || strText.Length == 0) return strText;
            StringBuilder sb = new StringBuilder();
            foreach (char c in strText)
            {
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z'))
                    sb.Append(char.ToUpper(c));
                else if (c >= 0x4E00 && c <= 0x9FA5)
                {
                    foreach (string s in strChineseCharList)
                    {
                        if (s.IndexOf(c) > 0)
                        {
                            sb.Append(s[0]);
                            break;
                        }
                    }
                }
            }

            string sRet = sb.ToString();
            if (sRet.Length > 6)
            {
                sRet = sRet.Substring(0, 6);
            }

            return sRet;
        }

        public static string GetWBCode(string strText)
        {
            if (strText == null || strText.Length == 0) return strText;
            StringBuilder sb = new StringBuilder();
            foreach (char c in strText)
            {
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z'))
                    sb.Append(char.ToUpper(c));
                else if (c >= 0x4E00 && c <= 0x9FA5)
                {
                    foreach (string s in strWuBiCharList)
                    {
                        if (s.IndexOf(c) > 0)
                        {
                            sb.Append(s[0]);
                            break;
                        }
                    }
                }
            }

            string sRet = sb.ToString();
            if (sRet.Length > 6)
            {
                sRet = sRet.Substring(0, 6);
            }

            return sRet;
        }

        public static int GetStringByte(string sString)
        {
            Byte[] bytestr = System.Text.Encoding.Default.GetBytes(sString);
            return bytestr.Length;
        }

        public static string GetFixLengthString(string sString, int iByteStart, int iByteLength)
        {
            int iCount = 0;
            string sReturnString = "";
            int iByteCount = 0;
            for (int i = 0; i < sString.Length; i++)
            {
                if (iCount < iByteStart)
                {
                    if (Convert.ToInt32(Convert.ToChar(sString.Substring(i, 1))) > 0 && Convert.ToInt32(Convert.ToChar(sString.Substring(i, 1))) <= 128)
                    {
                        iCount += 1;
                    }
                    else
                    {
                        iCount += 2;
                    }
                }
                else
                {
                    if (iByteLength <= iByteCount)
                    {
                        return sReturnString;
                    }
                    if (Convert.ToInt32(Convert.ToChar(sString.Substring(i, 1))) > 0 && Convert.ToInt32(Convert.ToChar(sString.Substring(i, 1))) <= 128)
                    {
                        iCount += 1;
                        iByteCount += 1;
                    }
                    else
                    {
                        if ((iByteCount + 2) > iByteLength)
                        {
                            return sReturnString;
                        }
                        iCount += 2;
                        iByteCount += 2;
                    }
                    sReturnString += sString.Substring(i, 1);
                }
            }
            return sReturnString;
        }


        public static string NVL(string sInputValue, string sEqualValue, string sReturnValue)
        {
            if (sInputValue == sEqualValue)
            {
                return sReturnValue;
            }
            else
                return sInputValue;
        }

        public static string NVL(string sInputValue, string sReturnValue)
        {
            if (string.IsNullOrEmpty(sInputValue))
            {
                return sReturnValue;
            }
            else
                return sInputValue;
        }

        public static int GetSpanDays(DateTime StartDate, DateTime EndDate)
        {
            return Math.Abs((EndDate - StartDate).Days);
        }

        public static List<string> getSplit(string inputs, string flg)
        {
            List<string> dd = new List<string>();
            string[] abc = { flg };
            string[] gg;
            try
            {
                gg = inputs.Split(abc, StringSplitOptions.None);
            }
            catch (System.Exception E)
            {
                throw E;
            }
            for (int i = 0; i < gg.Length; i++)
            {
                if (!string.IsNullOrEmpty(gg[i]))
                {
                    dd.Add(gg[i]);
                }
            }
            return dd;
        }
        /// <summary>
        /// 取最大值
        /// </summary>
        /// <param name="sTableName"></param>
        /// <param name="sColumnName"></param>
        /// <returns></returns>
        public static double GetMaxId(string sTableName, string sColumnName)
        {
            double double_Return = 0;
            OracleDB.ProceduceParaType[] ProceParaType = new OracleDB.ProceduceParaType[3];
            ProceParaType[0].OBJ = sTableName;
            ProceParaType[0].DataType = Varchar2;
            ProceParaType[0].InOut = In;
            ProceParaType[1].OBJ = sColumnName;
            ProceParaType[1].DataType = Varchar2;
            ProceParaType[1].InOut = In;
            ProceParaType[2].OBJ = double_Return;
            ProceParaType[2].DataType = Number;
            ProceParaType[2].InOut = Out;
            object objthrowvalue = null;
            try
            {
                PublicDataBase._HisConn.ExecuteProcedure("", "YB", "GETMAXID", ref ProceParaType, ref objthrowvalue);
            }
            catch (Exception E)
            {
                ExceptionError theError = new ExceptionError("取最大值失败.", E);
                throw theError;
            }
            double_Return = Convert.ToDouble(ProceParaType[2].OBJ.ToString());
            return double_Return;
        }

        /// <summary>
        /// 取得年龄
        /// </summary>
        /// <param name="brith">生日</param>
        /// <param name="date">计算时间</param>
        /// <param name="type">是否精确</param>
        /// <returns></returns>
        public static string GetAge(DateTime brith, DateTime date, string type)
        {
            string Age = "";
            OracleDB.ProceduceParaType[] ProceParaType = new OracleDB.ProceduceParaType[3];
            ProceParaType[0].OBJ = brith;
            ProceParaType[0].DataType = Date;
            ProceParaType[0].InOut = In;
            ProceParaType[1].OBJ = date;
            ProceParaType[1].DataType = Date;
            ProceParaType[1].InOut = In;
            ProceParaType[2].OBJ = type;
            ProceParaType[2].DataType = Varchar2;
            ProceParaType[2].InOut = In;

            object objthrowvalue = null;

            PublicDataBase._HisConn.ExecuteProcedure("HIS", "", "AGE", ref ProceParaType, ref objthrowvalue);
            Age = objthrowvalue.ToString() + Age;
            return Age;
        }

        public static string GetSysDate(string sFormat)
        {
            string sDate = "-1";
            string sSql = "select to_char(sysdate,'" + SqlValue(sFormat) + "') sDate from dual";
            DataSet dsSql = PublicDataBase._HisConn.ExecuteSelectCmd(sSql);
            if (dsSql != null)
            {
                sDate = dsSql.Tables[0].Rows[0]["sDate"].ToString();
            }
            return sDate;
        }

        public static DateTime GetSysDate()
        {
            return Convert.ToDateTime(GetSysDate("YYYY-MM-DD HH24:MI:SS"));
        }
        /// <summary>
        /// 取PS流水
        /// </summary>
        /// <param name="regseq"></param>
        /// <returns></returns>
        public static string getPsSeq(string regseq)
        {
            string seqno = "";
            OracleDB.ProceduceParaType[] ProceParaType = new OracleDB.ProceduceParaType[2];
            ProceParaType[0].OBJ = regseq;
            ProceParaType[0].DataType = Varchar2;
            ProceParaType[0].InOut = In;
            ProceParaType[1].OBJ = seqno;
            ProceParaType[1].DataType = Varchar2;
            ProceParaType[1].InOut = Out;

            object objthrowvalue = null;

            try
            {
                PublicDataBase._HisConn.ExecuteProcedure("", "", "GETPS_SEQMAXID", ref ProceParaType, ref objthrowvalue);
            }
            catch (System.Exception E)
            {
                ExceptionError thError = new ExceptionError("执行记账过程失败" + seqno, E);
                return "";
            }
            seqno = ProceParaType[1].OBJ.ToString();
            if (string.IsNullOrEmpty(seqno))
            {
                ExceptionError thError = new ExceptionError("执行记账过程失败" + seqno);
                return "";
            }
            return seqno;
        }


        /// <summary>
        /// 获得seq
        /// </summary>
        /// <param name="inputs"></param>
        /// <returns></returns>
        public static string getSeq(string inputs)
        {

            string str = "Select Nvl(Max(Reg_Seq),0)+1 Reg_Seq " +
                         "  From Reg_Ticket " +
                         " Where Reg_Dt='{0}' " +
                         " And Reg_Div_Cde='{1}' " +
                         "        ";
            string sReg_Seq = "-1";
            str = string.Format(str,DateTime.Now.ToShortDateString(), SqlValue(inputs));
            DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(str);
            sReg_Seq = ds.Tables[0].Rows[0]["Reg_Seq"].ToString();
            ds.Dispose();

            return sReg_Seq;
        }

        //获得次号时段
        public static string getApn(string type)
        {
            string str = "Select Apn_Cde, " +
                         "        Apn_Nm, " +
                         "        Strt_Tm, " +
                         "        End_Tm " +
                         "  From Reg_Interval " +
                         "  Order By Apn_Cde ";
            DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(str);

            int date = -1;
            date = int.Parse(GetSysDate().ToShortTimeString().Replace ( ":",""));
            string strStrt_Tm = "";
            string strEnd_Tm = "";
            string apn = "";
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                strStrt_Tm = ds.Tables[0].Rows[i]["Strt_Tm"].ToString();
                strEnd_Tm = ds.Tables[0].Rows[i]["End_Tm"].ToString();
                if ( date >= int.Parse( strStrt_Tm) && date <= int.Parse( strEnd_Tm))
                {
                    if (type == "1")
                    {
                        apn = ds.Tables[0].Rows[i]["Apn_Cde"].ToString();
                    }
                    else
                    {
                        apn = ds.Tables[0].Rows[i]["Apn_Nm"].ToString();
                    }
                }

            }
            return apn;
        }

        //性别
        public static string getSex(string sex, string type)
        {
            if (type == "1")//转名称
            {
                if (sex == "1")
                {
                    return "男";
                }
                else if (sex == "2")
                {
                    return "女";
                }
                else
                {
                    return "不限";
                }
            }
            else
            {
                if (sex == "男")
                {
                    return "1";
                }
                else if (sex == "女")
                {
                    return "2";
                }
                else
                {
                    return "4";
                }
            }
        }


        public static string getResuType(string code, string type)
        {
            if (type == "1")//转名称
            {
                if (code == "1")
                {
                    return "数值类型";
                }
                else if (code == "2")
                {
                    return "文字类型";
                }
                else
                {
                    return "-请选择-";
                }
            }
            else
            {
                if (code == "数值类型")
                {
                    return "1";
                }
                else if (code == "文字类型")
                {
                    return "2";
                }
                else
                {
                    return "";
                }
            }
        }


        /// <summary>
        /// 返回科室名称
        /// </summary>
        /// <param name="Div_Cde"></param>
        /// <returns></returns>
        public static string getDivNm(string Div_Cde)
        {
            return getFieldVal("DIV_NAME", "MST_DIV", "DIV_CODE", Div_Cde);
        }

        /// <summary>
        /// 系统参数
        /// </summary>
        /// <returns></returns>
        public static string getSysParm(string Inputs)
        {
            string di = "";
            try
            {
                string str = "Select Parm_Val From Sys_Parmset Where Upper(Parm_Cde)=Upper('" + SqlValue(Inputs) + "')";
                DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(str);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    di = ds.Tables[0].Rows[0]["Parm_Val"].ToString();
                }
            }
            catch (System.Exception E)
            {
                ExceptionError Errorth = new ExceptionError("取得系统参数失败！", E);
            }
            return di;
        }

        //是否需要审核
        public static bool isChkType(string Div_Cde)
        {
            bool chk = false;
            string str = "Select DIV_TYPE from Pes_Div_Set where Div_Cde='" + SqlValue(Div_Cde) + "'";
            try
            {
                DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(str);
                if (ds.Tables[0].Rows.Count > 0)//设置是否需要核查
                {
                    string div_type = ds.Tables[0].Rows[0]["DIV_TYPE"].ToString();
                    if (div_type == "1" || div_type == "3")
                    {
                        chk = true;
                    }
                }
            }
            catch (System.Exception E)
            {
                ExceptionError cE = new ExceptionError("查询是否要显示医技报告错误",E);
            }

            return chk;

        }

        //获取操作员姓名
        public static string getStafNm(string Inputs, string type)
        {
            if (type == "1")
            {
                return getFieldVal("STAFF_NAME", "MST_STAF", "USR_ID", Inputs);
            }
            else
            {
                return getFieldVal("STAFF_NAME", "MST_STAF", "Staff_Code", Inputs);
            }
        }

        /// <summary>
        /// 返回域的名字
        /// </summary>
        /// <param name="FFieldNm1"></param>
        /// <param name="TableNm2"></param>
        /// <param name="sFildNm3"></param>
        /// <param name="sFieldVal4"></param>
        /// <returns></returns>
        public static string getFieldVal(string FFieldNm1, string TableNm2, string sFildNm3, string sFieldVal4)
        {
            string di = "";
            string str = "Select " + FFieldNm1 + " from " + TableNm2 + " where " + sFildNm3 + "='" + SqlValue(sFieldVal4) + "'";
            DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(str);
            if (ds.Tables[0].Rows.Count > 0)
            {
                di = ds.Tables[0].Rows[0][FFieldNm1].ToString();
            }
            ds.Dispose();
            return di;
        }

        /// <summary>
        /// 转化str不为null
        /// </summary>
        /// <returns></returns>
        public static string ShowStr(object inputs)
        {
            if (inputs == null)
            {
                return "";
            }
            return inputs.ToString();
        }

        //获取体检项目名粗
        public static string getPeItemNm(string Pe_Item_Cde)
        {
            string di = "";
            string str = "Select ITEM_NM from pes_mst_item where PE_ITEM_CDE='" + SqlValue(Pe_Item_Cde) + "'";
            DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(str);
            if (ds.Tables[0].Rows.Count > 0)
            {
                di = ds.Tables[0].Rows[0]["ITEM_NM"].ToString();
            }
            ds.Dispose();
            return di;
        }

        /// <summary>
        /// 获取体检项目价格
        /// </summary>
        /// <param name="pe_item_cde"></param>
        /// <returns></returns>
        public static decimal getPeItemPrc(string pe_item_cde)
        {
            decimal price = 0;
            string str = "Select nvl(PE_ITEM_PRC,0) PE_ITEM_PRC from pes_mst_item where PE_ITEM_CDE='" + SqlValue(pe_item_cde) + "'";
            DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(str);
            if (ds.Tables[0].Rows.Count > 0)
            {
                price = Convert.ToDecimal(ds.Tables[0].Rows[0]["PE_ITEM_PRC"].ToString());

            }
            return price;
        }

        //获取性别名称
        public static string getSexNm(string sexCde)
        {
            if (sexCde == "1")
            {
                return "男";
            }
            else if (sexCde == "2")
            {
                return "女";
            }
            else
            {
                return "未知";
            }
        }

        //获取字典信息
        public static string getSysDictVal(string dictcde, string parent_id)
        {
            parent_id = GetSys_Dict_Id(parent_id);

            string re = "";
            string str = " Select Dict_Value " +
                         "   From Sys_Dict " +
                         "  Where Parent_Id='{0}' " +
                         "   And Dict_Cde='{1}' " +
                         "   And Acti_Flg='Y'";
            str = string.Format(str, SqlValue(parent_id), SqlValue(dictcde));
            DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(str);
            if (ds.Tables[0].Rows.Count > 0)
            {
                re = ds.Tables[0].Rows[0]["Dict_Value"].ToString();
            }
            ds.Dispose();
            return re;
        }

        //获取印象开立时分类名称
        public static string getDigNm(string dig_cde)
        {
            string dignm = "";
            string str = "Select  ITEM_DIGNM from PES_MST_ITEM_SUGG where ITEM_DIGCDE='" + SqlValue(dig_cde) + "'";
            DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(str);
            if (ds.Tables[0].Rows.Count > 0)
            {
                dignm = ds.Tables[0].Rows[0]["ITEM_DIGNM"].ToString();

            }
            return dignm;
        }

        //获得sys_dict的id
        public static string GetSys_Dict_Id(string sDict_Cde)
        {
            string sDict_Id;
            string sSql = "Select Dict_Id " +
                          "             From Sys_Dict " +
                          "             Where Upper(Dict_Cde)='" + SqlValue(sDict_Cde.ToUpper()) +
                          "'   And Upper(Parent_Id)='0'";
            DataSet dsSql = PublicDataBase._HisConn.ExecuteSelectCmd(sSql);
            if (dsSql.Tables[0].Rows.Count > 0)
            {
                sDict_Id = dsSql.Tables[0].Rows[0]["Dict_Id"].ToString();
                dsSql.Dispose();
                return sDict_Id;
            }
            else
            {
                return "";
            }
        }

        public static string getCmpnyNm(string cmpny_Id)
        {
            String CmpnyNm = "";
            string str = "Select CMPNY_NM from  PES_CMPNY_INFO where CMPNY_CDE=(Select Cmpny_Cde from PES_CMPNY_REGST_INFO where CMPNY_ID='" + SqlValue(cmpny_Id) + "' and rownum<2)";
            DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(str);
            if (ds.Tables[0].Rows.Count > 0)
            {
                CmpnyNm = ds.Tables[0].Rows[0]["CMPNY_NM"].ToString();
            }
            ds.Dispose();
            return CmpnyNm;
        }

        public static string getCmpnyCde(string cmpny_Id)
        {
            String CmpnyCde = "";
            string str = "Select Cmpny_Cde from PES_CMPNY_REGST_INFO where CMPNY_ID='" + SqlValue(cmpny_Id) + "' and rownum<2";
            DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(str);
            if (ds.Tables[0].Rows.Count > 0)
            {
                CmpnyCde = ds.Tables[0].Rows[0]["Cmpny_Cde"].ToString();
            }
            ds.Dispose();
            return CmpnyCde;
        }

        public static void getAllPartNm(string regst_cde, string Rept_type, out string chk_dtl, out string chk_part)
        {
            chk_dtl = "";
            chk_part = "";
            string str = "Select (Select Dict_Value" +
                         "     From Sys_Dict" +
                         "    Where Parent_Id = '224'" +
                         "      And Dict_Cde = A.Rept_Type) Rept_Name, Chk_Dtl,Chk_Part, (Select Group_Nm" +
                         "     From Mst_Group" +
                         "    Where Group_Cde = (Select Group_Cde" +
                         "     From Mst_Order_Item" +
                         "    Where Item_Cde = A.Chk_Dtl)) Group_Nm" +
                         "     From Opd_Presc_2 A" +
                         "    Where Reg_Seq = '" + SqlValue(regst_cde) + "' and Rept_Type='" + SqlValue(Rept_type) + "'";
            DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(str);
            if (ds.Tables[0].Rows.Count > 0)
            {
                chk_dtl = ds.Tables[0].Rows[0]["Rept_Name"].ToString() + ":";
            }
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                if (ds.Tables[0].Rows[i]["Chk_Part"].ToString() != "")
                {
                    chk_dtl += ds.Tables[0].Rows[i]["Chk_Part"].ToString() + ",";
                }
                if (ds.Tables[0].Rows[i]["Group_Nm"].ToString() != "")
                {
                    chk_part += ds.Tables[0].Rows[i]["Group_Nm"].ToString() + ",";
                }

            }

        }

        /// <summary>
        /// 返回体检部位
        /// </summary>
        /// <param name="chkdtl"></param>
        /// <returns></returns>
        public static string getAllPartNm(string chkdtl)
        {
            List<string> gg = getSplit(chkdtl, ",");
            List<string> hh = new List<string>();

            for (int i = 0; i < gg.Count; i++)
            {
                if (!string.IsNullOrEmpty(gg[i]))
                {
                    string temp = "";
                    string tempNm = "";
                    getGroupCde(gg[i], out temp, out tempNm);
                    if (!string.IsNullOrEmpty(tempNm))
                    {
                        if (!hh.Contains(tempNm))
                        {
                            hh.Add(tempNm);
                        }
                    }
                }
            }

            return getListstr(hh, ",");
        }

        public static string getListstr(List<string> inList, string flg)
        {
            string te = "";
            for (int i = 0; i < inList.Count; i++)
            {
                te += "'" + inList[i] + "'"+flg;
            }
            if (!string.IsNullOrEmpty(te))
            {
                te = te.Substring(0, te.Length - 1);
            }
            return te;
        }

        //获取部位的名称
        public static void getGroupCde(string item_cde, out string groupCde, out string groupNm)
        {
            groupCde = "";
            groupNm = "";
            string str = " Select Group_Cde," +
                         "(Select Group_Nm" +
                         "    From Mst_Group" +
                         "   Where Group_Cde = A.Group_Cde" +
                         "     And Ord_Type = A.Item_Type) Group_Nm" +
                         "    From Mst_Order_Item A" +
                         "   Where Item_Cde='" + SqlValue(item_cde) + "'";
            DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(str);
            if (ds.Tables[0].Rows.Count > 0)
            {
                groupCde = ds.Tables[0].Rows[0]["Group_Cde"].ToString();
                groupNm = ds.Tables[0].Rows[0]["Group_Nm"].ToString();
            }
            ds.Dispose();

        }

        //是否到期
        public static bool judgeOutData(string regst_cde)
        {
            DateTime time = GetSysDate();
            string str = "select a.Stop_Dt from Pes_Cmpny_Regst_Info a,Pes_Cust_Regst b where b.Regst_Cde='" + SqlValue(regst_cde) + "' and a.Cmpny_Id=b.Cmpny_Id";
            DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(str);
            if (ds.Tables[0].Rows.Count > 0)
            {
                time = DateTime.Parse(ds.Tables[0].Rows[0]["Stop_Dt"].ToString());
            }
            else
            {
                return false;
            }
            ds.Dispose();

            if (DateTime.Compare(time.Date, DateTime.Now.Date) >= 0)
            {
                return false;
            }

            return true;
        }

        //是否已经登记不允许删除和修改
        public static bool hasRegst(string regst_cde)
        {
            bool falg = false;
            string str = "select pe_stat from pes_cust_regst where Regst_Cde='" + SqlValue(regst_cde) + "' and pe_stat> '1'";
            DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(str);
            if (ds.Tables[0].Rows.Count > 0)
            {
                falg = true;
            }
            return falg;
        }

        #endregion

    }
}
