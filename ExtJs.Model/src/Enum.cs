using System;

namespace ExtJs.Model
{
    /// <summary>
    /// Nested enum container; the name Enum hides System.Enum inside this namespace.
    /// </summary>
    public class Enum
    {
        /// <summary>
        /// 登陆状态
        /// </summary>
        public enum LoginState
        {
            /// <summary>
            /// 空的
            /// </summary>
            Null = 0,
            /// <summary>
            /// 密码错误
            /// </summary>
            PasswordWrong = 1,
            /// <summary>
            /// 正确
            /// </summary>
            Right = 2
        }
    }
}
