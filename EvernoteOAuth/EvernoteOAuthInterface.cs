/*
 * Two roles the authorizer needs: showing the owner the authorization page, and reporting
 * callback-URL visits.
 */
using System;

namespace EvernoteOAuth
{
    public interface IUrlListeningService
    {
        string CallbackUrl { get; }

        event EventHandler<UrlVisitedArgs> UrlVisited;
    }

    public interface IOwnerAuthorization
    {
        void Authrorize(string url);
    }
}
