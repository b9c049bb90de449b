namespace Pes_SysFrame
{
    /// <summary>
    /// OleDB 数据库连接（连接参数取自配置文件）
    /// </summary>
    public class OleDB
    {
        private string HOST;
        private string Password;
        private string Pooling;
        private string PORT;
        private string PROTOCOL;
        private string SID;
        private string UserId;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="IniFilePath">配置文件的路径</param>
        /// <param name="Section">配置节</param>
        public OleDB(string IniFilePath, string Section)
        {
            HOST = PublicGlobal.ReadString(IniFilePath, Section, "HOST", "");
            Password = PublicGlobal.ReadString(IniFilePath, Section, "Password", "");
            Pooling = PublicGlobal.ReadString(IniFilePath, Section, "Pooling", "false");
            PORT = PublicGlobal.ReadString(IniFilePath, Section, "PORT", "1521");
            PROTOCOL = PublicGlobal.ReadString(IniFilePath, Section, "PROTOCOL", "TCP");
            SID = PublicGlobal.ReadString(IniFilePath, Section, "SID", "his");
            UserId = PublicGlobal.ReadString(IniFilePath, Section, "UserId", "his");
        }
    }
}
