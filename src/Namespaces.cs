// AppFrame's own namespaces that files import without using a type from them.
namespace VALRELIO.AppFrame.Biz.Aop { }
namespace VALRELIO.AppFrame.Biz.Batch { }
namespace VALRELIO.AppFrame.Biz.Caching { }
namespace VALRELIO.AppFrame.Criterias { }
namespace VALRELIO.AppFrame.DetailTemplate.Entities { }
namespace VALRELIO.AppFrame.DetailTemplate.Services { }
namespace VALRELIO.AppFrame.Entities.EntityUI { }
namespace VALRELIO.AppFrame.Services.Authorization { }
namespace VALRELIO.AppFrame.Services.EntityStateHandle { }
namespace VALRELIO.AppFrame.Services.Validation { }
