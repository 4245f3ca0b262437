// The small business application a platform user writes on AppFrame: its entities, services and pages.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using VALRELIO.AppFrame.DictTemplate.Controllers;
using VALRELIO.AppFrame.DictTemplate.Entities;
using VALRELIO.AppFrame.DictTemplate.Services;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject.Enums;
using VALRELIO.Runtime.DataObject.Extensions;
using VALRELIO.Runtime.Metadata.Model;

namespace Example
{
    /// <summary>Units of measure: a plain dictionary.</summary>
    [Serializable, Business(METADATA_NAME, MetadataRuntimeType.Entity)]
    public class Unit : Dict
    {
        /// <summary>
        /// The metadata name is declared with new to hide the base class's constant. The Business
        /// attribute, the constructor, UnitService and the list page all use this one string, so
        /// changing it moves the class, its service and every page item that refers to it together.
        /// </summary>
        public new const string METADATA_NAME = "Example.Unit";
        public Unit() : base(METADATA_NAME) { }
        /// <summary>
        /// Deserialization constructor for the [Serializable] class; it hands the stream state to
        /// the base class and sets nothing of its own.
        /// </summary>
        protected Unit(SerializationInfo info, StreamingContext context) : base(info, context) { }
        /// <summary>
        /// Kind is stored under the key "Kind" and cast back on read, so the stored value must be a
        /// UnitKind or null; Host.Convert turns a JSON string into one of the UnitKind instances.
        /// </summary>
        public UnitKind Kind { get { return (UnitKind)Get("Kind"); } set { Set("Kind", value); } }
        public bool IsBase { get { return this.GetBoolean("IsBase"); } set { this.SetBoolean("IsBase", value); } }
    }

    /// <summary>What a unit measures.</summary>
    [Serializable, Business(METADATA_NAME, MetadataRuntimeType.Enumeration)]
    public class UnitKind : VALRELIOEnum
    {
        public const string METADATA_NAME = "Example.UnitKind";
        /// <summary>
        /// The constructor is private, so Mass, Length and Volume below are the only instances;
        /// each pairs a name with a string value under the UnitKind metadata name.
        /// </summary>
        private UnitKind(string name, string value) : base(METADATA_NAME, name, value, false) { }
        protected UnitKind(SerializationInfo info, StreamingContext context) : base(info, context) { }
        public static readonly UnitKind Mass = new UnitKind("Mass", "0");
        public static readonly UnitKind Length = new UnitKind("Length", "1");
        public static readonly UnitKind Volume = new UnitKind("Volume", "2");
    }

    /// <summary>
    /// Empty subclass: all behaviour comes from DictService, bound to the unit metadata name;
    /// Host.Call reaches it through ServiceFactory when the page argument is an entity name.
    /// </summary>
    public class UnitService : DictService<Unit>
    {
        public UnitService() : base(Unit.METADATA_NAME) { }
    }

    [Business("Example.UnitListPage", MetadataRuntimeType.Design)]
    public class UnitListPageUIController : DictListPageUIController
    {
        /// <summary>
        /// Maps a data item key to an entity metadata name; Host.Call takes the values of this map
        /// to decide which entity class a JSON argument of an action becomes. A new dictionary is
        /// built on every read.
        /// </summary>
        protected override Dictionary<string, string> DataItems
        {
            get { return new Dictionary<string, string> { { "Unit", Unit.METADATA_NAME } }; }
        }
    }
}

namespace Example
{
    using VALRELIO.AppFrame.Entities;

    /// <summary>The query entity of the units dictionary, for lists and lookups.</summary>
    [Serializable, Business(METADATA_NAME, MetadataRuntimeType.Query)]
    public class UnitQuery : DictBaseQuery
    {
        /// <summary>
        /// The query entity has its own metadata name, so it is a class apart from Unit even though
        /// it repeats Kind and IsBase.
        /// </summary>
        public new const string METADATA_NAME = "Example.UnitQuery";
        public UnitQuery() : base(METADATA_NAME) { }
        protected UnitQuery(SerializationInfo info, StreamingContext context) : base(info, context) { }
        /// <summary>
        /// OrderNum numbers the three added columns 3, 4 and 5, in the order they are declared.
        /// </summary>
        [ExtData("OrderNum", "3")]
        public UnitKind Kind { get { return (UnitKind)Get("Kind"); } set { Set("Kind", value); } }
        [ExtData("OrderNum", "4")]
        public bool IsBase { get { return this.GetBoolean("IsBase"); } set { this.SetBoolean("IsBase", value); } }
        /// <summary>
        /// LastUpdateTime exists only on the query, not on Unit.
        /// </summary>
        [ExtData("OrderNum", "5")]
        public DateTime LastUpdateTime { get { return this.GetDateTime("LastUpdateTime"); } set { this.SetDateTime("LastUpdateTime", value); } }
    }

