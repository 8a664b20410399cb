using System.Collections.Generic;
using System;

namespace Evtero
{
	/// <summary>
	/// Each type maps to a cached instance, null until the first GetService, and the creator that
	/// builds it.
	/// </summary>
	public class ServiceContainer
	{
		/// <summary>
		/// 	Lock object
		/// </summary>
		private object lockObject = new object ();

		/// <summary>
		/// 	Dictionary type service
		/// </summary>
		private Dictionary<Type, Tuple<object, Func<object>>> dictionary = new Dictionary<Type, Tuple<object, Func<object>>> ();

		/// <summary>
		/// 	Adds a service.
		/// </summary>
		/// <typeparam name='T'>
		/// 	Service type
		/// </typeparam>
		/// <param name='creator'>
		/// 	Method that return service
		/// </param>
		public void AddService<T> (Func<object> creator)
		{
			AddService (typeof(T), creator);
		}

		public void AddService (Type type, Func<object> creator)
		{
			lock (lockObject) {

				// The first registration wins; a later one for the same type is ignored unless the
				// type is removed first.
				if (dictionary.ContainsKey (type) == false) {
					dictionary.Add (type, Tuple.Create ((object) null, creator));
				}
			}
		}

		/// <summary>
		/// 	Gets the service.
		/// 	If service doesn't created - executed callback, and save service instance to dictionary
		/// </summary>
		/// <returns>
		/// 	The service.
		/// </returns>
		/// <param name='type'>
		/// 	Type.
		/// </param>
		public object GetService (Type type)
		{
			object result = null;
			lock (lockObject) {
				Tuple<object, Func<object>> tuple = null;
				dictionary.TryGetValue (type, out tuple);
				if (tuple != null) {
					// The instance is created under the lock, so concurrent callers share one
					// instance. A null result is not cached, and the creator runs again next call.
					if (tuple.Item1 == null) {
						var creator = tuple.Item2;
						// Tuples are immutable, so the entry is replaced rather than updated.
						dictionary.Remove (type);
						tuple = Tuple.Create (creator (), creator);
						dictionary.Add (type, tuple);
					}
					result = tuple.Item1;
				}
			}

			return result;
		}

		/// <summary>
		/// 	Returns an service of a given type
		/// </summary>
		/// <typeparam name="T">
		/// 	Type of service
		/// </typeparam>
		/// <returns>
		/// 	Instance of service or null
		/// </returns>
		public T GetService<T> () where T:class
		{
			// Null when the type is unregistered or the instance is not a T.
			return GetService (typeof(T)) as T;
		}

		/// <summary>
		/// 	Create new service of specified type, but doesn't save in dictionary.
		/// </summary>
		/// <returns>
		/// 	The service.
		/// </returns>
		/// <param name='type'>
		/// 	Type.
		/// </param>
		public object CreateService (Type type)
		{
			// The creator runs outside the lock and gives a fresh instance each call, never
			// cached.
			Tuple<object, Func<object>> tuple = null;
			lock (lockObject) {
				dictionary.TryGetValue (type, out tuple);
			}
			
			return tuple != null ? tuple.Item2 () : null;
		}

		/// <summary>
		/// 	Create an service of a given type
		/// </summary>
		/// <typeparam name="T">
		/// 	Type of service
		/// </typeparam>
		/// <returns>
		/// 	Instance of service or null
		/// </returns>
		public T CreateService<T> () where T:class
		{
			return CreateService (typeof(T)) as T;
		}

		/// <summary>
		/// 	Removes service from collection.
		/// </summary>
		/// <typeparam name='T'>
		/// 	The 1st type parameter.
		/// </typeparam>
		public void RemoveService<T> ()
		{
			RemoveService (typeof(T));
		}

		/// <summary>
		/// 	Removes service from collection.
		/// </summary>
		/// <param name='type'>
		/// 	Type.
		/// </param>
		public void RemoveService (Type type)
		{
			lock (lockObject) {
				dictionary.Remove (type);
			}
		}
	}
}
