/*
 * Finds which property of an entity links to an attachment entity. Such a property is one whose
 * target is a persistent entity with VALRELIO.AppFrame.Attach as its parent entity. A property
 * named in the entity's extended data under AttachLinkPropertyName is tried first. If that name is
 * empty, matches no property or does not qualify, the first qualifying LinkPropertyInfo in array
 * order is used. The public overloads differ only in whether the link column name and the table
 * name are also written back through the ref arguments.
 */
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
        /// <summary>
        /// Passes false, so the throwaway locals are never written and only the property is
        /// returned.
        /// </summary>
        public static IPropertyInfo GetEntityAttachmentLinkPropertyName(IEntityInfo entityInfo, IPropertyInfo[] properties)
        {
            string LinkFieldName =string.Empty;
            string TableName = string.Empty;
            return GetEntityAttachmentLinkPropertyName(entityInfo, properties, false , ref LinkFieldName ,ref TableName );
        }

        /// <summary>
        /// LinkFieldName and TableName are written only when a qualifying property is found;
        /// otherwise the caller's values stay unchanged.
        /// </summary>
        public static IPropertyInfo GetEntityAttachmentLinkPropertyName(IEntityInfo entityInfo, IPropertyInfo[] properties, ref string LinkFieldName , ref string TableName )
        {
            return GetEntityAttachmentLinkPropertyName(entityInfo, properties,true , ref LinkFieldName , ref TableName);
        }

        private static IPropertyInfo GetEntityAttachmentLinkPropertyName(IEntityInfo entityInfo, IPropertyInfo[] properties ,bool needQueryTableName , ref string LinkFieldName , ref string TableName)
        {
            //取得Entity定义中是否定义了附件Link对象的属性
            IPropertyInfo linkProperty = null;
            string linkPropertyName = ((IMetadataObject)entityInfo).ExtData.GetValue("AttachLinkPropertyName");
            if (!string.IsNullOrEmpty(linkPropertyName))
            {
                bool found = false;
                // An exact, case-sensitive match on the metadata name.
                linkProperty = properties.FirstOrDefault(property => ((IMetadataObject)property).Name.Equals(linkPropertyName));
                if (linkProperty != null)
                {
                    IPropertyInfo attachProperty = getLinkPropertyInfo(needQueryTableName, ref LinkFieldName, ref TableName, linkProperty);
                    if (attachProperty != null)
                    {
                        found = true;
                    }
                }
                // Clearing the name sends control to the fallback scan below.
                if(!found) { linkPropertyName = string.Empty; linkProperty = null; }
            }
            if (string.IsNullOrEmpty(linkPropertyName))
            {
                //在一个Entity的属性中寻找类型是Attach的属性，并保存返回
                foreach (IPropertyInfo property in properties)
                {
                    if (property is LinkPropertyInfo)
                    {
                        IPropertyInfo attachProperty = getLinkPropertyInfo(needQueryTableName, ref LinkFieldName, ref TableName, property);
                        if (attachProperty != null)
                        {
                            linkProperty = attachProperty;
                            // The first qualifying property in array order wins.
                            break;                            
                        }
                    }
                }
            }
            return linkProperty;
        }

        private static IPropertyInfo getLinkPropertyInfo(bool needQueryTableName, ref string LinkFieldName, ref string TableName, IPropertyInfo property)
        {
            // The property's data type is resolved to entity metadata; a result that is not a
            // PersistentEntityInfo, including null, makes the method return null.
            var linkedEntityInfo = MetadataEngineFactory.Engine.TryGetObject<IEntityInfo>(property.DataType.FullTypeName);
            if (linkedEntityInfo is PersistentEntityInfo)
            {
                PersistentEntityInfo persistentEntityInfo = (linkedEntityInfo as PersistentEntityInfo);
                // Only the direct parent entity name is compared, with a case-sensitive Equals.
                if (persistentEntityInfo.ParentEntityName.Equals("VALRELIO.AppFrame.Attach"))
                {
                    if (needQueryTableName)
                    {
                        LinkFieldName = (property as LinkPropertyInfo).Relation.ColumnName;
                        TableName = persistentEntityInfo.TableName;
                        // Keeps only the part after the last dot, so "dbo.T_ATTACH" becomes
                        // "T_ATTACH". Split always returns at least one element, so a name without
                        // dots is kept whole.
                        string[] tableNameParts = TableName.Split('.');
                        if (tableNameParts.Length > 0)
                        {
                            TableName = tableNameParts[tableNameParts.Length - 1];
                        }
                    }
                    return property;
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
