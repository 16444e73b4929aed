// A stand-in for the in-app billing wrapper: every purchase answers unpaid, so it saves and unlocks nothing.
using UnityEngine;

public class Zenritro_IABManager : MonoBehaviour
{
	public static Zenritro_IABManager mee;

	void Awake()
	{
		mee = this;
	}
	public void BUY (int product)
	{
		Debug.Log ("Billing: product " + product + " asked for, not paid");
	}
}
