// Stand-in for the XLabs.IoC and XLabs.Platform packages: the resolver and the network-status
// types ZalviVex uses. Register is the hook a host uses to supply an IDevice.
using System;
using System.Collections.Generic;

namespace XLabs.Ioc
{
    public static class Resolver
    {
        private static readonly Dictionary<Type, object> Instances = new Dictionary<Type, object>();

        /// <summary>Hook: makes <paramref name="instance"/> the answer for Resolve&lt;T&gt;().</summary>
        public static void Register<T>(T instance) where T : class
        {
            lock (Instances) Instances[typeof(T)] = instance;
        }

        public static T Resolve<T>() where T : class
        {
            lock (Instances) return Instances.TryGetValue(typeof(T), out var o) ? (T)o : null;
        }
    }
}

namespace XLabs.Platform.Services
{
    public enum NetworkStatus { NotReachable, ReachableViaWiFiNetwork }

    public interface INetwork
    {
        NetworkStatus InternetConnectionStatus();
    }
}

namespace XLabs.Platform.Device
{
    public interface IDevice
    {
        XLabs.Platform.Services.INetwork Network { get; }
    }
}
