// Stand-in for the PlayHaven ad SDK (namespace PlayHaven and PlayHavenManager): requests print
// what they ask for; a MetadataRequest answers OnSuccess with the JSON file for its placement kept
// in stubs/PlayHaven/ (none when there is no file).
using System.IO;
using LitJson;

namespace PlayHaven
{
	public delegate void SuccessHandler(JsonData responseData);

	public class OpenRequest
	{
		public OpenRequest(string token, string secret) { }
		public void Send() { EngineHost.Host.Out("[ad] PlayHaven open request"); }
	}

	public class ContentRequest
	{
		readonly string placement;
		public ContentRequest(string token, string secret, string placement) { this.placement = placement; }
		public void Send(bool showsOverlayImmediately) { EngineHost.Host.Out("[ad] PlayHaven content request: " + placement); }
	}

	public class MetadataRequest
	{
		readonly string placement;
		public event SuccessHandler OnSuccess;
		public MetadataRequest(string token, string secret, string placement) { this.placement = placement; }
		public void Send()
		{
			EngineHost.Host.Out("[ad] PlayHaven metadata request: " + placement);
			string file = Path.Combine(System.AppContext.BaseDirectory, "PlayHaven", placement + ".json");
			if (File.Exists(file) && OnSuccess != null) OnSuccess(JsonMapper.ToObject(File.ReadAllText(file)));
		}
	}
}

public class PlayHavenManager
{
	public static string GetJSonString(JsonData data, string key)
	{
		return data.ContainsKey(key) ? (string)data[key] : null;
	}
}
