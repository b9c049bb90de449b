namespace Pes_SysFrame
{
    /// <summary>
    /// OleDB 数据库连接（连接参数取自配置文件，读法同 OracleDB）
    /// </summary>
    public class OleDB
    {
        private OracleDB ConnSetting;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="IniFilePath">配置文件的路径</param>
        /// <param name="Section">配置节</param>
        public OleDB(string IniFilePath, string Section)
        {
            ConnSetting = new OracleDB(IniFilePath, Section);
        }
    }
}
