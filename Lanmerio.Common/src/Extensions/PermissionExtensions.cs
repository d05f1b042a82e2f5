/*
 * Wraps Xamarin.Essentials permission calls so that a caller on any thread can check a permission
 * type, check it and request it if needed, request it, or read its rationale flag, with the
 * platform call running on the main thread. Each public generic method builds a fresh permission
 * instance and runs the call directly when already on the main thread. Otherwise it awaits
 * MainThread.InvokeOnMainThreadAsync and copies the status into a captured local before returning
 * it. The check and check-or-request paths go through private wrappers that turn
 * PermissionException and TaskCanceledException into Denied. The public RequestAsync calls the
 * platform request directly, so exceptions from it reach the caller.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using static Xamarin.Essentials.Permissions;

namespace Lanmerio.Common.Extensions
{
    public static class PermissionExtensions
    {
        /// <remarks>Catches exceptions, that are caused by the order of permissions check.</remarks>
        private static async Task<PermissionStatus> CheckAsyncSafe<TPermission>(this TPermission permission)
            where TPermission : BasePermission
        {
            // Only these two exception types become Denied; any other exception thrown by
            // CheckStatusAsync still propagates to the caller.
            try
            {
                return await permission.CheckStatusAsync();
            }
            catch (PermissionException)
            {
                return PermissionStatus.Denied;
            }
            catch (TaskCanceledException)
            {
                return PermissionStatus.Denied;
            }
        }
        
        /// <remarks>Catches exceptions, that are caused by the order of permissions check.</remarks>
        private static async Task<PermissionStatus> CheckOrRequestSafeAsync<TPermission>(this TPermission permission)
            where TPermission : BasePermission
        {
            try
            {
                var status = await permission.CheckStatusAsync();
                // A permission that is already Granted returns without a prompt; any other status,
                // such as Denied or Unknown, is replaced by whatever RequestAsync reports.
                if (status != PermissionStatus.Granted) status = await permission.RequestAsync();
                return status;
            }
            catch (PermissionException)
            {
                return PermissionStatus.Denied;
            }
            catch (TaskCanceledException)
            {
                return PermissionStatus.Denied;
            }
        }
        
        /// <remarks>Catches exceptions, that are caused by the order of permissions check.</remarks>
        private static async Task<PermissionStatus> RequestSafeAsync<TPermission>(this TPermission permission)
            where TPermission : BasePermission
        {
            try
            {
                var status = await permission.CheckStatusAsync();
                // Performs the same check-then-request sequence and the same exception mapping as
                // CheckOrRequestSafeAsync.
                if (status != PermissionStatus.Granted) status = await permission.RequestAsync();
                return status;
            }
            catch (PermissionException)
            {
                return PermissionStatus.Denied;
            }
            catch (TaskCanceledException)
            {
                return PermissionStatus.Denied;
            }
        }

        /// <remarks>Checks permission in the main thread.</remarks>
        public static async Task<PermissionStatus> CheckAsyncSafe<TPermission>() where TPermission : BasePermission, new()
        {
            // Denied is only the starting value; each branch below overwrites it with the status
            // returned by the wrapper.
            var result = PermissionStatus.Denied;
            // The new() constraint lets each call create its own permission instance; no instance
            // is cached between calls.
            var permission = new TPermission();
            if (MainThread.IsMainThread)
            {
                var status = await permission.CheckAsyncSafe();
                result = status;
            }
            else
            {
                // The lambda writes the captured result, and awaiting InvokeOnMainThreadAsync
                // ensures that write has happened before result is returned below; the lambda's
                // own return value is discarded.
                await MainThread.InvokeOnMainThreadAsync(async () =>
                {
                    var status = await permission.CheckAsyncSafe();
                    return result = status;
                });
            }

            return result;
        }
        
        /// <remarks>Requests permission in the main thread.</remarks>
        public static async Task<PermissionStatus> CheckOrRequestAsync<TPermission>() where TPermission : BasePermission, new()
        {
            var result = PermissionStatus.Denied;
            var permission = new TPermission();
            
            if (MainThread.IsMainThread)
            {
                // Already on the main thread, so the check and any prompt run inline without
                // marshalling.
                var status = await permission.CheckOrRequestSafeAsync();
                result = status;
            }
            else
            {
                // As in CheckAsyncSafe, the status reaches the caller through the captured local
                // rather than through the awaited task's value.
                await MainThread.InvokeOnMainThreadAsync(async () =>
                {
                    var status = await permission.CheckOrRequestSafeAsync();
                    return result = status;
                });
            }

            return result;
        }
        
        /// <remarks>Requests permission in the main thread.</remarks>
        public static async Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : BasePermission, new()
        {
            var result = PermissionStatus.Denied;
            var permission = new TPermission();

            if (MainThread.IsMainThread)
            {
                // Unlike the check paths, this calls the platform RequestAsync with no wrapper, so
                // PermissionException or TaskCanceledException propagate instead of becoming
                // Denied.
                var status = await permission.RequestAsync();
                result = status;
            }
            else
            {
                await MainThread.InvokeOnMainThreadAsync(async () =>
                {
                    var status = await permission.RequestAsync();
                    return result = status;
                });
            }

            return result;
        }
        
        /// <remarks>Checks the rationale in the main thread.</remarks>
        public static async Task<bool> ShouldShowRationale<TPermission>() where TPermission : BasePermission, new()
        {
            var result = false;
            var permission = new TPermission();
            
            if (MainThread.IsMainThread)
            {
                // ShouldShowRationale is synchronous, so it is called directly rather than
                // awaited.
                result = permission.ShouldShowRationale();
            }
            else
            {
                // Uses the action overload; the assignment inside the lambda sets result before
                // the awaited call completes.
                await MainThread.InvokeOnMainThreadAsync(() => result = permission.ShouldShowRationale());
            }

            return result;
        }
    }
}
