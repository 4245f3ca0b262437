/*
 * Supplies the DictLookupPage controller's data items by overriding DataItems from the lookup base
 * controller, mapping each item name to the metadata name it binds to; it adds no other behaviour.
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
	///VALRELIO.AppFrame.DictTemplate.DictLookupPage的UIController基类。
	/// </summary>
	[VALRELIO.Runtime.Core.Loaders.Business("VALRELIO.AppFrame.DictTemplate.DictLookupPage", VALRELIO.Runtime.Core.Loaders.MetadataRuntimeType.Component), VALRELIO.Runtime.Core.Loaders.Version("1.0.0.0"), VALRELIO.Runtime.Core.Loaders.Generated]
	public class DictLookupPageUIController : DictLookupBasePageUIController
	{

		#region 数据域
		protected override Dictionary<string, string> DataItems
		{
			get
			{
				// A fresh dictionary is built on every read, so a caller that edits the returned
				// map does not change later reads.
				Dictionary<string, string> m_Items = new Dictionary<string, string>();
				m_Items.Add("customData", "");
				m_Items.Add("BaseQuery", "VALRELIO.AppFrame.DictBaseQuery");
				return m_Items;
			}
		}
		#endregion

	}
}
