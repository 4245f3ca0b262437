using VALRELIO.Runtime.WebUI.Controllers;
using VALRELIO.Runtime.WebUI.Common;
using VALRELIO.Runtime.WebUI.Direct;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.AppFrame.DictTemplate.Entities;
using VALRELIO.AppFrame.DictTemplate.Services;
using VALRELIO.Runtime.Businesses.Bill.Criterias;
using VALRELIO.Runtime.Core.Loaders;

namespace VALRELIO.AppFrame.DictTemplate.Controllers
{
	/// <summary>
    ///Controller: 树杈字典列表 /// </summary>
    [BusinessAttribute("VALRELIO.AppFrame.DictTemplate.CategoryTreeListPage",
                MetadataRuntimeType.Design)]
    [GeneratedAttribute]
    [VersionAttribute("1.0.0.0")]
    public class CategoryTreeListPageUIController : VALRELIO.AppFrame.Controllers.CategoryTreeListBasePageUIController
    {
    }
}
