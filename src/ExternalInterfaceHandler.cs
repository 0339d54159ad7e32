using UnityEngine;

/// <summary>
/// Hands each request to the phone's services and their answer ("true" or "false") to the receiver.
/// </summary>
public class ExternalInterfaceHandler
{
	public delegate void ResponseReceiver(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus);

	private static ExternalInterfaceHandler mInstance;

	public static ExternalInterfaceHandler Instance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = new ExternalInterfaceHandler();
			}
			return mInstance;
		}
	}

	public void SendRequest(eEXTERNAL_REQ_TYPE reqType, string requestedId, ResponseReceiver receiver = null)
	{
		string status = PhoneServices.Request(reqType.ToString(), requestedId);
		if (receiver != null)
		{
			receiver(reqType, requestedId, status);
		}
	}
}
