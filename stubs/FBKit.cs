// Stand-in for FBKit's JSONObject, with the members the game calls; it hands on to System.Text.Json.
using System.Text.Json.Nodes;

namespace FBKit
{
	public class JSONObject
	{
		public enum Type { NULL, OBJECT }

		public Type type;
		readonly JsonObject mFields = new JsonObject();

		public void AddField(string name, string value) { mFields[name] = value; }
		public void AddField(string name, float value) { mFields[name] = value; }

		public string print() { return mFields.ToJsonString(); }
	}
}
