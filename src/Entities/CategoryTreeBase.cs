/*
 * Declares the shared base for category tree entities as a tree dictionary entity; it adds only
 * its own metadata name and key to TreeDictBase and is the link type of CategoryDictBase.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.Core.Loaders;

namespace VALRELIO.AppFrame.Entities
{
	/// <summary>
	///VALRELIO.AppFrame.CategoryTreeBase的Entity基类。
	/// </summary>
	[Serializable, Business("VALRELIO.AppFrame.CategoryTreeBase", MetadataRuntimeType.Base), VALRELIO.Runtime.Core.Loaders.Version("1.0.0.0"), Generated]
	public abstract class CategoryTreeBase : TreeDictBase
	{

		/// <summary>
		/// Because this constant is hidden with new, code in TreeDictBase that reads METADATA_NAME
		/// still sees its own value; only code bound to this type sees this name.
		/// </summary>
		public new const string METADATA_NAME = "VALRELIO.AppFrame.CategoryTreeBase";
		
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="typeName"></param>
		public CategoryTreeBase(string typeName) : base(typeName) { }
		/// <summary>
		/// 构造函数
		/// </summary>
		public CategoryTreeBase() : base(METADATA_NAME) { }
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected CategoryTreeBase(SerializationInfo info, StreamingContext context) : base(info, context) { }
		/// <summary>
		/// 实体对象当前的主键
		/// </summary>
		public new LongKey EntityKey
		{
			get
			{
				LongKey vKey = new LongKey(GetTypeName());
				vKey.Value = this.ID;
				return vKey;
			}
		}
	}
}
