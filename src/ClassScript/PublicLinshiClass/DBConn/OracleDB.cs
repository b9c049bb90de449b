/*
 * Gives the program one Oracle access point: connection settings come from an ini section or from
 * constructor arguments, and ConnectOracle copies them onto an inner DB.Oracle object when it
 * connects, while the current transaction lives in a DB.OracleTrans. The query, update,
 * client-info and procedure methods first reconnect when the state is Broken or Closed, then build
 * an OracleCommand on that shared connection; most of them attach the stored transaction, which is
 * null until one is begun. ExecuteProcedure reads argument names from V_ARGUMENTS and binds the
 * caller's array to them by position. Database failures reach callers as ExceptionError, and any
 * other exception is wrapped in one with a message.
 */
using System;
using System.Data;
using System.Data.OracleClient;


namespace Pes_SysFrame
{
    public class OracleDB
    {
        /// <summary>
        /// Inner connection object. Every command built here runs on its OracleConnection, and its
        /// ConnStatus drives each reconnect decision.
        /// </summary>
        private Pes_SysFrame.DB.Oracle OracleConn = new DB.Oracle();
        /// <summary>
        /// Holds the transaction started by BeginOracleTrans. _OracleTrans hands its reference to
        /// each command, and that reference is null before any transaction begins.
        /// </summary>
        private Pes_SysFrame.DB.OracleTrans OracleTrans = new DB.OracleTrans();
        private string sIniFilePath = "";
        private string sSection = "";

        #region 参数字典

        /// <summary>
        /// Type names that ExecuteProcedure matches exactly, case included, against
        /// ProceduceParaType.DataType; any other text binds as VarChar.
        /// </summary>
        public const string Number = "NUMBER";
        public const string Varchar2 = "VARCHAR2";
        public const string Char = "CHAR";
        public const string Date = "DATE";
        public const string Clob = "CLOB";

        /// <summary>
        /// One procedure argument as the caller supplies it. OBJ carries the input value and
        /// receives output values back. DataType is one of the type constants, and InOut is one of
        /// the direction constants or the text "RETRUNVALUE" for a function result.
        /// </summary>
        public struct ProceduceParaType
        {
            public object OBJ;
            public string DataType;
            public string InOut;
        }
        /// <summary>
        /// Direction texts that ExecuteProcedure compares exactly; it binds any unrecognised text
        /// as Output.
        /// </summary>
        public const string In = "IN";
        public const string Out = "OUT";
        public const string InOut = "IN/OUT";

        #endregion

        #region 成员
        /// <summary>
        /// These settings reach the inner connection only when ConnectOracle actually connects, so
        /// a change made while the connection is open takes effect at the next reconnect.
        /// </summary>
        private string HOST;
        public string _HOST
        {
            get { return HOST; }
            set { HOST = value; }
        }

        private string Password;
        public string _Password
        {
            get { return Password; }
            set { Password = value; }
        }

        private string Pooling;        
        public string _Pooling
        {
            get { return Pooling; }
            set { Pooling = value; }
        }

        private string PORT;        
        public string _PORT
        {
            get { return PORT; }
            set { PORT = value; }
        }

        private string PROTOCOL;        
        public string _PROTOCOL
        {
            get { return PROTOCOL; }
            set { PROTOCOL = value; }
        }

        private string SID;        
        public string _SID
        {
            get { return SID; }
            set { SID = value; }
        }

        private string UserId;        
        public string _UserId
        {
            get { return UserId; }
            set { UserId = value; }
        }                
        
        #endregion

        #region 数据加密开关
        /// <summary>
        /// 是否开启数据加密
        /// </summary>
        public bool _UseEncript
        {
            // Passes straight through to the inner connection object; this class keeps no copy of
            // the flag.
            get { return OracleConn._UseEncript; }
            set { OracleConn._UseEncript = value; }
        }
        #endregion

        #region 数据库oracle链接

