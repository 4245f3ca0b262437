/*
 * Declares the DictTemplate-level tree dictionary entity on TreeDictBase, inheriting its remark
 * and last-update fields and re-declaring only the metadata name and key; the TreeDictList page
 * binds its TreeDict item to this name.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.AppFrame.Entities;
namespace VALRELIO.AppFrame.DictTemplate.Entities
{
	/// <summary>
	/// VALRELIO.AppFrame.DictTemplate.TreeDict的Entity。
	/// </summary>
	[Serializable, Business(METADATA_NAME, MetadataRuntimeType.Base), VALRELIO.Runtime.Core.Loaders.Version("1.0.0.0"), Generated]
	public abstract class TreeDict : VALRELIO.AppFrame.Entities.TreeDictBase
	{

		public new const string METADATA_NAME = "VALRELIO.AppFrame.DictTemplate.TreeDict";
		
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="typeName"></param>
		public TreeDict(string typeName) : base(typeName) { }
		/// <summary>
		/// 构造函数
		/// </summary>
		public TreeDict() : base(METADATA_NAME) { }
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected TreeDict(SerializationInfo info, StreamingContext context) : base(info, context) { }
		/// <summary>
		/// 实体对象当前的主键
		/// </summary>
		public new LongKey EntityKey
		{
			get
			{
				// The ID used here comes from the tree base class, because neither this class nor
				// TreeDictBase declares one.
				LongKey vKey = new LongKey(GetTypeName());
				vKey.Value = this.ID;
				return vKey;
			}
		}
	}
}
