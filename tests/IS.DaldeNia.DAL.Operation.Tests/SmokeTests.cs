using System;
using System.Linq;
using IS.DaldeNia.Platform.Core.Data;
using Xunit;

namespace IS.DaldeNia.DAL.Operation.Tests
{
    using Operation = IS.DaldeNia.Platform.Core.Data.Operation;

    public class SmokeTests : DatabaseTest
    {
        [Fact]
        public void Smoke()
        {
            var ins = Save(new Inspectorate { Code = 7, RegionCode = 54 });
            var inspector = Save(new Inspector { FullName = "A", Inspectorate = ins });
            var type = Save(new OperationType { Name = "Exam" });
            var op = Save(new Operation { Inspector = inspector, OperationType = type, OperationDate = new DateTime(2026, 1, 2, 10, 0, 0) });
            op.PaidAction.Add(new PaidAction { Price = 100, Paid = 30 });
            Uow.SaveChanges();
            var view = new OperationViewDAO(new IS.DaldeNia.DAL.Common.UnitOfWork(false));
            var costs = view.GetRange(new DateTime(2026, 1, 1), new DateTime(2026, 1, 3));
            Assert.Single(costs);
            Assert.Equal(100m, costs[0].Price);
            var o = new OperationDAO(new IS.DaldeNia.DAL.Common.UnitOfWork(false)).GetById(op.Id);
            Assert.Single(o.PaidAction);
        }
    }
}
