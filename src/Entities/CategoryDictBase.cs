/*
 * Declares the shared base for dictionary entities linked to a category tree, extending DictBase
 * with a CategoryTreeBase property; the DictTemplate CategoryDict narrows that link to
 * CategoryTree.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Extensions;
using VALRELIO.Runtime.Core.Loaders;

namespace VALRELIO.AppFrame.Entities
{
	/// <summary>
	///VALRELIO.AppFrame.CategoryDictBase的Entity基类。
	/// </summary>
	[Serializable, Business("VALRELIO.AppFrame.CategoryDictBase", MetadataRuntimeType.Base), VALRELIO.Runtime.Core.Loaders.Version("1.0.0.0"), Generated]
	public abstract class CategoryDictBase : DictBase
	{
		#region 属性名字定义
				/// <summary>
		/// 分类
		/// </summary>
		public const string P_CategoryTreeBase = "CategoryTreeBase";
		#endregion

		/// <summary>
		/// The parameterless constructor forwards this name, so an instance made without a type
		/// name is tagged with it instead of the DictBase name.
		/// </summary>
		public new const string METADATA_NAME = "VALRELIO.AppFrame.CategoryDictBase";
		
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="typeName"></param>
		public CategoryDictBase(string typeName) : base(typeName) { }
		/// <summary>
		/// 构造函数
		/// </summary>
		public CategoryDictBase() : base(METADATA_NAME) { }
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected CategoryDictBase(SerializationInfo info, StreamingContext context) : base(info, context) { }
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
		/// <summary>
		/// 分类
		/// </summary>
		public CategoryTreeBase CategoryTreeBase
		{
			// Returns the entity stored under the CategoryTreeBase property name with an unchecked
			// cast, so a stored entity of another type throws InvalidCastException.
			get { return (CategoryTreeBase)this.GetEntity(P_CategoryTreeBase); }
			set { this.SetEntity<CategoryTreeBase>(P_CategoryTreeBase, value); }
		}
	}
}
