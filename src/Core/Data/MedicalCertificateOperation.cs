namespace IS.DaldeNia.Core.Data
{
    /// <summary>
    /// Operation based on a medical certificate
    /// </summary>
    public class MedicalCertificateOperation : IS.DaldeNia.Platform.Core.Data.Operation
    {

    }
}
