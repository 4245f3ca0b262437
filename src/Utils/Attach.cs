using System;
using System.Linq;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Metadata.Model;
using VALRELIO.Runtime.Metadata.Model.Entity;
using VALRELIO.Runtime.Metadata;
using VALRELIO.Runtime.Metadata.Engine;
using System.Data;
using System.Data.SqlClient;
using VALRELIO.Runtime.Common;
using VALRELIO.Runtime.NamedSql.Ibatis;
using VALRELIO.Runtime.NamedSql;

namespace VALRELIO.AppFrame.Utils
{
    [Version("1.0.0.0")]
    [Generated]
    internal static class Attach
    {
        public static IPropertyInfo GetEntityAttachmentLinkPropertyName(IEntityInfo entityInfo, IPropertyInfo[] properties)
        {
            string LinkFieldName =string.Empty;
            string TableName = string.Empty;
            return GetEntityAttachmentLinkPropertyName(entityInfo, properties, false , ref LinkFieldName ,ref TableName );
        }

        public static IPropertyInfo GetEntityAttachmentLinkPropertyName(IEntityInfo entityInfo, IPropertyInfo[] properties, ref string LinkFieldName , ref string TableName )
        {
            return GetEntityAttachmentLinkPropertyName(entityInfo, properties,true , ref LinkFieldName , ref TableName);
        }

        private static IPropertyInfo GetEntityAttachmentLinkPropertyName(IEntityInfo entityInfo, IPropertyInfo[] properties ,bool needQueryTableName , ref string LinkFieldName , ref string TableName)
        {
            //取得Entity定义中是否定义了附件Link对象的属性
            IPropertyInfo ip = null;
            string pName = ((IMetadataObject)entityInfo).ExtData.GetValue("AttachLinkPropertyName");
            if (!string.IsNullOrEmpty(pName))
            {
                bool find = false;
                ip = properties.FirstOrDefault(xx => ((IMetadataObject)xx).Name.Equals(pName));
                if (ip != null)
                {
                    IPropertyInfo rtnip = getLinkPropertyInfo(needQueryTableName, ref LinkFieldName, ref TableName, ip);
                    if (rtnip != null)
                    {
                        find = true;
                    }
                }
                if(!find) pName = string.Empty;
            }
            if (string.IsNullOrEmpty(pName))
            {
                //在一个Entity的属性中寻找类型是Attach的属性，并保存返回
                foreach (IPropertyInfo pp in properties)
                {
                    if (pp is LinkPropertyInfo)
                    {
                        IPropertyInfo rtnip = getLinkPropertyInfo(needQueryTableName, ref LinkFieldName, ref TableName, pp);
                        if (rtnip != null)
                        {
                            ip = rtnip;
                            break;                            
                        }
                    }
                }
            }
            return ip;
        }

        private static IPropertyInfo getLinkPropertyInfo(bool needQueryTableName, ref string LinkFieldName, ref string TableName, IPropertyInfo pp)
        {
            var refEt = MetadataEngineFactory.Engine.TryGetObject<IEntityInfo>(pp.DataType.FullTypeName);
            if (refEt is PersistentEntityInfo)
            {
                PersistentEntityInfo et = (refEt as PersistentEntityInfo);
                if (et.ParentEntityName.Equals("VALRELIO.AppFrame.Attach"))
                {
                    if (needQueryTableName)
                    {
                        LinkFieldName = (pp as LinkPropertyInfo).Relation.ColumnName;
                        TableName = et.TableName;
                        string[] tn = TableName.Split('.');
                        if (tn.Length > 0)
                        {
                            TableName = tn[tn.Length - 1];
                        }
                    }
                    return pp;
                }
                else
                {//其继承父实体并不是Attach
                    return null;
                }
            }
            else
            {
                return null;
            }
        }
    }
}
