/*
 * Builds one shared ResourceBase on first use, registers this manager's fetcher with it, and
 * forwards string lookups by id to it.
 */
namespace CloudUploaderManager.Resources
{
    public class CloudUploaderManagerResource
    {
        static CloudUploaderBase.ResourceBase _resource;
        static CloudUploaderManagerResource()
        {
            _resource = new CloudUploaderBase.ResourceBase();

            _resource.Register(new CloudUploaderManagerResourceFetcher());
        }

        public static CloudUploaderBase.ResourceBase ResourceBase
        {
            get { return _resource; }
        }

        public static string GetString(string id)
        {
            return _resource.GetString(id);
        }
    }
}
