/*
 * Serves the attachment page. getAttachList resolves the named entity's metadata and, for a query
 * entity, moves to the entity it is built on. It then asks Utils.Attach for the linked attachment
 * table and entity name, and pages the rows that AttachSqlUtils returns for one bill ID. DataItems
 * maps the page's Attach key to the attach entity.
 */
using System;
using System.Collections.Generic;
using VALRELIO.Runtime.WebUI;
using VALRELIO.Runtime.WebUI.Controllers;
using VALRELIO.Runtime.WebUI.Direct;
using VALRELIO.Runtime.UI.ExtJS;
using VALRELIO.AppFrame.Entities;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.AppFrame.Utils;
using VALRELIO.Runtime.Metadata.Model.Entity;
using VALRELIO.Runtime.Metadata.Model.Query;
using VALRELIO.Runtime.Metadata.Engine;


namespace VALRELIO.AppFrame.Controllers
{
    /// <SUMMARY>
    /// 附件页面基类
    /// </SUMMARY>
    [Version("1.0.0.0")]
    [Generated]
    [Business("VALRELIO.AppFrame.AttachPage", MetadataRuntimeType.UI)]
    public class AttachPageUIController : BasePageUIController
    {

        /// <summary>
        /// 根据单据身份ID获取附件列表
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="entityName"></param>
        /// <returns></returns>
        [UIAction]
        public IWebUIPager getAttachList(System.Int64 ID, String entityName)
        {
            // This stays null when no attachment link is found or no rows match, so the client
            // gets null rather than an empty pager.
            IWebUIPager result = null;
            IEntityInfo entityInfo = MetadataEngineFactory.Engine.TryGetObject<IEntityInfo>(entityName);
            
            //根据实体名得到实体信息
            if (this.CheckIsQueryEntity(entityInfo))
            {
                // Attachment links are looked up on the underlying entity named by
                // QueryEntityInfo.EntityName, not on the query entity itself.
                entityInfo = MetadataEngineFactory.Engine.TryGetObject<IEntityInfo>(((QueryEntityInfo)entityInfo).EntityName);
            }
            IPropertyInfo[] propertyInfos = entityInfo.GetAllProperties();
            string attachtable = string.Empty;
            string entity = string.Empty;
            // This fills entity and attachtable by reference; they stay empty when no attachment
            // link is found. The returned property is not used here.
            IPropertyInfo property = Utils.Attach.GetEntityAttachmentLinkPropertyName(entityInfo, propertyInfos, ref entity, ref attachtable);

            // Both names are needed to address the attachment rows; if either is missing, the
            // method skips the query and returns null.
            if (!string.IsNullOrEmpty(attachtable) && !string.IsNullOrEmpty(entity))
            {

                var attachList = AttachSqlUtils.SelectAttachList(attachtable, entity, ID);
                // Copying to an array gives ExtJsPager both the data and the total. For example, 3
                // attachments give a pager holding 3 rows with a total of 3.
                if (attachList.Count > 0)
                {
                    AttachPoco[] data = new AttachPoco[attachList.Count];
                    attachList.CopyTo(data, 0);
                    result = new ExtJsPager(data, data.Length);
                }
            }
            return result;
        }


        #region 基类抽象方法实现
        /// <summary>
        /// 得到字典项
        /// </summary>
        protected override Dictionary<String, String> DataItems
        {
            get
            {
                Dictionary<String, String> items;

                // A new dictionary is built on each get, with Attach as the page's only data item.
                items = new Dictionary<String, String> {
           
           
			{"Attach", "VALRELIO.AppFrame.Attach"}};
                return items;
            }
        }
        #endregion
    }
}
