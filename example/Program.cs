// A program of the examination system, as it uses Pes_SysFrame: the shared HIS connection (yb_app.ini [HIS]),
// the database's time, and one query's rows.
using System;
using System.Data;
using Pes_SysFrame;

class Program
{
    static void Main()
    {
        OracleDB his = PublicDataBase._HisConn;
        his.ConnectOracle();
        Console.WriteLine("数据库时间: " + his.GetSysDate("YYYY-MM-DD HH24:MI:SS"));
        DataSet ds = his.ExecuteSelectCmd("select object_name, argument_name, in_out from V_ARGUMENTS where package_name = 'YB' order by position");
        foreach (DataRow row in ds.Tables[0].Rows)
            Console.WriteLine(row["object_name"] + "." + row["argument_name"] + " " + row["in_out"]);
        his.OracleDisConnect();
    }
}
