using System;
using System.Text;
using System.Data;
using System.Runtime.Serialization;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Extensions;
using VALRELIO.Runtime.Core.Loaders;

namespace VALRELIO.AppFrame.Entities
{
	/// <summary>
	///VALRELIO.AppFrame.DictBase的Entity基类。
	/// </summary>
	[Serializable, Business("VALRELIO.AppFrame.DictBase", MetadataRuntimeType.Base), VALRELIO.Runtime.Core.Loaders.Version("1.0.0.0"), Generated]
	public abstract class DictBase : VALRELIO.Runtime.DataObject.Entity.BaseEntity
	{
		#region 属性名字定义
				/// <summary>
		/// 主键
		/// </summary>
		public const string P_ID = "ID";
				/// <summary>
		/// 编码
		/// </summary>
		public const string P_Code = "Code";
				/// <summary>
		/// 名称
		/// </summary>
		public const string P_Name = "Name";
				/// <summary>
		/// 备注
		/// </summary>
		public const string P_Remark = "Remark";
				/// <summary>
		/// 最后更新人
		/// </summary>
		public const string P_LastUpdateUserName = "LastUpdateUserName";
				/// <summary>
		/// 最后更新时间
		/// </summary>
		public const string P_LastUpdateTime = "LastUpdateTime";
		#endregion

		/// <summary>
		/// Derived classes hide this with new. The parameterless constructor passes it as the type
		/// name.
		/// </summary>
		public const string METADATA_NAME = "VALRELIO.AppFrame.DictBase";
				
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="typeName"></param>
		public DictBase(string typeName) : base(typeName) { }
		/// <summary>
		/// 构造函数
		/// </summary>
		public DictBase() : base(METADATA_NAME) { }
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected DictBase(SerializationInfo info, StreamingContext context) : base(info, context) { }
		/// <summary>
		/// 实体对象当前的主键
		/// </summary>
		public LongKey EntityKey
		{
			get
			{
				// The key pairs the type name the entity reports with its ID. For example, ID 42
				// gives a key whose Value is 42. A fresh key is built on each read, so editing it
				// never changes ID.
				LongKey vKey = new LongKey(GetTypeName());
				vKey.Value = this.ID;
				return vKey;
			}
		}
		/// <summary>
		/// 主键
		/// </summary>
		public long ID
		{
			// Each accessor reads and writes the slot named by its P_ constant, so renaming a
			// constant changes which stored field is used.
			get { return this.GetLong(P_ID); }
			set { this.SetLong(P_ID, value); }
		}
		/// <summary>
		/// 编码
		/// </summary>
		public string Code
		{
			get { return this.GetString(P_Code); }
			set { this.SetString(P_Code, value); }
		}
		/// <summary>
		/// 名称
		/// </summary>
		public string Name
		{
			get { return this.GetString(P_Name); }
			set { this.SetString(P_Name, value); }
		}
		/// <summary>
		/// 备注
		/// </summary>
		public string Remark
		{
			get { return this.GetString(P_Remark); }
			set { this.SetString(P_Remark, value); }
		}
		/// <summary>
		/// 最后更新人
		/// </summary>
		public string LastUpdateUserName
		{
			get { return this.GetString(P_LastUpdateUserName); }
			set { this.SetString(P_LastUpdateUserName, value); }
		}
		/// <summary>
		/// 最后更新时间
		/// </summary>
		public DateTime LastUpdateTime
		{
			// Here this is a plain field. Nothing in this class stamps it or LastUpdateUserName on
			// change.
			get { return this.GetDateTime(P_LastUpdateTime); }
			set { this.SetDateTime(P_LastUpdateTime, value); }
		}
	}
}
