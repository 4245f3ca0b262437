/*
 * Defines a serializable record type, registered as VALRELIO.AppFrame.QuerySchemeInfo, that
 * carries a scheme id, a display text, an access type and a default flag. It derives from
 * SimpleEntity and keeps every value in base slots keyed by its P_ constants. Its keys are the
 * lower-case strings "querySchemeId", "text" and "accessType" next to "IsDefault", and they are
 * used exactly as written. It has no EntityKey member of its own, unlike QueryScheme.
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
    /// <para>说明:QuerySchemeInfo类。</para>
    /// </summary>    
	[global::System.Serializable]
	[VALRELIO.Runtime.Core.Loaders.GeneratedAttribute]
	[VALRELIO.Runtime.Core.Loaders.VersionAttribute("1.0.0.0")]
	[VALRELIO.Runtime.Core.Loaders.BusinessAttribute("VALRELIO.AppFrame.QuerySchemeInfo", VALRELIO.Runtime.Core.Loaders.MetadataRuntimeType.Ghost)]
    public class QuerySchemeInfo : global::VALRELIO.Runtime.DataObject.Entity.SimpleEntity
    {
#region Properties

		/// <summary>
        /// 属性  
        /// </summary>
        public const string P_querySchemeId = "querySchemeId";

		/// <summary>
        /// 属性  
        /// </summary>
        public const string P_text = "text";

		/// <summary>
        /// 属性  
        /// </summary>
        public const string P_accessType = "accessType";

		/// <summary>
        /// 属性  
        /// </summary>
        public const string P_IsDefault = "IsDefault";
#endregion

#region Metadata
        /// <summary>
        /// "VALRELIO.AppFrame.QuerySchemeInfo"
        /// </summary>
        public const string METADATA_NAME = "VALRELIO.AppFrame.QuerySchemeInfo";
#endregion



        /// <summary>
        /// 构造函数
        /// </summary>
		/// <param name="typeName">类型名</param>
        public QuerySchemeInfo(string typeName) : base(typeName)
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public QuerySchemeInfo() : base("VALRELIO.AppFrame.QuerySchemeInfo")
        {
       }

        /// <summary>
        /// 反序列化函数
        /// </summary>
        protected QuerySchemeInfo(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        #region 属性
        /// <summary>
        /// <para>类型:long</para> 
        /// </summary>
        public long querySchemeId              
        {
            // Holds a long, the same type as QueryScheme.QuerySchemeId, so the value can be copied
            // between the two without conversion; the two keys differ in case, so a copy by key
            // string needs the right constant for each type.
            get { return this.GetLong(P_querySchemeId); }
            set { this.SetLong(P_querySchemeId, value); }
        }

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
        public string accessType              
        {
            // accessType is a string slot, whereas QueryScheme.AccessType is an int; a value taken
            // from QueryScheme needs formatting to text before it is stored here.
            get { return this.GetString(P_accessType); }
            set { this.SetString(P_accessType, value); }
        }

        /// <summary>
        /// <para>类型:bool</para> 
        /// </summary>
        public bool IsDefault              
        {
            // IsDefault uses the same key string and bool type as QueryScheme.IsDefault, so this
            // flag can be read by the same constant text on both types.
            get { return this.GetBoolean(P_IsDefault); }
            set { this.SetBoolean(P_IsDefault, value); }
        }
#endregion
    }
    #endregion
}
