/*
 * Declares six pairs of empty service interfaces, one pair per dictionary kind. In each pair, the
 * non-generic interface extends its base-service interface, and the generic one extends the
 * generic base interface with the entity constrained to that kind.
 */
using VALRELIO.AppFrame.DictTemplate.Entities;
using VALRELIO.AppFrame.Services;
namespace VALRELIO.AppFrame.DictTemplate.Services
{
	public interface IDictService : IDictBaseService { }
	/// <summary>
	/// The constraint ties a generic service to its entity kind: IDictService&lt;Unit&gt; is
	/// allowed because Unit derives from Dict.
	/// </summary>
	public interface IDictService<TEntity> : IDictBaseService<TEntity> where TEntity : Dict { }
	public interface ICatDictService : ICatDictBaseService { }
	public interface ICatDictService<TEntity> : ICatDictBaseService<TEntity> where TEntity : CatDict { }
	public interface ICategoryDictService : ICategoryDictBaseService { }
	public interface ICategoryDictService<TEntity> : ICategoryDictBaseService<TEntity> where TEntity : CategoryDict { }
	public interface ITreeDictService : ITreeDictBaseService { }
	public interface ITreeDictService<TEntity> : ITreeDictBaseService<TEntity> where TEntity : TreeDict { }
	public interface ICategoryTreeService : ICategoryTreeBaseService { }
	public interface ICategoryTreeService<TEntity> : ICategoryTreeBaseService<TEntity> where TEntity : CategoryTree { }
	public interface ICatDictCategoryService : ICatDictCategoryBaseService { }
	public interface ICatDictCategoryService<TEntity> : ICatDictCategoryBaseService<TEntity> where TEntity : CatDictCategory { }
}
