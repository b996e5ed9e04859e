using System;
using IS.DaldeNia.DAL.Common;

namespace IS.DaldeNia.Platform.DAL.Common
{
    /// <summary>
    /// Log of register reads
    /// </summary>
    public static class LogSelectDAO
    {
        /// <summary>
        /// Records a read of a register: its name, the text, the time and the current inspector
        /// </summary>
        /// <param name="registerName">Register name</param>
        /// <param name="text">What was read</param>
        public static void WriteLog(string registerName, string text)
        {
            using (var unitOfWork = new UnitOfWork(false))
            {
                unitOfWork.ExecuteCommand("INSERT INTO LogSelectSet (RegisterName, Text, Date, Inspector_Id) VALUES ({0}, {1}, {2}, {3})",
                    registerName, text, DateTime.Now, Current.Inspector == null ? (long?)null : Current.Inspector_Id);
            }
        }
    }
}
