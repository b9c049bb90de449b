/*
 * Holds the current OracleTransaction for OracleDB, which assigns it through _Trans when a
 * transaction begins and later calls commit or rollback here. The reference starts null, so every
 * member that reads it needs a transaction to have been begun first. Failures other than
 * ExceptionError are wrapped in one with a message.
 */
using System;
using OracleClient = System.Data.OracleClient;
using IsolationLevel = System.Data.IsolationLevel;

namespace Pes_SysFrame.DB 
{
	/// <summary>
	/// 事务类
	/// </summary>
	public class OracleTrans
	{
        private OracleClient.OracleTransaction Trans;

        #region 字段定义
		public OracleClient.OracleTransaction _Trans
		{
            get { return Trans; }
            set { Trans = value; }
		}
		#endregion

		#region 构造函数
        /// <summary>
        /// 无参构造函数
        /// </summary>
		public OracleTrans()
		{

            Trans = null;
		}
		#endregion

		#region 数据库方法

        /// <summary>
        /// 获取 Oracle 对象
        /// </summary>
        public OracleClient.OracleConnection OracleConn
        {
            // Gives the connection that the stored transaction runs on.
            get { return Trans.Connection; }
        }

        /// <summary>
        /// 提交事务
        /// </summary>
		public void CommitTrans() 
		{
            try
            {
                Trans.Commit();           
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
        public void RollbackTrans()
        {
            try
            {
                Trans.Rollback();
                // After the rollback the transaction object is disposed, but the reference stays
                // in _Trans.
                Trans.Dispose();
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
        /// 获取事务隔离级别
        /// </summary>
        public IsolationLevel IsolationLevelTrans
        {
            get { return Trans.IsolationLevel; }
        }
		#endregion

        
    }
}
