namespace IS.DaldeNia.Platform.Core.Data
{
    /// <summary>
    /// Waybill by which special document forms are received
    /// </summary>
    public class ReceiptInvoiceWaybill
    {
        /// <summary>
        /// Identifier
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Inspector who received the forms
        /// </summary>
        public virtual Inspector Inspector { get; set; }
    }
}
