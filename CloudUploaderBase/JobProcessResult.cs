/*
 * Holds the outcome of processing a job as a result code and a text description.
 */
using System.Windows.Forms;

namespace CloudUploaderBase
{
	public class JobProcessResult
	{
		private JobProcessResultCode _code;
		private string _description;
		
		public JobProcessResultCode Code
		{
			get{return _code;}
			set{_code = value;}
		}
		public string Description
		{
			get{return _description;}
			set{_description = value;}
		}
	}
}
