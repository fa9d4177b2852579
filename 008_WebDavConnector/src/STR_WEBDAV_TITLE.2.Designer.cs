namespace WebDavConnector
{
    partial class STR_WEBDAV_TITLE
    {
    }
}
