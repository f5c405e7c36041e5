// Stand-in for the native share plug-in: it prints what the device's share sheet would receive.
using System;
using UnityEngine;

public class NativeShareTest : MonoBehaviour
{
	public void OnShare ()
	{
		Console.WriteLine ("[Share] the game is handed to the device's share sheet");
	}
}
