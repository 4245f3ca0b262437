/*
 * Defines a serializable record type, registered as VALRELIO.AppFrame.DictBaseQuery, holding a
 * long ID and the strings Code, Name and Remark, the common set that CatDictBaseQuery and
 * CategoryDictBaseQuery each extend with one more string. All values live in the SimpleEntity base
 * and are read and written by key through the public P_ constants. The parameterless constructor
 * passes the metadata name as the type name, and EntityKey pairs that type name with ID in a new
 * LongKey. Deserialization goes through the protected constructor, which adds nothing to the
 * base's handling.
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
    /// <para>说明:DictBaseQuery类。</para>
    /// </summary>    
	[global::System.Serializable]
	[VALRELIO.Runtime.Core.Loaders.GeneratedAttribute]
	[VALRELIO.Runtime.Core.Loaders.VersionAttribute("1.0.0.0")]
	[VALRELIO.Runtime.Core.Loaders.BusinessAttribute("VALRELIO.AppFrame.DictBaseQuery", VALRELIO.Runtime.Core.Loaders.MetadataRuntimeType.Mix)]
    public class DictBaseQuery : global::VALRELIO.Runtime.DataObject.Entity.SimpleEntity
    {
#region Properties

		/// <summary>
        /// 属性  
        /// </summary>
        public const string P_ID = "ID";

		/// <summary>
        /// 属性  
        /// </summary>
        public const string P_Code = "Code";

		/// <summary>
        /// 属性  
        /// </summary>
        public const string P_Name = "Name";

		/// <summary>
        /// 属性  
        /// </summary>
        public const string P_Remark = "Remark";
#endregion

#region Metadata
        /// <summary>
        /// "VALRELIO.AppFrame.DictBaseQuery"
        /// </summary>
        public const string METADATA_NAME = "VALRELIO.AppFrame.DictBaseQuery";
#endregion



        /// <summary>
        /// 构造函数
        /// </summary>
		/// <param name="typeName">类型名</param>
        public DictBaseQuery(string typeName) : base(typeName)
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public DictBaseQuery() : base("VALRELIO.AppFrame.DictBaseQuery")
        {
       }

        /// <summary>
        /// 反序列化函数
        /// </summary>
        protected DictBaseQuery(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        #region Key 相关

        /// <summary>
        /// 获取实体的唯一标识
        /// </summary>
        public new global::VALRELIO.Runtime.DataObject.Entity.LongKey EntityKey { get { return new global::VALRELIO.Runtime.DataObject.Entity.LongKey(GetTypeName()) { Value = ID}; } }

        #endregion Key 相关

        #region 属性

        /// <summary>
        /// <para>类型:long</para> 
        /// </summary>
        public long ID              
        {
            // ID is the value EntityKey wraps, so it acts as this record's identity; the three
            // string fields play no part in the key.
            get { return this.GetLong(P_ID); }
            set { this.SetLong(P_ID, value); }
        }

        /// <summary>
        /// <para>类型:string</para> 
        /// </summary>
        public string Code              
        {
            // Code, Name and Remark are independent string slots; nothing in this type checks
            // their content or ties them to ID.
            get { return this.GetString(P_Code); }
            set { this.SetString(P_Code, value); }
        }

        /// <summary>
        /// <para>类型:string</para> 
        /// </summary>
        public string Name              
        {
            get { return this.GetString(P_Name); }
            set { this.SetString(P_Name, value); }
        }

        /// <summary>
        /// <para>类型:string</para> 
        /// </summary>
        public string Remark              
        {
            get { return this.GetString(P_Remark); }
            set { this.SetString(P_Remark, value); }
        }
#endregion
    }
    #endregion
}
