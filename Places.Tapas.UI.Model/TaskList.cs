/*
 * Collects non-null tasks of one result type into a list for later use.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Places.Tapas.UI.Model
{
    class TaskList<K>
    {
        private List<Task<K>> _tasks;

        public TaskList()
        {
            _tasks = new List<Task<K>>();
        }

        public List<Task<K>> Tasks
        {
            get { return _tasks; }
            private set { _tasks = value; }
        }

        /// <summary>
        /// Null entries are skipped; the same task passed twice is added twice.
        /// </summary>
        public void AddTask(params Task<K>[] tasks)
        {
            foreach (var t in tasks)
            {
                if (t != null)
                    Tasks.Add(t);
            }
        }
    }
}