        /// <summary>
        /// 返回Oracle，给适配器调用操作
        /// </summary>
        public OracleConnection _OracleConn
        {
            // The live OracleConnection of the inner object, which every command here uses;
            // adapters that callers build can share it.
            get { return OracleConn._OraCon; }
        }
        #endregion

        #region 创建构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="IniFilePath">配置文件的路径</param>
        public OracleDB(string IniFilePath, string Section)
        {
            // Clears every setting first, then overwrites each one from the ini section; the last
            // argument of each PublicGlobal.ReadString call is the fallback, such as port 1521,
            // protocol TCP and pooling false.
            InitPara();
            sIniFilePath = IniFilePath;
            sSection = Section;

            _HOST = PublicGlobal.ReadString(sIniFilePath, Section, "HOST", "");
            _Password = PublicGlobal.ReadString(sIniFilePath, Section, "Password", "");
            _Pooling = PublicGlobal.ReadString(sIniFilePath, Section, "Pooling", "false");
            _PORT = PublicGlobal.ReadString(sIniFilePath, Section, "PORT", "1521");
            _PROTOCOL = PublicGlobal.ReadString(sIniFilePath, Section, "PROTOCOL", "TCP");
            _SID = PublicGlobal.ReadString(sIniFilePath, Section, "SID", "his");
            _UserId = PublicGlobal.ReadString(sIniFilePath, Section, "UserId", "his");
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="sHOST">数据库IP</param>
        /// <param name="sPassword">数据库登陆密码</param>
        /// <param name="sPooling">数据库连接池</param>
        /// <param name="sPORT">数据库登陆端口</param>
        /// <param name="sPROTOCOL">数据库登陆协议</param>
        /// <param name="sSID">数据库实例</param>
        /// <param name="sUserId">数据库登陆用户</param>
        public OracleDB(string sHOST, string sPassword, string sPooling, string sPORT, string sPROTOCOL, string sSID, string sUserId)
        {
            // Values are stored without checks, and nothing connects until ConnectOracle runs.
            InitPara();

            _HOST = sHOST;
            _Password = sPassword;
            _Pooling = sPooling;
            _PORT = sPORT;
            _PROTOCOL = sPROTOCOL;
            _SID = sSID;
            _UserId = sUserId;


        }

        /// <summary>
        /// Sets all seven settings to empty strings before a constructor fills them.
        /// </summary>
        private void InitPara()
        {
            HOST = "";
            Password = "";
            Pooling = "";
            PORT = "";
            PROTOCOL = "";
            SID = "";
            UserId = "";

        }
        #endregion
        
        #region 数据库方法

        #region 连接
        /// <summary>
        /// 连接数据库
        /// </summary>
        public void ConnectOracle()
        {
            // Chooses by state. Open returns at once. Broken disconnects first and then reconnects
            // below. Connecting, Executing and Fetching throw rather than wait. Closed falls
            // straight through to the connect.
            if (OracleConn.ConnStatus == ConnectionState.Open) //状态为打开
            {
                return;
            }
            else if (OracleConn.ConnStatus == ConnectionState.Broken) //状态为中断
            {
                #region 数据库断开
                // The broken connection is closed first so the connect below starts from a closed
                // state.
                try
                {
                    OracleDisConnect();
                }
                catch (ExceptionError err)
                {
                    // An ExceptionError is rethrown without being wrapped a second time, while
                    // other exceptions become the inner exception of a new one with a message;
                    // each method below uses this pair of catches.
                    throw err;
                }
                catch (Exception errs)
                {
                    throw new ExceptionError("数据库关闭失败!", errs);
                }
                #endregion
            }
            else if (OracleConn.ConnStatus == ConnectionState.Connecting) //状态为连接中
            {
                throw new ExceptionError("数据库正在连接中,请稍候再试!");
            }
            else if (OracleConn.ConnStatus == ConnectionState.Executing) //状态为执行中
            {

                throw new ExceptionError("数据库正在执行命令,请稍候再试!");
            }
            else if (OracleConn.ConnStatus == ConnectionState.Fetching) //状态为检索中
            {

                throw new ExceptionError("数据库正在检索数据,请稍候再试!");
            }

            // Copies the current settings onto the inner connection before each connect attempt,
            // so edits made through the properties since the last connect are used.
            OracleConn._HOST = _HOST;
            OracleConn._Password = _Password;
            OracleConn._Pooling = _Pooling;
            OracleConn._PORT = _PORT;
            OracleConn._PROTOCOL = _PROTOCOL;
            OracleConn._SID = _SID;
            OracleConn._UserId = _UserId;

            try
            {
                OracleConn.Connect();
            }
            catch (ExceptionError err)
            {
                throw err;
            }
            catch (Exception errs)
            {
                // Other failures from Connect are wrapped with a connect-failed message, with the
                // original kept as the inner exception.
                ExceptionError ExErr = new ExceptionError("连接数据库失败", errs);
                throw ExErr;
            }
        }
        #endregion

        #region 断开连接

        /// <summary>
        /// 断开连接
        /// </summary>
        public void OracleDisConnect()
        {
            try
            {
                // A connection that is already closed counts as success, so disconnecting twice
                // does not throw.
                if (OracleConn.ConnStatus == ConnectionState.Closed)
                    return;
                else
                    OracleConn.DisConnect();
            }
            catch (ExceptionError err)
            {
                throw err;
            }
            catch (Exception errs)
            {
                ExceptionError ExErr = new ExceptionError("数据库断开失败", errs);
                throw ExErr;
            }

        }

        /// <summary>
        /// 获取Oracle数据库状态
        /// </summary>
        public ConnectionState StatusHis
        {
            // Reflects the inner connection's state; the command methods compare it against Broken
            // and Closed to decide whether to reconnect.
            get
            {
                return OracleConn.ConnStatus;
            }
        }

        #endregion

        #region 事务
        /// <summary>
        /// 启动事务
        /// </summary>
        public void BeginOracleTrans()
        {
            // Reconnects if needed, since a transaction can only start on an open connection. The
            // new transaction replaces any reference held before, and commands built afterwards
            // attach it.
            if (StatusHis == ConnectionState.Broken || StatusHis == ConnectionState.Closed)
            {
                ConnectOracle();
            }
            try
            {
                OracleTrans._Trans = OracleConn.BeginTrans();
            }
            catch (ExceptionError err)
            {
                throw err;
            }
            catch (Exception errs)
            {
                ExceptionError ExErr = new ExceptionError("事务开启失败", errs);
                throw ExErr;
            }

        }

        /// <summary>
        /// 启动事务
        /// </summary>
        /// <param name="isolationLevel">数据可见性</param>
        public void BeginOracleTrans(IsolationLevel isolationLevel)
        {
            // Same as the overload above, but hands the isolation level to the inner connection.
            if (StatusHis == ConnectionState.Broken || StatusHis == ConnectionState.Closed)
            {
                ConnectOracle();
            }
            try
            {
                OracleTrans._Trans = OracleConn.BeginTrans(isolationLevel);
            }
            catch (ExceptionError err)
            {
                throw err;
            }
            catch (Exception errs)
            {
                ExceptionError ExErr = new ExceptionError("事务开启失败", errs);
                throw ExErr;
            }

        }

        /// <summary>
        /// 提交事务
        /// </summary>
        public void CommitOracleTrans()
        {
            try
            {
                // Delegates to OracleTrans, which needs a transaction to have been begun; errors
                // raised there already arrive as ExceptionError.
                OracleTrans.CommitTrans();
            }
            catch (ExceptionError err)
            {
                throw err;
            }
            catch (Exception errs)
            {
                ExceptionError ExErr = new ExceptionError("事务提交失败", errs);
                throw ExErr;
            }
        }

        /// <summary>
        /// 回滚事务
        /// </summary>
        public void RollbackOracleTrans()
        {
            try
            {
                // Rolls back, and OracleTrans then disposes the transaction object.
                OracleTrans.RollbackTrans();
            }
            catch (ExceptionError err)
            {
                throw err;
            }
            catch (Exception errs)
            {
                ExceptionError ExErr = new ExceptionError("事务回滚失败", errs);
                throw ExErr;
            }
        }

        /// <summary>
        /// 获取 Oracle 事务对象,给适配器用的
        /// </summary>
        public OracleTransaction _OracleTrans
        {
            // Null until BeginOracleTrans runs; it is exposed so adapters built elsewhere can join
            // the same transaction.
            get { return OracleTrans._Trans; }
        }

        /// <summary>
        /// 获取事务数据可见性的枚举值
        /// </summary>
        /// <returns>返回System.Data.IsolationLevel</returns>
        public IsolationLevel GetOracleTransIsolationLevel()
        {
            // Reads the stored transaction, so a transaction must have been begun first.
            return OracleTrans.IsolationLevelTrans;
        }
        #endregion

        #region 数据库执行语句
        /// <summary>
        /// 执行查询
        /// </summary>
        /// <param name="cmdOracle">执行的SQL语句</param>
        /// <returns>返回DataSet</returns>
        public DataSet ExecuteSelectCmd(string cmdOracle)
        {
            // Ensures the connection is open before the command is built on it.
            if (StatusHis == ConnectionState.Broken || StatusHis == ConnectionState.Closed)
            {
                ConnectOracle();
            }
            OracleDataAdapter oraAdapter = new OracleDataAdapter();
            OracleCommand cmdQry = new OracleCommand();
            cmdQry.Connection = _OracleConn;
            cmdQry.CommandType = CommandType.Text;
            cmdQry.CommandText = cmdOracle;
            // Attaches the current transaction, or null if there is none, so the query runs within
            // it.
            cmdQry.Transaction = _OracleTrans;

            DataSet dsInfo = new DataSet();
            oraAdapter.SelectCommand = cmdQry;
            dsInfo.Clear();

            try
            {
                // Fill adds one table per result set, so callers read Tables[0]. On failure the
                // SQL text is put into the error message.
                oraAdapter.Fill(dsInfo);
            }
            catch (ExceptionError err)
            {
                throw err;
            }
            catch (Exception errs)
            {
                ExceptionError ExErr = new ExceptionError("执行查询失败(" + cmdOracle + ")", errs);
                throw ExErr;
            }
            return dsInfo;
        }


        /// <summary>
        /// 执行命令 delete insert update
        /// </summary>
        /// <param name="cmdOracle">执行的SQL语句</param>
        /// <returns>返回受影响行数</returns>
        public int ExecuteUpdateDataCmd(string cmdOracle)
        {
            if (StatusHis == ConnectionState.Broken || StatusHis == ConnectionState.Closed)
            {
                ConnectOracle();
            }

            OracleCommand cmdQry = new OracleCommand();

            cmdQry.Connection = _OracleConn;
            cmdQry.CommandType = CommandType.Text;
            cmdQry.CommandText = cmdOracle;
            cmdQry.Transaction = _OracleTrans;

            try
            {
                // Returns the row count that ExecuteNonQuery reports for the insert, update or
                // delete.
                return cmdQry.ExecuteNonQuery();
            }
            catch (ExceptionError err)
            {
                throw err;
            }
            catch (Exception errs)
            {
                ExceptionError ExErr = new ExceptionError("执行命令失败(" + cmdOracle + ")", errs);
                throw ExErr;
            }

        }

        /// <summary>
        /// 客户端用户设置
        /// </summary>
        /// <param name="ClientUser">设置的客户端用户代码</param>
        public void Set_Client_Info(string ClientUser)
        {
            // Reconnects first because the client info is set on the session of this connection.
            if (StatusHis == ConnectionState.Broken || StatusHis == ConnectionState.Closed)
            {
                ConnectOracle();
            }
            OracleDataAdapter oraAdapter = new OracleDataAdapter();

            OracleCommand cmdSetConn = new OracleCommand();
            cmdSetConn.Connection = _OracleConn;
            // Calls the database package procedure that sets the session's client info text, which
            // is passed in the CLIENT_INFO parameter.
            cmdSetConn.CommandType = CommandType.StoredProcedure;
            cmdSetConn.CommandText = "sys.dbms_application_info.set_client_info";


            OracleParameter ConnParam = new OracleParameter();
            ConnParam.Value = ClientUser;
            ConnParam.OracleType = OracleType.VarChar;
            ConnParam.Direction = ParameterDirection.Input;
            ConnParam.ParameterName = "CLIENT_INFO";           

            cmdSetConn.Parameters.Add(ConnParam);//设置参数

            try
            {
                cmdSetConn.ExecuteNonQuery();
            }
            catch (ExceptionError err)
            {
                throw err;
            }
            catch (Exception errs)
            {
                ExceptionError ExErr = new ExceptionError("执行命令失败(" + cmdSetConn.CommandText, errs);
                throw ExErr;
            }
        }
        /// <summary>
        /// 更新数据库表数据，同时支持添加，删除，修改
        /// </summary>
        /// <param name="data">最新表数据</param>
        /// <param name="sSql">更新数据用的Sql语句,如：Select * from scott.emp</param>
        /// <returns>返回影响行数</returns>
        public int HIS_SaveData(DataTable data, string sSql)
        {
            // The select text defines the target table and columns. OracleCommandBuilder derives
            // the update statement from it and, because it is attached to the adapter, also builds
            // insert and delete statements when Update meets added or deleted rows. The selected
            // columns need a primary or unique key for the builder to do this.
            OracleCommand cmdTemp = new OracleCommand(sSql, _OracleConn);
            OracleDataAdapter adapter = new OracleDataAdapter();
            adapter.SelectCommand = cmdTemp;
            OracleCommandBuilder bulider = new OracleCommandBuilder(adapter);
            adapter.UpdateCommand = bulider.GetUpdateCommand();

            int iAffectRows = 0;
            try
            {
                // Update writes each added, modified and deleted row of data and returns how many
                // rows it changed; for example, one new row and two edited rows give 3.
                iAffectRows = adapter.Update(data);
            }
            catch (ExceptionError err)
            {
                throw err;
            }
            catch (Exception errs)
            {
                ExceptionError ExErr = new ExceptionError("更新数据失败", errs);
                throw ExErr;
            }
            return iAffectRows;
        }

        /// <summary>
        /// 获取系统日期
        /// </summary>
        /// <param name="sFormat">时间格式</param>
        /// <returns>返回指定格式的系统时间</returns>
        public string GetSysDate(string sFormat)
        {
            // Stays "-1" when the result has no table.
            string sDate = "-1";
            // Escaping the format's quotes keeps it inside the SQL literal. For example, format
            // YYYY-MM-DD gives select to_char(sysdate,'YYYY-MM-DD') sDate from dual, which reads
            // the database server's clock.
            DataSet ds = ExecuteSelectCmd("select to_char(sysdate,'" + EscapeSqlLiteral(sFormat) + "') sDate from dual");
            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    // Oracle returns the unquoted alias as SDATE, and DataTable column lookup
                    // falls back to a case-insensitive match, so "sDate" still finds it.
                    sDate = ds.Tables[0].Rows[0]["sDate"].ToString();
                }
            }
            return sDate;
        } 


