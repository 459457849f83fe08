/*
 * Builds an AppCredentials object from a type chosen at construction by passing that type to
 * GenericFactory.Create. If the type is null, GetAppCredentials throws instead.
 */
using System;
using Caldalix;

namespace Caldalix.Suite
{
    public class AppCredentialsFactory
    {
        private System.Type credentialsType;

        public AppCredentialsFactory(System.Type credType)
        {
            this.credentialsType = credType;
        }

        public AppCredentials GetAppCredentials()
        {
            if (this.credentialsType == null)
            {
                throw new Exception("AppCredentialsFactory.GetAppCredentials() failed: CredentialsType property has not been initialized.");
            }
            return (AppCredentials)GenericFactory.Create(this.credentialsType, null);
        }
    }
}
