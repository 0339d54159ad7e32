// Stand-in for the phone's ad, store, achievement and rating services. Each request is logged and
// kept; the store answers unpaid ("false"), and only a test's own call to AnswerStorePaid makes
// it answer paid. Everything else answers done ("true").
using System.Collections.Generic;
using UnityEngine;

public static class PhoneServices
{
	public static List<string> Requests = new List<string>();
	static bool sStorePaid;

	public static void AnswerStorePaid(bool paid) { sStorePaid = paid; }

	public static string Request(string type, string id)
	{
		bool store = type.StartsWith("InApp");
		string status = !store || sStorePaid ? "true" : "false";
		Requests.Add(type + " " + id);
		Debug.Log("[phone] " + type + (id == "" ? "" : " " + id) + (store ? " -> " + status : ""));
		return status;
	}
}
