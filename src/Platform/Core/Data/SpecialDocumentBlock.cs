namespace IS.DaldeNia.Platform.Core.Data
{
    /// <summary>
    /// Block of special document forms
    /// </summary>
    public class SpecialDocumentBlock
    {
        /// <summary>
        /// Identifier
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Series
        /// </summary>
        public string Serie { get; set; }

        /// <summary>
        /// Subtype of the forms
        /// </summary>
        public virtual SpecialDocumentSubtype Subtype { get; set; }

        /// <summary>
        /// Waybill by which the block was received
        /// </summary>
        public virtual ReceiptInvoiceWaybill ReceiptInvoiceWaybill { get; set; }
    }
}
