/*
 * Controller for the user lookup page, built on the department lookup base. It sends field
 * matching to the base helper under the fixed name "User" and declares a single page data item.
 */
namespace VALRELIO.AppFrame.Controllers
{
	using System.Collections.Generic;
	using System.ComponentModel.DataAnnotations;
	using VALRELIO.Runtime.Common;
	using VALRELIO.Runtime.WebUI.Common;
	using VALRELIO.Runtime.Biz.Service;
	using VALRELIO.Runtime.WebUI.Controllers;
    using VALRELIO.Runtime.WebUI.Direct;
    using VALRELIO.Runtime.Core.Loaders;
    using VALRELIO.Runtime.WebUI.Tags;
    using VALRELIO.AppFrame.Entities;
	using VALRELIO.Runtime.Biz.Query;
	using VALRELIO.Runtime.Common.Reflection;
	using VALRELIO.Runtime.DataObject.Query;
	using VALRELIO.Runtime.DataService.Operation.Loader;
	using VALRELIO.Runtime.DataService.Operation.Definition;
	using VALRELIO.Runtime.DataService.Operation.Conditions;
	using VALRELIO.Runtime.Biz;
	using VALRELIO.Runtime.DataObject.Entity;
	using VALRELIO.Runtime.DataObject;
	using VALRELIO.Runtime.Common.Log;	

	/// <summary>
	/// Controller: User	/// </summary>
    [BusinessAttribute("VALRELIO.AppFrame.UserLookupPage",
                MetadataRuntimeType.Design)]
    [GeneratedAttribute]
    [VersionAttribute("1.0.0.0")]
	public class UserLookupPageUIController : DeptLookupBasePageUIController
	{
		/// <summary>
		/// Passes matchValues unchanged to GetMatchLookupField with the name "User" and returns the
		/// pager that helper builds.
		/// </summary>
		[VALRELIO.Runtime.WebUI.Direct.UIActionAttribute()]
		public override IWebUIPager MatchLookupField(string[][] matchValues)
		{
			return GetMatchLookupField(matchValues, "User");
		} 

		/// <summary>
		/// Each read builds a new one-entry dictionary under the key "OrgObject", whose value is an
		/// empty string; changes a caller makes are lost on the next read.
		/// </summary>
		protected override Dictionary<string,string> DataItems
		{
			get { return new Dictionary<string,string> {{"OrgObject", ""}}; }
		}
	}
}
