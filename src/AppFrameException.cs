/*
 * Business exception for the AppFrame module. Every constructor forwards the error code and
 * optional message parameters, or an inner exception, to VALRELIOBizException. It then sets the
 * same AssemblyName and ResourceName values, and the prefix property reports "AppFrame".
 */
using VALRELIO.Runtime.Common;
using System;

namespace VALRELIO.AppFrame
{
    public  class AppFrameException : VALRELIOBizException
    {
        #region 构造

        public AppFrameException(string errorCode) : this(errorCode, null) { }

        public AppFrameException(string errorCode, object[] parameters)
            : base(errorCode, parameters)
        {
            AssemblyName = "VALRELIO.AppFrame";
            ResourceName = "AppFrameResource";
        }

        public AppFrameException(Exception innerException, string errorCode, object[] parameters)
            : base(innerException, errorCode, parameters)
        {
            AssemblyName = "VALRELIO.AppFrame";
            ResourceName = "AppFrameResource";
        }
        #endregion

        protected override string ErrorCodePrefix
        {
            get { return "AppFrame"; }
        }
    }
}
