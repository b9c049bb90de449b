/*
 * Holds Oracle connection settings as plain string properties. On Connect, it builds a
 * descriptor-style connection string from them and opens one OracleConnection that lives as long
 * as the object. The settings must be assigned before Connect. DisConnect closes that same
 * connection, and BeginTrans starts a transaction on it, so an open connection is needed first.
 * When _UseEncript is true, _Password holds encrypted text, which is decrypted only at connect
 * time.
 */
using System;
using System.Data;
using OracleClient = System.Data.OracleClient;

namespace Pes_SysFrame.DB
{
    /// <summary>
    /// Oracle 数据库连接类
    /// </summary>
    public class Oracle
    {
        /// <summary>
        /// Created once with the instance and reused across Connect and DisConnect calls; _OraCon
        /// exposes this same object.
        /// </summary>
        private OracleClient.OracleConnection OraCon = new OracleClient.OracleConnection();

        #region 字段定义
        /// <summary>
        /// Oracle 连接对象
        /// </summary>
        public OracleClient.OracleConnection _OraCon
        {
            get { return OraCon; }
        }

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

        private bool UseEncript = false;
        /// <summary>
        /// 数据加密开关：开启时密码为 PublicGlobal.EncryptString 加密后的文本
        /// </summary>
        public bool _UseEncript
        {
            get { return UseEncript; }
            set { UseEncript = value; }
        }
        #endregion

        #region 数据库方法
        /// <summary>
        /// 连接数据库
        /// </summary>
        public void Connect()
        {
            // Decryption happens here rather than in the setter, so _Password keeps whatever text
            // was assigned.
            string sPassword = UseEncript ? PublicGlobal.DecryptString(Password) : Password;
            // Values are concatenated as given and unquoted, and a null setting becomes empty
            // text; for example, a null PORT yields (PORT=).
            OraCon.ConnectionString = "Data Source=(DESCRIPTION=(ADDRESS=(PROTOCOL=" + PROTOCOL + ")(HOST=" + HOST + ")(PORT=" + PORT
                + "))(CONNECT_DATA=(SID=" + SID + ")));User Id=" + UserId + ";Password=" + sPassword + ";Pooling=" + Pooling;
            OraCon.Open();
        }

        /// <summary>
        /// 断开连接
        /// </summary>
        public void DisConnect()
        {
            OraCon.Close();
        }

        /// <summary>
        /// 连接状态
        /// </summary>
        public ConnectionState ConnStatus
        {
            // Reflects the underlying connection, for example Closed before Connect or after
            // DisConnect.
            get { return OraCon.State; }
        }

        /// <summary>
        /// 启动事务
        /// </summary>
        public OracleClient.OracleTransaction BeginTrans()
        {
            // The transaction goes back to the caller to commit or roll back, and this class keeps
            // no reference to it.
            return OraCon.BeginTransaction();
        }

        /// <summary>
        /// 启动事务
        /// </summary>
        /// <param name="isolationLevel">数据可见性</param>
        public OracleClient.OracleTransaction BeginTrans(IsolationLevel isolationLevel)
        {
            return OraCon.BeginTransaction(isolationLevel);
        }
        #endregion
    }
}
