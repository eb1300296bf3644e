// Stand-in for the device framework's client API (TORVIMEXLib), which no package registry serves:
// only the members the proxy calls.
using System.Collections.Generic;

namespace TORVIMEXLib
{
	public delegate void ILoadServiceCallback(string serviceId, bool startLoading);
	public delegate void IServiceCallback(string reason, IService service, string varName, object value);

	public interface IService
	{
		string ServiceTypeIdentifier { get; }
		string Id { get; }
		void LoadService();
		bool ServiceLoaded { get; }
		event ILoadServiceCallback ServiceLoading;
		void AddCallback(IServiceCallback callback);
		void RemoveCallback(IServiceCallback callback);
		object InvokeAction(string actionName, Dictionary<string, object> inputs, out Dictionary<string, object> outputs);
		object QueryVariable(string varName);
	}
}
