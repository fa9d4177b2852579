/*
 * Plain data holders: URL-visit event arguments, plus the note store URL, user token and user id.
 */
using System;
using System.IO.IsolatedStorage;

namespace EvernoteOAuth
{
    public class UrlVisitedArgs : EventArgs
    {
        public string[] Params;
    }

    public class EvernoteNoteAccessParam
    {
        public string NoteStroreUrl;
        public string UserToken;
        public string UserId;
    }
}
