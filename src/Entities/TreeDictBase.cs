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
	///VALRELIO.AppFrame.TreeDictBase的Entity基类。
	/// </summary>
	[Serializable, Business("VALRELIO.AppFrame.TreeDictBase", MetadataRuntimeType.Base), VALRELIO.Runtime.Core.Loaders.Version("1.0.0.0"), Generated]
	public abstract class TreeDictBase : BaseTree
	{
		#region 属性名字定义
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
		public const string METADATA_NAME = "VALRELIO.AppFrame.TreeDictBase";
		
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="typeName"></param>
		public TreeDictBase(string typeName) : base(typeName) { }
		/// <summary>
		/// 构造函数
		/// </summary>
		public TreeDictBase() : base(METADATA_NAME) { }
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected TreeDictBase(SerializationInfo info, StreamingContext context) : base(info, context) { }
		/// <summary>
		/// 实体对象当前的主键
		/// </summary>
		public LongKey EntityKey
		{
			get
			{
				// ID is not declared in this class; it comes through BaseTree.
				LongKey vKey = new LongKey(GetTypeName());
				vKey.Value = this.ID;
				return vKey;
			}
		}
		/// <summary>
		/// 备注
		/// </summary>
		public string Remark
		{
			// Remark and the two update fields are declared again here because this class derives
			// from BaseTree, not DictBase. Their slot names match DictBase's constants.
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
			// TreeDictBaseService overwrites this on every save, update and insert, so a value set
			// by a caller there does not survive.
			get { return this.GetDateTime(P_LastUpdateTime); }
			set { this.SetDateTime(P_LastUpdateTime, value); }
		}
	}
}
