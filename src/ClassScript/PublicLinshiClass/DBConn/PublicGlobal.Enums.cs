/*
 * Declares enumerations and a few label strings for the examination data, nested in the static
 * partial class PublicGlobal so callers reach them as PublicGlobal members.
 */
namespace Pes_SysFrame
{
    public static partial class PublicGlobal
    {
        #region 枚举

        /// <summary>
        /// 体检类型
        /// </summary>
        public enum PE_TYPE
        {
            全部 = 0,
            个人 = 1,
            团体 = 2
        }

        /// <summary>
        /// 性别
        /// <remarks>0全部,1男,2女,3 未知</remarks>       
        /// </summary>
        public enum SEX
        {
            全部 = 0,
            男 = 1,
            女 = 2,
            未知 = 3
        }

        /// <summary>
        /// 体检人员状态
        /// </summary>
        public enum PE_CUSTOM_STAT
        {
            取消 = 0,
            登记 = 1,
            报到 = 2,
            体检中 = 3,
            检查完成 = 4,
            全部 = 5
        }

        /// <summary>
        /// 体检项目状态
        /// </summary>
        public enum PE_ITEM_STAT
        {
            开单 = 0,
            执行中 = 1,
            完成 = 2,
        }
        /// <summary>
        /// 企业性质
        /// </summary>
        public enum QYXZ
        {
            /// <summary>
            /// 全部 has no initializer and so takes 0; the explicit values after it skip 2 to 4.
            /// </summary>
            全部,
            国企 = 1,
            机关事业 = 5,
            离退休 = 6,
            区领导 = 7
        }
        /// <summary>
        /// 体检结果类型
        /// </summary>
        public enum RESUTYPE
        {
            数字类型 = 1,
            文字类型 = 2
        }

        /// <summary>
        /// 医保类型
        /// </summary>
        public enum YB_TYPE
        {
            全部 = 0,
            医保 = 1,
            非医保 = 2,
            自费 = 3,
        }

        /// <summary>
        /// 区管类型
        /// </summary>
        public enum QG_TYPE
        {
            /// <summary>
            /// No values are given, so these run from 0 to 3 in declaration order.
            /// </summary>
            全部,
            区管,
            非区管,
            不限
        }

        /// <summary>
        /// The strings are static fields rather than constants, so they are read at run time and
        /// any caller can reassign them.
        /// </summary>
        public class PES_SPECITEM_DTL
        {
            public static string sg = "身高";
            public static string tz = "体重";
            public static string xy = "血压";
            public static string mb = "脉搏";
        }
        #endregion
    }
}
