/*
 * Defines a serializable, persisted-style record type, registered as
 * VALRELIO.AppFrame.QueryScheme, that stores a saved query setup: its target EntityName, an int
 * AccessType, a name, plan sequence and plan text, a control type name, a view, an IsDefault flag
 * and audit fields. Unlike the dictionary query types, it derives from BaseEntity rather than
 * SimpleEntity. All properties go through the base's keyed Get/Set helpers, using the public P_
 * constants as keys. CreateBy and ModifyBy hold references to VALRELIO.Org.Entities.User entities
 * rather than plain ids. EntityKey wraps QuerySchemeId, not a field named ID, in a LongKey
 * labelled with GetTypeName(), so QuerySchemeId is this record's identity.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using VALRELIO.Runtime;
using VALRELIO.Runtime.Common;
using VALRELIO.Runtime.DataObject;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Extensions;
using VALRELIO.Runtime.Biz;
using VALRELIO.Runtime.Metadata;
using VALRELIO.Runtime.Metadata.Engine.Generation.Base;


namespace VALRELIO.AppFrame.Entities
{
    #region Entity

	/// <summary>
    /// <para>说明:QueryScheme类。</para>
    /// </summary>    
	[global::System.Serializable]
	[VALRELIO.Runtime.Core.Loaders.GeneratedAttribute]
	[VALRELIO.Runtime.Core.Loaders.BusinessAttribute("VALRELIO.AppFrame.QueryScheme", VALRELIO.Runtime.Core.Loaders.MetadataRuntimeType.Mix)]
	[VALRELIO.Runtime.Core.Loaders.VersionAttribute("1.0.0.0")]
    public class QueryScheme : global::VALRELIO.Runtime.DataObject.Entity.BaseEntity
    {
#region Properties

		/// <summary>
        /// 属性  
        /// </summary>
        public const string P_QuerySchemeId = "QuerySchemeId";

		/// <summary>
        /// 属性  
        /// </summary>
        public const string P_EntityName = "EntityName";

		/// <summary>
        /// 属性  
        /// </summary>
        public const string P_AccessType = "AccessType";

		/// <summary>
        /// 属性  
        /// </summary>
        public const string P_QuerySchemeName = "QuerySchemeName";

		/// <summary>
        /// 属性  
        /// </summary>
        public const string P_QueryPlanSequence = "QueryPlanSequence";

		/// <summary>
        /// 属性  
        /// </summary>
        public const string P_QueryPlanText = "QueryPlanText";

		/// <summary>
        /// 属性  
        /// </summary>
        public const string P_CreateDate = "CreateDate";

		/// <summary>
        /// 属性  
        /// </summary>
        public const string P_ModifyDate = "ModifyDate";

		/// <summary>
        /// 属性  
        /// </summary>
        public const string P_CreateBy = "CreateBy";

		/// <summary>
        /// 属性  
        /// </summary>
        public const string P_ModifyBy = "ModifyBy";

		/// <summary>
        /// 属性  
        /// </summary>
        public const string P_ControlTypeName = "ControlTypeName";

		/// <summary>
        /// 属性  
        /// </summary>
        public const string P_QueryView = "QueryView";

		/// <summary>
        /// 属性  
        /// </summary>
        public const string P_IsDefault = "IsDefault";
#endregion

#region Metadata
        /// <summary>
        /// "VALRELIO.AppFrame.QueryScheme"
        /// </summary>
        public const string METADATA_NAME = "VALRELIO.AppFrame.QueryScheme";
#endregion



        /// <summary>
        /// 构造函数
        /// </summary>
		/// <param name="typeName">类型名</param>
        public QueryScheme(string typeName) : base(typeName)
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public QueryScheme() : base("VALRELIO.AppFrame.QueryScheme")
        {
       }

        /// <summary>
        /// 反序列化函数
        /// </summary>
        protected QueryScheme(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        #region Key 相关

        /// <summary>
        /// 获取实体的唯一标识
        /// </summary>
        public new global::VALRELIO.Runtime.DataObject.Entity.LongKey EntityKey { get { return new global::VALRELIO.Runtime.DataObject.Entity.LongKey(GetTypeName()) { Value = QuerySchemeId}; } }

        #endregion Key 相关

        #region 属性

        /// <summary>
        /// <para>类型:long</para> 
        /// </summary>
        public long QuerySchemeId              
        {
            // QuerySchemeId is the value placed into EntityKey; it is the field that matches
            // QuerySchemeInfo.querySchemeId, whose type is also long.
            get { return this.GetLong(P_QuerySchemeId); }
            set { this.SetLong(P_QuerySchemeId, value); }
        }

        /// <summary>
        /// <para>类型:string</para> 
        /// </summary>
        public string EntityName              
        {
            get { return this.GetString(P_EntityName); }
            set { this.SetString(P_EntityName, value); }
        }

        /// <summary>
        /// <para>类型:int</para> 
        /// </summary>
        public int AccessType              
        {
            // AccessType is stored as an int here, while QuerySchemeInfo exposes accessType as a
            // string, so moving the value between the two types needs an explicit conversion in
            // either direction.
            get { return this.GetInteger(P_AccessType); }
            set { this.SetInteger(P_AccessType, value); }
        }

        /// <summary>
        /// <para>类型:string</para> 
        /// </summary>
        public string QuerySchemeName              
        {
            get { return this.GetString(P_QuerySchemeName); }
            set { this.SetString(P_QuerySchemeName, value); }
        }

        /// <summary>
        /// <para>类型:string</para> 
        /// </summary>
        public string QueryPlanSequence              
        {
            get { return this.GetString(P_QueryPlanSequence); }
            set { this.SetString(P_QueryPlanSequence, value); }
        }

        /// <summary>
        /// <para>类型:string</para> 
        /// </summary>
        public string QueryPlanText              
        {
            get { return this.GetString(P_QueryPlanText); }
            set { this.SetString(P_QueryPlanText, value); }
        }

        /// <summary>
        /// <para>类型:DateTime</para> 
        /// </summary>
        public DateTime CreateDate              
        {
            // CreateDate and ModifyDate are separate slots; nothing in this type sets either one,
            // so any stamping of these dates is left to the calling code.
            get { return this.GetDateTime(P_CreateDate); }
            set { this.SetDateTime(P_CreateDate, value); }
        }

        /// <summary>
        /// <para>类型:DateTime</para> 
        /// </summary>
        public DateTime ModifyDate              
        {
            get { return this.GetDateTime(P_ModifyDate); }
            set { this.SetDateTime(P_ModifyDate, value); }
        }

        /// <summary>
        /// <para>类型:User</para> 
        /// </summary>
        public global::VALRELIO.Org.Entities.User CreateBy              
        {
            // The explicit cast passes null through unchanged and throws InvalidCastException if
            // the slot holds an object that is not a User.
            get { return (global::VALRELIO.Org.Entities.User)this.GetEntity(P_CreateBy); }
			set
            { 
                // The setter is typed to User through the generic parameter, so the slot is
                // written as an entity reference rather than as a plain value.
                this.SetEntity<global::VALRELIO.Org.Entities.User>(P_CreateBy, value); 
			} 
		
		}

        /// <summary>
        /// <para>类型:User</para> 
        /// </summary>
        public global::VALRELIO.Org.Entities.User ModifyBy              
        {
            get { return (global::VALRELIO.Org.Entities.User)this.GetEntity(P_ModifyBy); }
			set
            { 
                this.SetEntity<global::VALRELIO.Org.Entities.User>(P_ModifyBy, value); 
			} 
		
		}

        /// <summary>
        /// <para>类型:string</para> 
        /// </summary>
        public string ControlTypeName              
        {
            get { return this.GetString(P_ControlTypeName); }
            set { this.SetString(P_ControlTypeName, value); }
        }

        /// <summary>
        /// <para>类型:string</para> 
        /// </summary>
        public string QueryView              
        {
            get { return this.GetString(P_QueryView); }
            set { this.SetString(P_QueryView, value); }
        }

        /// <summary>
        /// <para>类型:bool</para> 
        /// </summary>
        public bool IsDefault              
        {
            // IsDefault is a plain flag on each record; nothing here keeps it unique across
            // schemes for the same EntityName.
            get { return this.GetBoolean(P_IsDefault); }
            set { this.SetBoolean(P_IsDefault, value); }
        }
#endregion
    }
    #endregion
}
