/*
 * Races a Response task against a delay so the caller stops waiting after a fixed time. On expiry
 * it cancels the caller's token source, if one is given and not yet cancelled, and throws
 * TimeoutException; otherwise it returns the task's own result.
 */
using POPsServiceClient.Models;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace POPsServiceClient
{
    internal static class ExtensionMethods
    {

        public static async Task<Response> TimeoutAfter(this Task<Response> task, CancellationTokenSource cancellationTokenSource, TimeSpan timeout)
        {
            using (var timeoutCancellationTokenSource = new CancellationTokenSource())
            {
                var completedTask = await Task.WhenAny(task, Task.Delay(timeout, timeoutCancellationTokenSource.Token));
                if (completedTask == task)
                {
                    // After your operation finishes, call Cancel() to cancel Task.Delay() and
                    // avoid leaking Task.Delay() until its timeout elapses
                    timeoutCancellationTokenSource.Cancel();

                    // Awaiting the finished task yields its result or rethrows its exception
                    // unwrapped.
                    return await task;
                    
                }

                // On timeout the task itself keeps running; it stops only if it observes this
                // token.
                if (cancellationTokenSource != null && !cancellationTokenSource.IsCancellationRequested)
                {
                    cancellationTokenSource.Cancel();
                }

                throw new TimeoutException("The operation has timed out.");
            }
        }
      
    }
}
