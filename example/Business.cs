// The small business application a platform user writes on AppFrame: its entities, services and pages.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using VALRELIO.AppFrame.DictTemplate.Controllers;
using VALRELIO.AppFrame.DictTemplate.Entities;
using VALRELIO.AppFrame.DictTemplate.Services;
using VALRELIO.Runtime.Core.Loaders;

namespace Example
{
    /// <summary>Units of measure: a plain dictionary.</summary>
    [Serializable, Business(METADATA_NAME, MetadataRuntimeType.Entity)]
    public class Unit : Dict
    {
        public new const string METADATA_NAME = "Example.Unit";
        public Unit() : base(METADATA_NAME) { }
        protected Unit(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    public class UnitService : DictService<Unit>
    {
        public UnitService() : base(Unit.METADATA_NAME) { }
    }

    [Business("Example.UnitListPage", MetadataRuntimeType.Design)]
    public class UnitListPageUIController : DictListPageUIController
    {
        protected override Dictionary<string, string> DataItems
        {
            get { return new Dictionary<string, string> { { "Unit", Unit.METADATA_NAME } }; }
        }
    }
}
