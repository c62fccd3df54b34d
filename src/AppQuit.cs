/*
 * When the application quits, logs how many seconds it ran, disconnects GooglePlayConnection and
 * clears the default GooglePlusAPI account.
 */
using UnityEngine;



public class AppQuit : MonoBehaviour
{
	public AppQuit()
	{
	}

	void Start ()
	{
	}

	void Update()
	{
	}

	public void OnApplicationQuit()
	{
		Debug.Log("Application ending after " + Time.time + " seconds");

		SA_Singleton<GooglePlayConnection>.Instance.Disconnect();

		SA_Singleton<GooglePlusAPI>.Instance.ClearDefaultAccount();
	}
}
