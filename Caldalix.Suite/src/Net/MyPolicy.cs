using System.Net;
using System.Security.Cryptography;
using System.Diagnostics; 

namespace Caldalix.Suite.Net
{
    /// <summary>
    /// Implements ICertificatePolicy to validate server certificates.
    /// </summary>
    public class MyPolicy : ICertificatePolicy
    {
        public MyPolicy()
        {
        }
        //  The CheckValidationResult method defines validation criteria 
        //  for an X.509 certificate.
        //  Only certificates without validation problems are accepted.
        public bool CheckValidationResult(ServicePoint srvPoint, System.Security.Cryptography.X509Certificates.X509Certificate certificate, WebRequest request, int certificateProblem) 
        {
            // Any nonzero problem code rejects the certificate.
            return certificateProblem == 0;
        }
        //  Call the SetupPolicy method to establish the policy defined 
        //  in the MyPolicy class.
        [Conditional ("DEBUG")]
        public static void SetupPolicy()
        {
            ServicePointManager.CertificatePolicy = new MyPolicy();
        }    
    }
}
