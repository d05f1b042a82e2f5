using System;
using System.Threading.Tasks;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Extensions
{
    public static class ResultTaskExtensions
    {
        /// <summary>
        /// Runs the action with the error when the awaited result failed; the result passes on
        /// unchanged.
        /// </summary>
        public static async Task<Result> OnFailure(this Task<Result> resultTask, Action<string> action)
        {
            var result = await resultTask.ConfigureAwait(false);
            if (result.IsFailure)
            {
                action(result.Error);
            }

            return result;
        }
    }
}
