/*
 * Adds combinators for CSharpFunctionalExtensions Result<T, E> that transform both the success
 * value and the error, or turn a success into a failure when a check fails. Each method passes an
 * existing failure through without calling the value functions, so mappers and predicates only see
 * values of successful results. The async variants use ConfigureAwait(false), so their
 * continuations need not resume on the caller's context.
 */
using System;
using System.Threading.Tasks;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Extensions
{
    public static class ResultExtensions
    {
        public static Result<NT, NE> Map<T, E, NT, NE>(this Result<T, E> result, Func<T, NT> valueMap, Func<E, NE> errorMap)
        {
            // Exactly one mapper runs: a failure with error "x" becomes Failure(errorMap("x")) and
            // valueMap is never called.
            return result.IsFailure
                ? Result.Failure<NT, NE>(errorMap(result.Error))
                : Result.Success<NT, NE>(valueMap(result.Value));
        }
        
        public static async Task<Result<NT, NE>> MapAsync<T, E, NT, NE>(this Result<T, E> result, Func<T, Task<NT>> valueMap, Func<E, NE> errorMap)
        {
            return result.IsSuccess
                ? Result.Success<NT, NE>(await valueMap(result.Value).ConfigureAwait(false))
                : Result.Failure<NT, NE>(errorMap(result.Error));
        }

        public static Result<T, E> Ensure<T, E>(this Result<T, E> result, Func<T, bool> predicate, Func<T, E> errorFunc)
        {
            // On failure the predicate is skipped and the same result is returned; on success a
            // false predicate builds the error from the value.
            return result.IsFailure || predicate(result.Value)
                ? result
                : Result.Failure<T, E>(errorFunc(result.Value));
        }
        
        public static Result<T, E> EnsureNotNull<T, E>(this Result<T, E> result, E error) where T : class
        {
            // A failure is rebuilt with its original error, so the supplied error is used only for
            // a successful null value.
            if (result.IsFailure) return Result.Failure<T, E>(result.Error);
            return result.Value != null ? Result.Success<T, E>(result.Value) : Result.Failure<T, E>(error);
        }

        public static async Task<Result<T, E>> EnsureAsync<T, E>(this Result<T, E> result,
            Func<T, bool> predicate, Func<T, Task<E>> errorFunc)
        {
            // Only the error factory is asynchronous here; the predicate runs synchronously.
            return result.IsFailure || predicate(result.Value)
                ? result
                : Result.Failure<T, E>(await (errorFunc(result.Value)).ConfigureAwait(false));
        }

        public static async Task<Result<T, E>> EnsureAsync<T, E>(this Result<T, E> result,
            Func<T, Task<bool>> predicate, Func<T, Task<E>> errorFunc)
        {
            // The error factory is awaited only when the awaited predicate returns false.
            return result.IsFailure || await (predicate(result.Value)).ConfigureAwait(false)
                ? result
                : Result.Failure<T, E>(await (errorFunc(result.Value)).ConfigureAwait(false));
        }
    }
}
