/*
 * Forwards share requests to the Diffusion component after registering this object to receive its
 * events.
 */
using UnityEngine;

public class DiffusionManager : MonoBehaviour {
	public Diffusion						diffusion;

	private void						Start()
	{
		diffusion.eventReceiver = gameObject;
	}

	public void							Share(string body, string filePath, string url)
	{
		diffusion.Share(body, url, filePath);
	}
}
