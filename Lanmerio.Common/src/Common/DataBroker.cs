/*
 * Keeps payloads in a Guid-keyed dictionary so one screen can push a parameter and another can pop
 * it by token. Every access locks the dictionary.
 */
using System;
using System.Collections.Generic;

namespace Lanmerio.Common.Common
{
	internal sealed class DataBroker : IDataBroker
	{
		private readonly Dictionary<Guid, object> _data = new Dictionary<Guid, object>();

		public BrokerToken Push<T>(T data)
			where T : BrokeredParameter
		{
			return new BrokerToken { Token = PushPrivate(data) };
		}

		private Guid PushPrivate(object data)
		{
			if (data == null)
			{
				throw new ArgumentNullException(nameof(data));
			}

			var key = Guid.NewGuid();

			lock (_data)
			{
				_data[key] = data;
			}

			return key;
		}

		public T Pop<T>(BrokerToken tokenContainer)
			where T : BrokeredParameter
		{
			// The entry is removed before this cast runs, so requesting the wrong type throws
			// InvalidCastException and the payload is gone.
			return (T)Pop(tokenContainer.Token);
		}

		private object Pop(Guid token)
		{
			lock (_data)
			{
				if (_data.TryGetValue(token, out var data))
				{
					// Removal makes each token single-use: a second Pop, or a Pop with an unknown
					// token, throws ArgumentException.
					_data.Remove(token);
					return data;
				}
			}

			throw new ArgumentException("Your token is not valid or you already received data.", nameof(token));
		}

		public int RecordsCount
		{
			get
			{
				lock (_data)
				{
					return _data.Count;
				}
			}
		}
	}
}
