// Stand-in for java.util.concurrent.Executor: runs a command (ContextCompat's main executor runs it at once).
using Java.Lang;

namespace Java.Util.Concurrent
{
    public interface IExecutor
    {
        void Execute(IRunnable command);
    }
}
