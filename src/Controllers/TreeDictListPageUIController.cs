#pragma warning disable 1591

namespace VALRELIO.AppFrame.Controllers
{
	using System.ComponentModel.DataAnnotations;
	using VALRELIO.Runtime.Common;
	using VALRELIO.Runtime.WebUI.Common;
	using VALRELIO.Runtime.Biz.Service;
	using VALRELIO.Runtime.WebUI.Controllers;
    using VALRELIO.Runtime.WebUI.Direct;
    using VALRELIO.Runtime.Core.Loaders;
    using VALRELIO.Runtime.WebUI.Tags;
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
    /// Controller: [树形字典表]列表
    /// </summary>
    [BusinessAttribute("VALRELIO.AppFrame.TreeDictListPage",
                MetadataRuntimeType.Design)]
    [GeneratedAttribute]
    [VersionAttribute("1.0.0.0")]
    public class TreeDictListPageUIController : TreeDictListBasePageUIController
    {
    }
}
