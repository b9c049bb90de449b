/*
 * Exception whose two constructors both record the error as it is created: the message goes to
 * PublicGlobal.ErrorText and to PublicGlobal.ErrorLog, even if the exception is never thrown.
 */
using System;

namespace Pes_SysFrame
{
    /// <summary>
    /// 系统异常类：创建时记录错误信息(PublicGlobal.ErrorText)并写入错误日志
    /// </summary>
    public class ExceptionError : Exception
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="sErrText">异常信息</param>
        public ExceptionError(string sErrText)
            : base(sErrText)
        {
            WriteError();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="sErrText">异常信息</param>
        /// <param name="innerException">引起该异常的异常</param>
        public ExceptionError(string sErrText, Exception innerException)
            : base(sErrText, innerException)
        {
            WriteError();
        }

        private void WriteError()
        {
            PublicGlobal.ErrorText = Message;
            // The log also gets the inner exception's message on a new line, while ErrorText keeps
            // only this exception's message.
            PublicGlobal.ErrorLog(InnerException == null ? Message : Message + "\r\n" + InnerException.Message);
        }
    }
}
