namespace EvernoteConnectorLib
{
    /// <summary>
    /// Codes have explicit values, so reordering members does not change any number. In this flow
    /// WebException maps to CNT_NETWORKERROR, an unexpected response shape to CNT_VERSIONERROR, and
    /// a redisplayed login form to AUT_PASSWORD.
    /// </summary>
    public enum ECErrorCode
    {
        //Open Source file Error
        ERR_FILEOPEN = 1,           //File not exists or Directory not exists
        ERR_FILESUPPORT = 2,        //File not support

        //Configure Error
        CFG_USRPWDEMPTY = 3,       //Username or Password is empty
        CFG_PROXYSETTING = 4,       //Proxy setting is not correct

        //Network Error
        CNT_NETWORKERROR = 5,       //Network error, connection error
        CNT_VERSIONERROR = 6,       //Version not supported
        CNT_ACCOUNTCLOSE = 7,       //Censored account
        CNT_MANYFALIURES = 8,       //Multiple login error, session expired.

        //Authorization Error
        AUT_USERNAME = 9,           //Username not correct
        AUT_PASSWORD = 10,          //Password not correct

        //NoteStore Error
        NST_NOTEBOOKNAME = 11,      //Notebook name is not correct.
        NST_NOTEBOOKLIMIT = 12,     //Notebook limit reached, more than 100.
        NST_NOTEBOOKEXIST = 13,     //Notebook exist.

        NST_NOTETITLE = 14,         //Note title is empty or length longer than 100.
        NST_NOTECONTENT = 15,       //Note content is empty
        NST_NOTEMIME = 16,          //Note mime type not correct
        NST_NOTEDTD = 17,           //Note dtd not correct

        NST_NOTELIMIT = 18,         //free account has exceeds this note ranges
        NST_NOTETOOLARGE = 19,      //Note has too big size, more than 25MB.
        NST_NOTERESOURCELT = 20,    //Note resource has too many, more than 1000.
        NST_NOTERESOURCESZ = 21,     //Note resource has too big size, more than 100MB. 

        //General error
        NST_NOTEQUOTA = 22,         //Quota has reached in Evernote account.
        NST_NOTENOTEBOOK = 23,       //Notebook needs to be specified.

        /// <summary>
        /// Zero is default(ECErrorCode), so an unset code reads as unknown. It is also the
        /// catch-all for unexpected exceptions.
        /// </summary>
        ERR_UNKNOW = 0
    }
}
