/*
 * Orders jobs by the creation time of their uploaded items, for JobManager's list sort.
 */
using System;
using System.Collections.Generic;

namespace CloudUploaderManager
{
    public class JobComparer : IComparer<Job>
    {
        public int Compare(Job j1, Job j2)
        {
            // Ascending comparison: the job with the earlier creation time sorts first.
            return j1.Info.UploadedItems.CreationTime.CompareTo(j2.Info.UploadedItems.CreationTime);
        }
    }
}
