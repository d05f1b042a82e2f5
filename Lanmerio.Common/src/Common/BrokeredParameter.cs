/*
 * Defines payloads passed between screens through the data broker. The non-generic base lets the
 * broker accept any payload. The generic form carries a TaskCompletionSource that the receiver
 * completes and the sender awaits through WaitForResultAsync. BrokerToken wraps the Guid key
 * issued for a stored payload.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Lanmerio.Common.Common
{
	public abstract class BrokeredParameter
	{
		protected BrokeredParameter() { }
	}
	
	public abstract class BrokeredParameter<TResult> : BrokeredParameter
	{
		protected BrokeredParameter(CancellationToken cancellationToken = default(CancellationToken))
		{
			CancellationToken = cancellationToken;
		}
		
		public TaskCompletionSource<TResult> TaskCompletionSource { get; } = new TaskCompletionSource<TResult>();
		
		public CancellationToken CancellationToken { get; }
		
		public Task<TResult> WaitForResultAsync()
		{
			return TaskCompletionSource.Task;
		}
	}
	
	public sealed class BrokerToken
	{
		public Guid Token { get; set; }
	}
}
