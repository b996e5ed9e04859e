using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace IS.DaldeNia.Platform.DAL.Common
{
    /// <summary>
    /// Base data access object of one entity type
    /// </summary>
    /// <typeparam name="T">Entity type</typeparam>
    public abstract class AbstractDAO<T> where T : class
    {
        /// <summary>
        /// Cached lists, one per DAO type, shared by every instance of that type
        /// </summary>
        private static readonly ConcurrentDictionary<Type, List<T>> _cache = new ConcurrentDictionary<Type, List<T>>();

        /// <summary>
        /// Unit of Work
        /// </summary>
        protected UnitOfWorkBase _unitOfWork;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="context">Unit of Work</param>
        protected AbstractDAO(UnitOfWorkBase context)
        {
            _unitOfWork = context;
        }

        /// <summary>
        /// Cached list filled by Load; every instance of the same DAO type reads the same list
        /// </summary>
        protected List<T> _list
        {
            get { return _cache.TryGetValue(GetType(), out var list) ? list : new List<T>(); }
            set { _cache[GetType()] = value; }
        }

        /// <summary>
        /// Entity set
        /// </summary>
        protected DbSet<T> DbSet
        {
            get { return _unitOfWork.DbSet<T>(); }
        }

        /// <summary>
        /// Data used for reading
        /// </summary>
        protected virtual IQueryable<T> DbSetView
        {
            get { return DbSet; }
        }

        /// <summary>
        /// Default sort of a page
        /// </summary>
        protected virtual string orderBy
        {
            get { return "Id"; }
        }

        /// <summary>
        /// Object by identifier; throws when there is none
        /// </summary>
        public virtual T GetById(long id)
        {
            var x = Expression.Parameter(typeof(T), "x");
            return DbSetView.Single(Expression.Lambda<Func<T, bool>>(Expression.Equal(Expression.Property(x, "Id"), Expression.Constant(id)), x));
        }

        /// <summary>
        /// All objects
        /// </summary>
        public virtual List<T> GetAll()
        {
            return DbSetView.ToList();
        }

        /// <summary>
        /// Adds a new object to the set
        /// </summary>
        public T Add(T entity)
        {
            return DbSet.Add(entity);
        }

        /// <summary>
        /// Marks the object with this identifier for deletion
        /// </summary>
        public virtual void Delete(long id)
        {
            Delete(DbSet.Find(id));
        }

        /// <summary>
        /// Marks the object for deletion
        /// </summary>
        public void Delete(T entity)
        {
            DbSet.Remove(entity);
        }

        /// <summary>
        /// Drops an unsaved object from the context
        /// </summary>
        public void DeleteFromLocal(T entity)
        {
            _unitOfWork._context.Entry(entity).State = EntityState.Detached;
        }

        /// <summary>
        /// Deletes the object with this identifier and saves
        /// </summary>
        public virtual void DeleteAndCommit(long id)
        {
            Delete(id);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Wraps a query so that rows start + 1 to start + limit come back, ordered by sort
        /// (orderBy when sort is empty)
        /// </summary>
        protected string GetPagingWithIndex(string query, int start, int limit, string sort)
        {
            return "SELECT * FROM (SELECT ROW_NUMBER() OVER (ORDER BY " + (string.IsNullOrWhiteSpace(sort) ? orderBy : sort) + ") AS RowIndex, t.* FROM (" + query + ") t) p" +
                " WHERE RowIndex > " + start + " AND RowIndex <= " + (start + limit) + " ORDER BY RowIndex";
        }
    }
}
