/*
 * Defines a task contract that runs with zero or more string arguments and returns a bool.
 */
namespace Nature.Service
{
    public interface ITask
    {
        bool Run(params string[] args);
    }
}
