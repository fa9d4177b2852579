/*
 * Exposes one shared resource lookup for this library, built once by the static constructor and
 * registered with this library's fetcher.
 */
namespace CloudUploaderBase.Resources
{
	public class CloudUploaderBaseResource
	{
		private static ResourceBase _resource;
		
		static CloudUploaderBaseResource()
		{
			_resource = new ResourceBase();
			_resource.Register(new CloudUploaderBaseResourceFetcher());
		}
		
		public ResourceBase ResourceBase
		{
			get{return _resource;}
		}
		
		public static string GetString(string id)
		{
			return _resource.GetString(id);
		}
	}
}
