/*
 * Holds one error message that callers set through the constructor or the _ErrorText property; the
 * parameterless constructor leaves it as an empty string.
 */
namespace Pes_SysFrame
{
    /// <summary>
    /// 异常处理类
    /// </summary>
    public class Error
    {
        private string ErrorText = "";
        public string _ErrorText
        {
            get
            {
                return ErrorText;
            }
            set
            {
                ErrorText = value;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="sErrText">异常信息</param>
        public Error(string sErrText)
        {
            _ErrorText = sErrText;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public Error()
        {

        }
    }
}