    [Business("Example.UnitLookupPage", MetadataRuntimeType.Design)]
    public class UnitLookupPageUIController : DictLookupPageUIController
    {
        protected override Dictionary<string, string> DataItems
        {
            // The lookup page lists the query entity under BaseQuery, so an entity argument to its
            // actions resolves to UnitQuery, not Unit.
            get { return new Dictionary<string, string> { { "BaseQuery", UnitQuery.METADATA_NAME } }; }
        }
    }

    /// <summary>Sales regions: a tree dictionary.</summary>
    [Serializable, Business(METADATA_NAME, MetadataRuntimeType.Entity)]
    public class Region : TreeDict
    {
        /// <summary>
        /// Region adds no properties of its own; everything beyond its metadata name comes from
        /// TreeDict.
        /// </summary>
        public new const string METADATA_NAME = "Example.Region";
        public Region() : base(METADATA_NAME) { }
        protected Region(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    public class RegionService : TreeDictService<Region>
    {
        public RegionService() : base(Region.METADATA_NAME) { }
    }

    [Business("Example.RegionListPage", MetadataRuntimeType.Design)]
    public class RegionListPageUIController : TreeDictListPageUIController
    {
        protected override Dictionary<string, string> DataItems
        {
            get { return new Dictionary<string, string> { { "Region", Region.METADATA_NAME } }; }
        }
    }

    /// <summary>Product categories (a category tree) and products (a category dictionary).</summary>
    [Serializable, Business(METADATA_NAME, MetadataRuntimeType.Entity)]
    public class ProductCategory : CategoryTree
    {
        /// <summary>
        /// ProductCategory and Product each carry their own metadata name and service; the edit
        /// page below lists only Product among its data items.
        /// </summary>
        public new const string METADATA_NAME = "Example.ProductCategory";
        public ProductCategory() : base(METADATA_NAME) { }
        protected ProductCategory(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    public class ProductCategoryService : CategoryTreeService<ProductCategory>
    {
        public ProductCategoryService() : base(ProductCategory.METADATA_NAME) { }
    }

    [Serializable, Business(METADATA_NAME, MetadataRuntimeType.Entity)]
    public class Product : CategoryDict
    {
        public new const string METADATA_NAME = "Example.Product";
        public Product() : base(METADATA_NAME) { }
        protected Product(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    public class ProductService : CategoryDictService<Product>
    {
        public ProductService() : base(Product.METADATA_NAME) { }
    }

    [Business("Example.ProductEditPage", MetadataRuntimeType.Design)]
    public class ProductEditPageUIController : CategoryDictEditPageUIController
    {
        protected override Dictionary<string, string> DataItems
        {
            // Product is the only data item of the edit page, so an entity argument without
            // "$entity" resolves to Product whenever the parameter type admits it.
            get { return new Dictionary<string, string> { { "Product", Product.METADATA_NAME } }; }
        }
    }

    /// <summary>Material categories and materials: a coded dictionary with its categories.</summary>
    [Serializable, Business(METADATA_NAME, MetadataRuntimeType.Entity)]
    public class MaterialCategory : CatDictCategory
    {
        /// <summary>
        /// MaterialCategory and Material pair a CatDictCategory with a CatDict; each has its own
        /// service, found by its own metadata name.
        /// </summary>
        public new const string METADATA_NAME = "Example.MaterialCategory";
        public MaterialCategory() : base(METADATA_NAME) { }
        protected MaterialCategory(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    public class MaterialCategoryService : CatDictCategoryService<MaterialCategory>
    {
        public MaterialCategoryService() : base(MaterialCategory.METADATA_NAME) { }
    }

    [Serializable, Business(METADATA_NAME, MetadataRuntimeType.Entity)]
    public class Material : CatDict
    {
        public new const string METADATA_NAME = "Example.Material";
        public Material() : base(METADATA_NAME) { }
        protected Material(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    public class MaterialService : CatDictService<Material>
    {
        public MaterialService() : base(Material.METADATA_NAME) { }
    }

    [Business("Example.MaterialEditPage", MetadataRuntimeType.Design)]
    public class MaterialEditPageUIController : CatDictEditPageUIController
    {
        protected override Dictionary<string, string> DataItems
        {
            // Material is the page's only data item, so a MaterialCategory argument needs
            // "$entity" or must be the single registered class of its parameter type.
            get { return new Dictionary<string, string> { { "Material", Material.METADATA_NAME } }; }
        }
    }
}

namespace Example
{
    using VALRELIO.AppFrame.BillTemplate.Controllers;
    using VALRELIO.AppFrame.BillTemplate.Entities;
    using VALRELIO.AppFrame.BillTemplate.Services;
    using VALRELIO.AppFrame.Controllers;
    using VALRELIO.AppFrame.Entities;
    using VALRELIO.AppFrame.Services;
    using VALRELIO.Runtime.Biz.Service;
    using VALRELIO.Runtime.DataObject.Extensions;
    using VALRELIO.Runtime.Metadata.Model;

    /// <summary>Expense bills, with their attachments.</summary>
    [Serializable, Business(METADATA_NAME, MetadataRuntimeType.Entity)]
    public class Expense : Bill
    {
        /// <summary>
        /// Host.Start gives this metadata name a coding rule with the string EX, and
        /// ExpenseListPageUIController uses it to find the service.
        /// </summary>
        public new const string METADATA_NAME = "Example.Expense";
        public Expense() : base(METADATA_NAME) { }
        protected Expense(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>The attachment link: attachment rows whose ExpenseID is this bill's ID.</summary>
        [ExtData("RelationColumn", "ExpenseID")]
        public ExpenseAttach Attachment
        {
            // Read through GetEntity and cast, so the stored related entity must be an
            // ExpenseAttach. RelationColumn names ExpenseAttach.ExpenseID, which must keep that
            // name for the link to hold.
            get { return (ExpenseAttach)this.GetEntity("Attachment"); }
            set { this.SetEntity("Attachment", value); }
        }
    }

    public class ExpenseService : BillService<Expense>
    {
        public ExpenseService() : base(Expense.METADATA_NAME) { }
    }

    [Serializable, Business(METADATA_NAME, MetadataRuntimeType.Entity)]
    public class ExpenseAttach : Attach
    {
        /// <summary>
        /// ExpenseAttach is an entity of its own, with its own service; it joins an Expense only
        /// through ExpenseID.
        /// </summary>
        public new const string METADATA_NAME = "Example.ExpenseAttach";
        public ExpenseAttach() : base(METADATA_NAME) { }
        protected ExpenseAttach(SerializationInfo info, StreamingContext context) : base(info, context) { }
        /// <summary>
        /// Stored as a long under the key ExpenseID; it holds the ID of the Expense the attachment
        /// belongs to.
        /// </summary>
        public long ExpenseID { get { return this.GetLong("ExpenseID"); } set { this.SetLong("ExpenseID", value); } }
    }

    public class ExpenseAttachService : AttachService<ExpenseAttach>
    {
        public ExpenseAttachService() : base(ExpenseAttach.METADATA_NAME) { }
    }

    [Business("Example.ExpenseEditPage", MetadataRuntimeType.Design)]
    public class ExpenseEditPageUIController : BillEditPageUIController
    {
        protected override Dictionary<string, string> DataItems
        {
            // Both expense pages list Expense under the same key, so an entity argument resolves
            // to Expense on either.
            get { return new Dictionary<string, string> { { "Expense", Expense.METADATA_NAME } }; }
        }
    }

    [Business("Example.ExpenseListPage", MetadataRuntimeType.Design)]
    public class ExpenseListPageUIController : BillListPageUIController
    {
        public override IBillService getBillService()
        {
            // Looks up the service registered under the expense metadata name and casts it; the
            // cast throws InvalidCastException if that service is not an IBillService. The lookup
            // runs on every call.
            return (IBillService)ServiceFactory.GetService(Expense.METADATA_NAME);
        }

        protected override Dictionary<string, string> DataItems
        {
            get { return new Dictionary<string, string> { { "Expense", Expense.METADATA_NAME } }; }
        }
    }

    /// <summary>Projects: a cascade bill, whose child bills point to their parent by PID.</summary>
    [Serializable, Business(METADATA_NAME, MetadataRuntimeType.Entity)]
    public class Project : CascadeBill
    {
        /// <summary>
        /// Project declares no properties of its own; everything beyond its metadata name comes
        /// from the CascadeBill base.
        /// </summary>
        public new const string METADATA_NAME = "Example.Project";
        public Project() : base(METADATA_NAME) { }
        protected Project(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    public class ProjectService : CascadeBillService<Project>
    {
        public ProjectService() : base(Project.METADATA_NAME) { }
    }

    [Business("Example.ProjectEditPage", MetadataRuntimeType.Design)]
    public class ProjectEditPageUIController : VALRELIO.AppFrame.BillTemplate.Controllers.CascadeBillEditPageUIController
    {
        protected override Dictionary<string, string> DataItems
        {
            get { return new Dictionary<string, string> { { "Project", Project.METADATA_NAME } }; }
        }
    }

    [Business("Example.ProjectListPage", MetadataRuntimeType.Design)]
    public class ProjectListPageUIController : VALRELIO.AppFrame.BillTemplate.Controllers.CascadeBillListPageUIController
    {
        public override IBillService getBillService()
        {
            // Same lookup as the expense list page, keyed by the project metadata name.
            return (IBillService)ServiceFactory.GetService(Project.METADATA_NAME);
        }

        protected override Dictionary<string, string> DataItems
        {
            get { return new Dictionary<string, string> { { "Project", Project.METADATA_NAME } }; }
        }
    }
}
