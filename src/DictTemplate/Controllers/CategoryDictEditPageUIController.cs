/*
 * Edit-page controller for directory dictionaries. Its only code maps the data item "DictBase" to
 * the entity VALRELIO.AppFrame.DictTemplate.CategoryDict.
 */
using System.Collections.Generic;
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
    /// Controller: 目录字典编辑 /// </summary>
    [BusinessAttribute("VALRELIO.AppFrame.DictTemplate.CategoryDictEditPage",
                MetadataRuntimeType.Design)]
    [GeneratedAttribute]
    [VersionAttribute("1.0.0.0")]
    public class CategoryDictEditPageUIController : VALRELIO.AppFrame.Controllers.CategoryDictEditBasePageUIController
    {
        /// <summary>
        /// Each read returns a new one-entry dictionary whose key "DictBase" names the CategoryDict
        /// entity.
        /// </summary>
        protected override Dictionary<string, string> DataItems
        {
            get
            {
                return new Dictionary<string, string>
                {
                    {"DictBase",  "VALRELIO.AppFrame.DictTemplate.CategoryDict"}
                };
            }
        }
    }
}