        /// <summary>
        /// 获取系统时间
        /// </summary>
        /// <returns>返回系统时间</returns>
        public DateTime GetSysDate()
        {
            // The 24-hour format avoids an AM/PM marker, and Convert.ToDateTime parses the text
            // under the current culture.
            return Convert.ToDateTime(GetSysDate("YYYY-MM-DD HH24:MI:SS"));
        }

        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        private static string EscapeSqlLiteral(string sValue)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal; for
            // example, a'b becomes a''b, and null stays null.
            return sValue == null ? null : sValue.Replace("'", "''");
        }

        #endregion

        #region 执行过程
        /// <summary>
        /// 执行过程
        /// </summary>
        /// <param name="sUser">过程所属的用户,没有为空值，执行多个过程，值必须一样</param>
        /// <param name="sPackageName">过程所属的包,没有为空值,执行多个过程，值必须一样</param>
        /// <param name="sProName">过程名称,不能为空值</param>
        /// <param name="para">过程参数所属类型，详见OracleDB.ProceduceParaType的定义</param>
        /// <param name="vReturn">返回值，如果没有为空值</param>
        public void ExecuteProcedure(string sUser, string sPackageName, string sProName, ref ProceduceParaType[] para, ref object vReturn)
        {

            string sgetListSql = "";
            string sProNameSql = EscapeSqlLiteral(sProName);
            string sUserSql = EscapeSqlLiteral(sUser);
            string sPackageNameSql = EscapeSqlLiteral(sPackageName);

            // Four cases pick the filter: the procedure name always, plus the user and the package
            // each only when non-empty. Leaving out rows whose argument_name is null and ordering
            // by position make row i describe para[i].
            if (String.IsNullOrEmpty(sPackageName))
            {
                if (String.IsNullOrEmpty(sUser))
                    sgetListSql = "select object_name,package_name,argument_name,data_type,in_out from V_ARGUMENTS where object_name = '" + sProNameSql + "' and argument_name is not null order by position";
                else
                    sgetListSql = "select object_name,package_name,argument_name,data_type,in_out from V_ARGUMENTS where object_name = '" + sProNameSql + "' and user_name = '" + sUserSql + "' and argument_name is not null order by position";
            }
            else
            {
                if (String.IsNullOrEmpty(sUser))
                    sgetListSql = "select object_name,package_name,argument_name,data_type,in_out from V_ARGUMENTS where object_name = '" + sProNameSql + "' and package_name = '" + sPackageNameSql + "' and argument_name is not null order by position";
                else
                    sgetListSql = "select object_name,package_name,argument_name,data_type,in_out from V_ARGUMENTS where object_name = '" + sProNameSql + "' and user_name = '" + sUserSql + "' and package_name = '" + sPackageNameSql + "' and argument_name is not null order by position";
            }
            // Runs the lookup through ExecuteSelectCmd, which reconnects if needed and joins the
            // current transaction.
            DataSet ListPara = ExecuteSelectCmd(sgetListSql);
            if (ListPara == null)
            {
                ExceptionError err = new ExceptionError("查找过程名称失败,语句为:" + sgetListSql);
                throw err;
            }

            // Checked again here because the command below is built directly on the connection.
            if (StatusHis == ConnectionState.Broken || StatusHis == ConnectionState.Closed)
            {
                ConnectOracle();
            }
            OracleCommand cmdTemp = new OracleCommand();
            cmdTemp.Connection = _OracleConn;
            cmdTemp.CommandType = CommandType.StoredProcedure;
            cmdTemp.Transaction = _OracleTrans;

            // Joins the call name as user.package.procedure and leaves out any part that is empty;
            // for example, an empty user, package P and procedure X give P.X.
            if (String.IsNullOrEmpty(sPackageName))
            {
                if (String.IsNullOrEmpty(sUser))
                {
                    cmdTemp.CommandText = sProName;
                }
                else
                {
                    cmdTemp.CommandText = sUser + "." + sProName;
                }
            }
            else
            {
                if (String.IsNullOrEmpty(sUser))
                {
                    cmdTemp.CommandText = sPackageName + "." + sProName;
                }
                else
                {
                    cmdTemp.CommandText = sUser + "." + sPackageName + "." + sProName;
                }
            }
            // Sized to the larger of the argument count and the para length so a trailing
            // return-value slot fits. para needs an entry for each argument row, because the loop
            // indexes it with the row number.
            OracleParameter[] OraPara = new OracleParameter[Math.Max(ListPara.Tables[0].Rows.Count, para.Length)];
            cmdTemp.Parameters.Clear();
            for (int i = 0; i < ListPara.Tables[0].Rows.Count; i++)
            {
                OraPara[i] = new OracleParameter();
                OraPara[i].ParameterName = ListPara.Tables[0].Rows[i]["ARGUMENT_NAME"].ToString();
                switch (para[i].InOut)
                {
                    case In:
                        OraPara[i].Direction = ParameterDirection.Input;
                        break;
                    case Out:
                        OraPara[i].Direction = ParameterDirection.Output;
                        break;
                    case InOut:
                        OraPara[i].Direction = ParameterDirection.InputOutput;
                        break;
                    default:
                        OraPara[i].Direction = ParameterDirection.Output;
                        break;
                }
                switch (para[i].DataType)
                {
                    case Number:
                        OraPara[i].OracleType = OracleType.Number;
                        break;
                    case Varchar2:
                        OraPara[i].OracleType = OracleType.VarChar;
                        break;
                    case Char:
                        OraPara[i].OracleType = OracleType.Char;
                        break;
                    case Date:
                        OraPara[i].OracleType = OracleType.DateTime;
                        break;
                    default:
                        OraPara[i].OracleType = OracleType.VarChar;
                        break;
                }
                // Size comes from PublicGlobal.GetStringByte on the value's text. A null value
                // binds DBNull, and a null value or a count of zero or less uses 100, which also
                // bounds how much an output parameter can return.
                int iCol = 0;
                if (para[i].OBJ != null)
                {
                    OraPara[i].Value = para[i].OBJ;
                    iCol = PublicGlobal.GetStringByte(para[i].OBJ.ToString());
                }
                else
                {
                    OraPara[i].Value = DBNull.Value;
                }
                if (iCol <= 0)
                    iCol = 100;

                OraPara[i].Size = iCol;
                cmdTemp.Parameters.Add(OraPara[i]);
            }

            // After the argument rows, one more para entry marked "RETRUNVALUE" adds a function
            // return parameter at the next index. For example, with two argument rows and three
            // para entries where para[2] is marked that way, OraPara[2] is bound as ReturnValue.
            if (para.Length > cmdTemp.Parameters.Count)
            {
                if (para[cmdTemp.Parameters.Count].InOut == "RETRUNVALUE")
                {
                    OraPara[cmdTemp.Parameters.Count] = new OracleParameter();
                    OraPara[cmdTemp.Parameters.Count].Direction = ParameterDirection.ReturnValue;
                    switch (para[cmdTemp.Parameters.Count].DataType)
                    {
                        case Number:
                            OraPara[cmdTemp.Parameters.Count].OracleType = OracleType.Number;
                            break;
                        case Varchar2:
                            OraPara[cmdTemp.Parameters.Count].OracleType = OracleType.VarChar;
                            break;
                        case Char:
                            OraPara[cmdTemp.Parameters.Count].OracleType = OracleType.Char;
                            break;
                        case Date:
                            OraPara[cmdTemp.Parameters.Count].OracleType = OracleType.DateTime;
                            break;
                        default:
                            OraPara[cmdTemp.Parameters.Count].OracleType = OracleType.VarChar;
                            break;
                    }
                    // The index is read before Add runs, so it still names the slot just filled.
                    cmdTemp.Parameters.Add(OraPara[cmdTemp.Parameters.Count]);
                }
            }

            try
            {
                // Every exception, ExceptionError included, is wrapped here with the package and
                // procedure names.
                cmdTemp.ExecuteNonQuery();
            }
            catch (Exception err)
            {
                ExceptionError ExErr = new ExceptionError("执行过程" + sPackageName + "." + sProName + "过程失败！", err);
                throw ExErr;
            }

            // Copies results back by index: Out and InOut entries receive their parameter value
            // into OBJ, and the "RETRUNVALUE" entry sets vReturn, while In entries are left as
            // they were.
            for (int i = 0; i < para.Length; i++)
            {
                if (para[i].InOut == Out || para[i].InOut == InOut)
                {
                    para[i].OBJ = OraPara[i].Value;
                }
                else if (para[i].InOut == "RETRUNVALUE")
                {
                    vReturn = OraPara[i].Value;
                }
            }
            // Detaches the parameters from the command once their values have been read.
            cmdTemp.Parameters.Clear();
        }


        #endregion

        #endregion

    }
}
