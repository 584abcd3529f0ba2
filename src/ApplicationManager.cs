/*
 * Logs application lifecycle events and saves PlayerPrefs on quit. Unity's pause and focus
 * callbacks forward to the public handler methods, and setVendorId stores a normalised identifier
 * in a static field.
 */
using UnityEngine;

public class ApplicationManager : MonoBehaviour
{
	public static string VendorId = "NULL";


	public void applicationDidBecomeActive()
	{
		Debug.Log("UNITY :: applicationDidBecomeActive");
	}

	public void applicationWillResignActive()
	{
		Debug.Log ("UNITY :: applicationWillResignActive ");
	}

	public void applicationDidReceiveMemoryWarning()
	{
		Debug.Log ("UNITY :: applicationDidReceiveMemoryWarning ");
	}

	public void applicationWillTerminate()
	{
		Debug.Log ("UNITY :: applicationWillTerminate ");
	}

	public void applicationWillEnterForeground()
	{
	}

	public void applicationDidEnterBackground()
	{
		Debug.Log ("UNITY :: applicationDidEnterBackground " + GameManager.currentScreen);
	}

	/// <summary>
	/// Only the move to pause is forwarded, and resuming (false) is ignored.
	/// </summary>
	void OnApplicationPause(bool pauseStatus)//Background Mode
	{
		if(pauseStatus)
		{
			applicationDidEnterBackground();
		}
	}
	
	/// <summary>
	/// hasFocus is true when focus was gained.
	/// </summary>
	void OnApplicationFocus(bool hasFocus)//Focus Mode
	{
		if(hasFocus)
		{
			applicationWillEnterForeground();
		}
	}

	void OnApplicationQuit()
	{
		Debug.Log ("UNITY :: Saving Data... ");
		// Writes PlayerPrefs to storage so that the saved counters survive the quit.
		PlayerPrefs.Save();
	}

	public void setVendorId(string vendorId = "NULL")
	{
		VendorId = vendorId;
		// Trims whitespace and removes every dash, so " 1A-2B " becomes "1A2B". The argument must
		// not be null because Trim is called on it.
		ApplicationManager.VendorId = ApplicationManager.VendorId.Trim().Replace("-", string.Empty);
	}
}
