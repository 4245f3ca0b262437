/*
 * Returns the signed-in user's id, code, name and department as a UserInfo, taken from the current
 * session context. Fields the session cannot supply keep their default values.
 */
namespace VALRELIO.AppFrame.Controllers
{
    using VALRELIO.Runtime.WebUI.Common;
    using VALRELIO.Runtime.WebUI.Direct;
    using VALRELIO.Runtime.WebUI.Controllers;
	using VALRELIO.Runtime.Biz.Service;
	using VALRELIO.Runtime.Common;
	using VALRELIO.Runtime.Core.Loaders;
	using VALRELIO.Services.Identification;
	using VALRELIO.AppFrame.Entities;

	/// <summary>
	/// Controller: UserInfo	/// </summary>
    [BusinessAttribute("VALRELIO.AppFrame.UserInfoPage",
                MetadataRuntimeType.Design)]
    [GeneratedAttribute]
    [VersionAttribute("1.0.0.0")]
	public class UserInfoPageUIController : PageUIController
	{
			
        /// <summary>
        /// getUserInfo
        /// </summary>
		[VALRELIO.Runtime.WebUI.Direct.UIActionAttribute()]
		public UserInfo getUserInfo()
		{
            // Never returns null. With no session the object comes back with defaults. With a
            // session but no org context, the user fields are set and DeptName and DeptID keep
            // their defaults.
            UserInfo userInfo = new UserInfo();
            if ( SessionContext.Current != null ) 
            {
                userInfo.UserID = SessionContext.Current.UserID;  
                userInfo.UserCode = SessionContext.Current.UserCode;  
                userInfo.UserName = SessionContext.Current.UserName;  
                if ( SessionContext.Current.UserOrgContext != null ) 
                {
                    userInfo.DeptName = SessionContext.Current.UserOrgContext.DeptName;  
                    userInfo.DeptID = SessionContext.Current.UserOrgContext.DeptId;  
                }  
            }  
            return userInfo;
		}
	}
}
