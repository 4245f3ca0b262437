/*
 * Declares the shared base for categories of categorized dictionaries as a tree dictionary entity,
 * adding only its own metadata name and key to TreeDictBase; CatDictBase.Category refers to it.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.Core.Loaders;

namespace VALRELIO.AppFrame.Entities
{
	/// <summary>
	///VALRELIO.AppFrame.CatDictCategoryBase的Entity基类。
	/// </summary>
	[Serializable, Business("VALRELIO.AppFrame.CatDictCategoryBase", MetadataRuntimeType.Base), VALRELIO.Runtime.Core.Loaders.Version("1.0.0.0"), Generated]
	public abstract class CatDictCategoryBase : TreeDictBase
	{

		/// <summary>
		/// Hides TreeDictBase.METADATA_NAME; the parameterless constructor hands this name to the
		/// base, so categories built without arguments carry it.
		/// </summary>
		public new const string METADATA_NAME = "VALRELIO.AppFrame.CatDictCategoryBase";
		
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="typeName"></param>
		public CatDictCategoryBase(string typeName) : base(typeName) { }
		/// <summary>
		/// 构造函数
		/// </summary>
		public CatDictCategoryBase() : base(METADATA_NAME) { }
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected CatDictCategoryBase(SerializationInfo info, StreamingContext context) : base(info, context) { }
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
