/*
 * Defines a serializable record type, registered as VALRELIO.AppFrame.QuerySchemePropertyInfo,
 * that describes one field available to a query scheme: its text, name and dataType, two string
 * lists named valueRange and textRange, a nested QuerySchemeScripFuncionInfo in fun, flags for
 * fuzzy matching, filtering and sorting, and an int orderNum. Scalar values go through the
 * SimpleEntity base's typed Get/Set helpers. The two lists are read with GetList and written with
 * the untyped Set. It has no EntityKey member, and all keys are the lower-case P_ strings.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Collections;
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
    /// <para>说明:QuerySchemePropertyInfo类。</para>
    /// </summary>    
	[global::System.Serializable]
	[VALRELIO.Runtime.Core.Loaders.GeneratedAttribute]
	[VALRELIO.Runtime.Core.Loaders.BusinessAttribute("VALRELIO.AppFrame.QuerySchemePropertyInfo", VALRELIO.Runtime.Core.Loaders.MetadataRuntimeType.Ghost)]
	[VALRELIO.Runtime.Core.Loaders.VersionAttribute("1.0.0.0")]
    public class QuerySchemePropertyInfo : global::VALRELIO.Runtime.DataObject.Entity.SimpleEntity
    {
#region Properties

		/// <summary>
        /// 属性  
        /// </summary>
        public const string P_text = "text";

		/// <summary>
        /// 属性  
        /// </summary>
        public const string P_name = "name";

		/// <summary>
        /// 属性  
        /// </summary>
        public const string P_dataType = "dataType";

		/// <summary>
        /// 属性  
        /// </summary>
        public const string P_valueRange = "valueRange";

		/// <summary>
        /// 属性  
        /// </summary>
        public const string P_textRange = "textRange";

		/// <summary>
        /// 属性  
        /// </summary>
        public const string P_fun = "fun";

		/// <summary>
        /// 属性  
        /// </summary>
        public const string P_isFuzzy = "isFuzzy";

		/// <summary>
        /// 属性  
        /// </summary>
        public const string P_hasFuzzyChecked = "hasFuzzyChecked";

		/// <summary>
        /// 属性  
        /// </summary>
        public const string P_isFilterable = "isFilterable";

		/// <summary>
        /// 属性  
        /// </summary>
        public const string P_isSortable = "isSortable";

		/// <summary>
        /// 属性  
        /// </summary>
        public const string P_orderNum = "orderNum";
#endregion

#region Metadata
        /// <summary>
        /// "VALRELIO.AppFrame.QuerySchemePropertyInfo"
        /// </summary>
        public const string METADATA_NAME = "VALRELIO.AppFrame.QuerySchemePropertyInfo";
#endregion



        /// <summary>
        /// 构造函数
        /// </summary>
		/// <param name="typeName">类型名</param>
        public QuerySchemePropertyInfo(string typeName) : base(typeName)
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public QuerySchemePropertyInfo() : base("VALRELIO.AppFrame.QuerySchemePropertyInfo")
        {
       }

        /// <summary>
        /// 反序列化函数
        /// </summary>
        protected QuerySchemePropertyInfo(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        #region 属性
        /// <summary>
        /// <para>类型:string</para> 
        /// </summary>
        public string text              
        {
            get { return this.GetString(P_text); }
            set { this.SetString(P_text, value); }
        }

        /// <summary>
        /// <para>类型:string</para> 
        /// </summary>
        public string name              
        {
            get { return this.GetString(P_name); }
            set { this.SetString(P_name, value); }
        }

        /// <summary>
        /// <para>类型:string</para> 
        /// </summary>
        public string dataType              
        {
            get { return this.GetString(P_dataType); }
            set { this.SetString(P_dataType, value); }
        }

        /// <summary>
        /// <para>元素类型:string</para> 
        /// </summary>
		public IList<string> valueRange
        {
            // The getter casts whatever GetList returns to IList<string>; the cast passes null
            // through and throws InvalidCastException if the slot holds a list of another element
            // type.
            get { return (IList<string>)this.GetList(P_valueRange); }
            // The list is passed to the untyped Set as given, without any element type check at
            // this point, so any later element type check rests on the getter's cast.
            set { this.Set(P_valueRange,value); }
        }

        /// <summary>
        /// <para>元素类型:string</para> 
        /// </summary>
		public IList<string> textRange
        {
            // textRange is a separate slot from valueRange; nothing in this type keeps the two
            // lists the same length or in the same order.
            get { return (IList<string>)this.GetList(P_textRange); }
            set { this.Set(P_textRange,value); }
        }

        /// <summary>
        /// <para>类型:QuerySchemeScripFuncionInfo</para> 
        /// </summary>
        public QuerySchemeScripFuncionInfo fun              
        {
            // fun holds a nested QuerySchemeScripFuncionInfo entity; the cast returns null for an
            // empty slot and throws InvalidCastException for an entity of another type.
            get { return (QuerySchemeScripFuncionInfo)this.GetEntity(P_fun); }
			set
            { 
                this.SetEntity<QuerySchemeScripFuncionInfo>(P_fun, value); 
			} 
		
		}

        /// <summary>
        /// <para>类型:bool</para> 
        /// </summary>
        public bool isFuzzy              
        {
            // isFuzzy and hasFuzzyChecked are two independent bool slots; setting one does not
            // change the other.
            get { return this.GetBoolean(P_isFuzzy); }
            set { this.SetBoolean(P_isFuzzy, value); }
        }

        /// <summary>
        /// <para>类型:bool</para> 
        /// </summary>
        public bool hasFuzzyChecked              
        {
            get { return this.GetBoolean(P_hasFuzzyChecked); }
            set { this.SetBoolean(P_hasFuzzyChecked, value); }
        }

        /// <summary>
        /// <para>类型:bool</para> 
        /// </summary>
        public bool isFilterable              
        {
            get { return this.GetBoolean(P_isFilterable); }
            set { this.SetBoolean(P_isFilterable, value); }
        }

        /// <summary>
        /// <para>类型:bool</para> 
        /// </summary>
        public bool isSortable              
        {
            get { return this.GetBoolean(P_isSortable); }
            set { this.SetBoolean(P_isSortable, value); }
        }

        /// <summary>
        /// <para>类型:int</para> 
        /// </summary>
        public int orderNum              
        {
            // orderNum is a plain int slot; this type does not sort by it, check it for
            // duplicates, or limit its range.
            get { return this.GetInteger(P_orderNum); }
            set { this.SetInteger(P_orderNum, value); }
        }
#endregion
    }
    #endregion
}
