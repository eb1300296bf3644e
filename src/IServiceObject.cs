using System;

namespace CodeGenerator
{
	/// <summary>
	/// What every generated service proxy offers beyond its own service contract: the bound
	/// service's identity, its type check, loading, and the version the proxy was built for.
	/// </summary>
	public interface IServiceObject
	{
		String ServiceType { get; }
		String ServiceId { get; }
		bool IsServiceOfType(string serviceType);
		void LoadService();
		bool ServiceLoaded { get; }
		int MajorVersion { get; }
		int MinorVersion { get; }
		event TORVIMEXLib.ILoadServiceCallback ServiceLoading;
	}
}
