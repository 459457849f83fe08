/*
 * Supplies untyped lists of registered tasks and of task schedules.
 */
using System.Collections;

namespace Caldalix.Suite.Data
{
    public interface ISchedulerDataProvider
    {
        IList GetRegisteredTasks();
        IList GetTaskSchedules();
    }
}
