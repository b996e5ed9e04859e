using System.Collections.Generic;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.Platform.DAL.Common
{
    /// <summary>
    /// The signed-in inspector's context, set by the calling application
    /// </summary>
    public static class Current
    {
        /// <summary>
        /// Signed-in inspector
        /// </summary>
        public static Inspector Inspector { get; set; }

        /// <summary>
        /// Identifier of the signed-in inspector
        /// </summary>
        public static long Inspector_Id
        {
            get { return Inspector.Id; }
        }

        /// <summary>
        /// Current inspectorate
        /// </summary>
        public static long? Inspectorate_Id { get; set; }

        /// <summary>
        /// Code of the current inspectorate
        /// </summary>
        public static int InspectorateCode { get; set; }

        /// <summary>
        /// Code of the current region
        /// </summary>
        public static byte RegionCode { get; set; }

        /// <summary>
        /// Inspectors who delegated their work to the signed-in inspector
        /// </summary>
        public static List<long> DelegatedInspectorIds { get; set; }
    }
}
