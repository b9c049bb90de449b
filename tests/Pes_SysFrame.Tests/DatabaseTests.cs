/*
 * Exercises OracleDB through the shared PublicDataBase._HisConn connection and through extra
 * connections built from yb_app.ini. The tests cover connecting, select and update commands,
 * transactions, saving a changed DataTable, stored procedure calls, the client info and the
 * database time. Each Sys_Dict test first deletes and then inserts rows under its own Parent_Id,
 * T2 to T5, so a rerun starts from the same data. Every test goes through one static connection,
 * so the assembly attribute turns off parallel runs.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using Xunit;

// The library shares one static connection (PublicDataBase), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Pes_SysFrame.Tests
{
    /// <summary>
    /// The database layer on the stand-in HIS database, reached as a program reaches it.
    /// </summary>
    public class DatabaseTests
    {
        /// <summary>
        /// Read anew on each use, so every call sees whatever PublicDataBase._HisConn returns at
        /// that moment.
        /// </summary>
        private static OracleDB His => PublicDataBase._HisConn;

        /// <summary>Runs each statement on the shared HIS connection.</summary>
        internal static void Exec(params string[] statements)
        {
            foreach (string sql in statements)
                His.ExecuteUpdateDataCmd(sql);
        }

        /// <summary>
        /// Joins each row as Dict_Id:Dict_Value with single spaces, in Dict_Id order, and trims the
        /// last space; no rows give an empty string, and the T4 rows give "T4-2:committed
        /// T4-3:after". Taking the OracleDB as an argument lets a test read through a second
        /// connection.
        /// </summary>
        private static string DictIds(OracleDB db, string parentId)
        {
            DataTable t = db.ExecuteSelectCmd("select Dict_Id, Dict_Value from Sys_Dict where Parent_Id = '" + parentId + "' order by Dict_Id").Tables[0];
            string ids = "";
            foreach (DataRow row in t.Rows)
                ids += row["Dict_Id"] + ":" + row["Dict_Value"] + " ";
            return ids.Trim();
        }

        [Fact]
        public void ConnectAndDisconnect()
        {
            // A fresh OracleDB read from yb_app.ini starts closed. After ConnectOracle its
            // _OracleConn is open, and OracleDisConnect closes it again.
            var ini = new OracleDB(AppDomain.CurrentDomain.BaseDirectory + "yb_app.ini", "HIS");
            Assert.Equal(ConnectionState.Closed, ini.StatusHis);
            ini.ConnectOracle();
            Assert.Equal(ConnectionState.Open, ini._OracleConn.State);
            ini.OracleDisConnect();
            Assert.Equal(ConnectionState.Closed, ini.StatusHis);

            // The settings are the same but the password is encrypted with
            // PublicGlobal.EncryptString. Connecting fails with 连接数据库失败 until _UseEncript is set,
            // and after that the same object connects.
            var encrypted = new OracleDB(ini._HOST, PublicGlobal.EncryptString(ini._Password), ini._Pooling, ini._PORT, ini._PROTOCOL, ini._SID, ini._UserId);
            Assert.Equal("连接数据库失败", Assert.Throws<ExceptionError>(() => encrypted.ConnectOracle()).Message);
            encrypted._UseEncript = true;
            encrypted.ConnectOracle();
            Assert.Equal(ConnectionState.Open, encrypted.StatusHis);
            encrypted.OracleDisConnect();
        }

        [Fact]
        public void ExecuteSelectCmdReturnsRowsAndNamesBadSql()
        {
            Exec("delete from Sys_Dict where Parent_Id = 'T2'",
                 "insert into Sys_Dict (Dict_Id, Parent_Id, Dict_Cde, Dict_Value) values ('T2-1', 'T2', 'A', '甲')");
            DataTable t = His.ExecuteSelectCmd("select Dict_Cde, Dict_Value from Sys_Dict where Parent_Id = 'T2'").Tables[0];
            // The column is read as DICT_VALUE although it was selected as Dict_Value. DataRow
            // lookup by name falls back to a case-insensitive match when there is no exact one, so
            // this holds whichever case the server reports.
            Assert.Equal("甲", t.Rows[0]["DICT_VALUE"]);

            // A failing select throws ExceptionError whose message contains the SQL text, and the
            // same message ends up in PublicGlobal.ErrorText.
            ExceptionError err = Assert.Throws<ExceptionError>(() => His.ExecuteSelectCmd("select x from no_such_table"));
            Assert.Contains("select x from no_such_table", err.Message);
            Assert.Equal(err.Message, PublicGlobal.ErrorText);
        }

        [Fact]
        public void ExecuteUpdateDataCmdCountsChangedRows()
        {
            Exec("delete from Sys_Dict where Parent_Id = 'T3'",
                 "insert into Sys_Dict (Dict_Id, Parent_Id, Dict_Cde) values ('T3-1', 'T3', 'A')",
                 "insert into Sys_Dict (Dict_Id, Parent_Id, Dict_Cde) values ('T3-2', 'T3', 'B')");
            // The update changes both T3 rows, giving 2. The delete then finds no row with
            // Acti_Flg Y because the update set both to N, giving 0.
            Assert.Equal(2, His.ExecuteUpdateDataCmd("update Sys_Dict set Acti_Flg = 'N' where Parent_Id = 'T3'"));
            Assert.Equal(0, His.ExecuteUpdateDataCmd("delete from Sys_Dict where Parent_Id = 'T3' and Acti_Flg = 'Y'"));
            Assert.Throws<ExceptionError>(() => His.ExecuteUpdateDataCmd("update no_such_table set x = 1"));
        }

        [Fact]
        public void TransactionsCommitAndRollBack()
        {
            // A second connection on the same settings, used to look at Sys_Dict from outside
            // His's transaction.
            var other = new OracleDB(AppDomain.CurrentDomain.BaseDirectory + "yb_app.ini", "HIS");
            Exec("delete from Sys_Dict where Parent_Id = 'T4'");

            His.BeginOracleTrans();
            // With no argument the transaction starts at ReadCommitted.
            Assert.Equal(IsolationLevel.ReadCommitted, His.GetOracleTransIsolationLevel());
            Exec("insert into Sys_Dict (Dict_Id, Parent_Id, Dict_Value) values ('T4-1', 'T4', 'rolled back')");
            His.RollbackOracleTrans();

            His.BeginOracleTrans(IsolationLevel.Serializable);
            Assert.Equal(IsolationLevel.Serializable, His.GetOracleTransIsolationLevel());
            Assert.Same(His._OracleConn, His._OracleTrans.Connection);
            Exec("insert into Sys_Dict (Dict_Id, Parent_Id, Dict_Value) values ('T4-2', 'T4', 'committed')");
            // While T4-2 is uncommitted the other connection sees no T4 row, and T4-1 is already
            // rolled back.
            Assert.Equal("", DictIds(other, "T4"));
            His.CommitOracleTrans();
            // After the commit no transaction is left to roll back, so RollbackOracleTrans throws
            // ExceptionError.
            Assert.Throws<ExceptionError>(() => His.RollbackOracleTrans());

            // Commands after the commit are still handed the old transaction, and run on their own.
            Exec("insert into Sys_Dict (Dict_Id, Parent_Id, Dict_Value) values ('T4-3', 'T4', 'after')");
            // T4-1 is missing because it was rolled back. T4-2 and T4-3 are both visible from the
            // other connection.
            Assert.Equal("T4-2:committed T4-3:after", DictIds(other, "T4"));
            other.OracleDisConnect();

            // A closed connection connects before its transaction starts.
            other.BeginOracleTrans(IsolationLevel.Serializable);
            other.RollbackOracleTrans();
            other.OracleDisConnect();
        }

        [Fact]
        public void HisSaveDataWritesChangedAddedAndDeletedRows()
        {
            const string select = "select * from Sys_Dict where Parent_Id = 'T5' order by Dict_Id";
            Exec("delete from Sys_Dict where Parent_Id = 'T5'",
                 "insert into Sys_Dict (Dict_Id, Parent_Id, Dict_Cde, Dict_Value) values ('T5-1', 'T5', 'A', '甲')",
                 "insert into Sys_Dict (Dict_Id, Parent_Id, Dict_Cde, Dict_Value) values ('T5-2', 'T5', 'B', '乙')");
            // The select gives the two T5 rows in Dict_Id order. The added row gives its values by
            // position, which assumes Sys_Dict's columns are Dict_Id, Parent_Id, Dict_Cde,
            // Dict_Value and Acti_Flg.
            DataTable t = His.ExecuteSelectCmd(select).Tables[0];
            t.Rows[0]["Dict_Value"] = "改";
            t.Rows[1].Delete();
            t.Rows.Add("T5-3", "T5", "C", "丙", "Y");

            // One changed, one deleted and one added row make 3 rows written. Reading back leaves
            // T5-1 with its new value and T5-3, and T5-2 is gone.
            Assert.Equal(3, His.HIS_SaveData(t, select));
            Assert.Equal("T5-1:改 T5-3:丙", DictIds(His, "T5"));
        }

        [Fact]
        public void ExecuteProcedurePassesInAndReturnsOut()
        {
            // Passed by ref so that ExecuteProcedure can hand back the OUT value in para[2].OBJ,
            // which the test reads as a decimal.
            var para = new OracleDB.ProceduceParaType[3];
            para[0].OBJ = "T6_TABLE";
            para[0].DataType = OracleDB.Varchar2;
            para[0].InOut = OracleDB.In;
            para[1].OBJ = "T6_COLUMN";
            para[1].DataType = OracleDB.Varchar2;
            para[1].InOut = OracleDB.In;
            para[2].DataType = OracleDB.Number;
            para[2].InOut = OracleDB.Out;
            object vReturn = null;

            // The two IN values name a table and a column. The second call must give exactly one
            // more than the first, for example 41 then 42, and vReturn stays null for this
            // procedure.
            His.ExecuteProcedure("", "YB", "GETMAXID", ref para, ref vReturn);
            decimal first = (decimal)para[2].OBJ;
            His.ExecuteProcedure("", "YB", "GETMAXID", ref para, ref vReturn);
            Assert.Equal(first + 1, para[2].OBJ);
            Assert.Null(vReturn);

            // An unknown procedure throws ExceptionError whose message names it as
            // YB.NO_SUCH_PROC.
            ExceptionError err = Assert.Throws<ExceptionError>(() => His.ExecuteProcedure("", "YB", "NO_SUCH_PROC", ref para, ref vReturn));
            Assert.Contains("YB.NO_SUCH_PROC", err.Message);
        }

        [Fact]
        public void SetClientInfoKeepsItForTheSession()
        {
            His.Set_Client_Info("体检01");

            // Reads the value back with a direct OracleCommand on the same connection, calling
            // dbms_application_info.read_client_info with one OUT VarChar parameter. This shows
            // that Set_Client_Info kept the value for the session.
            var read = new OracleCommand { Connection = His._OracleConn, CommandType = CommandType.StoredProcedure, CommandText = "sys.dbms_application_info.read_client_info" };
            var info = new OracleParameter("client_info", OracleType.VarChar, 64) { Direction = ParameterDirection.Output };
            read.Parameters.Add(info);
            read.ExecuteNonQuery();
            Assert.Equal("体检01", info.Value);
        }

        [Fact]
        public void GetSysDateGivesTheDatabaseTime()
        {
            // These checks compare against the local clock, so the database and the test machine
            // must agree on the year and be within five minutes of each other.
            Assert.Equal(DateTime.Now.Year.ToString(), His.GetSysDate("YYYY"));
            Assert.Equal(His.GetSysDate("YYYY-MM-DD"), PublicGlobal.GetSysDate("YYYY-MM-DD"));
            Assert.InRange((His.GetSysDate() - DateTime.Now).TotalMinutes, -5, 5);
            Assert.InRange((PublicGlobal.GetSysDate() - DateTime.Now).TotalMinutes, -5, 5);
        }

        [Fact]
        public void SharedConnectionsComeFromTheIniFiles()
        {
            Assert.Same(PublicDataBase._HisConn, PublicDataBase._HisConn);
            Assert.NotNull(PublicDataBase._HisOleDB);
            // _OldHisConn is a separate shared connection whose SID is his. It is disconnected
            // afterwards so no session is left open.
            Assert.Equal("his", PublicDataBase._OldHisConn._SID);
            Assert.Single(PublicDataBase._OldHisConn.ExecuteSelectCmd("select 1 x from dual").Tables[0].Rows);
            PublicDataBase._OldHisConn.OracleDisConnect();
        }
    }
}
