/*
 * Supplies the TreeDictListEXPage controller's data items by overriding DataItems from the tree
 * list base controller with a single tree query item.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using VALRELIO.AppFrame.Controllers;
using VALRELIO.Runtime.WebUI;
using VALRELIO.Runtime.WebUI.Controller;
using VALRELIO.Runtime.WebUI.Loaders;
using VALRELIO.Runtime.WebUI.View;
using VALRELIO.Runtime.WebUI.Factories;


namespace VALRELIO.AppFrame.DictTemplate.Controllers
{
	/// <summary>
	/// VALRELIO.AppFrame.DictTemplate.TreeDictListEXPage的UIController基类。
	/// </summary>
	[VALRELIO.Runtime.Core.Loaders.Business("VALRELIO.AppFrame.DictTemplate.TreeDictListEXPage", VALRELIO.Runtime.Core.Loaders.MetadataRuntimeType.Component), VALRELIO.Runtime.Core.Loaders.Version("1.0.0.0"), VALRELIO.Runtime.Core.Loaders.Generated]
	public class TreeDictListEXPageUIController : TreeDictListBasePageUIController
	{

		#region 数据域
		protected override Dictionary<string, string> DataItems
		{
			get
			{
				Dictionary<string, string> m_Items = new Dictionary<string, string>();
				// This is the same entry as the first item of the TreeDictListPage controller, but
				// without its TreeDict item, so this page declares only the tree query.
				m_Items.Add("BaseTreeQuery", "VALRELIO.AppFrame.BaseTreeQuery");
				return m_Items;
			}
		}
		#endregion

	}
}
