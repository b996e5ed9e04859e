namespace IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery
{
    /// <summary>
    /// Parameters of a register query
    /// </summary>
    public class BaseQueryParam
    {
    }
}
