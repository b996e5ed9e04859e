/*
 * Data access for WorkOnLineRaid records on AbstractDAO. DbSetView eagerly loads the event type,
 * and GetNextNumber assigns raid numbers per region and inspectorate.
 */
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Domain.WorkOnLine;
using IS.DaldeNia.Platform.DAL.Common;
using System.Linq;
using System.Data.Entity;
using System.Linq.Expressions;

using System.Collections.Generic;

namespace IS.DaldeNia.DAL.Operation
{
    public class WorkOnLineRaidDAO : AbstractDAO<WorkOnLineRaid>
    {
        public WorkOnLineRaidDAO(UnitOfWorkBase context) : base(context)
        {

        }

        protected override IQueryable<WorkOnLineRaid> DbSetView
        {
            get
            {
                return DbSet
                    .Include(x => x.EventType);
            }
        }

        /// <summary>
        /// Uses the same scheme as WorkOnLineDAO.GetNextNumber: region code, three-digit
        /// inspectorate code and an eight-digit sequence. Numbers of other lengths or codes are
        /// ignored, so the result is the highest matching number plus one, or the sequence start
        /// 00000001 when none match.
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
    }
}
