using System;
using VALRELIO.Runtime.Common;

namespace VALRELIO.AppFrame
{
    /// <summary>
    /// Excel操作异常
    /// </summary>
    public class ExcelOperateException : VALRELIOBizException
    {
        /// <summary>
        /// 异常前缀
        /// </summary>
        public const string PREFIX = "Excel";

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="errorCode">异常码</param>
        public ExcelOperateException(string errorCode)
            : base(errorCode, null)
        {
            ////程序集名称
            this.AssemblyName = "VALRELIO.AppFrame";
            
            //资源名称
            this.ResourceName = "ExcelServiceResources";
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="errorCode">异常码</param>
        /// <param name="parameters">参数列表</param>
        public ExcelOperateException(string errorCode, object[] parameters)
            : base(errorCode, parameters)
        {
            ////程序集名称
            this.AssemblyName = "VALRELIO.AppFrame";

            //资源名称
            this.ResourceName = "ExcelServiceResources";
        }
        /// <summary>
        /// 构造方法，包含内部异常
        /// </summary>
        /// <param name="errorCode">错误代码</param>
        /// <param name="innerException">异常</param>
        public ExcelOperateException(string errorCode, Exception innerException)
            : base(innerException, errorCode, null)
        {
            ////程序集名称
            this.AssemblyName = "VALRELIO.AppFrame";

            //资源名称
            this.ResourceName = "ExcelServiceResources";
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="errorCode">异常码</param>
        public ExcelOperateException(string errorCode, Exception innerException, object[] parameters)
            : base(innerException, errorCode, parameters)
        {
            ////程序集名称
            this.AssemblyName = "VALRELIO.AppFrame";

            //资源名称
            this.ResourceName = "ExcelServiceResources";
        }


        /// <summary>
        /// 异常编码前缀
        /// </summary>
        protected override string ErrorCodePrefix
        {
            // Always returns the constant PREFIX, so every instance reports the same prefix
            // whatever errorCode it was given. Every constructor also assigns the same
            // AssemblyName and ResourceName, and a new constructor needs both assignments to match
            // the others.
            get { return PREFIX; }
        }
    }
}
