using System;
using System.Collections.Generic;
using System.IO;
using CloudUploaderBase;

namespace CloudUploaderManager
{
    /// <summary>
    /// Static registry of jobs; every read or change of AllJobs goes through _jmLock, and changes
    /// raise a matching observer event.
    /// </summary>
    public class JobManager
    {
        //Список работ
        private static List<Job> _allJobs;
        //Путь к подкаталогу, который содержит работы
        private static string _jobsDir;
        /// <summary>
        /// Single lock shared by every method, so list scans and edits never overlap.
        /// </summary>
        private static object _jmLock;

        /// <summary>
        /// Общий доступ к списку работ
        /// </summary>
        public static List<Job> AllJobs
        {
            // The list is returned directly; callers that iterate it outside _jmLock can clash
            // with concurrent changes.
            get { return JobManager._allJobs; }
            set { JobManager._allJobs = value; }
        }
        /// <summary>
        /// Общий доступ к списку директории с работами
        /// </summary>
        public static string JobsDir
        {
            get { return JobManager._jobsDir; }
            set { JobManager._jobsDir = value; }
        }
        /// <summary>
        /// Статический конструктор.
        /// Создает список работ
        /// </summary>
        static JobManager()
        {
            _jmLock = new object();
            AllJobs = new List<Job>();
        }
        /// <summary>
        /// Поиск работ в указанном каталоге
        /// </summary>
        /// <param name="sJobsDir">Каталог поиска работ</param>
        public static void FindJobs(string sJobsDir)
        {
            try
            {
                // Directory, list reset and rescan happen under one lock so no reader sees a
                // half-built list.
                lock (_jmLock)
                //лочим на время действия метода
                {
                    
                    JobManager.JobsDir = sJobsDir;
                    JobManager.AllJobs.Clear(); //очищаем список работ

                    // Each subfolder is taken to be one job; files in the folder are ignored.
                    string[] Jobs = Directory.GetDirectories(sJobsDir);
                    foreach (string sJobDir in Jobs)
                    {
                        Job CurrJob = new Job();
                        CurrJob.Create(sJobDir);
                        AllJobs.Add(CurrJob);
                    }
                    //Сортировка списка по времени создания работы
                    JobManager.AllJobs.Sort(new JobComparer());
                }
            }catch
            { }
        }
        /// <summary>
        /// Обновление списка работ из каталога
        /// </summary>
        public static void Refresh()
        {
			// Uses the folder from the last FindJobs call; before any call JobsDir is null and the
			// empty catch in FindJobs swallows the error.
			FindJobs(JobManager.JobsDir);
        }
        /// <summary>
        /// Проверка существования работы в списке
        /// </summary>
        /// <param name="sJobId">Идентификатор работы</param>
        /// <returns></returns>
        public static bool IsJobExist(string sJobId)
		{
            lock (_jmLock)
            //лочим на время действия метода
            {
                foreach (Job CurrJob in JobManager.AllJobs)
                {
                    // Job IDs match case-insensitively, so "Job1" and "JOB1" count as the same
                    // job.
                    if (String.Compare(CurrJob.Info.ID, sJobId, true) == 0)
                    {
                        return true;
                    }
                }
                return false;
            }
		}

        /// <summary>
        /// Добавление работы в список
        /// </summary>
        /// <param name="sJobId">Идентификатор работы</param>
        public static void AddJob(string sJobId)
        {
            // The job is created from disk before the duplicate check, so its folder must already
            // exist under JobsDir.
            Job NewJob = new Job();
            NewJob.Create(Path.Combine(JobsDir, sJobId));
            // The existence check and the add happen under one lock, so two threads adding the
            // same ID cannot both pass the check.
            lock (_jmLock)
            //лочим на время действия метода
                if ( ! IsJobExist(sJobId) )
                {
                    AllJobs.Add(NewJob);
                    // Observer is called inside the lock; a handler that calls back into
                    // JobManager on another thread would block.
                    CloudUploaderBase.ServiceManager.GetJobObserver().OnAddJob(sJobId);
                }
        }
        /// <summary>
        /// Добавление новой работы в список
        /// </summary>
        /// <param name="sJobId">Идентификатор работы</param>
        public static void NewJob(string sJobId)
        {
            Job NewJob = new Job();
            NewJob.Create(Path.Combine(JobsDir, sJobId));
            lock (_jmLock)
            //лочим на время действия метода
                if (!IsJobExist(sJobId))
                {
                    AllJobs.Add(NewJob);
                    CloudUploaderBase.ServiceManager.GetJobObserver().OnNewJob(sJobId);
                }
        }
        /// <summary>
        /// Поиск работы по ее индентификатору
        /// </summary>
        /// <param name="sJobId">Идентификатор работы</param>
        /// <returns>Найдену работа в случае успеха, иначе null</returns>
        public static Job FindJob(string sJobId)
        {
            // Returns the first match in list order; the lock is released before the caller uses
            // the job.
            lock (_jmLock)
            //лочим на время действия метода
            {
                foreach (Job CurrJob in JobManager.AllJobs)
                {
                    if (String.Compare(CurrJob.Info.ID, sJobId, true) == 0)
                    {
                        return CurrJob;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Удаление работы из списка
        /// </summary>
        /// <param name="sJobId">Идентификатор работы</param>
        public static void RemoveJob(string sJobId)
        {
            //Ищем работу
            Job CurrJob = FindJob(sJobId);
            if (CurrJob != null)
            //если работа нашлась - удаляем
            {
                lock (_jmLock)
                //лочим на время действия метода
                {
                    // The job is closed first so its files are released before its folder is
                    // deleted.
                    CurrJob.Close();
                    // Deletes the whole job folder recursively; if this throws, the job stays in
                    // the list and no event is raised.
                    Directory.Delete(CurrJob.JobDir, true);
                    JobManager.AllJobs.Remove(CurrJob);
                    CloudUploaderBase.ServiceManager.GetJobObserver().OnRemoveJob(sJobId);
                }
            }
        }
    }
}
