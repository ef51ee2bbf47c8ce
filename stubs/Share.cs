// Stand-ins for the share plug-ins (the phone's share sheet): Diffusion on iPhone and StuckPixel's
// SPAndroidShare on Android. They print what would be shared.
using System;
using UnityEngine;

public class Diffusion : MonoBehaviour
{
	public GameObject eventReceiver;

	public void Share(string message, string url, string filePath)
	{
		Console.WriteLine("share (Diffusion): " + message + " | " + url + " | " + filePath);
	}
}

namespace StuckPixel
{
	public static class SPAndroidShare
	{
		public static void ShareFile(string filePath, string subject, string text)
		{
			Console.WriteLine("share (SPAndroidShare): " + subject + " | " + text + " | " + filePath);
		}
	}
}
