namespace IS.DaldeNia.Platform.DAL.Common.Common.Interface
{
    /// <summary>
    /// Data access object that keeps its rows in a cache
    /// </summary>
    public interface IChacheDAO
    {
        /// <summary>
        /// Загрузить данные в кэш
        /// </summary>
        void Load();
    }
}
