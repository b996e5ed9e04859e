/*
 * Data access for WorkOnLine records built on AbstractDAO. DbSetView adds eager loading of related
 * entities. GetNextNumber derives the next record number from the current region and inspectorate
 * codes. The remaining methods answer existence and per-day lookups directly against DbSet.
 */
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Domain.WorkOnLine;
using IS.DaldeNia.Platform.Common;
using IS.DaldeNia.Platform.DAL.Common;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace IS.DaldeNia.DAL.Operation
{
    public class WorkOnLineDAO : AbstractDAO<WorkOnLine>
    {
        public WorkOnLineDAO(UnitOfWorkBase context) : base(context)
        {

        }

        protected override IQueryable<WorkOnLine> DbSetView
        {
            get
            {
                return DbSet
                    .Include(x => x.USMTInformationMessage) //Информация о принятых решениях в УСМТ
                    .Include(x => x.EventType)
                    .Include(x => x.Inspector);
            }
        }

        /// <summary>
        /// Collects the numbers of records whose inspector belongs to the current inspectorate and
        /// keeps only those shaped as region code, three-digit inspectorate code and eight more
        /// digits. It returns the largest of these plus one, so 1400500000007 gives 1400500000008.
        /// For region code 14 and inspectorate code 5 with none matching, it returns 1400500000001.
        /// </summary>
        public long? GetNextNumber()
        {
            List<long?> nums = DbSet.Where(x => x.Inspector.Inspectorate_Id == Current.Inspectorate_Id).Select(x => x.Number).ToList();
            List<long> nums2 = new List<long>();

            int regionCodeLen = Current.RegionCode.ToString().Length;
            foreach (long? num in nums)
                if (num.HasValue && num.ToString().Length == 11 + regionCodeLen)
                    if (byte.Parse(num.ToString().Substring(0, regionCodeLen)) == Current.RegionCode)
                        if (int.Parse(num.ToString().Substring(regionCodeLen, 3)) == Current.InspectorateCode)
                            nums2.Add(num.Value);

            return nums2.Count > 0 ? nums2.Max() + 1 : long.Parse(string.Format("{0}{1}00000001", Current.RegionCode.ToString(), Current.InspectorateCode.ToString().PadLeft(3, '0')));
        }

        /// <summary>
        /// Проверка привязан ли объект ссылкой на журнал работы на линии
        /// </summary>
        public bool CheckHasPersonRelation(long personId)
        {
            return DbSetView.Where(x => x.Person_Id == personId
                || x.DriverPerson_Id == personId
                || x.PlacemanPerson_Id == personId)
                .FirstOrDefault() != null;
        }

        public bool CheckIfExists(long id)
        {
            return DbSet.FirstOrDefault(x => x.Id == id) != null;
        }

        public List<WorkOnLine> GetByRaidId(long raidId, DateTime dateTime)
        {
            var startdate = DateHelper.StartOfDay(dateTime);
            var enddate = DateHelper.EndOfDay(dateTime);
            // The range runs from the start to the end of the given day, inclusive. DbSet is used
            // here rather than DbSetView, so the related entities are not eagerly loaded.
            return DbSet.Where(x => x.Raid_Id == raidId && x.OperationDate >= startdate && x.OperationDate <= enddate).ToList();
        }
    }
}
