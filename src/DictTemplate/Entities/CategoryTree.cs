/*
 * Declares the DictTemplate-level category tree entity on CategoryTreeBase, adding its own
 * metadata name and a re-declared key; CategoryDict links to it through its CategoryTreeBase
 * property.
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
	/// VALRELIO.AppFrame.DictTemplate.CategoryTree的Entity。
	/// </summary>
	[Serializable, Business(METADATA_NAME, MetadataRuntimeType.Base), VALRELIO.Runtime.Core.Loaders.Version("1.0.0.0"), Generated]
	public abstract class CategoryTree : VALRELIO.AppFrame.Entities.CategoryTreeBase
	{

		/// <summary>
		/// Hides CategoryTreeBase.METADATA_NAME; the typeName constructor bypasses it, so a
		/// subclass can tag instances with its own name.
		/// </summary>
		public new const string METADATA_NAME = "VALRELIO.AppFrame.DictTemplate.CategoryTree";
		
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="typeName"></param>
		public CategoryTree(string typeName) : base(typeName) { }
		/// <summary>
		/// 构造函数
		/// </summary>
		public CategoryTree() : base(METADATA_NAME) { }
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected CategoryTree(SerializationInfo info, StreamingContext context) : base(info, context) { }
		/// <summary>
		/// 实体对象当前的主键
		/// </summary>
		public new LongKey EntityKey
		{
			get
			{
				// The key takes its type name from GetTypeName rather than from this constant, and
				// pairs it with the current ID.
				LongKey vKey = new LongKey(GetTypeName());
				vKey.Value = this.ID;
				return vKey;
			}
		}
	}
}
