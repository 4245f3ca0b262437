/*
 * Defines a serializable record type, registered as VALRELIO.AppFrame.QuerySchemeScripFuncionInfo,
 * that groups script functions under one category name. It holds cateName as a single string and
 * funName, funText and funTooltip as three string lists. This is the type that
 * QuerySchemePropertyInfo.fun refers to. Each value sits in a SimpleEntity base slot keyed by its
 * lower-case P_ constant. The lists are read through GetList with a cast to IList<string> and
 * written through the untyped Set.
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
    /// <para>说明:QuerySchemeScripFuncionInfo类。</para>
    /// </summary>    
	[global::System.Serializable]
	[VALRELIO.Runtime.Core.Loaders.BusinessAttribute("VALRELIO.AppFrame.QuerySchemeScripFuncionInfo", VALRELIO.Runtime.Core.Loaders.MetadataRuntimeType.Ghost)]
	[VALRELIO.Runtime.Core.Loaders.VersionAttribute("1.0.0.0")]
	[VALRELIO.Runtime.Core.Loaders.GeneratedAttribute]
    public class QuerySchemeScripFuncionInfo : global::VALRELIO.Runtime.DataObject.Entity.SimpleEntity
    {
#region Properties

		/// <summary>
        /// 属性  
        /// </summary>
        public const string P_cateName = "cateName";

		/// <summary>
        /// 属性  
        /// </summary>
        public const string P_funName = "funName";

		/// <summary>
        /// 属性  
        /// </summary>
        public const string P_funText = "funText";

		/// <summary>
        /// 属性  
        /// </summary>
        public const string P_funTooltip = "funTooltip";
#endregion

#region Metadata
        /// <summary>
        /// "VALRELIO.AppFrame.QuerySchemeScripFuncionInfo"
        /// </summary>
        public const string METADATA_NAME = "VALRELIO.AppFrame.QuerySchemeScripFuncionInfo";
#endregion



        /// <summary>
        /// 构造函数
        /// </summary>
		/// <param name="typeName">类型名</param>
        public QuerySchemeScripFuncionInfo(string typeName) : base(typeName)
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public QuerySchemeScripFuncionInfo() : base("VALRELIO.AppFrame.QuerySchemeScripFuncionInfo")
        {
       }

        /// <summary>
        /// 反序列化函数
        /// </summary>
        protected QuerySchemeScripFuncionInfo(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        #region 属性
        /// <summary>
        /// <para>类型:string</para> 
        /// </summary>
        public string cateName              
        {
            // cateName is the only scalar field here; there is one category name for the whole set
            // of listed functions.
            get { return this.GetString(P_cateName); }
            set { this.SetString(P_cateName, value); }
        }

        /// <summary>
        /// <para>元素类型:string</para> 
        /// </summary>
		public IList<string> funName
        {
            // funName, funText and funTooltip are three independent list slots; nothing in this
            // type keeps their lengths equal, so code that reads them side by side must check
            // bounds for each list.
            get { return (IList<string>)this.GetList(P_funName); }
            // The list object is handed to the untyped Set as given, with no element type check at
            // this point; a list of another element type would fail later, at the
            // InvalidCastException thrown by the getter's cast.
            set { this.Set(P_funName,value); }
        }

        /// <summary>
        /// <para>元素类型:string</para> 
        /// </summary>
		public IList<string> funText
        {
            get { return (IList<string>)this.GetList(P_funText); }
            set { this.Set(P_funText,value); }
        }

        /// <summary>
        /// <para>元素类型:string</para> 
        /// </summary>
		public IList<string> funTooltip
        {
            get { return (IList<string>)this.GetList(P_funTooltip); }
            set { this.Set(P_funTooltip,value); }
        }
#endregion
    }
    #endregion
}
