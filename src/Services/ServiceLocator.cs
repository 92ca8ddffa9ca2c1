/*
 * Keeps one process-wide map from a service type to an implementation type, and builds an instance
 * from that map on request.
 */
using System;
using System.Collections.Generic;

namespace SPAJMobile.Services
{
    /// <summary>
    /// Maps a service type to the implementation registered last for it.
    /// </summary>
    public class ServiceLocator
    {
        public static ServiceLocator Instance { get; } = new ServiceLocator();

        private readonly Dictionary<Type, Type> registrations = new Dictionary<Type, Type>();

        public void Register<TService, TImpl>() where TImpl : TService, new()
        {
            registrations[typeof(TService)] = typeof(TImpl);
        }

        public T Get<T>() where T : class
        {
            // Each call builds a new object through the parameterless constructor. A type that was
            // never registered gives null.
            return registrations.TryGetValue(typeof(T), out Type impl) ? (T)Activator.CreateInstance(impl) : null;
        }
    }
}
