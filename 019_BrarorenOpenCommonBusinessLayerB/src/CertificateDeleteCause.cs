/*
 * Four certificate deletion reasons, implicitly numbered zero through three in declaration order.
 */
namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    public enum CertificateDeleteCause
    {
        Unavailable,
        Expired,
        Security,
        TechnicalMaintenance
    }
}
