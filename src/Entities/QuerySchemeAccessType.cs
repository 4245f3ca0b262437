/*
 * A saved query scheme is either private, stored as 0, or public, stored as 1.
 */
namespace VALRELIO.AppFrame.Entities
{
    /// <summary>
    /// 查询方案访问类型：私有、公共
    /// </summary>
    public enum QuerySchemeAccessType
    {
        Private = 0,
        Public = 1,
    }
}
