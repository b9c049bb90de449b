/*
 * Keeps one shared database object per configured source for the whole application domain, each
 * built from an ini file in the application's base directory. The OracleDB instances only read
 * their settings when created and connect on their first command, so every caller shares their
 * connection and transaction state.
 */
using System;

namespace Pes_SysFrame
{
    /// <summary>
    /// 体检数据库连接
    /// </summary>
    public static class PublicDataBase
    {
        /// <summary>
        /// Built during type initialization from yb_app.ini, while the other two read app.ini.
        /// </summary>
        static OracleDB HisConn = new OracleDB(AppDomain.CurrentDomain.BaseDirectory + "yb_app.ini", "HIS");

        /// <summary>
        ///  获取体检数据库连接
        /// </summary>
        public static Pes_SysFrame.OracleDB _HisConn
        {
            get
            {
                // Rebuilds the object from the same file and section if the field is null.
                if (HisConn == null)
                    HisConn = new OracleDB(AppDomain.CurrentDomain.BaseDirectory + "yb_app.ini", "HIS");
                return PublicDataBase.HisConn;
            }            
        }

        static OleDB HisOleDB = new OleDB(AppDomain.CurrentDomain.BaseDirectory + "app.ini", "HIS");
        /// <summary>
        /// 获取HIS库连接-------体验库
        /// </summary>
        public static Pes_SysFrame.OleDB _HisOleDB
        {
            get 
            {
                if (HisOleDB == null)
                    HisOleDB = new OleDB(AppDomain.CurrentDomain.BaseDirectory + "app.ini", "HIS");
                return PublicDataBase.HisOleDB;

            }
        }
        static OracleDB OldHisConn = new OracleDB(AppDomain.CurrentDomain.BaseDirectory + "app.ini", "OLDHIS");

        /// <summary>
        /// 获取老的HIS连接------正式库版
        /// </summary>
        public static Pes_SysFrame.OracleDB _OldHisConn
        {
            get 
            {
                if (OldHisConn == null)
                    OldHisConn = new OracleDB(AppDomain.CurrentDomain.BaseDirectory + "app.ini", "OLDHIS");
                return PublicDataBase.OldHisConn;

            }
        }
    }
}
