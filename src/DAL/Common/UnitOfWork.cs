using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.DAL.Common
{
    /// <summary>
    /// Unit of work on the application's database
    /// </summary>
    public class UnitOfWork : UnitOfWorkBase
    {
        /// <summary>
        /// Opens a new context on the application's database
        /// </summary>
        /// <param name="reload">Whether data is to be read anew; every unit of work opens a new
        /// context, so it reads from the database either way</param>
        public UnitOfWork(bool reload)
            : base(new DataContext())
        {
        }
    }
}
