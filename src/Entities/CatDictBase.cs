/*
 * Declares the shared base for dictionary entities that belong to a category, extending DictBase
 * with a Category link to a CatDictCategoryBase, which the DictTemplate CatDict re-declares with a
 * narrower type.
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
	///VALRELIO.AppFrame.CatDictBase的Entity基类。
	/// </summary>
	[Serializable, Business("VALRELIO.AppFrame.CatDictBase", MetadataRuntimeType.Base), VALRELIO.Runtime.Core.Loaders.Version("1.0.0.0"), Generated]
	public abstract class CatDictBase : DictBase
	{
		#region 属性名字定义
				/// <summary>
		/// 分类
		/// </summary>
		public const string P_Category = "Category";
		#endregion

		public new const string METADATA_NAME = "VALRELIO.AppFrame.CatDictBase";
		
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="typeName"></param>
		public CatDictBase(string typeName) : base(typeName) { }
		/// <summary>
		/// 构造函数
		/// </summary>
		public CatDictBase() : base(METADATA_NAME) { }
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected CatDictBase(SerializationInfo info, StreamingContext context) : base(info, context) { }
		/// <summary>
		/// 实体对象当前的主键
		/// </summary>
		public new LongKey EntityKey
		{
			// Hidden rather than overridden, so the DictBase getter runs for references typed as
			// DictBase; both getters build the key from GetTypeName and ID.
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
		public CatDictCategoryBase Category
		{
			// Reads and writes the related entity stored under the Category property name; the
			// cast is unchecked, so an entity of another type throws InvalidCastException, while a
			// null result stays null.
			get { return (CatDictCategoryBase)this.GetEntity(P_Category); }
			set { this.SetEntity<CatDictCategoryBase>(P_Category, value); }
		}
	}
}
